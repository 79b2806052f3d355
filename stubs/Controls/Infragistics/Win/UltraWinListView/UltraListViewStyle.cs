// Stand-in for the absent part of the controls library: the ways the list view shows its items.
namespace Infragistics.Win.UltraWinListView
{
	public enum UltraListViewStyle
	{
		Icons,
		List,
		Details,
		Tiles,
		Thumbnails
	}
}
