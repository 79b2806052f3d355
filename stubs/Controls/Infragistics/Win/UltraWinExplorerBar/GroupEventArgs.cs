// Stand-in for the absent part of the controls library: the data of an explorer bar event about a group.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of an explorer bar event about a group.</summary>
	public class GroupEventArgs : EventArgs
	{
		private readonly UltraExplorerBarGroup group;

		public GroupEventArgs(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}
	}
}
