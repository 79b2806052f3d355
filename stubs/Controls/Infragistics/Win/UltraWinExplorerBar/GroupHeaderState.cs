// Stand-in for the absent part of the controls library: the states of a group header that may change its height.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The states of a group header that may change its height.</summary>
	[Flags]
	public enum GroupHeaderState
	{
		Active = 1 << 0,
		HotTracking = 1 << 1,
	}
}
