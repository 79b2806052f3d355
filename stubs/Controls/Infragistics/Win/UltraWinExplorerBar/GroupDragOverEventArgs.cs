// Stand-in for the absent part of the controls library: the data of the event raised while a group is dragged over the explorer bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised while a group is dragged over the explorer bar.</summary>
	public class GroupDragOverEventArgs : GroupEventArgs
	{
		private bool allowDrop;
		private Cursor dragCursor;

		public GroupDragOverEventArgs(UltraExplorerBarGroup group, bool allowDrop, Cursor dragCursor, UltraExplorerBarGroup dropGroup, GroupDropPosition dropPosition, Point screenPosition) : base(group)
		{
			this.allowDrop = allowDrop;
			this.dragCursor = dragCursor;
		}

		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}

		public Cursor DragCursor
		{
			get { return this.dragCursor; }
			set { this.dragCursor = value; }
		}
	}
}
