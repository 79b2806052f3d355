// Stand-in for the absent part of the controls library: what changed in the quick access toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What changed in the quick access toolbar.</summary>
	public enum QuickAccessToolbarChangeType
	{
		ToolAdded,
		ToolRemoved,
		Location,
	}
}
