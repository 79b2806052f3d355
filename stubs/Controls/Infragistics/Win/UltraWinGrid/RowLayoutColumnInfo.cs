// Stand-in for the absent part of the controls library: where a column's cell and label sit in its band's row layout.
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class RowLayoutColumnInfo : SubObjectBase
	{
		[NonSerialized]
		private readonly UltraGridColumn column;
		private int originX = -1;
		private int originY = -1;
		private int spanX = 2;
		private int spanY = 2;
		private float weightX;
		private float weightY;
		private LabelPosition labelPosition;
		private Size preferredCellSize = Size.Empty;
		private Size preferredLabelSize = Size.Empty;
		private Insets cellInsets;
		internal Size autoFitAllColumns_preferredCellSizeOverride = Size.Empty;
		internal Size autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

		internal RowLayoutColumnInfo(UltraGridColumn column)
		{
			this.column = column;
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public int OriginX
		{
			get { return this.originX; }
			// These setters only store the value and send no property-change notification, unlike
			// the library's, so setting one doesn't by itself make the band lay out again.
			set { this.originX = value; }
		}

		public int OriginY
		{
			get { return this.originY; }
			set { this.originY = value; }
		}

		public int SpanX
		{
			get { return this.spanX; }
			set { this.spanX = value; }
		}

		public int SpanY
		{
			get { return this.spanY; }
			set { this.spanY = value; }
		}

		public float WeightX
		{
			get { return this.weightX; }
			set { this.weightX = value; }
		}

		public float WeightY
		{
			get { return this.weightY; }
			set { this.weightY = value; }
		}

		public LabelPosition LabelPosition
		{
			get { return this.labelPosition; }
			set { this.labelPosition = value; }
		}

		public Size PreferredCellSize
		{
			get { return this.preferredCellSize; }
			set { this.preferredCellSize = value; }
		}

		public Size PreferredLabelSize
		{
			get { return this.preferredLabelSize; }
			set { this.preferredLabelSize = value; }
		}

		public Insets CellInsets
		{
			get
			{
				if (this.cellInsets == null)
					this.cellInsets = new Insets();
				return this.cellInsets;
			}
		}

		// The column a layout item stands for: the column itself, its header, or an
		// auto-size cell item.
		internal static UltraGridColumn GetColumnFromLayoutItem(ILayoutItem item)
		{
			if (item is UltraGridColumn)
				return (UltraGridColumn)item;
			if (item is HeaderBase)
				return ((HeaderBase)item).RowLayoutColumnInfo.Column;
			if (item is RowAutoSizeLayoutManagerHolder.CellLayoutItem)
				return ((RowAutoSizeLayoutManagerHolder.CellLayoutItem)item).Column;
			return null;
		}

		internal static Insets GetItemInsetsHelper(ILayoutItem item)
		{
			IGridBagConstraint constraint = item as IGridBagConstraint;
			return constraint != null && constraint.Insets != null ? constraint.Insets : new Insets();
		}
	}
}
