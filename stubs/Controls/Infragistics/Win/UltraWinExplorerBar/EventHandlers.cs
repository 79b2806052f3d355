// Stand-in for the absent part of the controls library: the delegates of the explorer bar's events.
namespace Infragistics.Win.UltraWinExplorerBar
{
	public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);

	public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void ActiveItemChangedEventHandler(object sender, ItemEventArgs e);

	public delegate void ActiveItemChangingEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void ContextMenuInitializingEventHandler(object sender, CancelableContextMenuInitializingEventArgs e);

	public delegate void GroupAddedEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupAddingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupCollapsedEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupCollapsingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void GroupDragOverEventHandler(object sender, GroupDragOverEventArgs e);

	public delegate void GroupDraggingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void GroupDroppedEventHandler(object sender, GroupDroppedEventArgs e);

	public delegate void GroupEnteredEditModeEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupEnteringEditModeEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void GroupExitedEditModeEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupExitingEditModeEventHandler(object sender, CancelableGroupExitingEditModeEventArgs e);

	public delegate void GroupExpandedEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupExpandingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void GroupRemovedEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupRemovingEventHandler(object sender, CancelableGroupEventArgs e);

	public delegate void ItemAddedEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemAddingEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void ItemCheckStateChangedEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemCheckStateChangingEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemDragOverEventHandler(object sender, ItemDragOverEventArgs e);

	public delegate void ItemDraggingEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);

	public delegate void ItemEnteredEditModeEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemEnteringEditModeEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void ItemExitedEditModeEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemExitingEditModeEventHandler(object sender, CancelableItemExitingEditModeEventArgs e);

	public delegate void ItemRemovedEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemRemovingEventHandler(object sender, CancelableItemEventArgs e);

	public delegate void NavigationContextMenuInitializingEventHandler(object sender, CancelableNavigationContextMenuInitializingEventArgs e);

	public delegate void NavigationOptionsDialogDisplayingEventHandler(object sender, CancelableNavigationOptionsDialogDisplayingEventArgs e);

	public delegate void NavigationPaneCollapsingEventHandler(object sender, NavigationPaneCollapsingEventArgs e);

	public delegate void NavigationPaneExpandingEventHandler(object sender, NavigationPaneExpandingEventArgs e);

	public delegate void NavigationPaneFlyoutClosedEventHandler(object sender, NavigationPaneFlyoutClosedEventArgs e);

	public delegate void NavigationPaneFlyoutDisplayingEventHandler(object sender, NavigationPaneFlyoutDisplayingEventArgs e);

	public delegate void OpenInNewWindowEventHandler(object sender, OpenInNewWindowEventArgs e);

	public delegate void SelectedGroupChangedEventHandler(object sender, GroupEventArgs e);

	public delegate void SelectedGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);
}
