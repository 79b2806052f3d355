// Stand-in for the absent part of the controls library: the value lists a grid layout or a column provider hands to its editors (the grid folder only hands it the layout's appearances).
namespace Infragistics.Win
{
	public class ValueListsCollection
	{
		internal void InitAppearances(AppearancesCollection appearances)
		{
		}
	}
}
