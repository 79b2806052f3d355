// Stand-in for the absent part of the controls library: the child bands under a grid row.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	public class ChildBandsCollection : IEnumerable
	{
		private readonly List<UltraGridChildBand> childBands = new List<UltraGridChildBand>();

		internal ChildBandsCollection(UltraGridRow parentRow)
		{
			foreach (UltraGridBand band in parentRow.Band.Layout.SortedBands)
			{
				if (band.ParentBand == parentRow.Band && band.ParentColumn != null)
					this.childBands.Add(new UltraGridChildBand(parentRow, band));
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.childBands.GetEnumerator();
		}
	}
}
