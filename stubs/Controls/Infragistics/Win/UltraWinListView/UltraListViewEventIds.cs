// Stand-in for the absent part of the controls library: the list view's events by number, and the event groups.
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The list view's events; the numbers are those of the event manager's before and after lists.</summary>
	public enum UltraListViewEventIds
	{
		MouseEnterElement = 0,
		MouseLeaveElement = 1,
		ItemActivated = 2,
		ItemActivating = 3,
		ItemSelectionChanging = 4,
		ItemSelectionChanged = 5,
		ItemDoubleClick = 6,
		ItemEnteredEditMode = 7,
		ItemEnteringEditMode = 8,
		ItemExitedEditMode = 9,
		ItemExitingEditMode = 10,
		ItemCheckStateChanged = 11,
		ItemCheckStateChanging = 12,
		ToolTipDisplaying = 13,
		ViewChanged = 14,
		ColumnMoving = 15,
		ColumnMoved = 16,
		ColumnResizing = 17,
		ColumnResized = 18,
		EditError = 19,
		ColumnSorting = 20,
		ColumnSorted = 21
	}

	/// <summary>The groups of events that the event manager enables and disables together.</summary>
	public enum EventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents
	}
}
