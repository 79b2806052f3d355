// Stand-in for the absent part of the controls library: the per-row layout of cells when rows size to their contents.
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	internal class RowAutoSizeLayoutManagerHolder
	{
		// One cell of the row as a layout item; its height may be set apart from the column's.
		internal class CellLayoutItem : ILayoutItem
		{
			private readonly UltraGridColumn column;
			private Size preferredSizeOverride = Size.Empty;

			internal CellLayoutItem(UltraGridColumn column)
			{
				this.column = column;
			}

			internal UltraGridColumn Column
			{
				get { return this.column; }
			}

			internal Size PreferredSizeOverride
			{
				get { return this.preferredSizeOverride; }
				set { this.preferredSizeOverride = value; }
			}

			public Size PreferredSize
			{
				get
				{
					Size size = this.column.RowLayoutColumnInfo.PreferredCellSize;
					if (this.preferredSizeOverride.Height > 0)
						size.Height = this.preferredSizeOverride.Height;
					return size;
				}
			}

			public Size MinimumSize
			{
				get { return new Size(this.column.MinWidth, 0); }
			}

			public bool IsVisible
			{
				get { return !this.column.Hidden; }
			}
		}
	}
}
