// Stand-in for the absent part of the controls library: the data of the event raised when the user asks to open a group in a new window.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised when the user asks to open a group in a new window.</summary>
	public class OpenInNewWindowEventArgs : GroupEventArgs
	{
		public OpenInNewWindowEventArgs(UltraExplorerBarGroup group) : base(group)
		{
		}
	}
}
