// Stand-in for the absent part of the controls library: the base of the selection strategies.
namespace Infragistics.Win
{
	/// <summary>The base of the selection strategies: each works for one selection manager.</summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		private readonly ISelectionManager selectionManager;

		protected SelectionStrategyBase(ISelectionManager selectionManager)
		{
			this.selectionManager = selectionManager;
		}

		/// <summary>The manager whose items the strategy selects.</summary>
		public ISelectionManager SelectionManager
		{
			get { return this.selectionManager; }
		}
	}
}
