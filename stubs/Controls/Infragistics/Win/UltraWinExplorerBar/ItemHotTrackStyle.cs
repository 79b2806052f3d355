// Stand-in for the absent part of the controls library: what of an item is highlighted under the mouse.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>What of an item is highlighted under the mouse.</summary>
	public enum ItemHotTrackStyle
	{
		Default,
		HighlightEntireItem,
		HighlightImage,
		HighlightText,
		NoHighlight,
	}
}
