/*
 * Moves keyboard focus between ribbon elements in response to arrow keys, turns property change
 * notifications into targeted invalidation of metrics, tab lists and layouts, refreshes the dock
 * area size without re-entering itself, and resolves default appearances for tools and groups.
 * ProcessArrowKey takes the focused RibbonItem and a key and returns the item that should take
 * focus next, or null when focus stays. ProcessPropChange checks the notification's source, hands
 * tab changes to ProcessTabItemPropChange, and otherwise calls itself again on the trigger. The
 * appearance resolvers pass the same ref appearance and requestedProps through each step, so every
 * step sees what earlier steps left requested.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;

using Encoding = System.Text.Encoding;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the Ribbon within the UltraToolbarsManager.
	/// </summary>
	public partial class Ribbon : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
        #region Private Methods

        #region ProcessArrowKey

        /// <summary>
        /// Branches first on the type of the focused item and then on the key. Keys other than
        /// Left, Up, Right and Down match no case and return null. Most branches try a chain of
        /// candidates and stop at the first non-null one, so the order of the checks is the
        /// navigation order. For example, Left on the first tab tries the previous tab, then the
        /// application menu, then the tab item toolbar, and finally wraps to the last tab.
        /// </summary>
        private RibbonItem ProcessArrowKey(Keys keyCode, RibbonItem itemWithFocus)
        {
            // With nothing focused there is no starting point, so no item is returned.
            if (itemWithFocus == null)
                return null;

            RibbonItem result = null;

            // True for either application menu style. It gates the checks below that ask whether
            // the application menu lies in the tab item row.
            bool appMenu = (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu || this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010);

            switch (itemWithFocus.ItemType)
            {
                // Tab Item
                case RibbonItemType.TabItem:
                    // For a TabItem the context is the RibbonTab itself, and it is used as the
                    // reference point for finding its neighbours.
                    RibbonTab tab = itemWithFocus.Context as RibbonTab;

                    switch (keyCode)
                    {
                        // Previous tab item
                        case Keys.Left:
                            // Left moves to the previous selectable tab. Without one, it moves to
                            // the application menu when that menu shares the tab item row.
                            // Otherwise it moves to the last tool of the tab item toolbar, which
                            // CreateTabItemToolbarItem returns when searching backwards from a
                            // null start.
                            RibbonTab previousTab = this.TabManager.GetPreviousSelectableTabItem(tab, false) 
                                as RibbonTab;

                            if (previousTab != null)
                                result = new RibbonItem(RibbonItemType.TabItem, previousTab);
                            // Application Menu
                            else if (appMenu && this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                                result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                            else
                                result = this.CreateTabItemToolbarItem(false, null);

                            // If none of the candidates exist, focus wraps around to the last
                            // selectable tab, so Left on the first tab is never a dead end.
                            if (result == null)
                                result = new RibbonItem(RibbonItemType.TabItem, this.TabManager.LastSelectableTabItem);

                            break;

                        // Qat Tool above Ribbon
                        case Keys.Up:
                            // Up is meaningful only when the QAT sits above the ribbon. The tab's
                            // rectangle is used to find a QAT tool that overlaps it, and if none
                            // overlaps, focus stays put.
                            if (this.IsQatAboveRibbon)
                            {
                                Rectangle tabRect = this.Metrics.CalculateTabItemRect(tab);

                                ToolBase qatTool = this.GetIntersectingQatTool(tabRect, false);
                                if (qatTool != null)
                                    result = new RibbonItem(RibbonItemType.QatTool, qatTool);
                            }
                            break;

                        // Next tab item
                        case Keys.Right:
                            // Right mirrors Left. It tries the next selectable tab, then the first
                            // tab item toolbar tool, and finally wraps to the first selectable
                            // tab.
                            RibbonTab nextTab = this.TabManager.GetNextSelectableTabItem(tab, false) 
                                as RibbonTab;

                            if (nextTab != null)
                                result = new RibbonItem(RibbonItemType.TabItem, nextTab);
                            else
                                result = this.CreateTabItemToolbarItem(true, null);

                            if (result == null && appMenu)
                                this.Metrics.DoesApplicationMenuIntersectTabItemArea();

                            if (result == null)
                                result = new RibbonItem(RibbonItemType.TabItem, this.TabManager.FirstSelectableTabItem);

                            break;

                        // Into The Tab Page if in view
                        case Keys.Down:
                            // Down enters the tab page only when the page is in view. In every
                            // other case, and also when the page has nothing activatable, focus
                            // goes to the QAT instead.
                            if (this.IsTabPageInView)
                                result = tab.GetFirstActivatableItem(true);
                            if (result == null)
                                result = this.CreateQatItem(true, null, false, true);
                            break;
                    }
                    break;

                // Tab Item Toolbar Tool
                case RibbonItemType.TabItemToolbarTool:
                    // The context of a TabItemToolbarTool item is the tool, which serves as the
                    // starting point for searching its neighbours in the tab item toolbar.
                    ToolBase tabItemTool = itemWithFocus.Context as ToolBase;
                    switch (keyCode)
                    {
                        // Previous tab item
                        case Keys.Left:
                            // Left first tries the previous tool in the tab item toolbar. Past its
                            // first tool, it goes to the last tab when any tab is visible, then to
                            // the application menu when it shares the tab row, and finally wraps
                            // to the toolbar's last tool.
                            result = this.CreateTabItemToolbarItem(false, tabItemTool);

                            if (result != null)
                                break;

                            if (this.Tabs.VisibleTabsCount > 0)
                            {
                                RibbonTab lastTab = (RibbonTab)this.TabManager.LastSelectableTabItem;
                                result = new RibbonItem(RibbonItemType.TabItem, lastTab);
                                break;
                            }

                            if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu &&
                                this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                            {
                                // there is no tab item, let's go to the app menu
                                result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                break;
                            }

                            result = this.CreateTabItemToolbarItem(false, null);

                            break;

                        // Up from a tab item toolbar tool leaves focus where it is.
                        case Keys.Up:
                            break;

                        // Next tab item
                        case Keys.Right:
                            // Right first tries the next tool in the toolbar. Past the last tool,
                            // it goes to the first tab unless the application menu shares the tab
                            // row, in which case the menu comes before the tabs. If neither
                            // applies, it wraps to the first toolbar tool.
                            result = this.CreateTabItemToolbarItem(true, tabItemTool);

                            if (result != null)
                                break;

                            // The intersection test is made only for application menu styles, and
                            // is treated as false for the others.
                            bool appMenuIntersects = (appMenu) 
                                ? this.Metrics.DoesApplicationMenuIntersectTabItemArea() : false;

                            // go to the app menu before going into the first tab item
                            if (!appMenuIntersects && this.Tabs.VisibleTabsCount > 0)
                            {
                                RibbonTab firstTab = (RibbonTab)this.TabManager.FirstSelectableTabItem;
                                result = new RibbonItem(RibbonItemType.TabItem, firstTab);
                                break;
                            }

                            if (appMenuIntersects && result == null)
                            {
                                result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                break;
                            }

                            result = this.CreateTabItemToolbarItem(true, null);
                            break;

                        // Into The Tab Page if in view
                        case Keys.Down:
                            // Down needs both a selected tab and a tab page in view. If either is
                            // missing, the result stays null and focus does not move.
                            RibbonTab selectedTab = this.SelectedTab;
                            if (selectedTab != null && this.IsTabPageInView)
                            {
                                result = selectedTab.GetFirstActivatableItem(true);
                                if (result == null)
                                    result = this.CreateQatItem(true, null, false, true);
                            }
                            break;
                    }
                    break;

                // Qat Tools
                case RibbonItemType.QatTool:
                    // QAT navigation uses the focused QAT tool as its starting point.
                    ToolBase tool = itemWithFocus.Context as ToolBase;
                    switch (keyCode)
                    {
                        // Next Qat Tool
                        case Keys.Left:
                        case Keys.Right:
                            // Left and Right share one path, with the direction flag inverted for
                            // Left. When the QAT has no further tool in that direction, the
                            // OfficeClassic style moves to the application menu or to the
                            // caption's system menu. Every other case wraps around to the opposite
                            // end of the QAT.
                            bool left = keyCode == Keys.Left;
                            result = this.CreateQatItem(!left, tool, true, true);
                            if (result == null)
                            {
                                if (this.Style == RibbonStyle.OfficeClassic)
                                {
                                    if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
                                        result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                    else
                                    {
                                        if (this.IsSystemMenuVisibleInCaption(true))
                                            result = new RibbonItem(RibbonItemType.SystemMenu, this);
                                    }
                                }
                                if (result == null)
                                    result = this.CreateQatItem(!left, null, true, true);
                            }
                            
                            break;
                    
                        // Back into the ribbon if there are tools shown in that area
                        case Keys.Up:
                            // Up from the QAT applies only when the QAT is below the ribbon. The
                            // tool's rectangle is rebuilt from the QAT bounds plus the tool's
                            // offset in the first row. For example, a QAT left edge of 10, an
                            // offset of 40 and a width of 22 give a span of 50 to 72 with a centre
                            // at 61.
                            if (this.IsQatBelowRibbon)
                            {
                                Rectangle qatRect;
                                UltraToolbarBase.ToolbarToolRow[] rows = this.GetQatRows(out qatRect);

                                if (rows != null && rows.Length > 0)
                                {
                                    int offset = rows[0].GetToolOffset(tool);
                                    Rectangle toolRect = new Rectangle(qatRect.Left + offset, qatRect.Top, tool.WidthResolved, qatRect.Height);

                                    // Try to get a ribbon group under the tool
                                    if (this.SelectedTab != null && this.IsTabPageInView)
                                    {
                                        // The tool's horizontal centre picks the group that lies
                                        // directly above it.
                                        RibbonGroup group = this.Metrics.GetGroupFromOffset(this.SelectedTab, toolRect.Left + (toolRect.Width / 2));

                                        if (group != null)
                                        {
                                            // A collapsed group can only be entered through its
                                            // drop-down button. For an expanded group, the dialog
                                            // box launcher is preferred when it can take focus,
                                            // and otherwise the closest tool above the group's
                                            // bottom edge is used.
                                            if (group.Layout.IsCollapsed)
                                                result = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, group);
                                            else
                                            {
                                                if (group.IsDialogBoxLauncherActivatable)
                                                    result = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, group);
                                                else
                                                {
                                                    // The probe is a one-pixel-high rectangle as wide as
                                                    // the QAT tool, placed at the group's bottom edge.
                                                    // The search runs upward from it, so the chosen tool
                                                    // is the lowest one in that column.
                                                    Rectangle groupRect = group.Layout.LastPosition;

                                                    // start it just below the group rect
                                                    Rectangle testRect = new Rectangle(toolRect.Left, groupRect.Bottom, toolRect.Width, 1);
                                                    // Item positions are calculated before the search
                                                    // below reads them.
                                                    group.Layout.CalculateItemPositions();

                                                    // This cast assumes the group's layout is a
                                                    // RibbonContainerLayoutItem; any other type would
                                                    // throw here.
                                                    RibbonToolLayoutItem item = ((RibbonContainerLayoutItem)group.Layout).FindClosestToolLayoutItem(null, testRect, RibbonLayoutItemDirection.Above, true);
                                                    if (item != null)
                                                        result = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
                                                }
                                            }
                                        }                                        
                                    }

                                    // If no group tool was found, the next candidate is the tab
                                    // item toolbar tool at the same horizontal centre.
                                    if (result == null && this.IsTabItemToolbarVisible)
                                    {
                                        Rectangle tabItemRect = this.Metrics.GetTabItemToolbarRect();

                                        UltraToolbarBase.ToolAreaInformation info =
                                            UltraToolbarBase.ToolAreaInformation.FromToolbar(this.TabItemToolbar, tabItemRect);

                                        UltraToolbarBase.ToolbarToolRow[] tabItemrows = info.ToolbarMetrics.GetToolRows();

                                        if (tabItemrows != null && tabItemrows.Length > 0)
                                        {
                                            // The centre is converted to toolbar-relative
                                            // coordinates. For example, a centre of 461 with the
                                            // toolbar starting at 400 probes offset 61 in its
                                            // first row.
                                            int testOffset = toolRect.Left + toolRect.Width / 2;
                                            testOffset -= tabItemRect.Left;

                                            ToolBase testTool = tabItemrows[0].GetToolAtOffset(testOffset, true);

                                            if (testTool != null)
                                                result = new RibbonItem(RibbonItemType.TabItemToolbarTool, testTool);
                                        }
                                    }

                                    // The last fallback is the tab item whose span contains the
                                    // tool's centre.
                                    if (result == null && this.IsTabPageInView)
                                    {
                                        // Try to get a tab item under the tool
                                        int offset2 = toolRect.Left + (toolRect.Width / 2);
                                        RibbonTab tabItem = this.Metrics.GetTabItemFromOffset(offset2);
                                        if (tabItem != null)
                                            result = new RibbonItem(RibbonItemType.TabItem, tabItem);
                                    }
                                }
                            }

                            break;

                        // Into the Tab Item below the qat tool
                        case Keys.Down:
                            // Down from the QAT applies only when the QAT is above the ribbon. It
                            // looks for the tab item that lies under the tool's centre.
                            if (this.IsQatAboveRibbon)
                            {
                                RibbonTab testTab = null;

                                Rectangle qatRect;
                                UltraToolbarBase.ToolbarToolRow[] rows = this.GetQatRows(out qatRect);

                                int startingOffset = this.Metrics.GetStartingTabOffset();

                                // The customize tool is located from the QAT's right edge rather
                                // than from a row offset. In OfficeClassic style, the width first
                                // grows by 9 and then by 1, for a total of 10.
                                if (tool is QatQuickCustomizeTool)
                                {
                                    if (this.Style == RibbonStyle.OfficeClassic)
                                    {
                                        qatRect.Width = qatRect.Width + 9;
                                        qatRect.Width = qatRect.Width + 1;
                                    }

                                    // Adding half the customize button's width gives its centre.
                                    // For example, a right edge of 200 and a button width of 12
                                    // give an offset of 206.
                                    int offset = qatRect.Right + this.Metrics.QatCustomizeButtonWidth / 2;
                                    // In the Scenic and Office2010 styles, a centre that lies left
                                    // of where the tabs start sits over the application menu, so
                                    // focus goes there and the tab lookup is skipped.
                                    if (this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2010)
                                    {
                                        if (offset < startingOffset)
                                        {
                                            result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                            break;
                                        }
                                    }
                                    testTab = this.Metrics.GetTabItemFromOffset(offset);
                                }
                                else if (rows != null && rows.Length > 0)
                                {
                                    // A regular tool's centre is its row offset plus the QAT's
                                    // left edge plus half its resolved width.
                                    int offset = rows[0].GetToolOffset(tool);
                                    offset += qatRect.Left + tool.WidthResolved / 2;

                                    if (this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2010)
                                    {
                                        if (offset < startingOffset)
                                        {
                                            result = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                            break;
                                        }
                                    }
                                    testTab = this.Metrics.GetTabItemFromOffset(offset);
                                }

                                // When no tab lies under the tool, focus falls through to the
                                // first activatable item of the selected tab, provided its page is
                                // in view.
                                if (testTab != null)
                                    result = new RibbonItem(RibbonItemType.TabItem, testTab);
                                else if (this.IsQatAboveRibbon && this.SelectedTab != null && this.IsTabPageInView)
                                {
                                    result = this.SelectedTab.GetFirstActivatableItem(true);
                                }
                            }
                            
                            break;
                    }
                    break;

                // Application Menu
                case RibbonItemType.ApplicationMenu:
                // The application menu and the system menu share the same key handling.
                case RibbonItemType.SystemMenu:
                    Keys optionKeys = keyCode;
                    switch (optionKeys)
                    {
                        // Into the Tab Item
                        case Keys.Left:

                            // Left goes to the tab item row, either to the last toolbar tool or to
                            // the last tab, but only when the application menu shares that row.
                            // Otherwise it moves backwards into the QAT.
                            if (this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                            {
                                result = this.CreateTabItemToolbarItem(false, null);

                                if (result == null && this.Tabs.VisibleTabsCount > 0)
                                    result = new RibbonItem(RibbonItemType.TabItem, this.tabManager.LastSelectableTabItem);
                            }

                            if (result == null)
                                result = this.CreateQatItem(false, null, true, false);
                            break;

                        case Keys.Up:
                            break;

                        // Into the Tab Item
                        case Keys.Right:
                            // In the Scenic and Office2010 styles, Right goes straight to the
                            // first visible tab. Other styles try the QAT first, and then the tab
                            // row if the menu shares it.
                            if (this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2010)
                            {
                                if (this.Tabs.VisibleTabs.Count > 0)
                                    result = new RibbonItem(RibbonItemType.TabItem, this.tabManager.FirstSelectableTabItem);
                            }
                            else
                            {
                                result = this.CreateQatItem(true, null, true, false);

                                if (result == null && this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                                {
                                    if (this.Tabs.VisibleTabsCount > 0)
                                        result = new RibbonItem(RibbonItemType.TabItem, this.TabManager.FirstSelectableTabItem);

                                    if (result == null)
                                        result = this.CreateTabItemToolbarItem(true, null);
                                }
                            }

                            break;

                        // Into the Tab Page
                        case Keys.Down:
                            // The ribbon's own itemWithFocus field is tested here, not the
                            // parameter. In the Office2010 toolbar style, Down on the application
                            // menu clicks the menu button. It then returns null so that no other
                            // item takes focus.
                            if (this.toolbarsManager != null &&
                               this.toolbarsManager.StyleResolved == ToolbarStyle.Office2010 &&
                               this.itemWithFocus.ItemType == RibbonItemType.ApplicationMenu)
                            {
                                this.OnApplicationMenuButtonClick();
                                return null;
                            }

                            // Otherwise Down enters the selected tab's page when it is in view,
                            // and falls back to the QAT.
                            RibbonTab selTab = this.SelectedTab;
                            if (this.IsTabPageInView && selTab != null)
                                result = selTab.GetFirstActivatableItem(true);

                            if (result == null)
                                result = this.CreateQatItem(true, null, false, true);

                            break;
                    }
                    break;

                // Ribbom Tool
                case RibbonItemType.RibbonTool:
                case RibbonItemType.RibbonGroupDropDownButton:
                    // A RibbonTool item carries its tool as context, while a
                    // RibbonGroupDropDownButton item carries its group. Either way, the owning
                    // group is resolved here.
                    ToolBase ribbonTool = itemWithFocus.Context as ToolBase;
                    RibbonGroup toolGroup = (ribbonTool != null) ? ribbonTool.OwningRibbonGroup : 
                        itemWithFocus.Context as RibbonGroup;

                    if (toolGroup != null)
                    {
                        RibbonToolLayoutItem toolItem = (ribbonTool == null) ? null : toolGroup.Layout.FindToolLayoutItem(ribbonTool);
                        // RibbonTab.ProcessArrowKey gets the first chance to move within the tab
                        // page. Only when it returns null does Up leave for the group's tab item,
                        // and Down for the QAT tool under the item when the QAT is below the
                        // ribbon.
                        result = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

                        if (result == null)
                        {
                            switch (keyCode)
                            {
                                case Keys.Up:
                                    result = new RibbonItem(RibbonItemType.TabItem, toolGroup.Tab);
                                    break;

                                case Keys.Down:
                                    if (this.IsQatBelowRibbon)
                                    {
                                        // Without a tool, as with a drop-down button, the whole
                                        // group's last position is used to find the QAT tool
                                        // beneath.
                                        Rectangle ribbonRect = (toolItem == null) ? toolGroup.Layout.LastPosition : toolItem.LastPosition;
                                        ToolBase qatTool = this.GetIntersectingQatTool(ribbonRect, true);
                                        if (qatTool != null)
                                            result = new RibbonItem(RibbonItemType.QatTool, qatTool);
                                    }
                                    break;
                            }
                        }
                    }
                    break;

                // Group Dialog Box Launcher
                case RibbonItemType.RibbonGroupDialogBoxLauncher:
                    // The launcher's context is its group. Left and Right are resolved only by
                    // RibbonTab.ProcessArrowKey.
                    RibbonGroup launcherGroup = itemWithFocus.Context as RibbonGroup;
                    result = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

                    // Up and Down fall back to the group's tab item and to the QAT tool under the
                    // group, in the same way as for group tools.
                    switch (keyCode)
                    {
                        case Keys.Up:
                            if (result == null)
                                result = new RibbonItem(RibbonItemType.TabItem, launcherGroup.Tab);
                            break;

                        case Keys.Down:
                            if (result == null && this.IsQatBelowRibbon)
                            {
                                Rectangle ribbonRect = launcherGroup.Layout.LastPosition;

                                ToolBase qatTool = this.GetIntersectingQatTool(ribbonRect, true);
                                if (qatTool != null)
                                    result = new RibbonItem(RibbonItemType.QatTool, qatTool);
                            }
                            break;
                    }

                    break;
            }

            return result;
        }
        #endregion //ProcessArrowKey

        #region ProcessPropChange

        /// <summary>
        /// Each recognised source returns after handling its change, so the order of the checks
        /// matters. The tab collection's trigger chain is tried before the generic collection
        /// check. A source that matches nothing calls this method again with the trigger, walking
        /// down the notification chain until some level matches or the trigger is null.
        /// </summary>
        private void ProcessPropChange(PropChangeInfo propChange)
		{
			// This guard also ends the recursion. A null trigger, or a property id from another
			// enumeration, stops processing.
			if ( propChange == null || propChange.PropId is PropertyIds == false )
				return;

			// The cast is safe because of the check above. When a change from the ribbon's tab
			// collection has a trigger, ProcessTabItemPropChange gets it first, and a false result
			// lets the checks below run.
			PropertyIds propId = (PropertyIds)propChange.PropId;

			// handle the tabs specifically
			if ( propChange.Source == this.tabs &&
				propChange.Trigger != null &&
				this.ProcessTabItemPropChange( propChange.Trigger ) )
				return;

			// The RibbonTabCollection
			if ( propChange.Source is RibbonTabCollection && 
				propChange.Trigger == null )
			{
				// A collection-level change with no trigger makes the set of visible tabs stale.
				this.DirtyVisibleTabs();
				return;
			}

			// ApplicationMenu
			if ( propChange.Source is ApplicationMenu && 
				propChange.Trigger == null )
			{
				// Only the application menu's visibility affects ribbon metrics, so every other
				// property is ignored here.
				switch ( propId )
				{
					case PropertyIds.Visible :
						this.Metrics.Dirty( RibbonMetricsFlags.ApplicationMenuVisibility );
						break;
				}
				return;
			}

			// Contextual Tab Group Collection
			if ( propChange.Source is ContextualTabGroupCollection && 
				propChange.Trigger == null )
			{
				this.DirtyVisibleTabs();
				return;
			}
		
			// contextual group
			if ( propChange.Source is ContextualTabGroup )
			{
				// Showing or hiding a contextual group changes both the visible tabs and the
				// visible group list, so both are dirtied.
				switch ( propId )
				{
					case PropertyIds.Visible:
						this.DirtyVisibleTabs();
						this.ContextualTabGroups.DirtyVisibleTabGroups();
						break;
				}
				return;
			}

			// The Qat
			if ( propChange.Source is QuickAccessToolbar)
			{
				// A Settings change is forwarded down one level, where its trigger's source
				// reaches the QuickAccessToolbarSettings branch below.
				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.Location:
					case PropertyIds.Visible:
						this.Metrics.Dirty( RibbonMetricsFlags.QatLocationChanged );
						break;

					case PropertyIds.Settings:
						this.ProcessPropChange( propChange.Trigger );
						break;
				}
				return;
			}

			// The Qat Settings
			if ( propChange.Source is QuickAccessToolbarSettings)
			{
				// Each of these settings can change the QAT's size, so they all share one metrics
				// flag.
				switch ( propId )
				{
					case PropertyIds.CustomizeOptionVisible:
					case PropertyIds.ShowSeparator:
					case PropertyIds.ShowCustomizeMenu:
					case PropertyIds.CustomizeDropDownText:
                    case PropertyIds.ImageSize:
					case PropertyIds.UseLargeImages:
						this.Metrics.Dirty( RibbonMetricsFlags.QatSizeChanged );
						break;
				}
				return;
			}

			// Groups
			if ( propChange.Source == this.groupSettings )
			{
				// An appearance change dirties all metrics only when the whole appearance object
				// changed, which shows as no trigger, or when font data changed. For example, a
				// BackColor change leaves metrics intact.
				switch ( propId )
				{
					case PropertyIds.ToolAppearance:
					case PropertyIds.Appearance:
                        // Dirty all metrics
                        if (propChange.Trigger == null || Ribbon.IsFontDataChange(propChange.Trigger))
                        {
                            this.DirtyAllMetrics();
                        }
						break;

					case PropertyIds.CaptionAppearance:
						if ( propChange.Trigger == null || Ribbon.IsFontDataChange( propChange.Trigger ) )
							this.Metrics.Dirty( RibbonMetricsFlags.GroupCaptionAppearance );
						break;

                    case PropertyIds.CanCollapse:
                        this.InvalidateGroupLayouts(true);
                        break;
				}
				return;
			}

			// Tabs
			if ( propChange.Source == this.tabSettings )
			{
				// Only font-related tab item appearance changes reach the tab manager. The tab
				// manager may not exist yet, hence the null check.
				switch ( propId )
				{
					case PropertyIds.TabItemAppearance:
					case PropertyIds.Appearance:
						if (( propChange.Trigger == null || Ribbon.IsFontDataChange( propChange.Trigger )) &&
							this.tabManager != null)
                            this.tabManager.DirtyFont();
						break;
				}
				return;
			}

			// Appearances
			if ( propChange.Source == this.appearances )
			{
				// A caption area appearance matters only when its font data changes, because that
				// can alter the caption's size.
				switch ( propId )
				{
					case PropertyIds.CaptionAreaAppearance:
					case PropertyIds.CaptionAreaActiveAppearance:
						if ( Ribbon.IsFontDataChange(propChange.Trigger) )
							this.Metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );
						break;
				}
				return;
			}

			// max size for the toolbar
			if ( propChange.Source == this.tabItemToolbar )
			{
				// Any change from the tab item toolbar can alter how much width remains for the
				// tab area.
				this.Metrics.Dirty( RibbonMetricsFlags.MaxAvailableTabAreaSize );
				return;
			}
				
			// by default, handle it on the base
			this.ProcessPropChange( propChange.Trigger );
		}

		/// <summary>
		/// Returns true when the tab change was fully handled, and false to let ProcessPropChange
		/// continue with its other checks. The innermost trigger decides the action.
		/// </summary>
		private bool ProcessTabItemPropChange( PropChangeInfo propChange )
		{
			RibbonTab tab = propChange.Source as RibbonTab;

			if ( tab == null )
				return false;

			// FindTrigger(null) supplies the notification whose property id is examined below.
			PropChangeInfo trigger = propChange.FindTrigger( null );

			// see if it's one of our prop id's
			if ( trigger.PropId is PropertyIds )
			{
				// Visible and ContextualTabGroup changes are handled here. Any other PropertyIds
				// value returns false.
				switch ( (PropertyIds)trigger.PropId )
				{
					case PropertyIds.Visible:
						this.DirtyVisibleTabs();
						break;
					case PropertyIds.ContextualTabGroup:
						this.DirtyVisibleTabs();

						// If it is loading, the tab appearances will not be initialized so there's no use erasing them.
						if ( this.ToolbarsManager != null && this.ToolbarsManager.Loading )
							break;

						this.DirtyTabItem( tab, true, false, true );
						break;
					default:
						return false;
				}

				return true;
			}

			// Trigger ids of any type other than PropertyIds or AppearancePropIds are left to the
			// caller.
			if ( trigger.PropId is AppearancePropIds )
			{
				// Font changes, colour changes and whole appearance changes each pass a different
				// combination of flags to DirtyTabItem. Any other appearance property passes only
				// the first flag.
				switch ( (AppearancePropIds)trigger.PropId )
				{
					case AppearancePropIds.Font:
					case AppearancePropIds.FontData:
						this.DirtyTabItem( tab, true, true, false );
						break;
					case AppearancePropIds.BackColor:
					case AppearancePropIds.BackColor2:
					case AppearancePropIds.BorderColor:
						this.DirtyTabItem( tab, true, false, true );
						break;
					case AppearancePropIds.Appearance:
						this.DirtyTabItem( tab, true, true, true );
						break;
					default:
						this.DirtyTabItem( tab, true, false, false );
						break;
				}
			}
			else
				return false;

			return true;
		}

		#endregion // ProcessPropChange

		#region RefreshDockAreaSize

		/// <summary>
		/// The flag blocks re-entry while the dock area recalculates its size. A nested call made
		/// during the refresh returns at once instead of recursing.
		/// </summary>
		private void RefreshDockAreaSize()
		{
			if (refreshingDockAreaSize)
				return;

			// Because of the early return above, prev is always false here, so the finally block
			// clears the flag even if the refresh throws.
			bool prev = this.refreshingDockAreaSize;
			this.refreshingDockAreaSize = true;

			try
			{
				UltraToolbarsDockArea dockArea = this.RibbonContainer;

				if (dockArea != null)
					dockArea.RefreshDockAreaSize();
			}
			finally
			{
				this.refreshingDockAreaSize = prev;
			}
		}
		#endregion // RefreshDockAreaSize

        #region ResolveDefaultToolAppearance

        /// <summary>
        /// Merges tool defaults in this order: the group settings' tool appearance, the group
        /// settings' own appearance, and then the toolbars manager's appearance. The group settings
        /// are checked only when they exist.
        /// </summary>
        private void ResolveDefaultToolAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasGroupSettings)
            {
                if (
                    this.GroupSettings.HasToolAppearance
                )
                    this.GroupSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

                if (
                    this.GroupSettings.HasAppearance
                )
                    this.GroupSettings.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            // The same ref values are threaded through every merge, so this call sees the
            // requested flags the earlier merges left.
            if (this.ToolbarsManager.HasAppearance)
                this.ToolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
        }
        #endregion //ResolveDefaultToolAppearance

        #region ResolveGroupAppearance

        /// <summary>
        /// The group may be null. In that case the role comes from the toolbars manager and hot
        /// tracking counts as off. After the helper merges the layered appearances, the
        /// style-specific defaults below fill only properties that are still requested and unset,
        /// clearing each bit once it is filled.
        /// </summary>
        internal void ResolveGroupAppearance(RibbonGroup group, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UIRole role = (group == null)
                ? StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroup)
                : group.UIRole;

            bool isHotTracked = group == null ? false : group.IsHotTrackResolved;

            // When the group is hot-tracked, the helper receives a single hot-track appearance id
            // and state. Otherwise it receives empty arrays.
            RibbonGroupSettings.AppearanceIds[] ids = 
                (isHotTracked == true) ?
                new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.HotTrackGroup } :
                new RibbonGroupSettings.AppearanceIds[0];

            RoleState[] states = 
                (isHotTracked == true) ? new RoleState[] { RoleState.HotTracked } : new RoleState[0];

            this.ResolveGroupAppearanceHelper(group, ids, states, role,
                ref appearance, ref requestedProps, true);

            // Office2007 supplies colour-table defaults. Casting to long and testing for a value
            // greater than zero checks whether the flag's bit is still requested.
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
            {
                if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    // A hot-tracked group on a tab without a contextual group gets the dark
                    // gradient colour. Every other group gets Transparent.
                    if (isHotTracked && (group == null || group.Tab.ContextualTabGroup == null))
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientDark;
                    else
                        appearance.BackColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // BackColor2 is filled only for hot-tracked non-contextual groups. In other cases
                // its bit stays requested.
                if (((long)requestedProps & (long)AppearancePropFlags.BackColor2) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                    isHotTracked)
                {
                    if (group == null || group.Tab.ContextualTabGroup == null)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                }

                // The GlassTop20 gradient pairs with the two hot-track colours above and uses the
                // same conditions.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                    isHotTracked)
                {
                    if (group == null || group.Tab.ContextualTabGroup == null)
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop20;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                }

                // In Office2007, border colours are always filled, with the hot-tracked or the
                // normal colour-table value.
                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    if (isHotTracked)
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor;
                    }
                    else
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor2) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    if (isHotTracked)
                    {
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2;
                    }
                    else
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupBorderColor2;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }
            else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon || this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
            {
                // The Scenic and Office2010 styles add a border default only in high contrast
                // mode, using ControlDark.
                if (Utilities.IsHighContrast &&
                    ((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = SystemColors.ControlDark;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            // This last default covers the styles that did not set BackColor above. A group whose
            // background is still unset ends up Transparent.
            if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }
        #endregion ResolveGroupAppearance

        #endregion // Private Methods
    }
}
