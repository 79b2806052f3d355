// Stand-in for the absent part of the controls library: the state bits of the tree that key-action mappings match.
using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The state of the tree as <see cref="UltraTree.CurrentState"/> reports it. The key-action
	/// mappings name several bits a second time (for example <see cref="InEdit"/> for
	/// <see cref="IsEditable"/>): both names stand for the same bit.
	/// </summary>
	[Flags]
	public enum UltraTreeState
	{
		None = 0,
		/// <summary>The active node's label is being edited.</summary>
		IsEditable = 1 << 0,
		/// <summary>The active node is expanded.</summary>
		IsCollapsible = 1 << 1,
		/// <summary>The active node has a parent node.</summary>
		HasParent = 1 << 2,
		IsFirstVisible = 1 << 3,
		/// <summary>The active node is collapsed and can be expanded.</summary>
		IsExpandable = 1 << 4,
		CanDragToLastChild = 1 << 5,
		HasChildren = 1 << 6,
		HasCheckbox = 1 << 7,
		HasOptionButton = 1 << 8,
		AllowPaste = 1 << 9,
		AllowCopyItems = 1 << 10,
		AllowCutItems = 1 << 11,
		HasActiveCell = 1 << 12,
		IsCellInEditMode = 1 << 13,
		IsFirstCellInNodeActive = 1 << 14,
		IsLastCellInNodeActive = 1 << 15,
		IsFirstCellInBandActive = 1 << 16,
		IsLastCellInBandActive = 1 << 17,
		IsFirstCellInTreeActive = 1 << 18,
		IsLastCellInTreeActive = 1 << 19,
		TabForward = 1 << 20,
		TabCellForward = 1 << 21,
		IsFirstNodeActive = 1 << 22,
		IsLastNodeInTreeActive = 1 << 23,
		ActiveNodeDisplaysCells = 1 << 24,
		IsActiveNodeFirstVisibleNodeInDisplayingCellsSection = 1 << 25,
		IsActiveNodeLastVisibleNodeInDisplayingCellsSection = 1 << 26,
		ActiveNodeDirtyRecord = 1 << 27,
		DrawFocusRectangleDisabled = 1 << 28,

		// The names the key-action mappings use for the same bits.
		InEdit = IsEditable,
		NodeExpanded = IsCollapsible,
		NodeChild = HasParent,
		NodeExpandable = IsExpandable,
		NodeHasChildren = HasChildren,
		IsCheckbox = HasCheckbox,
		IsOptionButton = HasOptionButton,
		AllowCopy = AllowCopyItems,
		AllowCut = AllowCutItems,
		ActiveCell = HasActiveCell,
		CellInEditMode = IsCellInEditMode,
		FirstCellActive = IsFirstCellInNodeActive,
		LastCellActive = IsLastCellInNodeActive,
		ActiveCellIsInFirstLogicalColumn = IsFirstCellInBandActive,
		ActiveCellIsInLastLogicalColumn = IsLastCellInBandActive,
		ActiveCellIsOnFirstLogicalRow = IsFirstCellInTreeActive,
		ActiveCellIsOnLastLogicalRow = IsLastCellInTreeActive,
		TabKeyNavigatesToNextControl = TabForward,
		TabKeyNavigatesToNextCell = TabCellForward,
		FirstNodeActive = IsFirstNodeActive,
		LastNodeActive = IsLastNodeInTreeActive,
		PreviousNodeDisplaysCells = IsActiveNodeFirstVisibleNodeInDisplayingCellsSection,
		NextNodeDisplaysCells = IsActiveNodeLastVisibleNodeInDisplayingCellsSection,
		HasNodeChangesPending = ActiveNodeDirtyRecord,
		NoFocusRect = DrawFocusRectangleDisabled,
	}
}
