// Stand-in for the absent part of the controls library: the handlers of the toolbars manager's tool, toolbar and dialog events.
namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
	public delegate void ToolbarEventHandler(object sender, ToolbarEventArgs e);
	public delegate void CancelableToolbarEventHandler(object sender, CancelableToolbarEventArgs e);
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
	public delegate void TearawayToolbarCreatedEventHandler(object sender, TearawayToolbarCreatedEventArgs e);
	public delegate void BeforeShortcutKeyProcessedEventHandler(object sender, BeforeShortcutKeyProcessedEventArgs e);
	public delegate void BeforeToolEnterEditModeEventHandler(object sender, BeforeToolEnterEditModeEventArgs e);
	public delegate void AfterToolEnterEditModeEventHandler(object sender, AfterToolEnterEditModeEventArgs e);
	public delegate void BeforeToolExitEditModeEventHandler(object sender, BeforeToolExitEditModeEventArgs e);
	public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);
	public delegate void ToolEditErrorEventHandler(object sender, ToolEditErrorEventArgs e);
	public delegate void AfterToolDragEventHandler(object sender, AfterToolDragEventArgs e);
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);
	public delegate void TaskPaneToolResizeEventHandler(object sender, TaskPaneToolResizeEventArgs e);
	public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs e);
	public delegate void GalleryToolFilterChangeEventHandler(object sender, GalleryToolFilterChangeEventArgs e);
	public delegate void QuickAccessToolbarModifiedEventHandler(object sender, QuickAccessToolbarModifiedEventArgs e);
	public delegate void BeforeApplicationMenu2010DisplayedEventHandler(object sender, BeforeApplicationMenu2010DisplayedEventArgs e);
	public delegate void BeforeApplicationMenu2010ClosedEventHandler(object sender, BeforeApplicationMenu2010ClosedEventArgs e);
	public delegate void BeforeRibbonCustomizationDialogDisplayedEventHandler(object sender, BeforeRibbonCustomizationDialogDisplayedEventArgs e);
	public delegate void AfterRibbonCustomizationDialogClosedEventHandler(object sender, AfterRibbonCustomizationDialogClosedEventArgs e);
}
