// Stand-in for the absent part of the controls library: the delegates of the tree's events.
using System;

namespace Infragistics.Win.UltraWinTree
{
	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
	public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
	public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
	public delegate void BeforeNodeDeleteChangedEventHandler(object sender, BeforeNodesDeletedEventArgs e);
	public delegate void ChangedEventHandler(object sender, EventArgs e);
	public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);
	public delegate void TreeScrollEventHandler(object sender, TreeScrollEventArgs e);
	public delegate void BeforeCutEventHandler(object sender, BeforeCutEventArgs e);
	public delegate void AfterCutEventHandler(object sender, AfterCutEventArgs e);
	public delegate void BeforeCopyEventHandler(object sender, BeforeCopyEventArgs e);
	public delegate void AfterCopyEventHandler(object sender, AfterCopyEventArgs e);
	public delegate void BeforePasteEventHandler(object sender, BeforePasteEventArgs e);
	public delegate void AfterPasteEventHandler(object sender, AfterPasteEventArgs e);
	public delegate void PasteErrorEventHandler(object sender, PasteErrorEventArgs e);
	public delegate void BeforeNodeLayoutItemResizeEventHandler(object sender, BeforeNodeLayoutItemResizeEventArgs e);
	public delegate void AfterNodeLayoutItemResizeEventHandler(object sender, AfterNodeLayoutItemResizeEventArgs e);
	public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);
	public delegate void AfterSortChangeEventHandler(object sender, AfterSortChangeEventArgs e);
	public delegate void InitializeDataNodeEventHandler(object sender, InitializeDataNodeEventArgs e);
	public delegate void BeforeDataNodesCollectionPopulatedEventHandler(object sender, BeforeDataNodesCollectionPopulatedEventArgs e);
	public delegate void AfterDataNodesCollectionPopulatedEventHandler(object sender, AfterDataNodesCollectionPopulatedEventArgs e);
	public delegate void ColumnSetGeneratedEventHandler(object sender, ColumnSetGeneratedEventArgs e);
	public delegate void BeforeColumnMovedEventHandler(object sender, BeforeColumnMovedEventArgs e);
	public delegate void AfterColumnMovedEventHandler(object sender, AfterColumnMovedEventArgs e);
	public delegate void BeforeNodeLayoutItemSpanResizeEventHandler(object sender, BeforeNodeLayoutItemSpanResizeEventArgs e);
	public delegate void AfterNodeLayoutItemSpanResizeEventHandler(object sender, AfterNodeLayoutItemSpanResizeEventArgs e);
	public delegate void BeforeCellActivateEventHandler(object sender, BeforeCellActivateEventArgs e);
	public delegate void BeforeCellDeactivateEventHandler(object sender, BeforeCellDeactivateEventArgs e);
	public delegate void BeforeCellEnterEditModeEventHandler(object sender, BeforeCellEnterEditModeEventArgs e);
	public delegate void AfterCellEnterEditModeEventHandler(object sender, AfterCellEnterEditModeEventArgs e);
	public delegate void BeforeCellExitEditModeEventHandler(object sender, BeforeCellExitEditModeEventArgs e);
	public delegate void AfterCellExitEditModeEventHandler(object sender, AfterCellExitEditModeEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void DataErrorEventHandler(object sender, DataErrorEventArgs e);
	public delegate void CellValidationErrorEventHandler(object sender, CellValidationErrorEventArgs e);
}
