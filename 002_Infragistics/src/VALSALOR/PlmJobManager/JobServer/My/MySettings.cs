using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace VALSALOR.PlmJobManager.JobServer.My
{
	[Microsoft.VisualBasic.HideModuleName, DebuggerNonUserCode, StandardModule]
	internal sealed class MySettingsAccessor
	{
        [global::System.ComponentModel.Design.HelpKeyword("My.Settings")]
        internal static global::VALSALOR.PlmJobManager.JobServer.My.JobServerSettings Settings {
            get {
                return global::VALSALOR.PlmJobManager.JobServer.My.JobServerSettings.Default;
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyApplicationHost : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }

    [GeneratedCode("MyTemplate", "8.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyComputerHost : Microsoft.VisualBasic.Devices.Computer
    {
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputerHost()
        {
        }
    }
}
