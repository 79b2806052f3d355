// Stand-in for the absent part of the controls library: the grid inside a column chooser that lists the source grid's columns.
namespace Infragistics.Win.UltraWinGrid
{
	internal class ColumnChooserGrid : UltraGrid
	{
	}
}
