// Stand-in for the absent part of the controls library: where items may be dragged.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Where items may be dragged.</summary>
	public enum ItemDragStyle
	{
		Default,
		WithinAndAcrossGroups,
	}
}
