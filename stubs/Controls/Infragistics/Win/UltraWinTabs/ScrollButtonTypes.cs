// Stand-in for the absent part of the controls library: which scroll buttons a tab area shows.
using System;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>Which scroll buttons a tab area shows (flags).</summary>
	[Flags]
	public enum ScrollButtonTypes
	{
		None = 0,
	}
}
