// Stand-in for the absent part of the controls library: the list view's key actions and the states that gate them.
using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The actions that keys perform on the list view.</summary>
	public enum UltraListViewAction
	{
		ActivateFirst,
		ActivateFirstNoSelect,
		ActivateFirstRangeSelect,
		ActivateLast,
		ActivateLastNoSelect,
		ActivateLastRangeSelect,
		ActivateNext,
		ActivateNextNoSelect,
		ActivateNextRangeSelect,
		ActivatePrevious,
		ActivatePreviousNoSelect,
		ActivatePreviousRangeSelect,
		ActivateAbove,
		ActivateAboveNoSelect,
		ActivateAboveRangeSelect,
		ActivateBelow,
		ActivateBelowNoSelect,
		ActivateBelowRangeSelect,
		PageUp,
		PageUpNoSelect,
		PageUpRangeSelect,
		PageDown,
		PageDownNoSelect,
		PageDownRangeSelect,
		SelectItem,
		ToggleItemSelectedState,
		SelectAllItems,
		SetNextCheckStateForSelectedItems,
		EnterEditMode,
		ExitEditModeSaveChanges,
		ExitEditModeDiscardChanges,
		ScrollHorizontalBySmallDecrement,
		ScrollHorizontalBySmallIncrement
	}

	/// <summary>The states of the list view that a key mapping requires or forbids.</summary>
	[Flags]
	public enum UltraListViewStates : long
	{
		None = 0,
		ItemActive = 1,
		ItemInEditMode = 2,
		SupportsSelection = 4,
		SupportsExtendedSelection = 8,
		SupportsHorizontalItemNavigation = 16,
		HasCheckboxes = 32,
		NeedsHorizontalScrollbar = 64
	}
}
