namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My {
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.ApplicationServices;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.VisualBasic.Devices;
    using Microsoft.VisualBasic.Logging;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal partial class MyApplication : WindowsFormsApplicationBase {
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerHidden()]
        [STAThread()]
        internal static void Main(string[] Args) {
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            MyProject.Application.Run(Args);
        }
        
        [DebuggerStepThrough()]
        public MyApplication() : 
                base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows) {
            this.IsSingleInstance = false;
            this.EnableVisualStyles = true;
            this.SaveMySettingsOnExit = true;
            this.ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
        }
        
        [DebuggerStepThrough()]
        protected override void OnCreateMainForm() {
            this.MainForm = ((Form)(MyProject.Forms.CheckBoxSettingsManager_frm));
        }
    }
}
