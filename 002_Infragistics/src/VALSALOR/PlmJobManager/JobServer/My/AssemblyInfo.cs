using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;

namespace VALSALOR.PlmJobManager.JobServer.My
{
	[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
	{
	}
	[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
	{
		[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
		public MyComputer()
		{
		}
	}
}
