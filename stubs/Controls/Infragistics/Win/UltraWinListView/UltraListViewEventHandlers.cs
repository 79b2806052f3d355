// Stand-in for the absent part of the controls library: the delegates of the list view's events.
using System;

namespace Infragistics.Win.UltraWinListView
{
	public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);
	public delegate void ItemActivatingEventHandler(object sender, ItemActivatingEventArgs e);
	public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);
	public delegate void ItemSelectionChangingEventHandler(object sender, ItemSelectionChangingEventArgs e);
	public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);
	public delegate void ItemEnteredEditModeEventHandler(object sender, ItemEnteredEditModeEventArgs e);
	public delegate void ItemEnteringEditModeEventHandler(object sender, ItemEnteringEditModeEventArgs e);
	public delegate void ItemExitedEditModeEventHandler(object sender, ItemExitedEditModeEventArgs e);
	public delegate void ItemExitingEditModeEventHandler(object sender, ItemExitingEditModeEventArgs e);
	public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);
	public delegate void ItemCheckStateChangingEventHandler(object sender, ItemCheckStateChangingEventArgs e);
	public delegate void ToolTipDisplayingEventHandler(object sender, ToolTipDisplayingEventArgs e);
	public delegate void ColumnMovingEventHandler(object sender, ColumnMovingEventArgs e);
	public delegate void ColumnMovedEventHandler(object sender, ColumnMovedEventArgs e);
	public delegate void ColumnResizingEventHandler(object sender, ColumnResizingEventArgs e);
	public delegate void ColumnResizedEventHandler(object sender, ColumnResizedEventArgs e);
	public delegate void EditErrorEventHandler(object sender, EditErrorEventArgs e);
	public delegate void ColumnSortingEventHandler(object sender, ColumnSortingEventArgs e);
	public delegate void ColumnSortedEventHandler(object sender, ColumnSortedEventArgs e);
}
