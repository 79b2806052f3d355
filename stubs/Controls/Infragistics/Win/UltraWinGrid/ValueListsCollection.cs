// Stand-in for the absent part of the controls library: the value lists of a grid layout (the grid folder only hands it the layout's appearances).
namespace Infragistics.Win.UltraWinGrid
{
	public class ValueListsCollection
	{
		internal void InitAppearances(AppearancesCollection appearances)
		{
		}
	}
}
