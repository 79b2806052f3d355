// Stand-in for the absent part of the controls library: the ids of the grid's events.
namespace Infragistics.Win.UltraWinGrid
{
	public enum GridEventIds
	{
		InitializeLayout = 0,
		InitializeRow,
		CellChange,
		BeforeRowLayoutItemResized,
		AfterRowLayoutItemResized
	}
}
