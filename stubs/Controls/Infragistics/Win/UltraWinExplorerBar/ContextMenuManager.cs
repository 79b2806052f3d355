// Stand-in for the absent part of the controls library: the explorer bar's designer verbs.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Keeps the explorer bar's designer verbs (add or remove a group or an item…) enabled as they
	/// apply. The verbs exist only in the designer, which is not part of the stand-in, so there is
	/// nothing to enable at run time.
	/// </summary>
	internal class ContextMenuManager
	{
		/// <param name="explorerBar">The explorer bar whose verbs are kept.</param>
		public ContextMenuManager(UltraExplorerBar explorerBar)
		{
		}

		/// <summary>Enables the designer verbs that apply to the active group or item (none at run time).</summary>
		internal void SetVerbsEnabledStatus()
		{
		}
	}
}
