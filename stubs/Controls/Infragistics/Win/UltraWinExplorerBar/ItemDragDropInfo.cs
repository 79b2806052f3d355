// Stand-in for the absent part of the controls library: the state of an item being dragged.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The state of an item drag: the dragged item, where it would drop, and whether it is moved or copied.</summary>
	internal class ItemDragDropInfo
	{
		private UltraExplorerBarItem dragItem;
		private UltraExplorerBarItem dropItem;
		private UltraExplorerBarGroup dropGroup;
		private ItemPosition dropPosition = ItemPosition.Next;
		private ItemDragAction dragAction = ItemDragAction.Move;
		private bool allowDrop = true;

		internal ItemDragDropInfo()
		{
		}

		internal UltraExplorerBarItem DragItem
		{
			get { return this.dragItem; }
			set { this.dragItem = value; }
		}

		/// <summary>The item the dragged one would drop before or after (null when it drops on a group).</summary>
		internal UltraExplorerBarItem DropItem
		{
			get { return this.dropItem; }
			set { this.dropItem = value; }
		}

		/// <summary>The group the dragged item would drop at the end of (when there is no drop item).</summary>
		internal UltraExplorerBarGroup DropGroup
		{
			get { return this.dropGroup; }
			set { this.dropGroup = value; }
		}

		internal ItemPosition DropPosition
		{
			get { return this.dropPosition; }
			set { this.dropPosition = value; }
		}

		internal ItemDragAction DragAction
		{
			get { return this.dragAction; }
			set { this.dragAction = value; }
		}

		internal bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}

		/// <summary>Whether dropping at the current place changes anything: not on the dragged item itself, nor right beside it in its own group (unless copying).</summary>
		internal bool IsCurrentDropPositionValid
		{
			get
			{
				if (this.dragItem == null || (this.dropItem == null && this.dropGroup == null))
					return false;
				if (this.dropItem == null || this.dragAction == ItemDragAction.Copy)
					return true;
				if (this.dropItem == this.dragItem)
					return false;
				if (this.dropItem.Group != this.dragItem.Group)
					return true;
				if (this.dropPosition == ItemPosition.Previous && this.dragItem.VisibleIndex == this.dropItem.VisibleIndex - 1)
					return false;
				if (this.dropPosition == ItemPosition.Next && this.dragItem.VisibleIndex == this.dropItem.VisibleIndex + 1)
					return false;
				return true;
			}
		}

		internal void Reset()
		{
			this.dragItem = null;
			this.dropItem = null;
			this.dropGroup = null;
			this.dropPosition = ItemPosition.Next;
			this.dragAction = ItemDragAction.Move;
			this.allowDrop = true;
		}
	}
}
