// Stand-in for the absent part of the controls library: where the quick access toolbar shows.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Where the quick access toolbar shows.</summary>
	public enum QuickAccessToolbarLocation
	{
		AboveRibbon,
		BelowRibbon,
	}
}
