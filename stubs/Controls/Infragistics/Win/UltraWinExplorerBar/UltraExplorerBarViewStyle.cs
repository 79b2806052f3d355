// Stand-in for the absent part of the controls library: the looks of an explorer bar.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The looks of an explorer bar.</summary>
	public enum UltraExplorerBarViewStyle
	{
		Default,
		Standard,
		Office2000,
		Office2003,
		Office2007,
		VisualStudio2005,
		XP,
		XPExplorerBar,
	}
}
