// Stand-in for the absent part of the controls library: one child band under a grid row, with that row's child rows.
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridChildBand
	{
		private readonly UltraGridRow parentRow;
		private readonly UltraGridBand band;
		private RowsCollection rows;

		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
		{
			this.parentRow = parentRow;
			this.band = band;
		}

		// The child rows: the list that the parent row's chaptered column holds.
		public RowsCollection Rows
		{
			get
			{
				if (this.rows == null)
				{
					IList list = this.parentRow.ListObject != null
						? this.band.ParentColumn.PropertyDescriptor.GetValue(this.parentRow.ListObject) as IList
						: null;
					this.rows = new RowsCollection(this.band, this.parentRow, list);
				}
				return this.rows;
			}
		}
	}
}
