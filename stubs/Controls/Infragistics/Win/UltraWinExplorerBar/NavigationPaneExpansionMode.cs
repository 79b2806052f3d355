// Stand-in for the absent part of the controls library: how the user may collapse and expand the navigation pane.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How the user may collapse and expand the navigation pane.</summary>
	[Flags]
	public enum NavigationPaneExpansionMode
	{
		None = 1 << 0,
		OnButtonClick = 1 << 1,
	}
}
