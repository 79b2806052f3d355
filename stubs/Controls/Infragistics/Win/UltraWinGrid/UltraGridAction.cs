// Stand-in for the absent part of the controls library: the grid's keyboard actions and the grid states that key mappings test.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum UltraGridAction
	{
		NextRowByTab = 0,
		PrevRowByTab,
		FirstRowInGrid,
		LastRowInGrid
	}

	[Flags]
	public enum UltraGridState
	{
		None = 0,
		Row = 1,
		InEdit = 2
	}
}
