// Stand-in for the absent part of the controls library: where a dragged group is dropped, relative to the group under the mouse.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Where a dragged group is dropped, relative to the group under the mouse.</summary>
	public enum GroupDropPosition
	{
		Before,
		After,
	}
}
