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
		private readonly int oldIndex;

		public GroupDroppedEventArgs(UltraExplorerBarGroup group, int oldIndex) : base(group)
		{
			this.oldIndex = oldIndex;
		}

		/// <summary>The index the group had before the drop.</summary>
		public int OldIndex
		{
			get { return this.oldIndex; }
		}
	}
}
