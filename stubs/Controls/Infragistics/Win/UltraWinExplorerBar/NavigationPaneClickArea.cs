// Stand-in for the absent part of the controls library: the part of a collapsed navigation pane that was clicked.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The part of a collapsed navigation pane that was clicked.</summary>
	public enum NavigationPaneClickArea
	{
		GroupHeader,
		GroupItemArea,
		NavigationButton,
	}
}
