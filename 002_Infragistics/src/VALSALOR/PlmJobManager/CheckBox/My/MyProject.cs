using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.Devices;

namespace VALSALOR.PlmJobManager.CheckBox.My
{
	/// <summary>
	/// The VisualBasic My accessor of this namespace; Data_cls uses its Computer.FileSystem for
	/// the invalid-byte retry of a CheckBox XML read.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	internal static class MyProject
	{
		private static readonly MyComputer m_Computer = new MyComputer();

		internal static MyComputer Computer
		{
			[DebuggerHidden]
			get { return m_Computer; }
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyComputer : Computer
	{
		[DebuggerHidden]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MyComputer() : base()
		{
		}
	}
}
