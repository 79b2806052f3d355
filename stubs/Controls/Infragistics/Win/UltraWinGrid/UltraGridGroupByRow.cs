// Stand-in for the absent part of the controls library: a row that groups the rows with one value of a group-by column.
namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridGroupByRow : UltraGridRow
	{
		internal UltraGridGroupByRow(RowsCollection parentCollection) : base(parentCollection, null)
		{
		}

		public override bool IsDataRow
		{
			get { return false; }
		}
	}
}
