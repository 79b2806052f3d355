/*
 * Supplies the tree control's default keyboard table: each entry ties a key to an UltraTreeAction
 * and is gated by UltraTreeState masks and SpecialKeys modifier masks. LoadDefaultMappings builds
 * that table and adds it to the collection entry by entry. CreateActionStateMappingsCollection
 * builds a second table that gives each action a pair of state masks with no key attached, and
 * hands it to the base class. The typed members (indexer, GetEnumerator, CopyTo) each call
 * VerifyMappingsAreLoaded before they reach the stored list. A nested enumerator wraps the base
 * enumerator so that callers get TreeKeyActionMapping items without casting.
 */
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    #region TreeKeyActionMappings Class

    /// <summary>
    /// Typed key-to-action collection for the tree. It layers TreeKeyActionMapping-typed access
    /// over the untyped storage and enumeration it inherits from KeyActionMappingsBase, and
    /// supplies the tree's own two default tables.
    /// </summary>
    public class TreeKeyActionMappings : KeyActionMappingsBase
    {
        #region Constructor

        /// <summary>
        /// Passes 75 to the base constructor and does nothing else. The constructor adds no entries
        /// itself, so the default table below is only added when LoadDefaultMappings runs.
        /// </summary>
        public TreeKeyActionMappings()
            : base(75)
        {
        }
        #endregion //Constructor

        #region LoadDefaultMappings

        /// <summary>
        /// Builds the default key table and adds it to the collection. Every entry is built here
        /// from literals, so the defaults depend on no outside state, and each call builds a fresh
        /// set of TreeKeyActionMapping objects.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            // Each entry is key, action, two UltraTreeState masks, then two SpecialKeys masks. The
            // same key recurs many times: Space appears in seven entries, and Left, Right, Up,
            // Down, Home, End, F2, Escape and Tab each appear several times. Such entries differ
            // only in their masks, so a keystroke's action depends on those masks. For example, Up
            // maps to PrevNode with a None fourth mask and AltCtrl modifiers, to PrevNodeNoSelect
            // with Ctrl last, to ScrollUp with NoFocusRect fourth and Ctrl last, and to AboveCell
            // with ActiveCell fourth. The C# initializer must hold exactly 72 entries to match the
            // declared size, or the file will not compile.
            TreeKeyActionMapping[] mappings =
				new TreeKeyActionMapping[72] {
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.NextNode, UltraTreeState.InEdit | UltraTreeState.NodeExpandable | UltraTreeState.ActiveCell, UltraTreeState.NodeHasChildren, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.ParentNode, UltraTreeState.InEdit | UltraTreeState.NodeExpanded | UltraTreeState.ActiveCell, UltraTreeState.NodeChild, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Up, UltraTreeAction.PrevNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Down, UltraTreeAction.NextNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.FirstNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.ExpandNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpandable, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.CollapseNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpanded, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Prior, UltraTreeAction.PageUp, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Next, UltraTreeAction.PageDown, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Escape, UltraTreeAction.ExitEditMode, UltraTreeState.CellInEditMode, UltraTreeState.InEdit, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Return, UltraTreeAction.ExitEditModeAndSave, UltraTreeState.CellInEditMode, UltraTreeState.InEdit, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.F2, UltraTreeAction.EnterEditMode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.F2, UltraTreeAction.ExitEditModeAndSave, UltraTreeState.CellInEditMode, UltraTreeState.InEdit, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Multiply, UltraTreeAction.ExpandAllNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Add, UltraTreeAction.ExpandNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpandable, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Subtract, UltraTreeAction.CollapseNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpanded, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Back, UltraTreeAction.ParentNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeChild, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.ToggleSelection, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.ClearAllSelectedNodes, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.SelectActiveNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.ToggleCheckbox, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.IsCheckbox, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.CheckOptionButton, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.IsOptionButton, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Delete, UltraTreeAction.DeleteNodes, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.ExpandNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpandable, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.CollapseNode, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NodeExpanded, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Up, UltraTreeAction.PrevNodeNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Down, UltraTreeAction.NextNodeNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.FirstNodeNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastNodeNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Prior, UltraTreeAction.PageUpNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Next, UltraTreeAction.PageDownNoSelect, UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Up, UltraTreeAction.ScrollUp, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Down, UltraTreeAction.ScrollDown, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.ScrollTop, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.ScrollBottom, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Prior, UltraTreeAction.ScrollPageUp, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Next, UltraTreeAction.ScrollPageDown, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.NoFocusRect, Infragistics.Win.UltraWinTree.SpecialKeys.Alt, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.X, UltraTreeAction.Cut, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowCut, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.C, UltraTreeAction.Copy, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowCopy, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.V, UltraTreeAction.Paste, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowPaste, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Delete, UltraTreeAction.Cut, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowCut, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.Shift),
				new TreeKeyActionMapping(Keys.Insert, UltraTreeAction.Copy, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowCopy, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Insert, UltraTreeAction.Paste, UltraTreeState.InEdit | UltraTreeState.ActiveCell, UltraTreeState.AllowPaste, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.Shift),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.NoAction, UltraTreeState.InEdit | UltraTreeState.NodeChild | UltraTreeState.NodeExpanded | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.NoAction, UltraTreeState.InEdit | UltraTreeState.NodeHasChildren | UltraTreeState.ActiveCell, UltraTreeState.None, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.ParentNode, UltraTreeState.InEdit | UltraTreeState.NodeHasChildren | UltraTreeState.ActiveCell, UltraTreeState.NodeChild | UltraTreeState.NodeExpanded, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.NextNode, UltraTreeState.CellInEditMode | UltraTreeState.NextNodeDisplaysCells, UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsInLastLogicalColumn, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Down, UltraTreeAction.NextNode, UltraTreeState.CellInEditMode | UltraTreeState.NextNodeDisplaysCells, UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsOnLastLogicalRow, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.PrevNode, UltraTreeState.CellInEditMode | UltraTreeState.PreviousNodeDisplaysCells, UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsInFirstLogicalColumn, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Up, UltraTreeAction.PrevNode, UltraTreeState.CellInEditMode | UltraTreeState.PreviousNodeDisplaysCells, UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsOnFirstLogicalRow, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.FirstCellInNode, UltraTreeState.CellInEditMode | UltraTreeState.FirstCellActive, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastCellInNode, UltraTreeState.CellInEditMode | UltraTreeState.LastCellActive, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.FirstCellInNodesCollection, UltraTreeState.CellInEditMode, UltraTreeState.FirstCellActive, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastCellInNodesCollection, UltraTreeState.CellInEditMode, UltraTreeState.LastCellActive, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Home, UltraTreeAction.FirstCellInTree, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastCellInTree, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.End, UltraTreeAction.LastCellInTree, UltraTreeState.CellInEditMode,  UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Right, UltraTreeAction.NextCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Left, UltraTreeAction.PreviousCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Up, UltraTreeAction.AboveCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Down, UltraTreeAction.BelowCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.F2, UltraTreeAction.EnterEditModeOnCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.F2, UltraTreeAction.ExitEditModeOnCellSaveChanges, UltraTreeState.None, UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Escape, UltraTreeAction.UndoCellEdit, UltraTreeState.None, UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Escape, UltraTreeAction.UndoNodeEdit, UltraTreeState.InEdit | UltraTreeState.CellInEditMode, UltraTreeState.HasNodeChangesPending, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Tab, UltraTreeAction.SelectNextControl, UltraTreeState.TabKeyNavigatesToNextCell | UltraTreeState.TabKeyNavigatesToNextControl, UltraTreeState.LastCellActive | UltraTreeState.LastNodeActive, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Tab,UltraTreeAction.SelectPreviousControl, UltraTreeState.TabKeyNavigatesToNextCell | UltraTreeState.TabKeyNavigatesToNextControl, UltraTreeState.FirstCellActive | UltraTreeState.FirstNodeActive, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.Shift),
				new TreeKeyActionMapping(Keys.Tab, UltraTreeAction.NextCellEnterEditMode, UltraTreeState.None, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.All, Infragistics.Win.UltraWinTree.SpecialKeys.None),
				new TreeKeyActionMapping(Keys.Tab, UltraTreeAction.PreviousCellEnterEditMode, UltraTreeState.None, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.AltCtrl, Infragistics.Win.UltraWinTree.SpecialKeys.Shift),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.DeactivateCell, UltraTreeState.CellInEditMode, UltraTreeState.ActiveCell, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl),
				new TreeKeyActionMapping(Keys.Space, UltraTreeAction.FirstCellInNode, UltraTreeState.ActiveCell, UltraTreeState.ActiveNodeDisplaysCells, Infragistics.Win.UltraWinTree.SpecialKeys.AltShift, Infragistics.Win.UltraWinTree.SpecialKeys.Ctrl)
			};
			// Entries go in one at a time through Add, in array order, so any handling that Add
			// applies to an item also applies to each default.
			foreach (TreeKeyActionMapping map in mappings)
                this.Add(map);
        }
        #endregion //LoadDefaultMappings

        #region this[index]

        /// <summary>
        /// Typed indexer over the inherited list. It exists so that callers read and write
        /// TreeKeyActionMapping directly instead of the untyped items the base stores.
        /// </summary>
        public TreeKeyActionMapping this[int index]
        {
            // The getter runs the load check first, so a read goes through the same path as the
            // other typed members.
            get
            {
                this.VerifyMappingsAreLoaded();
				// GetItem returns the stored item untyped, and the cast restores the mapping type.
				// An item of any other type at that index would make this cast throw
				// InvalidCastException.
				return (TreeKeyActionMapping)this.GetItem(index);
            }
            // The setter replaces the entry at index in place, so the count stays the same. The
            // parameter type limits what can be stored here to TreeKeyActionMapping or null.
            set
            {
                // The check runs before the write, as in the getter, so the write lands in the
                // list after the base's check has run.
                this.VerifyMappingsAreLoaded();
                // This writes through List directly instead of going through Add, so whatever Add
                // does for new items is not repeated for a replaced one.
                this.List[index] = value;
            }
        }
        #endregion //this[index]

        #region GetEnumerator

        /// <summary>
        /// A public GetEnumerator with this return type is what a C# foreach over this collection
        /// binds to. Loops then receive TreeKeyActionMapping from the nested enumerator's typed
        /// Current, with no cast needed.
        /// </summary>
        public TreeKeyActionMappingEnumerator GetEnumerator()
        {
            // The check runs before the enumerator is created, so the enumeration starts only
            // after the base's check has run.
            this.VerifyMappingsAreLoaded();
            // The enumerator takes the collection itself, not a snapshot, through the base
            // DisposableObjectEnumeratorBase constructor.
            return new TreeKeyActionMappingEnumerator(this);
        }
        #endregion //GetEnumerator

        #region CopyTo

        /// <summary>
        /// Typed CopyTo, so callers can pass a TreeKeyActionMapping array. The shown code adds only
        /// the load check before passing the call to the base.
        /// </summary>
        public void CopyTo(TreeKeyActionMapping[] array, int index)
        {
            this.VerifyMappingsAreLoaded();
            // A TreeKeyActionMapping[] passes to the base CopyTo unchanged. The bounds handling
            // for array and index is whatever the base CopyTo applies.
            base.CopyTo(array, index);
        }
        #endregion //CopyTo

        #region CreateActionStateMappingsCollection
        /// <summary>
        /// Builds the per-action state table that the base class requests through this override.
        /// Unlike the key table, these entries carry no key and no modifier masks, only an action
        /// and two state masks. The result is built fresh on each call.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
			// Each entry is action, then two masks cast to long. For most actions the two masks
			// match that action's third and fourth masks in the key table once ActiveCell is
			// dropped: PrevNode has InEdit and None here, against InEdit|ActiveCell and None
			// there. Some entries keep extra or different bits. ToggleSelection keeps
			// InEdit|ActiveCell, and NextCellEnterEditMode has TabKeyNavigatesToNextControl where
			// its key entry has None. Actions repeat as well: ExpandNode and CollapseNode each
			// appear three times, and NextNode, ParentNode and FirstCellInNode twice each. The
			// casts are needed because C# has no implicit conversion from an enum to long. Flag
			// combinations are OR-ed as UltraTreeState before the cast. The declared size of 60
			// must match the number of entries.
			KeyActionMappingsBase.ActionStateMapping[] mappings =
				new KeyActionMappingsBase.ActionStateMapping[60] {
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNode, (long)UltraTreeState.NodeExpandable, (long)UltraTreeState.NodeHasChildren),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ParentNode, (long)UltraTreeState.NodeExpanded, (long)UltraTreeState.NodeChild),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PrevNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpandable),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpanded),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageUp, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageDown, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditMode, (long)UltraTreeState.None, (long)UltraTreeState.InEdit),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditModeAndSave, (long)UltraTreeState.None, (long)UltraTreeState.InEdit),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.EnterEditMode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandAllNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpandable),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpanded),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ParentNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeChild),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ToggleSelection, (long)(UltraTreeState.InEdit | UltraTreeState.ActiveCell), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ClearAllSelectedNodes, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectActiveNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ToggleCheckbox, (long)UltraTreeState.InEdit, (long)UltraTreeState.IsCheckbox),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CheckOptionButton, (long)UltraTreeState.InEdit, (long)UltraTreeState.IsOptionButton),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.DeleteNodes, (long)UltraTreeState.InEdit, (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpandable),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpanded),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PrevNodeNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNodeNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstNodeNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastNodeNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageUpNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageDownNoSelect, (long)(UltraTreeState.InEdit | UltraTreeState.NoFocusRect), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollUp, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollDown, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollTop, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollBottom, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollPageUp, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollPageDown, (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Cut, (long)UltraTreeState.None, (long)UltraTreeState.AllowCut),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Copy, (long)UltraTreeState.None, (long)UltraTreeState.AllowCopy),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Paste, (long)UltraTreeState.None, (long)UltraTreeState.AllowPaste),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PreviousCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNode, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInNode, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNodesCollection, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.FirstCellActive),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInNodesCollection, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.LastCellActive),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInTree, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInTree, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.AboveCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.BelowCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.EnterEditModeOnCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditModeOnCellSaveChanges, (long)UltraTreeState.None, (long)(UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode)),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.UndoCellEdit, (long)UltraTreeState.None, (long)(UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode)),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.UndoNodeEdit, (long)(UltraTreeState.InEdit | UltraTreeState.CellInEditMode), (long)UltraTreeState.None),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectNextControl, (long)(UltraTreeState.TabKeyNavigatesToNextCell | UltraTreeState.TabKeyNavigatesToNextControl), (long)(UltraTreeState.LastCellActive | UltraTreeState.LastNodeActive)),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectPreviousControl, (long)(UltraTreeState.TabKeyNavigatesToNextCell | UltraTreeState.TabKeyNavigatesToNextControl), (long)(UltraTreeState.FirstCellActive | UltraTreeState.FirstNodeActive)),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextCellEnterEditMode, (long)UltraTreeState.TabKeyNavigatesToNextControl, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PreviousCellEnterEditMode, (long)UltraTreeState.TabKeyNavigatesToNextControl, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.DeactivateCell, (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell),
				new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNode, (long)UltraTreeState.ActiveCell, (long)UltraTreeState.ActiveNodeDisplaysCells)
			};
            // The base collection's constructor receives the filled array. Its contents are fixed
            // by the literals above, so every call yields an equal table.
            return new KeyActionMappingsBase.ActionStateMappingsCollection(mappings);
        }
        #endregion //CreateActionStateMappingsCollection

        #region TreeKeyActionMappingEnumerator Class
		/// <summary>
		/// Typed wrapper over the base enumerator. The only thing it adds is a Current property
		/// that returns TreeKeyActionMapping, so the shared enumeration logic in
		/// DisposableObjectEnumeratorBase is used unchanged.
		/// </summary>
		public class TreeKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Passes the collection straight to the base enumerator, which does the actual
            /// iteration over it. The constructor itself adds no state.
            /// </summary>
            public TreeKeyActionMappingEnumerator(TreeKeyActionMappings mappings) : base(mappings) { }
            /// <summary>
            /// This member hides the untyped Current with a typed one. Because of that, a foreach
            /// bound to GetEnumerator above yields TreeKeyActionMapping values.
            /// </summary>
            public TreeKeyActionMapping Current
            {
                // The base implements IEnumerator explicitly, so this must cast itself to
                // IEnumerator to reach the untyped Current. The result is then cast to the mapping
                // type, which throws InvalidCastException if the item is of another type.
                get { return (TreeKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
            }
        }
        #endregion //TreeKeyActionMappingEnumerator Class
    }
    #endregion //TreeKeyActionMappings Class
}
