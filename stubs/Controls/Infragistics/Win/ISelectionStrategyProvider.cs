// Stand-in for the absent part of the controls library: an object that decides how its items get selected.
namespace Infragistics.Win
{
	public interface ISelectionStrategyProvider
	{
	}
}
