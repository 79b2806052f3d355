namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My {
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerHidden()]
        public MyComputer() {
        }
    }
}
