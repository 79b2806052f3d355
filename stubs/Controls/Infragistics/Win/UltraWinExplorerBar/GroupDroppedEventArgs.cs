// Stand-in for the absent part of the controls library: the data of the event raised after a dragged group is dropped.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised after a dragged group is dropped.</summary>
	public class GroupDroppedEventArgs : GroupEventArgs
	{
		public GroupDroppedEventArgs(UltraExplorerBarGroup group, int oldIndex) : base(group)
		{
		}
	}
}
