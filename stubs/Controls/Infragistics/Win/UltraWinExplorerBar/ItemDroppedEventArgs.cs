// Stand-in for the absent part of the controls library: the data of the event raised after a dragged item is dropped.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised after a dragged item is dropped.</summary>
	public class ItemDroppedEventArgs : ItemEventArgs
	{
		private readonly ItemDragAction dragAction;
		private readonly UltraExplorerBarGroup dragGroup;

		public ItemDroppedEventArgs(UltraExplorerBarItem item, ItemDragAction dragAction, UltraExplorerBarGroup dragGroup) : base(item)
		{
			this.dragAction = dragAction;
			this.dragGroup = dragGroup;
		}

		public ItemDragAction DragAction
		{
			get { return this.dragAction; }
		}

		/// <summary>The group the item was dragged from.</summary>
		public UltraExplorerBarGroup DragGroup
		{
			get { return this.dragGroup; }
		}
	}
}
