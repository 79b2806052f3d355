// Stand-in for the absent part of the controls library: how the items of a group are sorted.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How the items of a group are sorted.</summary>
	public enum ItemSortType
	{
		Default,
	}
}
