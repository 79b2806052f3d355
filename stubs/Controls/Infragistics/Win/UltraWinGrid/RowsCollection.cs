// Stand-in for the absent part of the controls library: the rows of one band under one parent row, made from the data source's list.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	public class RowsCollection : IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly UltraGridRow parentRow;
		private readonly List<UltraGridRow> rows = new List<UltraGridRow>();

		internal RowsCollection(UltraGridBand band, UltraGridRow parentRow, IList list)
		{
			this.band = band;
			this.parentRow = parentRow;
			if (band != null && list != null)
			{
				for (int i = 0; i < list.Count; i++)
					this.rows.Add(new UltraGridRow(this, list[i]));
			}
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		public int Count
		{
			get { return this.rows.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return this.rows[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}

		// The stand-in has no group-by rows, so these are all the rows of the collection.
		public UltraGridRow[] GetAllNonGroupByRows()
		{
			return this.rows.ToArray();
		}

		// Fires InitializeRow again for the rows (and, if recursive, for their descendants).
		public void Refresh(RefreshRow action, bool recursive)
		{
			UltraGrid grid = this.band != null && this.band.Layout != null ? this.band.Layout.Grid as UltraGrid : null;
			foreach (UltraGridRow row in this.rows)
			{
				if (grid != null && action == RefreshRow.FireInitializeRow)
					grid.FireInitializeRow(row, true);
				if (recursive && row.HasChildBands)
				{
					foreach (UltraGridChildBand childBand in row.ChildBands)
						childBand.Rows.Refresh(action, true);
				}
			}
			if (grid != null)
				grid.RefreshDisplay();
		}

		public void ExpandAll(bool recursive)
		{
			foreach (UltraGridRow row in this.rows)
			{
				row.Expanded = true;
				if (recursive && row.HasChildBands)
				{
					foreach (UltraGridChildBand childBand in row.ChildBands)
						childBand.Rows.ExpandAll(true);
				}
			}
			UltraGrid grid = this.band != null && this.band.Layout != null ? this.band.Layout.Grid as UltraGrid : null;
			if (grid != null)
				grid.RefreshDisplay();
		}
	}
}
