// Stand-in for the absent part of the controls library: how a separator item is drawn.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How a separator item is drawn.</summary>
	public enum SeparatorStyle
	{
		Default,
		Horizontal,
		Vertical,
		MarqueeLighter,
	}
}
