// Stand-in for the absent part of the controls library: an object that may replace the selection strategy of an item.
namespace Infragistics.Win
{
	/// <summary>An object that may replace the selection strategy of an item.</summary>
	public interface ISelectionStrategyFilter
	{
	}
}
