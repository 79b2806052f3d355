// Stand-in for the absent part of the controls library: the tree's plain UI elements (the nodes are shown by the plain tree view).
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The area of the tree's element that holds the node elements. The nodes are shown by the
	/// tree's plain WinForms view, so the area makes no node elements of its own.
	/// </summary>
	public class NodeClientAreaUIElement : UIElement
	{
		internal NodeClientAreaUIElement(UltraTreeUIElement parent) : base(parent)
		{
		}

		/// <summary>The element of the node (null: the area makes none).</summary>
		internal UIElement GetNodeElement(UltraTreeNode node)
		{
			return this.GetDescendant(typeof(TreeNodeUIElement), node);
		}
	}

	/// <summary>The element of one node.</summary>
	public class TreeNodeUIElement : UIElement
	{
		private readonly UltraTreeNode node;

		internal TreeNodeUIElement(UIElement parent, UltraTreeNode node) : base(parent)
		{
			this.node = node;
		}

		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if (type == null || type.IsInstanceOfType(this.node))
				return this.node;
			return base.GetContext(type, checkParentElementContexts);
		}
	}

	/// <summary>The check box of a node.</summary>
	public class NodeCheckBoxUIElement : UIElement
	{
		private readonly UltraTreeNode node;

		internal NodeCheckBoxUIElement(UIElement parent, UltraTreeNode node) : base(parent)
		{
			this.node = node;
		}

		/// <summary>Toggles the node's check state as a click does.</summary>
		internal void InternalOnClick()
		{
			this.node.CheckedState = this.node.NewCheckValue;
		}
	}

	/// <summary>The column headers shown above nodes with columns.</summary>
	public class ColumnHeaderAreaUIElement : UIElement
	{
		private UltraTreeColumnSet columnSet;

		internal ColumnHeaderAreaUIElement(UIElement parent, UltraTreeColumnSet columnSet) : base(parent)
		{
			this.columnSet = columnSet;
		}

		/// <summary>Shows the labels of <paramref name="set"/> from now on.</summary>
		internal void Initialize(UltraTreeColumnSet set)
		{
			this.columnSet = set;
			this.DirtyChildElements();
		}
	}

	/// <summary>The element of one cell of a node.</summary>
	public class UltraTreeNodeCellUIElement : UIElement
	{
		private readonly UltraTreeNode node;
		private readonly UltraTreeNodeColumn column;

		internal UltraTreeNodeCellUIElement(UIElement parent, UltraTreeNode node, UltraTreeNodeColumn column) : base(parent)
		{
			this.node = node;
			this.column = column;
		}

		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}
	}

	/// <summary>The element of one column label.</summary>
	public class UltraTreeNodeColumnHeaderUIElement : UIElement
	{
		private readonly UltraTreeNodeColumn column;

		internal UltraTreeNodeColumnHeaderUIElement(UIElement parent, UltraTreeNodeColumn column) : base(parent)
		{
			this.column = column;
		}

		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}
	}

	/// <summary>The tree's horizontal scroll bar.</summary>
	public class HorizontalScrollbarUIElement : ScrollBarUIElement
	{
		internal HorizontalScrollbarUIElement(UIElement parent, ScrollBarInfo scrollInfo) : base(parent, scrollInfo)
		{
		}

		/// <summary>Ties the element to the tree (on every layout pass).</summary>
		internal void initialize(UltraTree ultraTree)
		{
			this.PrimaryContext = ultraTree;
		}

		/// <summary>Drops the scroll bar while it is hidden.</summary>
		internal void ResetScrollInfo()
		{
			this.Reset(null);
		}
	}

	/// <summary>The square where the two scroll bars meet.</summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		internal ScrollbarIntersectionUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
