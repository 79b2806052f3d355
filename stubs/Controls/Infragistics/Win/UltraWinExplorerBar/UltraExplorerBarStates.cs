// Stand-in for the absent part of the controls library: the states of an explorer bar that gate its key actions.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The states of an explorer bar that gate its key actions.</summary>
	[Flags]
	public enum UltraExplorerBarStates : long
	{
		ActivateableGroupOrItemExists = 1L << 0,
		ActiveGroupExists = 1L << 1,
		ActiveGroupExpanded = 1L << 2,
		ActiveGroupInOverflowArea = 1L << 3,
		ActiveGroupIsFirstActivateableOverflowGroup = 1L << 4,
		ActiveGroupIsFirstGroup = 1L << 5,
		ActiveGroupIsLastActivateableGroup = 1L << 6,
		ActiveGroupIsLastGroup = 1L << 7,
		ActiveGroupIsSelected = 1L << 8,
		ActiveGroupOrItemExists = 1L << 9,
		ActiveGroupOrItemIsEditable = 1L << 10,
		ActiveGroupOrItemIsFirst = 1L << 11,
		ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem = 1L << 12,
		ActiveGroupOrItemIsLast = 1L << 13,
		ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem = 1L << 14,
		ActiveItemExists = 1L << 15,
		ActiveItemIsFirstCurrentlyVisibleItemInGroup = 1L << 16,
		ActiveItemIsFirstItemInGroup = 1L << 17,
		ActiveItemIsInFirstGroup = 1L << 18,
		ActiveItemIsInLastGroup = 1L << 19,
		ActiveItemIsLastCurrentlyVisibleItemInGroup = 1L << 20,
		ActiveItemIsLastItemInGroup = 1L << 21,
		ActiveItemIsStateButton = 1L << 22,
		CanTabNextFromActiveGroupOrItem = 1L << 23,
		CanTabPreviousFromActiveGroupOrItem = 1L << 24,
		ExplorerBarMode = 1L << 25,
		GroupFollowingActiveGroupExpanded = 1L << 26,
		GroupFollowingActiveItemGroupExpanded = 1L << 27,
		GroupPreceedingActiveGroupExpanded = 1L << 28,
		GroupPreceedingActiveGroupSelected = 1L << 29,
		GroupPreceedingActiveItemGroupExpanded = 1L << 30,
		InEditMode = 1L << 31,
		IsMultiColumn = 1L << 32,
		LastGroupIsSelected = 1L << 33,
		ListbarMode = 1L << 34,
		NavigationPaneFlyoutVisible = 1L << 35,
		OutlookNavigationPaneMode = 1L << 36,
		QuickCustomizeButtonActive = 1L << 37,
		VisibleGroupExists = 1L << 38,
		VisualStudio2005ToolboxMode = 1L << 39,
	}
}
