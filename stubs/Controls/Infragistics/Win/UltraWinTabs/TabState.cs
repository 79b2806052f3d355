// Stand-in for the absent part of the controls library: the state of a tab item (flags).
using System;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The state of a tab item (flags).</summary>
	[Flags]
	public enum TabState
	{
		Normal = 0,
		Hot = 1,
		Selected = 2,
		Active = 4,
	}
}
