using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace VALSALOR.Tools.My
{
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyApplication : ApplicationBase
	{
		public MyApplication()
		{
		}

	}

	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyComputer : Computer
	{
		[DebuggerHidden]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MyComputer() : base()
		{
		}

	}

	/// <summary>
	/// The My accessor of the tools: My.MyProject.Computer.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	internal static class MyProject
	{
		private static readonly MyComputer Computer_lp = new MyComputer();

		internal static MyComputer Computer
		{
			[DebuggerHidden]
			get { return Computer_lp; }
		}
	}
}
