// Stand-in for the absent part of the controls library: what an item drop does.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>What an item drop does.</summary>
	public enum ItemDragAction
	{
		Move,
		Copy,
	}
}
