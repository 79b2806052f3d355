// Stand-in for the absent part of the controls library: the sort order of a list view column.
namespace Infragistics.Win.UltraWinListView
{
	public enum Sorting
	{
		None,
		Ascending,
		Descending
	}
}
