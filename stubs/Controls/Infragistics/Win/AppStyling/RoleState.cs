// Stand-in for the absent part of the controls library: the states a UI role can be styled for.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The states a UI role can be styled for.</summary>
	[Flags]
	public enum RoleState
	{
		Normal = 1,
		Active = 1 << 1,
		AlternateItem = 1 << 2,
		Checked = 1 << 3,
		EditMode = 1 << 4,
		Expanded = 1 << 5,
		FixedColumn = 1 << 6,
		FormulaError = 1 << 7,
		GroupByColumn = 1 << 8,
		HotTrackExpanded = 1 << 9,
		HotTrackSelected = 1 << 10,
		HotTracked = 1 << 11,
		Indeterminate = 1 << 12,
		Pressed = 1 << 13,
		Selected = 1 << 14,
		Unchecked = 1 << 15,
	}
}
