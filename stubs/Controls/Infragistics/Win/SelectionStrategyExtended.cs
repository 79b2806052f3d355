// Stand-in for the absent part of the controls library: the strategy that lets several items be selected.
namespace Infragistics.Win
{
	/// <summary>Selection of several items: Ctrl toggles an item, Shift selects a range.</summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		public SelectionStrategyExtended(ISelectionManager selectionManager) : base(selectionManager)
		{
		}
	}
}
