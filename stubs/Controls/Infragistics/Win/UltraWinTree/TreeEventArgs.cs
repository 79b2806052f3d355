// Stand-in for the absent part of the controls library: the tree's event data.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The node an event is about.</summary>
	public class NodeEventArgs : EventArgs
	{
		private readonly UltraTreeNode node;

		public NodeEventArgs(UltraTreeNode node)
		{
			this.node = node;
		}

		public UltraTreeNode TreeNode
		{
			get { return this.node; }
		}
	}

	/// <summary>The node a cancelable event is about.</summary>
	public class CancelableNodeEventArgs : CancelEventArgs
	{
		private readonly UltraTreeNode node;

		public CancelableNodeEventArgs(UltraTreeNode node)
		{
			this.node = node;
		}

		public UltraTreeNode TreeNode
		{
			get { return this.node; }
		}
	}

	/// <summary>The node whose check state is about to change, and the new state (a handler may change it).</summary>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		private CheckState newValue;

		public BeforeCheckEventArgs(UltraTreeNode node) : base(node)
		{
		}

		public CheckState NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}
	}

	/// <summary>The nodes that are selected after a selection change.</summary>
	public class SelectEventArgs : EventArgs
	{
		private readonly SelectedNodesCollection newSelections;

		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			this.newSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections
		{
			get { return this.newSelections; }
		}
	}

	/// <summary>The nodes that would be selected; a handler can cancel the change.</summary>
	public class BeforeSelectEventArgs : CancelEventArgs
	{
		public BeforeSelectEventArgs(SelectedNodesCollection newSelections)
		{
		}
	}

	/// <summary>The nodes about to be deleted; a handler can cancel the deletion.</summary>
	public class BeforeNodesDeletedEventArgs : CancelEventArgs
	{
		public BeforeNodesDeletedEventArgs(UltraTreeNode[] nodes)
		{
		}
	}

	/// <summary>A layout item of a node (or of every node when the node is null) about to be resized.</summary>
	public class BeforeNodeLayoutItemResizeEventArgs : CancelEventArgs
	{
		private Size newSize;

		public BeforeNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, Size currentSize, Size newSize)
			: this(node, column, currentSize, newSize, false)
		{
		}

		public BeforeNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, Size currentSize, Size newSize, bool isAutoSize)
		{
			this.newSize = newSize;
		}

		/// <summary>The size the item gets (a handler may change it).</summary>
		public Size NewSize
		{
			get { return this.newSize; }
			set { this.newSize = value; }
		}
	}

	/// <summary>A layout item of a node (or of every node when the node is null) that was resized.</summary>
	public class AfterNodeLayoutItemResizeEventArgs : EventArgs
	{
		public AfterNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column)
			: this(node, column, false)
		{
		}

		public AfterNodeLayoutItemResizeEventArgs(UltraTreeNode node, UltraTreeNodeColumn column, bool isAutoSize)
		{
		}
	}

	// The data of the events that only a part of the library absent here raises.
	public class ValidateLabelEditEventArgs : CancelEventArgs { }
	public class TreeScrollEventArgs : EventArgs { }
	public class BeforeCutEventArgs : CancelEventArgs { }
	public class AfterCutEventArgs : EventArgs { }
	public class BeforeCopyEventArgs : CancelEventArgs { }
	public class AfterCopyEventArgs : EventArgs { }
	public class BeforePasteEventArgs : CancelEventArgs { }
	public class AfterPasteEventArgs : EventArgs { }
	public class PasteErrorEventArgs : EventArgs { }
	public class BeforeSortChangeEventArgs : CancelEventArgs { }
	public class AfterSortChangeEventArgs : EventArgs { }
	public class InitializeDataNodeEventArgs : EventArgs { }
	public class BeforeDataNodesCollectionPopulatedEventArgs : EventArgs { }
	public class AfterDataNodesCollectionPopulatedEventArgs : EventArgs { }
	public class ColumnSetGeneratedEventArgs : EventArgs { }
	public class BeforeColumnMovedEventArgs : CancelEventArgs { }
	public class AfterColumnMovedEventArgs : EventArgs { }
	public class BeforeNodeLayoutItemSpanResizeEventArgs : CancelEventArgs { }
	public class AfterNodeLayoutItemSpanResizeEventArgs : EventArgs { }
	public class BeforeCellActivateEventArgs : CancelEventArgs { }
	public class BeforeCellDeactivateEventArgs : CancelEventArgs { }
	public class BeforeCellEnterEditModeEventArgs : CancelEventArgs { }
	public class AfterCellEnterEditModeEventArgs : EventArgs { }
	public class BeforeCellExitEditModeEventArgs : CancelEventArgs { }
	public class AfterCellExitEditModeEventArgs : EventArgs { }
	public class CellValueChangedEventArgs : EventArgs { }
	public class DataErrorEventArgs : EventArgs { }
	public class CellValidationErrorEventArgs : EventArgs { }
}
