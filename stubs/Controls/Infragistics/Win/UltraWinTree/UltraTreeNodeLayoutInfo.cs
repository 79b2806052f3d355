// Stand-in for the absent part of the controls library: where a column's cell and label sit in its column set's layout, and their sizes.
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Where a column sits in its column set's grid-bag layout (by default one grid column per
	/// column, in order) and the preferred sizes of its cell and label set by resizing.
	/// </summary>
	internal class UltraTreeNodeLayoutInfo : ILayoutItem, IGridBagConstraint
	{
		private readonly UltraTreeNodeColumn column;
		private readonly GridBagConstraint layoutPositionInfo = new GridBagConstraint();
		private Size preferredCellSize;
		private Size preferredLabelSize;
		private bool shouldPositionLabelElement = true;
		private bool shouldPositionCellElement = true;

		internal UltraTreeNodeLayoutInfo(UltraTreeNodeColumn column)
		{
			this.column = column;
			this.layoutPositionInfo.Fill = GridBagFill.Both;
		}

		/// <summary>The resolved place of the column in the layout (set after each layout pass).</summary>
		internal GridBagConstraint LayoutPositionInfo
		{
			get { return this.layoutPositionInfo; }
		}

		internal void SetLayoutPositionInfo(int originX, int originY, int spanX, int spanY)
		{
			this.layoutPositionInfo.OriginX = originX;
			this.layoutPositionInfo.OriginY = originY;
			this.layoutPositionInfo.SpanX = spanX;
			this.layoutPositionInfo.SpanY = spanY;
		}

		/// <summary>The preferred cell size set by resizing (empty: the default).</summary>
		internal Size PreferredCellSize
		{
			get { return this.preferredCellSize; }
			set { this.SetPreferredCellSizeHelper(value, true); }
		}

		internal Size PreferredLabelSize
		{
			get { return this.preferredLabelSize; }
			set { this.SetPreferredLabelSizeHelper(value, true); }
		}

		/// <summary>Sets the preferred cell size; with <paramref name="notify"/> the tree measures anew.</summary>
		internal void SetPreferredCellSizeHelper(Size size, bool notify)
		{
			this.preferredCellSize = size;
			if (notify)
				this.BumpMetricsVersion();
		}

		internal void SetPreferredLabelSizeHelper(Size size, bool notify)
		{
			this.preferredLabelSize = size;
			if (notify)
				this.BumpMetricsVersion();
		}

		private void BumpMetricsVersion()
		{
			UltraTreeColumnSet columnSet = this.column.ColumnSet;
			if (columnSet != null && columnSet.Control != null)
				columnSet.Control.BumpMetricsVersion();
		}

		internal bool ShouldPositionLabelElement
		{
			get { return this.shouldPositionLabelElement; }
			set { this.shouldPositionLabelElement = value; }
		}

		internal bool ShouldPositionCellElement
		{
			get { return this.shouldPositionCellElement; }
			set { this.shouldPositionCellElement = value; }
		}

		/// <summary>The insets of a layout item (none).</summary>
		internal static Insets GetResolvedInsets(ILayoutItem item)
		{
			IGridBagConstraint constraint = item as IGridBagConstraint;
			return constraint == null ? new Insets() : constraint.Insets;
		}

		internal static Size GetResolvedMinimumSize(ILayoutItem item)
		{
			return item.MinimumSize;
		}

		/// <summary>The column's place in the grid: its position among the shown columns.</summary>
		internal int GridColumn
		{
			get
			{
				UltraTreeColumnSet columnSet = this.column.ColumnSet;
				if (columnSet == null)
					return 0;
				VisibleColumnsCollection visible = columnSet.VisibleColumns;
				for (int i = 0; i < visible.Count; i++)
				{
					if (visible[i] == this.column)
						return i;
				}
				return 0;
			}
		}

		Size ILayoutItem.PreferredSize
		{
			get { return this.column.SettingsResolved.PreferredCellSize; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return this.column.SettingsResolved.MinimumCellSize; }
		}

		bool ILayoutItem.IsVisible
		{
			get { return this.column.VisibleResolved; }
		}

		int IGridBagConstraint.OriginX { get { return this.GridColumn; } }
		int IGridBagConstraint.OriginY { get { return 0; } }
		int IGridBagConstraint.SpanX { get { return 1; } }
		int IGridBagConstraint.SpanY { get { return 1; } }
		float IGridBagConstraint.WeightX { get { return 0f; } }
		float IGridBagConstraint.WeightY { get { return 0f; } }
		GridBagFill IGridBagConstraint.Fill { get { return GridBagFill.Both; } }
		AnchorType IGridBagConstraint.Anchor { get { return AnchorType.TopLeft; } }
		Insets IGridBagConstraint.Insets { get { return new Insets(); } }
	}

	/// <summary>A layout item of a column (its label or its cell), placed in the column's grid column.</summary>
	internal abstract class LayoutItemBase : ILayoutItem, IGridBagConstraint
	{
		private readonly UltraTreeNodeColumn owningColumn;

		protected LayoutItemBase(UltraTreeNodeColumn owningColumn)
		{
			this.owningColumn = owningColumn;
		}

		internal UltraTreeNodeColumn OwningColumn
		{
			get { return this.owningColumn; }
		}

		/// <summary>The row of the item in the column's layout.</summary>
		protected abstract int Row { get; }

		public abstract Size PreferredSize { get; }

		public abstract Size MinimumSize { get; }

		public bool IsVisible
		{
			get { return this.owningColumn.VisibleResolved; }
		}

		int IGridBagConstraint.OriginX { get { return this.owningColumn.LayoutInfo.GridColumn; } }
		int IGridBagConstraint.OriginY { get { return this.Row; } }
		int IGridBagConstraint.SpanX { get { return 1; } }
		int IGridBagConstraint.SpanY { get { return 1; } }
		float IGridBagConstraint.WeightX { get { return 0f; } }
		float IGridBagConstraint.WeightY { get { return 0f; } }
		GridBagFill IGridBagConstraint.Fill { get { return GridBagFill.Both; } }
		AnchorType IGridBagConstraint.Anchor { get { return AnchorType.TopLeft; } }
		Insets IGridBagConstraint.Insets { get { return new Insets(); } }
	}

	/// <summary>The label of a column (above its cell).</summary>
	internal class HeaderLayoutItem : LayoutItemBase
	{
		internal HeaderLayoutItem(UltraTreeNodeColumn column) : base(column)
		{
		}

		protected override int Row
		{
			get { return 0; }
		}

		public override Size PreferredSize
		{
			get { return this.OwningColumn.SettingsResolved.PreferredLabelSize; }
		}

		public override Size MinimumSize
		{
			get { return this.OwningColumn.SettingsResolved.MinimumLabelSize; }
		}
	}

	/// <summary>The cell of a column.</summary>
	internal class CellLayoutItem : LayoutItemBase
	{
		internal CellLayoutItem(UltraTreeNodeColumn column) : base(column)
		{
		}

		protected override int Row
		{
			get { return 1; }
		}

		public override Size PreferredSize
		{
			get { return this.OwningColumn.SettingsResolved.PreferredCellSize; }
		}

		public override Size MinimumSize
		{
			get { return this.OwningColumn.SettingsResolved.MinimumCellSize; }
		}
	}

	/// <summary>The area a node's cells are laid out in.</summary>
	internal class NodeLayoutContainer : ILayoutContainer
	{
		private readonly Rectangle bounds;

		internal NodeLayoutContainer() : this(Size.Empty)
		{
		}

		internal NodeLayoutContainer(Size containerSize)
		{
			this.bounds = new Rectangle(Point.Empty, containerSize);
		}

		internal NodeLayoutContainer(UIElement parent, Rectangle containerRect, System.Collections.ArrayList oldElements)
		{
			this.bounds = containerRect;
		}

		public Rectangle GetBounds(object containerContext)
		{
			return this.bounds;
		}

		public void PositionItem(ILayoutItem item, Rectangle itemBounds, object containerContext)
		{
		}

		/// <summary>Widens an item by the border it shares with its neighbour (plain borders are not merged).</summary>
		internal static void AdjustRectForBorderSides(ref Rectangle rect, ILayoutItem item, Rectangle containerRect)
		{
		}
	}

	/// <summary>The area the column labels are laid out in when they stand apart from the cells.</summary>
	internal class HeaderAreaLayoutContainer : ILayoutContainer
	{
		private readonly Rectangle bounds;

		internal HeaderAreaLayoutContainer() : this(Size.Empty)
		{
		}

		internal HeaderAreaLayoutContainer(Size containerSize)
		{
			this.bounds = new Rectangle(Point.Empty, containerSize);
		}

		public Rectangle GetBounds(object containerContext)
		{
			return this.bounds;
		}

		public void PositionItem(ILayoutItem item, Rectangle itemBounds, object containerContext)
		{
		}
	}
}
