// Stand-in for the absent part of the controls library: how a selected gallery item is marked.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How a selected gallery item is marked.</summary>
	public enum SelectionDisplayStyle
	{
		Default,
		HighlightEntireItem,
	}
}
