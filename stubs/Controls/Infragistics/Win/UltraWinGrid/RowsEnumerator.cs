// Stand-in for the absent part of the controls library: walks the rows of a grid and their expanded child rows in display order.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	internal class RowsEnumerator
	{
		private readonly UltraGridBand band;
		private readonly Stack<IEnumerator<UltraGridRow>> stack = new Stack<IEnumerator<UltraGridRow>>();
		private UltraGridRow current;

		// band: only rows of this band are returned; null returns the rows of every band.
		internal RowsEnumerator(RowsCollection rows, UltraGridBand band)
		{
			this.band = band;
			this.stack.Push(Enumerate(rows));
		}

		internal UltraGridRow Current
		{
			get { return this.current; }
		}

		internal bool MoveNext()
		{
			while (this.stack.Count > 0)
			{
				IEnumerator<UltraGridRow> top = this.stack.Peek();
				if (!top.MoveNext())
				{
					this.stack.Pop();
					continue;
				}
				UltraGridRow row = top.Current;
				if (row.Hidden)
					continue;
				if (row.Expanded && row.ChildBands != null)
				{
					foreach (UltraGridChildBand childBand in Reverse(row.ChildBands))
						this.stack.Push(Enumerate(childBand.Rows));
				}
				if (this.band != null && row.Band != this.band)
					continue;
				this.current = row;
				return true;
			}
			this.current = null;
			return false;
		}

		private static IEnumerator<UltraGridRow> Enumerate(RowsCollection rows)
		{
			foreach (UltraGridRow row in rows)
				yield return row;
		}

		private static List<UltraGridChildBand> Reverse(ChildBandsCollection childBands)
		{
			List<UltraGridChildBand> list = new List<UltraGridChildBand>();
			foreach (UltraGridChildBand childBand in childBands)
				list.Insert(0, childBand);
			return list;
		}
	}
}
