// Stand-in for the absent part of the controls library: the explorer bar's key-to-action mappings and the states its actions need.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The explorer bar's key-to-action mappings (the first that fits the key, its modifiers and
	/// the explorer bar's <see cref="UltraExplorerBarStates"/> is performed) and, for each action,
	/// the states in which <see cref="UltraExplorerBar.PerformKeyAction"/> performs it.
	/// </summary>
	public class UltraExplorerBarKeyActionMappingsCollection : KeyActionMappingsBase
	{
		public UltraExplorerBarKeyActionMappingsCollection() : base(40)
		{
		}

		private static UltraExplorerBarKeyActionMapping Map(Keys key, UltraExplorerBarAction action, UltraExplorerBarStates disallowed, UltraExplorerBarStates required, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			return new UltraExplorerBarKeyActionMapping(key, action, disallowed, required, specialKeysDisallowed, specialKeysRequired);
		}

		/// <summary>
		/// The default mappings. Up and Down walk the groups and items in the explorer bar style
		/// (across groups) and the items of the selected group in the others; Home and End go to
		/// the first and last group or item; Space and Enter expand or collapse the active group,
		/// or click the active item (a state button is checked); F2 renames, Escape cancels the
		/// renaming; Tab and Shift+Tab move the focus on.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			const UltraExplorerBarStates Editing = UltraExplorerBarStates.InEditMode;
			const UltraExplorerBarStates ExplorerBar = UltraExplorerBarStates.ExplorerBarMode;
			UltraExplorerBarKeyActionMapping[] defaults =
			{
				// Explorer bar style: through the groups and items, across groups.
				Map(Keys.Down, UltraExplorerBarAction.NextItemOrGroup, Editing, ExplorerBar | UltraExplorerBarStates.ActiveGroupOrItemExists, SpecialKeys.All, 0),
				Map(Keys.Up, UltraExplorerBarAction.PreviousItemOrGroup, Editing, ExplorerBar | UltraExplorerBarStates.ActiveGroupOrItemExists, SpecialKeys.All, 0),
				Map(Keys.Home, UltraExplorerBarAction.FirstGroup, Editing, ExplorerBar | UltraExplorerBarStates.VisibleGroupExists, SpecialKeys.All, 0),
				Map(Keys.End, UltraExplorerBarAction.LastItemInLastGroup, Editing, ExplorerBar | UltraExplorerBarStates.VisibleGroupExists, SpecialKeys.All, 0),
				Map(Keys.Space, UltraExplorerBarAction.ToggleGroup, Editing, ExplorerBar | UltraExplorerBarStates.ActiveGroupExists, SpecialKeys.All, 0),
				Map(Keys.Enter, UltraExplorerBarAction.ToggleGroup, Editing, ExplorerBar | UltraExplorerBarStates.ActiveGroupExists, SpecialKeys.All, 0),
				Map(Keys.PageDown, UltraExplorerBarAction.NextPage, Editing, ExplorerBar, SpecialKeys.All, 0),
				Map(Keys.PageUp, UltraExplorerBarAction.PreviousPage, Editing, ExplorerBar, SpecialKeys.All, 0),

				// Other styles: the items of the selected group, and the groups with Ctrl.
				Map(Keys.Down, UltraExplorerBarAction.NextItem, Editing | ExplorerBar | UltraExplorerBarStates.ActiveItemIsLastItemInGroup, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),
				Map(Keys.Up, UltraExplorerBarAction.PreviousItem, Editing | ExplorerBar | UltraExplorerBarStates.ActiveItemIsFirstItemInGroup, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),
				Map(Keys.Down, UltraExplorerBarAction.FirstItemInGroup, Editing | ExplorerBar | UltraExplorerBarStates.ActiveItemExists, UltraExplorerBarStates.VisibleGroupExists, SpecialKeys.All, 0),
				Map(Keys.Home, UltraExplorerBarAction.FirstItemInActiveItemGroup, Editing | ExplorerBar, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),
				Map(Keys.End, UltraExplorerBarAction.LastItemInActiveItemGroup, Editing | ExplorerBar, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),
				Map(Keys.Down, UltraExplorerBarAction.NextGroup, Editing | ExplorerBar | UltraExplorerBarStates.LastGroupIsSelected, UltraExplorerBarStates.VisibleGroupExists, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				Map(Keys.Up, UltraExplorerBarAction.PreviousGroup, Editing | ExplorerBar, UltraExplorerBarStates.VisibleGroupExists, SpecialKeys.AltShift, SpecialKeys.Ctrl),

				// Items in every style.
				Map(Keys.Space, UltraExplorerBarAction.CheckCurrentItem, Editing, UltraExplorerBarStates.ActiveItemIsStateButton, SpecialKeys.All, 0),
				Map(Keys.Space, UltraExplorerBarAction.SelectItem, Editing | UltraExplorerBarStates.ActiveItemIsStateButton, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),
				Map(Keys.Enter, UltraExplorerBarAction.CheckCurrentItem, Editing, UltraExplorerBarStates.ActiveItemIsStateButton, SpecialKeys.All, 0),
				Map(Keys.Enter, UltraExplorerBarAction.SelectItem, Editing | UltraExplorerBarStates.ActiveItemIsStateButton, UltraExplorerBarStates.ActiveItemExists, SpecialKeys.All, 0),

				// Renaming.
				Map(Keys.F2, UltraExplorerBarAction.Rename, Editing, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable, SpecialKeys.All, 0),
				Map(Keys.F2, UltraExplorerBarAction.RenameItem, Editing, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable, SpecialKeys.All, 0),
				Map(Keys.Escape, UltraExplorerBarAction.CancelRenaming, 0, Editing, SpecialKeys.All, 0),

				// The navigation pane's flyout.
				Map(Keys.Escape, UltraExplorerBarAction.CloseNavigationPaneFlyout, Editing, UltraExplorerBarStates.NavigationPaneFlyoutVisible, SpecialKeys.All, 0),

				// Focus.
				Map(Keys.Tab, UltraExplorerBarAction.TabNext, Editing, UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem, SpecialKeys.All, 0),
				Map(Keys.Tab, UltraExplorerBarAction.TabPrevious, Editing, UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem, SpecialKeys.AltCtrl, SpecialKeys.Shift),
			};
			foreach (UltraExplorerBarKeyActionMapping mapping in defaults)
				this.List.Add(mapping);
		}

		private static ActionStateMapping Allow(UltraExplorerBarAction action, UltraExplorerBarStates disallowed, UltraExplorerBarStates required)
		{
			return new ActionStateMapping(action, stateDisallowed: (long)disallowed, stateRequired: (long)required);
		}

		/// <summary>
		/// The states each action needs: an item or group to move from, and not being at the end
		/// it moves past; an active group to toggle or rename, an active item to click, check or
		/// rename; edit mode to cancel a renaming; a visible flyout to close. Actions not listed
		/// are always allowed.
		/// </summary>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			ActionStateMapping[] mappings =
			{
				Allow(UltraExplorerBarAction.NextItem, UltraExplorerBarStates.ActiveItemIsLastItemInGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.PreviousItem, UltraExplorerBarStates.ActiveItemIsFirstItemInGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.NextItemOrGroup, 0, UltraExplorerBarStates.ActiveGroupOrItemExists),
				Allow(UltraExplorerBarAction.PreviousItemOrGroup, 0, UltraExplorerBarStates.ActiveGroupOrItemExists),
				Allow(UltraExplorerBarAction.FirstItemInNextGroup, UltraExplorerBarStates.ActiveItemIsInLastGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.LastItemInNextGroup, UltraExplorerBarStates.ActiveItemIsInLastGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.FirstItemInPreviousGroup, UltraExplorerBarStates.ActiveItemIsInFirstGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.LastItemInPreviousGroup, UltraExplorerBarStates.ActiveItemIsInFirstGroup, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.FirstItemInActiveItemGroup, 0, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.LastItemInActiveItemGroup, 0, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.FirstGroup, 0, UltraExplorerBarStates.VisibleGroupExists),
				Allow(UltraExplorerBarAction.LastGroup, 0, UltraExplorerBarStates.VisibleGroupExists),
				Allow(UltraExplorerBarAction.LastItemInLastGroup, 0, UltraExplorerBarStates.VisibleGroupExists),
				Allow(UltraExplorerBarAction.ToggleGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists),
				Allow(UltraExplorerBarAction.SelectItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists),
				Allow(UltraExplorerBarAction.CheckCurrentItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemIsStateButton),
				Allow(UltraExplorerBarAction.Rename, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable),
				Allow(UltraExplorerBarAction.RenameItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable),
				Allow(UltraExplorerBarAction.CancelRenaming, 0, UltraExplorerBarStates.InEditMode),
				Allow(UltraExplorerBarAction.CloseNavigationPaneFlyout, 0, UltraExplorerBarStates.NavigationPaneFlyoutVisible),
				Allow(UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit, 0, UltraExplorerBarStates.NavigationPaneFlyoutVisible),
				Allow(UltraExplorerBarAction.TabNext, 0, UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem),
				Allow(UltraExplorerBarAction.TabPrevious, 0, UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem),
				Allow(UltraExplorerBarAction.ShowQuickCustomizeMenu, 0, UltraExplorerBarStates.OutlookNavigationPaneMode),
				Allow(UltraExplorerBarAction.ToggleQuickCustomizeButton, 0, UltraExplorerBarStates.OutlookNavigationPaneMode),
			};
			return new ActionStateMappingsCollection(mappings);
		}
	}
}
