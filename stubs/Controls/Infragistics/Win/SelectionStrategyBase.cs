// Stand-in for the absent part of the controls library: the base of the selection strategies.
namespace Infragistics.Win
{
	/// <summary>The base of the selection strategies: each works for one selection manager.</summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		protected SelectionStrategyBase(ISelectionManager selectionManager)
		{
		}
	}
}
