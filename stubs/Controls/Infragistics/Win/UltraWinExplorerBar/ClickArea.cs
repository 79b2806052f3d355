// Stand-in for the absent part of the controls library: the part of an explorer bar that was clicked.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The part of an explorer bar that was clicked.</summary>
	public enum ClickArea
	{
		Other,
		GroupHeader,
		GroupItemArea,
		Item,
	}
}
