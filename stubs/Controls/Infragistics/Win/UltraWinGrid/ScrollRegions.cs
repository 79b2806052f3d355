// Stand-in for the absent part of the controls library: the grid's column and row scroll regions (plain: one of each, no splitting).
namespace Infragistics.Win.UltraWinGrid
{
	public class ColScrollRegionsCollection
	{
		private UltraGridLayout layout;

		internal ColScrollRegionsCollection(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		internal void InitLayout(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		// Recomputes the column widths the regions show; the stand-in sizes chaptered-free
		// columns to at least their minimum width.
		internal void InitializeMetrics()
		{
			foreach (UltraGridBand band in this.layout.SortedBands)
			{
				foreach (UltraGridColumn column in band.Columns)
				{
					if (column.Width < column.MinWidth)
						column.Width = column.MinWidth;
				}
			}
		}
	}

	public class RowScrollRegionsCollection
	{
		internal RowScrollRegionsCollection(UltraGridLayout layout)
		{
		}

		internal void InitLayout(UltraGridLayout layout)
		{
		}
	}
}
