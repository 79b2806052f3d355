// Stand-in for the absent part of the controls library: the data of the event raised while an item is dragged over the explorer bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised while an item is dragged over the explorer bar.</summary>
	public class ItemDragOverEventArgs : ItemEventArgs
	{
		private bool allowDrop;
		private ItemDragAction dragAction;
		private Cursor dragCursor;

		public ItemDragOverEventArgs(UltraExplorerBarItem item, bool allowDrop, ItemDragAction dragAction, Cursor dragCursor, Point screenPosition, UltraExplorerBarGroup dropGroup) : base(item)
		{
			this.allowDrop = allowDrop;
			this.dragAction = dragAction;
			this.dragCursor = dragCursor;
		}

		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}

		public ItemDragAction DragAction
		{
			get { return this.dragAction; }
			set { this.dragAction = value; }
		}

		public Cursor DragCursor
		{
			get { return this.dragCursor; }
			set { this.dragCursor = value; }
		}
	}
}
