// Stand-in for the absent part of the controls library: which state-button items are checked together.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Which state-button items are checked together.</summary>
	public enum StateButtonCheckStyle
	{
		DefaultForControlStyle,
		ExclusiveWithinGroup,
		ExclusiveWithinControl,
		Default = DefaultForControlStyle,
	}
}
