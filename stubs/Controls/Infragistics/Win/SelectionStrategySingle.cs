// Stand-in for the absent part of the controls library: the strategy that keeps at most one item selected.
namespace Infragistics.Win
{
	/// <summary>The strategy that keeps at most one item selected.</summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		public SelectionStrategySingle(ISelectionManager selectionManager) : base(selectionManager)
		{
		}
	}

	/// <summary>The single-item strategy that starts a drag when the mouse moves with the button down.</summary>
	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		public SelectionStrategySingleAutoDrag(ISelectionManager selectionManager) : base(selectionManager)
		{
		}
	}
}
