using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon
    {
        #region Internal Methods

        #region ProcessNavigationKey
        /// <summary>
        /// Used to process any navigation keys without the associated processing occurring from the control's WndProc.
        /// Returns true if the navigation key is used; otehrwise false.
        /// </summary>
        /// <param name="keyCode">Key to process.</param>
        internal bool ProcessNavigationKey(Keys keyCode)
        {
            // Without a focused ribbon item no keyboard navigation is under way, so every key is
            // left to the caller.
            if (this.itemWithFocus == null)
                return false;

            switch (keyCode)
            {
                case Keys.Tab:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    RibbonItem newItemWithFocus = keyCode == Keys.Tab ? this.ProcessTabKey(this.itemWithFocus, this) : this.ProcessArrowKey(keyCode, this.itemWithFocus);
                    // A null result leaves focus where it is, yet the key is still reported as
                    // handled, so it never reaches normal processing.
                    if (newItemWithFocus != null)
                        this.SetItemWithFocus(newItemWithFocus);
                    return true;
                case Keys.Enter:
                case Keys.Space:
                    if (this.itemWithFocus != null)
                    {
                        switch (this.itemWithFocus.ItemType)
                        {
                            case RibbonItemType.TabItem:
                                RibbonTab tab = this.itemWithFocus.Context as RibbonTab;
                                if (tab != null)
                                {
                                    // When the ribbon is not minimized the tab's content is
                                    // already showing, so Enter or Space just ends keyboard
                                    // navigation.
                                    if (!this.IsMinimized)
                                        this.ClearItemWithFocus();
                                    else
                                    {
                                        this.SelectedTab = tab;

                                        // Both conditions are checked again after the assignment.
                                        // The popup drops down only if the tab really became
                                        // selected. The first activatable item then gets focus
                                        // unless the popup already set one.
                                        if (this.IsMinimized && this.SelectedTab == tab)
                                        {
                                            this.DropDown();

                                            if (this.IsTabPopupOpen && this.TabMenuAgent.ItemWithFocus == null)
                                                this.TabMenuAgent.ItemWithFocus = this.SelectedTab.GetFirstActivatableItem(true);
                                        }
                                    }

                                    return true;
                                }
                                break;
                            case RibbonItemType.TabItemToolbarTool:
                            case RibbonItemType.QatTool:
                            case RibbonItemType.RibbonTool:
                            case RibbonItemType.RibbonGroupDialogBoxLauncher:
                                ToolBase tool = this.itemWithFocus.Context as ToolBase;
                                // A disabled tool, or a context that is not a tool, falls through,
                                // and the key is reported as not handled.
                                if (tool != null && tool.EnabledResolved)
                                    return tool.OnEnterKeyPressed();
                                break;
                            case RibbonItemType.ApplicationMenu:
                                this.OnApplicationMenuButtonClick();
                                return true;
                            case RibbonItemType.SystemMenu:
                                this.ToolbarsManager.ShowSystemMenu(false, null);
                                return true;
                            case RibbonItemType.RibbonGroupDropDownButton:
                                RibbonGroup itemWithFocusGroup = this.itemWithFocus.Context as RibbonGroup;
                                if (itemWithFocusGroup != null)
                                {
                                    itemWithFocusGroup.DropDown();
                                    // Focus moves into the popup only if it actually opened; the
                                    // key is consumed either way.
                                    if (itemWithFocusGroup.IsGroupPopupOpen)
                                        itemWithFocusGroup.GroupMenuAgent.ItemWithFocus = itemWithFocusGroup.GroupMenuAgent.GroupLayout.GetFirstActivatableItem(true);
                                    return true;
                                }
                                break;
                        }
                    }
                    break;
            }

            return false;
        }
        #endregion //ProcessNavigationKey 

            #region GetCaptionAreaButtons

        internal FormCaptionButtons GetCaptionAreaButtons(bool honorMdiChildActivation)
        {
            Form containingForm = this.ToolbarsManager.DockWithinContainer as Form;
            FormCaptionButtons buttons = 0;

            Form mdiParent = containingForm == null ? null : ToolbarsManagerUtilities.GetMdiParent(containingForm);

            // A maximized MDI child gets no caption buttons here, and neither does a container
            // that is not a Form.
            if (containingForm != null && (mdiParent == null || containingForm.WindowState != FormWindowState.Maximized))
            {
                // Buttons are reported only for rounded forms without a glass area. Every other
                // case returns no buttons.
                if (toolbarsManager.IsFormRounded && !toolbarsManager.HasGlassArea)
                {
                    if (!containingForm.ControlBox)
                        return buttons;

                    // With honorMdiChildActivation set, an inactive MDI child under the Office2007
                    // border style shows no buttons at all.
                    if (honorMdiChildActivation &&
                        containingForm.IsMdiChild &&
                        mdiParent != null && mdiParent.ActiveMdiChild != containingForm &&
                        toolbarsManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2007)
                            return 0;

                    // Always show the close button if the form has a control box.
                    buttons |= FormCaptionButtons.Close;

                    // Maximize and Minimize are both added when either box is enabled, and Restore
                    // replaces whichever one matches the current state. A maximized form gives
                    // Close | Restore | Minimize; a minimized one gives Close | Maximize |
                    // Restore. The help button appears only when neither box is enabled.
                    if (containingForm.MaximizeBox || containingForm.MinimizeBox)
                    {
                        if (containingForm.WindowState == FormWindowState.Maximized)
                            buttons |= FormCaptionButtons.Restore;
                        else
                            buttons |= FormCaptionButtons.Maximize;

                        if (containingForm.WindowState == FormWindowState.Minimized)
                            buttons |= FormCaptionButtons.Restore;
                        else
                            buttons |= FormCaptionButtons.Minimize;
                    }
                    else if (containingForm.HelpButton)
                        buttons |= FormCaptionButtons.ContextHelp;
                }
            }

            return buttons;
        }
        #endregion //GetCaptionAreaButtons	

			#region GetGroupsThatMatchMnemonic
		/// <summary>
		/// Gets the list of groups that match the specified character code that can have focus.
		/// </summary>
		/// <param name="charCode">Character code used for matching items.</param>
		/// <param name="groupsForThisMnemonic"></param>
		internal void GetGroupsThatMatchMnemonic(char charCode, List<RibbonGroup> groupsForThisMnemonic)
		{
			// The list is appended to, never cleared. A hidden ribbon, or one whose tab page is
			// out of view, adds nothing.
			if (this.VisibleResolved == false)
				return;

			if (this.IsTabPageInView == false)
				return;

			if (this.SelectedTab != null)
				this.SelectedTab.GetGroupsThatMatchMnemonic(charCode, groupsForThisMnemonic);
		}
			#endregion //GetGroupsThatMatchMnemonic	
    
			#region GetTabsThatMatchMnemonic
		/// <summary>
		/// Gets the list of visible tabs that match the specified character code.
		/// </summary>
		/// <param name="charCode"></param>
		/// <param name="tabsForThisMnemonic"></param>
		internal void GetTabsThatMatchMnemonic(char charCode, List<RibbonTab> tabsForThisMnemonic)
		{
			if (this.VisibleResolved == false)
				return;

			// Only iterate over the visible tabs
			if (null != this.tabs)
			{
				foreach (RibbonTab tab in this.Tabs.VisibleTabs)
				{
					if (tab.IsMnemonic(charCode))
						tabsForThisMnemonic.Add(tab);
				}
			}
		}
			#endregion //GetTabsThatMatchMnemonic

			#region GetToolsThatMatchMnemonic
		/// <summary>
		/// Retrieves all the tools that match the specified character. Returns true if the mnemonic represents one or more tools.
		/// </summary>
		/// <param name="charCode">Character code to process.</param>
		/// <param name="toolsForThisMnemonic">List containing tools where the mnemonic is present in the caption.</param>
		internal void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
			// As for groups, the list is only appended to, and a hidden ribbon or an out-of-view
			// tab page adds nothing.
			if (this.VisibleResolved == false)
				return;

			if (this.IsTabPageInView == false)
				return;

			if (this.SelectedTab != null)
				this.SelectedTab.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
		}
			#endregion //GetToolsThatMatchMnemonic

			#region GetUniqueKey

		internal static string GetUniqueKey(KeyedSubObjectsCollectionBase keyedCollection, string defaultKey)
		{
			int i = 1;
			string key;
			do
			{
				// Numbering starts at 1, and the bare default key is never returned. For "Tab"
				// with Tab1 and Tab2 taken, the result is Tab3.
				key = defaultKey + i.ToString();
				i++;
			}
			while (keyedCollection.Exists(key));

			return key;
		}

		#endregion //GetUniqueKey	

			#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			int tabCount = this.Tabs.Count;
			for (int i = 0; i < tabCount; i++)
			{
				this.Tabs[i].HookupAllSubObjects();
			}

			if (this.applicationMenu != null)
				this.applicationMenu.HookupAllSubObjects();

			if (this.applicationMenu2010 != null)
				this.applicationMenu2010.HookupAllSubObjects();

			if (this.quickAccessToolbar != null)
				this.quickAccessToolbar.HookupAllSubObjects();

			if (this.tabItemToolbar != null)
				this.tabItemToolbar.HookupTools();

			// The code below is meant to rehook up any popup group tools that already exist
			// but are not yet associated with their group.
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
			{
				ToolsCollectionBase tools = manager.Tools;
				for (int i = tools.Count - 1; i >= 0; i--)
				{
					PopupRibbonGroupTool tool = tools[i] as PopupRibbonGroupTool;
					if (tool != null && tool.UnderlyingGroup == null)
					{
						for (int j = 0, count = this.Tabs.Count; j < count; j++)
						{
							RibbonTab ribbonTab = this.Tabs[j];
							for (int k = 0, tabCount2 = ribbonTab.Groups.Count; k < tabCount2; k++)
							{
								RibbonGroup ribbonGroup = ribbonTab.Groups[k];
								// An unhooked popup group tool is attached to every group on every
								// tab whose popup group key equals the tool's key.
								if (ribbonGroup.GetPopupGroupKey() == tool.Key)
									ribbonGroup.HookUpDeserializedPopupGroup(tool);
							}
						}
					}
				}
			}

            // Verification and metric dirtying run after every sub-object is hooked up, so they
            // see the restored tabs and groups.
            this.VerifyContextualTabs();

            this.DirtyAllMetrics();
            this.VerifySelectedTab();
		}
			#endregion //HookupAllSubObjects	
    
			#region Initialize

		internal void Initialize(UltraToolbarsManager toolbarsManager)
		{
			// A null manager is stored as well, and then none of the sub-objects are initialized.
			this.toolbarsManager = toolbarsManager;

			if (this.toolbarsManager != null)
			{
				if (this.quickAccessToolbar != null)
					this.quickAccessToolbar.Initialize(this);

				if (this.contextualTabGroups != null)
					this.contextualTabGroups.Initialize(this);

				if (this.applicationMenu != null)
					this.applicationMenu.Initialize(this);

				if (this.applicationMenu2010 != null)
					this.applicationMenu2010.Initialize(this);

				if (this.tabItemToolbar != null)
					this.tabItemToolbar.Initialize(this);

				if (this.groupSettings != null)
					this.groupSettings.Initialize(this);

				if (this.tabs != null)
					this.tabs.Initialize(this);

				if (this.tabSettings != null)
					this.tabSettings.Initialize(this);

				// The ribbon's appearances are pointed at the manager's Appearances collection.
				if (this.appearances != null)
					appearances.Appearances = this.toolbarsManager.Appearances;

				this.VerifyContextualTabs();
				this.VerifySelectedTab();
				this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);
			}
		}
			#endregion //Initialize	
    
			#region IsSystemMenuVisibleInCaption
		internal bool IsSystemMenuVisibleInCaption(bool honorMdiChildActivation)
		{
            if (toolbarsManager != null && toolbarsManager.IsFormRounded)
            {
                Form containingForm = toolbarsManager.DockWithinContainer as Form;
                if (containingForm == null || containingForm.ShowIcon == false)
                    return false;

                if (this.IsOnInactiveMdiChild)
                    return false;

                if (containingForm.ControlBox)
                {
                    // While the ribbon is hidden, the system menu always shows in the caption,
                    // provided the form shows its icon and has a control box.
                    if (!visible)
                        return true;
                    
                    // Otherwise the Orb style excludes it, and it also needs a visible caption
                    // area.
                    if (FileMenuButtonStyleResolved != FileMenuButtonStyle.Orb &&
                        this.IsCaptionAreaVisible)
                        return true;
                }
            }

			return false;
		}
		#endregion //IsSystemMenuVisibleInCaption	

			#region InvalidateApplicationMenuButton

		/// <summary>
		/// Invalidates the elements that are used to display the application menu button.
		/// </summary>
		internal void InvalidateApplicationMenuButton()
		{
			// Note that this must also invalidate an open ApplicationMenu
			// (for the snapshot of the button displayed in the open menu)
			UIElement fileMenu = this.GetRibbonElement(typeof(ApplicationMenuButtonUIElementBase));
			if (fileMenu != null)
				fileMenu.Invalidate();

			if (this.applicationMenu != null && this.applicationMenu.IsOpen)
			{
				UIElement menuSnapshot = this.applicationMenu.MenuAgent.PopupControl.GetControlUIElement().GetDescendant(typeof(ApplicationMenuButtonUIElementBase));

				if (menuSnapshot != null)
					menuSnapshot.Invalidate();
			}
		}
			#endregion //InvalidateApplicationMenuButton

			#region InvalidateGroupLayouts
		internal void InvalidateGroupLayouts(bool invalidateItems)
		{
			int tabCount = this.Tabs.Count;
			for (int i = 0; i < tabCount; i++)
			{
				this.tabs[i].InvalidateGroupLayouts(invalidateItems);
			}
		}	
			#endregion //InvalidateGroupLayouts	
 
			#region MarkInheritedItems

		internal void MarkInheritedItems()
		{
			if (this.tabs != null && this.tabs.Count > 0)
			{
				this.hasInheritedTabs = true;
				for (int i = 0; i < this.tabs.Count; i++)
				{
					this.tabs[i].Inherited = true;
				}
			}

			if (this.contextualTabGroups != null && this.contextualTabGroups.Count > 0)
			{
				this.hasInheritedContextualTabGroups = true;
				for (int i = 0; i < this.contextualTabGroups.Count; i++)
				{
					this.contextualTabGroups[i].Inherited = true;
				}
			}

			// The QAT is marked inherited only when it has something to serialize.
			if (this.quickAccessToolbar != null && this.quickAccessToolbar.ShouldSerialize())
				this.quickAccessToolbar.Inherited = true;

			if (this.applicationMenu != null)
				this.applicationMenu.MarkInheritedItems();
		}	
			#endregion //MarkInheritedItems
		
			#region MergeMdiChild
		internal void MergeMdiChild(Ribbon childRibbon)
		{
			UltraToolbarsDockArea ribbonContainer = this.RibbonContainer;

			// Tabs are merged first, so reparenting uses the selected tab as it stands after the
			// merge.
			this.MergeMdiChildTabs(childRibbon);

			if (ribbonContainer != null)
				ribbonContainer.ReparentContainedControls(this.SelectedTab, true);

			// Each merge runs when either ribbon has the part, so a part present only on the child
			// is still merged into this ribbon.
			if (this.HasApplicationMenu || childRibbon.HasApplicationMenu)
				this.ApplicationMenu.MergeMdiChild(childRibbon.ApplicationMenu);

			if (this.HasApplicationMenu2010 || childRibbon.HasApplicationMenu2010)
				this.ApplicationMenu2010.MergeMdiChild(childRibbon.ApplicationMenu2010);

			if (this.HasQuickAccessToolbar || childRibbon.HasQuickAccessToolbar)
				this.QuickAccessToolbar.MergeMdiChildToolbar(childRibbon.QuickAccessToolbar);

			if (this.HasTabItemToolbar || childRibbon.HasTabItemToolbar)
				this.TabItemToolbar.MergeMdiChildToolbar(childRibbon.TabItemToolbar);

			this.DirtyAllMetrics();
		}	
			#endregion //MergeMdiChild	
    
			#region OnAfterTabMenuCloseUp
		internal void OnAfterTabMenuCloseUp()
		{
			// Once the tab menu closes, reset the selected tab of the tab manager back to null if our minimized state
			if (this.IsMinimized)
				this.InitializeTabManagerSelectedTab(null, true);
		}
			#endregion //OnAfterTabMenuCloseUp	
    
			#region OnBeforeTabMenuDropDown
		internal void OnBeforeTabMenuDropDown()
		{
			// While the tab menu is open, the tab manager's selected tab follows the ribbon's.
			// OnAfterTabMenuCloseUp clears it again if the ribbon is minimized.
			this.InitializeTabManagerSelectedTab(this.selectedTab, true);
		}
			#endregion //OnBeforeTabMenuDropDown

			#region OnCustomizeModeBegin

		internal void OnCustomizeModeBegin()
		{
			if (this.quickAccessToolbar != null)
				this.quickAccessToolbar.OnCustomizeModeBegin();

			if (this.tabItemToolbar != null)
				this.tabItemToolbar.OnCustomizeModeBegin();

			int tabCount = this.Tabs.Count;
			for (int i = 0; i < tabCount; i++)
			{
				this.Tabs[i].OnCustomizeModeBegin();
			}

			// In design mode, dirty the metrics and tabs affected by customize mode.
			if (this.IsDesignMode)
			{
				this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
				this.Metrics.Dirty(RibbonMetricsFlags.TabItemAreaHeight);
				this.DirtyTabManager(TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics);
				this.Tabs.DirtyVisibleTabs();
			}
		}
			#endregion //OnCustomizeModeBegin	
    
			#region OnCustomizeModeEnd

		/// <summary>
		/// This mirrors OnCustomizeModeBegin in reverse order: tabs, then the tab item toolbar,
		/// then the QAT.
		/// </summary>
		internal void OnCustomizeModeEnd()
		{
			// In design mode, dirty the metrics and tabs affected by customize mode.
			if (this.IsDesignMode)
			{
				this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
				this.Tabs.DirtyVisibleTabs();
				this.Metrics.Dirty(RibbonMetricsFlags.TabItemAreaHeight);
				this.DirtyTabManager(TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics);
			}
			int tabCount = this.Tabs.Count;
			for (int i = 0; i < tabCount; i++)
			{
				this.Tabs[i].OnCustomizeModeEnd();
			}

			if (this.tabItemToolbar != null)
				this.tabItemToolbar.OnCustomizeModeEnd();

			if (this.quickAccessToolbar != null)
				this.quickAccessToolbar.OnCustomizeModeEnd();
		}
			#endregion //OnCustomizeModeEnd	
    
			#region OnDockWithinContainerResized
		/// <summary>
		/// Invoked when the container with which the dock area in which Ribbon is docked resizes. This method is used to
		/// update the hidden state of the ribbon area.
		/// </summary>
		/// <param name="newSize">The new size of the form</param>
		internal void OnDockWithinContainerResized(Size newSize)
		{
			// Has the hidden state of the ribbon area changed?
			if (this.wasHiddenOnLastContainerExtentChange != this.Metrics.ShouldHideRibbonArea(newSize))
			{
				// Open submenus and the tab popup are closed before the ribbon area is shown or
				// hidden.
				this.CloseAllOpenSubmenus();

				if (this.IsTabPopupOpen)
				{
					this.TabMenuAgent.CloseDropDown(false);
				}

				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);

				// Toggling stores the new hidden state, because this branch runs only when the
				// stored and new states differ.
				this.wasHiddenOnLastContainerExtentChange = !this.wasHiddenOnLastContainerExtentChange;

				this.RefreshDockAreaSize();
			}
		}	
			#endregion //OnDockWithinContainerResized	
    
			#region OnApplicationMenuButtonClick

		/// <summary>
		/// Invoked when the application menu button has been activated.
		/// </summary>
		internal void OnApplicationMenuButtonClick()
		{
			UIElement fileMenu = this.ToolbarsManager == null ? null : this.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null);

			// Without an application menu button element there is no rectangle to drop from, so
			// nothing opens.
			if (fileMenu == null)
				return;

			this.OnApplicationMenuButtonClick(fileMenu.Rect);
		}

		internal void OnApplicationMenuButtonClick(Rectangle fileMenuButtonRect)
		{
			FileMenuStyle fileMenuStyle = this.FileMenuStyleResolved;
			// Any other file menu style opens nothing.
			switch (fileMenuStyle)
			{
				case FileMenuStyle.ApplicationMenu:
					this.ApplicationMenu.MenuAgent.DropDown(fileMenuButtonRect);
					break;
				case FileMenuStyle.ApplicationMenu2010:
					this.ApplicationMenu2010.MenuAgent.DropDown(fileMenuButtonRect);
					break;
			}

		}	
			#endregion //OnApplicationMenuButtonClick

			#region OnApplicationMenuButtonDoubleClick

		/// <summary>
		/// Invoked when the application menu button has been double clicked.
		/// </summary>
		internal void OnApplicationMenuButtonDoubleClick()
		{
			// Double-clicking the application menu button closes the form, the same as the Close
			// caption button.
			this.OnFormCaptionButtonClicked(SystemButtonId.Close);
		}
			#endregion //OnApplicationMenuButtonDoubleClick

			#region OnFormCaptionButtonClicked

		internal void OnFormCaptionButtonClicked(SystemButtonId id)
		{
			const int WM_SYSCOMMAND = 0x0112;

			Form containingForm = this.ToolbarsManager.DockWithinContainer as Form;

			if (containingForm == null)
				return;

			// Only top-level forms and MDI children respond; a form hosted as a child control is
			// ignored.
			if (containingForm.TopLevel == false && containingForm.MdiParent == null)
				return;

			if (!containingForm.IsHandleCreated)
				return;

			// Popups are closed before the close command is posted.
			if (id == SystemButtonId.Close)
				this.toolbarsManager.PopupManager.CloseAllPopups();
			
			try
			{
				// The SystemButtonId value is posted as the WM_SYSCOMMAND command code, so its
				// values must match the system command codes. Because the message is posted rather
				// than sent, the command runs after the current input has been handled.
				NativeWindowMethods.PostMessageApi(new System.Runtime.InteropServices.HandleRef(containingForm, containingForm.Handle), WM_SYSCOMMAND, new IntPtr((int)id), IntPtr.Zero);
			}
			catch (Exception)
			{
				// If posting throws, the window state is set directly instead. ContextHelp has no
				// fallback.
				switch (id)
				{
					case SystemButtonId.Minimize:
						containingForm.WindowState = FormWindowState.Minimized;
						break;
					case SystemButtonId.Maximize:
						containingForm.WindowState = FormWindowState.Maximized;
						break;
					case SystemButtonId.Close:
						containingForm.Close();
						break;
					case SystemButtonId.Restore:
						containingForm.WindowState = FormWindowState.Normal;
						break;
				}
			}
		}
			#endregion //OnFormCaptionButtonClicked	
    
			#region OnFormCaptionChanged

		internal void OnFormCaptionChanged()
		{
			// DRAWING METRICS DIRTYING:
			// - When the text on the parent Form of the manager changes
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

			// dirty the ribbon caption UIElement
			this.DirtyRibbonCaptionElement();
		}
			#endregion //OnFormCaptionChanged	
    
			#region OnFormWindowStateChanged

		internal void OnFormWindowStateChanged()
		{
			// DRAWING METRICS DIRTYING:
			this.Metrics.Dirty(RibbonMetricsFlags.QatTopAreaWidthAvailable);
		}
			#endregion //OnFormWindowStateChanged
    
			#region OnMdiChildMaximizedStateChanged

		internal void OnMdiChildMaximizedStateChanged()
		{
			// Dirty the Metrics
			// DRAWING METRICS DIRTYING:
			// - When the containing form of the Ribbon is maximized or restored
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged | RibbonMetricsFlags.MdiChildMaximizedState);

			// Dirty the UIElement for the MDI child's own RibbonTabArea/RibbonTabAreaUIElement
			UIElement tabArea = this.GetRibbonElement(typeof(RibbonTabAreaUIElement));
			if (tabArea != null)
				tabArea.DirtyChildElements(true);

			// Dirty the UIElement for the overall Ribbon caption element 
			// (which may not have been visible, but now must be after the
			// MDI child is maximized or restored).
			this.DirtyRibbonCaptionElement();

			// Verify the form caption asynchronously.
			Control control = this.RibbonContainer;
			if (control != null && control.IsHandleCreated)
			{
				try
				{
					// BeginInvoke defers VerifyFormCaption until pending messages are processed.
					// Failures, such as the handle being destroyed after the check, are ignored.
					control.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.VerifyFormCaption));
				}
				catch
				{
				}
			}
		}
			#endregion //OnMdiChildMaximizedStateChanged
		
			#region OnMdiParentManagerDetached
		internal void OnMdiParentManagerDetached()
		{
			foreach (RibbonTab tab in this.Tabs)
			{
				// Notify each tab so the MDI state change is reflected.  There are some
				// visual attributes that impact the drawing of this item that depend on the ToolbarsManager
				// that is associated with this tab (via this ribbon)...
				tab.OnMdiParentManagerDetached();
			}
		}
			#endregion //OnMdiParentManagerDetached
	
			#region IsFormCaptionButtonEnabled

		internal bool IsFormCaptionButtonEnabled(SystemButtonId id)
		{
			bool result = false;

			Form containingForm = this.ToolbarsManager.DockWithinContainer as Form;

			if (containingForm != null && (containingForm.TopLevel || containingForm.IsMdiChild))
			{
				switch (id)
				{
					case SystemButtonId.Minimize:
						result = containingForm.MinimizeBox;
						break;
					case SystemButtonId.Maximize:
						result = containingForm.MaximizeBox;
						break;
					case SystemButtonId.Close:
						result = containingForm.ControlBox;
						break;
					case SystemButtonId.Restore:
						// Restore follows the box for the state it restores from. A form in the
						// Normal state reports Restore as disabled.
						if (containingForm.WindowState == FormWindowState.Minimized)
							result = containingForm.MinimizeBox;
						else if (containingForm.WindowState == FormWindowState.Maximized)
							result = containingForm.MaximizeBox;
						break;
					case SystemButtonId.ContextHelp:
						result = containingForm.HelpButton;
						break;
				}
			}

			// ContextHelp is not checked against the system menu and relies on HelpButton alone.
			// The other ids are looked up by their value as command ids in the form's system menu.
			if (result && id != SystemButtonId.ContextHelp)
			{
				const uint MF_BYCOMMAND = 0x0;
				const uint MF_GRAYED = 0x1;
				const uint MF_DISABLED = 0x2;
				const uint MF_INVALIDSTATE = 0xFFFFFFFF;

				try
				{
					// Use the system menu of the form to determine whether the
					// given command is disabled
					IntPtr hmenu = NativeWindowMethods.GetSystemMenuApi(containingForm.Handle, false);

					uint menustateFlag = NativeWindowMethods.GetMenuStateApi(hmenu, (uint)id, MF_BYCOMMAND);
					// 0xFFFFFFFF means the command is not in the system menu, and that counts as
					// disabled. A SecurityException leaves the result taken from the form
					// properties.
					if (menustateFlag == MF_INVALIDSTATE)
						result = false;
					else if ((menustateFlag & (MF_DISABLED | MF_GRAYED)) != 0)
						result = false;
				}
				catch (SecurityException)
				{
				}
			}

			return result;
		}	
			#endregion //IsFormCaptionButtonEnabled	
    	
			#region OnRibbonContainerResized
		/// <summary>
		/// Invoked when the ribbon container is resized
		/// </summary>
		internal void OnRibbonContainerResized()
		{
			// Resizes raised while RefreshDockAreaSize runs are ignored.
			if (this.refreshingDockAreaSize)
				return;

			int newSize = this.RibbonContainerExtent;
			int lastContainerExtent = this.lastRibbonContainerExtent;
			
			if (newSize != lastContainerExtent)
			{
				this.lastRibbonContainerExtent = newSize;

				// DRAWING METRICS DIRTYING:
				// - When the RibbonContainer area is directly resized
				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);

				// DRAWING METRICS DIRTYING:
				// - When the ribbon containing area is resized
				this.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);
            
				int count = this.Tabs.Count;
				for (int i = 0; i < count; i++)
				{
					RibbonTab tab = this.Tabs[i];
					// Only the selected tab keeps its scroll position; every other tab resets to 0
					// when the extent changes.
					if (tab != this.SelectedTab)
						tab.ScrollPosition = 0;
				}
			}

			if (HasApplicationMenu2010 && applicationMenu2010.IsOpen)
			{
				BackStageMenuAgent agent = this.ApplicationMenu2010.MenuAgent as BackStageMenuAgent;
				// The backstage drop-down size is recalculated here only in design mode.
				if (agent != null && IsDesignMode)
					agent.RecalculateDropdownSize();
			}
		}
			#endregion //OnRibbonContainerResized

			#region PreventMouseInputNotification

		internal bool PreventMouseInputNotification(UIElementInputType inputType)
		{
			switch (inputType)
			{
				case UIElementInputType.MouseDown:
				case UIElementInputType.MouseLeave:
				case UIElementInputType.MouseMove:
					// Input is held back only when all four conditions hold. Other input types are
					// never prevented.
					if (
						// Only delay the mouse input when not in DesignMode
						this.IsDesignMode == false &&

						// Transitions must be enabled
						this.AreTransitionsEnabled &&

						// Prevent the mouse input if the toolbars manager is in the middle of a resize operation.
						this.toolbarsManager.IsInResize == false &&

						// Cannot support hot tracking of elements if we have a selected tab element in our DropDownControl...
						this.CanHotTrack(null) == false)
					{
						return true;
					}

					break;
			}

			return false;
		}	
			#endregion //PreventMouseInputNotification	
		 
			#region ProcessManagerPropertyChange

		internal void ProcessManagerPropertyChange(PropChangeInfo pci)
		{
			if (toolbarsManager == null)
				return;

			// Ignore any nested notifications...
			if (pci.PropId.Equals(PropertyIds.Ribbon) || !(pci.PropId is PropertyIds))
				return;

			// if we are in the process of updating, then defer until later...
			if (this.toolbarsManager.IsUpdating)
				return;

			PropertyIds propId = (PropertyIds)pci.PropId;
			switch (propId)
			{
				case PropertyIds.FileMenuStyle:
					this.DirtyAllMetrics();
					break;
				case PropertyIds.FileMenuButtonStyle:
					this.DirtyAllMetrics();
					break;
				case PropertyIds.ToolAppearance:
					// Dirty the entire measurement orchestrator if font
					// is changed since text size may have changed.
					if (pci.Trigger == null || IsFontDataChange(pci.Trigger))
						this.DirtyAllMetrics();
					break;
				case PropertyIds.UseLargeImagesOnToolbar:
					// The large image state of the tool has changed
					this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
					break;
				case PropertyIds.ToolbarIndentation:
					this.Metrics.OnToolsChanged(pci);
					break;
                case PropertyIds.Style:
                    this.DirtyAllMetrics();
                    break;
			}
		}	
			#endregion //ProcessManagerPropertyChange	
    
			#region ProcessTabKey

		internal RibbonItem ProcessTabKey(RibbonItem itemWithFocus, object navigationSource)
		{
			if (itemWithFocus == null)
				return null;

            bool shiftDown = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

            // Enum.GetValues returns the values in ascending value order, so the order in which
            // RibbonTabOperation values are declared is the Tab order. Shift+Tab walks the same
            // list reversed.
            List<RibbonTabOperation> orderedTabOperations = new List<RibbonTabOperation>((RibbonTabOperation[])Enum.GetValues(typeof(RibbonTabOperation)));
			if (shiftDown)
				orderedTabOperations.Reverse();

			RibbonTabOperation startingTabOperation = this.GetStartingTabOperation(itemWithFocus.ItemType);
			int tabOperationCount = orderedTabOperations.Count;
			int indexOfStartingTabOperation = orderedTabOperations.IndexOf(startingTabOperation) % tabOperationCount;
			object itemWithFocusContext = itemWithFocus.Context;
			object itemContext = itemWithFocusContext;
			RibbonTab selectedTab = navigationSource as RibbonTab;
            bool navSourceIsRibbon = false;
            bool navSourceIsGroupDropDownPopup = false;

            if (selectedTab == null)
            {
                if (navigationSource is Ribbon)
                {
                    navSourceIsRibbon = true;
                    selectedTab = this.SelectedTab;
                }
                else
                {
                    selectedTab = null;
                    if (navigationSource is RibbonGroup)
                        navSourceIsGroupDropDownPopup = true;
                }
            }

			int loopStart = indexOfStartingTabOperation;
			int loopEnd = indexOfStartingTabOperation + orderedTabOperations.Count;
			// The range covers one full pass over the operations. It starts at the operation that
			// owns the focused item and wraps with the modulo below. With eight operations and a
			// start index of 3, i runs from 3 to 10 and visits indices 3 to 7, then 0 to 2.
			for (int i = loopStart; i < loopEnd; i++)
			{
				RibbonTabOperation tabOperation = orderedTabOperations[i % tabOperationCount];

				switch (tabOperation)
				{
					case RibbonTabOperation.FileOrSystemMenu:
                        // When the walk started here, the focused item already is the menu. Inside
                        // a tab or group popup the menu is never reached.
                        if (i == indexOfStartingTabOperation ||
                            navSourceIsRibbon == false)
                        {
                            break;
                        }

						// The application menu style takes precedence. For any other style the
						// system menu is offered only when it shows in the caption.
						if (FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
							return new RibbonItem(RibbonItemType.ApplicationMenu, this);

						// The IsSystemMenuVisibleInCaption call will also check
						// the file menu button style to make sure it is not Orb
						if (!this.IsSystemMenuVisibleInCaption(true))
							break;

						return new RibbonItem(RibbonItemType.SystemMenu, this);
					case RibbonTabOperation.TopQatTool:
					case RibbonTabOperation.BottomQatTool:
                        if (navSourceIsRibbon == false)
                        {
                            break;
                        }
                        
                        if (tabOperation == RibbonTabOperation.TopQatTool && IsQatAboveRibbon == false ||
                            tabOperation == RibbonTabOperation.BottomQatTool && IsQatBelowRibbon == false)
                        {
                            break;
                        }

                        ToolBase qatTool = null;
                        if (itemContext is ToolBase && (((ToolBase)itemContext).Owner is QuickAccessToolbar))
                            qatTool = itemContext as ToolBase;

                        // qatTool is null when focus was not on a QAT tool. If no QAT item
                        // follows, itemContext is cleared so later operations do not treat the QAT
                        // tool as their current position.
                        RibbonItem qatItem = this.CreateQatItem(!shiftDown, qatTool, true, true);
                        if (qatItem != null)
                            return qatItem;
                        else
                            itemContext = null;
                        break;
					case RibbonTabOperation.SelectedTab:
						if (i == indexOfStartingTabOperation ||
							navSourceIsRibbon == false ||
							selectedTab == null)
						{
							break;
						}

						return new RibbonItem(RibbonItemType.TabItem, selectedTab);
					case RibbonTabOperation.GroupOnSelectedTab:
						RibbonGroup group = itemContext as RibbonGroup;
                        if (i == indexOfStartingTabOperation &&
                            itemContext == itemWithFocusContext) // This is done to allow us to move on to ToolbarTool if the item with focus was on a ToolbarTool
                        {
                            if (itemContext is ToolBase)
                                itemContext = null;
                        }
                        else
                        {
                            // With no current group, the walk enters the group the selected tab
                            // returns for a null start. A collapsed group is offered as its
                            // drop-down button unless navigation is already inside a group popup.
                            if (group == null && selectedTab != null)
                            {
                                // Re-assign both group and itemContext to the next group
                                itemContext = selectedTab.GetNextRibbonGroup(null, true);
                                group = (RibbonGroup)itemContext;
                            }

                            // If the group is collapsed, then return the drop-down as an enabled activatable item...
                            if (group != null && group.Layout.IsCollapsed && navSourceIsGroupDropDownPopup == false)
                                return new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, group);
                        }
                        
                        // Only Shift+Tab continues past this point, stepping to the previous
                        // group.
                        if (!shiftDown || group == null)
                            break;

						// Query for the previous group from the actual group, so that the group
						// drop down button behaves as the first activatable item of the group.
						// This does not occur if already navigating within a popup.
						if (navSourceIsGroupDropDownPopup == false)
							itemContext = group.Tab.GetPreviousRibbonGroup(group, true);

						if (itemContext == null && selectedTab != null)
							itemContext = group.Tab.GetPreviousRibbonGroup(null, true);

						// With no previous group the walk moves on to the next operation.
						// Otherwise i is rewound below so that, after the loop's increment, the
						// next iteration handles DialogBoxLauncherInGroup with the group found
						// above as its context.
						if (itemContext == null)
							break;

						// Move the tabOperation down to DialogBoxLauncherInGroup, which will 
						// force the next iteration to look at the DialogBoxLauncherInGroup. 
						i = orderedTabOperations.IndexOf(RibbonTabOperation.DialogBoxLauncherInGroup) - 1;
						break;
					case RibbonTabOperation.RibbonGroupTool:
						ToolBase tool = null;
						RibbonGroup toolGroup;

						// If the group is collapsed, the group drop down button is treated as the
						// first activatable item of the group, so its tools are skipped unless
						// navigating within the group popup.
						if (itemContext is ToolBase && ((ToolBase)itemContext).Owner is RibbonGroup)
						{
							tool = itemContext as ToolBase;
							toolGroup = tool.OwningRibbonGroup;
						}
						else
						{
							toolGroup = itemContext as RibbonGroup;

							// Tools of a collapsed group are skipped outside its popup, because
							// the drop-down button stands in for them.
							if (toolGroup == null || (toolGroup.Layout.IsCollapsed && navSourceIsGroupDropDownPopup == false))
								break;
						}

						RibbonToolLayoutItem toolLayoutItem = tool == null ? null : toolGroup.Layout.FindToolLayoutItem(tool);

						RibbonToolLayoutItem rtli = shiftDown ? 
							toolGroup.Layout.GetPrevToolLayoutItem(toolLayoutItem, true, true) :
							toolGroup.Layout.GetNextToolLayoutItem(toolLayoutItem, true, true);

						if (rtli != null)
							return new RibbonItem(RibbonItemType.RibbonTool, rtli.Tool);

						// With no further tool in this direction, the group becomes the context so
						// the launcher and group operations continue from it.
						itemContext = toolGroup;
						break;
					case RibbonTabOperation.DialogBoxLauncherInGroup:
						RibbonGroup dbGroup = itemContext as RibbonGroup;
                        if (i == indexOfStartingTabOperation &&
                            itemContext == itemWithFocusContext)
                        {
                            if (itemContext is ToolBase)
                                itemContext = null;
                        }
                        else
                        {
                            if (dbGroup == null && selectedTab != null)
                            {
                                // Re-assign both group and itemContext to the next group
                                itemContext = selectedTab.GetPreviousRibbonGroup(null, true);
                                dbGroup = (RibbonGroup)itemContext;
                            }

                            // Collapsed groups cannot have a db launcher displayed in the Ribbon
                            if (dbGroup != null && !dbGroup.Layout.IsCollapsed)
                            {
                                if (dbGroup.IsDialogBoxLauncherActivatable)
                                    return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, dbGroup);
                            }
                        }

                        // Only forward Tab steps on to the next group here.
                        if (shiftDown || dbGroup == null)
                            break;

                        if (navSourceIsGroupDropDownPopup == false)
                            itemContext = dbGroup.Tab.GetNextRibbonGroup(dbGroup, true);

						if (itemContext == null && selectedTab != null)
							itemContext = dbGroup.Tab.GetNextRibbonGroup(null, true);

						if (itemContext == null)
							break;

						// After the loop's increment, the next iteration handles
						// GroupOnSelectedTab with the next group as its context.
						i = orderedTabOperations.IndexOf(RibbonTabOperation.GroupOnSelectedTab) - 1;
						break;
					case RibbonTabOperation.TabItemTool:
						// The tab item toolbar is reachable only when navigating the ribbon itself
						// and only while the toolbar is visible.
						if (navSourceIsRibbon == false ||
							this.IsTabItemToolbarVisible == false)
						{
							break;
						}

						ToolBase tabItemTool = null;
						if (itemContext is ToolBase && ((ToolBase)itemContext).Owner is RibbonTabItemToolbar)
							tabItemTool = itemContext as ToolBase;

                        RibbonItem tabItem = this.CreateTabItemToolbarItem(!shiftDown, tabItemTool);
                        if (tabItem != null)
                            return tabItem;
                        else
                            itemContext = null;
						break;
				}
			}

			// Null means no other focusable item was found.
			return null;
		}	
			#endregion //ProcessTabKey	
    
			#region RemoveTabFromContextualTabGroup
		internal static void RemoveTabFromContextualTabGroup(RibbonTab tab)
		{
			// A tab without a contextual tab group is left unchanged.
			if (tab.ContextualTabGroup != null )
				tab.ContextualTabGroup.Tabs.Remove(tab);
		}	
			#endregion //RemoveTabFromContextualTabGroup	
    
			#region ResolveCaptionAreaAppearance

		internal void ResolveCaptionAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, ref appearance, ref requestedProps);
		}
    
		internal void ResolveCaptionAreaAppearance(bool isActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.toolbarsManager != null)
			{
				// XOR toggles the flag. If the caller requested ThemedElementAlpha it is dropped,
				// otherwise it is added. The caller sees the change through the ref parameter.
				if (this.toolbarsManager.CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
					// Toggle the ThemedElementAlpha flag for the standard form display style with a ribbon
					requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;

				this.ResolveCaptionAreaAppearance(isActive, this.toolbarsManager.HasGlassArea, ref appearance, ref requestedProps);
			}
			else
				this.ResolveCaptionAreaAppearance(isActive, this.IsOnGlassArea, ref appearance, ref requestedProps);
		}
			#endregion //ResolveCaptionAreaAppearance	
    
		#endregion //Internal Methods
    }
}
