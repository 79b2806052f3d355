// Stand-in for the absent part of the controls library: the cells of a grid row, one per column of its band.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Hands out one cell per column of the row's band, made on first request and then kept; a
	/// column of another band throws.
	/// </summary>
	public class CellsCollection : IEnumerable
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[string key]
		{
			get { return this[this.row.Band.Columns[key]]; }
		}

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				if (column == null)
					throw new ArgumentNullException("column");
				if (column.Band != this.row.Band)
					throw new ArgumentException("The column is not in the row's band.", "column");
				UltraGridCell cell;
				if (!this.cells.TryGetValue(column, out cell))
				{
					cell = new UltraGridCell(this.row, column);
					this.cells.Add(column, cell);
				}
				return cell;
			}
		}

		public bool Exists(string key)
		{
			return this.row.Band.Columns.Exists(key);
		}

		public IEnumerator GetEnumerator()
		{
			foreach (UltraGridColumn column in this.row.Band.Columns)
				yield return this[column];
		}
	}
}
