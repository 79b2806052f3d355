// Stand-in for the absent part of the controls library: the tree's scroll bars and their positions.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's scroll bars. The plain view scrolls itself, so the bars are not shown; a
	/// vertical scroll moves the tree's top node.
	/// </summary>
	internal class ScrollbarControl
	{
		private readonly UltraTree tree;
		private readonly ScrollBarInfo horizontalScroll;
		private readonly ScrollBarInfo verticalScroll;

		internal ScrollbarControl(UltraTree tree)
		{
			this.tree = tree;
			this.horizontalScroll = new ScrollBarInfo(tree, Orientation.Horizontal, null);
			this.verticalScroll = new ScrollBarInfo(tree, Orientation.Vertical, null);
		}

		internal ScrollBarInfo HorizontalScroll
		{
			get { return this.horizontalScroll; }
		}

		internal ScrollBarInfo VerticalScroll
		{
			get { return this.verticalScroll; }
		}

		internal int HScrollPosition
		{
			get { return this.horizontalScroll.Value; }
			set { this.horizontalScroll.Value = value; }
		}

		internal Rectangle HScrollRect
		{
			get { return Rectangle.Empty; }
		}

		internal Rectangle VScrollRect
		{
			get { return Rectangle.Empty; }
		}

		internal Rectangle IntersectionElementRect
		{
			get { return Rectangle.Empty; }
		}

		internal bool ShowIntersectionElement
		{
			get { return false; }
		}

		/// <summary>A vertical page in pixels (the client height).</summary>
		internal int LargeVerticalChange
		{
			get { return this.tree.ClientSize.Height; }
		}

		/// <summary>Scrolls so that the node at the new pixel position is the top node.</summary>
		internal void OnVerticalScroll(object sender, ScrollEventArgs e)
		{
			System.Collections.IList shown = this.tree.VisibleNodesArray;
			if (shown.Count == 0)
				return;
			UltraTreeNode first = (UltraTreeNode)shown[0];
			int index = e.NewValue / System.Math.Max(1, first.ItemHeightResolved);
			index = System.Math.Max(0, System.Math.Min(index, shown.Count - 1));
			this.tree.TopNode = (UltraTreeNode)shown[index];
		}

		internal void OnHorizontalScroll(object sender, ScrollEventArgs e)
		{
			this.horizontalScroll.Value = e.NewValue;
		}
	}
}
