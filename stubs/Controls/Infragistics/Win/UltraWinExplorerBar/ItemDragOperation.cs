// Stand-in for the absent part of the controls library: the drag operation of an item.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The drag operation of an item.</summary>
	public enum ItemDragOperation
	{
		Move,
		Copy,
	}
}
