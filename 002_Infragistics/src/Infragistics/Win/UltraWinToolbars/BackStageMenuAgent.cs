/*
 * Drives the Office 2010 style backstage view of a ribbon's application menu. Outside design mode
 * it adds a BackStageViewControl as a child of the toolbars manager's dock container, placed below
 * the ribbon tab area and anchored to all four sides, rather than showing a floating popup.
 * DropDown saves the container's size, minimum size and selected ribbon tab before showing the
 * view, and PerformUpdatesAfterDropDownClose restores them afterwards, so the two work as a pair.
 * The nested KeyboardNavigationManager turns keystrokes into lists of KeyAction values and
 * remembers one focused menu item per MenuItemsCollection. It also listens to BackStageManager and
 * toolbars manager events so that focus stays in step when popups are opened by the mouse. The
 * appearance and drawing members give menu separators a gradient that fades toward both ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// MenuAgent for Ribbon.FileMenu
	/// </summary>
    internal class BackStageMenuAgent : ApplicationMenuAgentBase
    {
        #region Member Variables

        /// <summary>
        /// Preferred size that CalculateRequiredDropDownSize returns when it finds no container or
        /// toolbars manager; on every other path a size computed from the container's client area
        /// replaces it.
        /// </summary>
        private Size MIN_BACKSTAGE_CONTAINER_SIZE = new Size(500, 400);
        /// <summary>
        /// GetPopupControl writes this through the out parameter of CalculateRequiredDropDownSize
        /// and then applies it to the new view control.
        /// </summary>
        private Size preferredSize;
        /// <summary>
        /// Rectangle of the file menu button, captured by each DropDown call.
        /// CalculateRequiredDropDownSize uses it as the tab area when the ribbon has no tab item
        /// area element.
        /// </summary>
        private Rectangle fileMenuButtonRect;
        /// <summary>
        /// Container size captured just before the view opens; PerformUpdatesAfterDropDownClose
        /// writes it back only if the container still has autoSizedContainerSize.
        /// </summary>
        private Size originalSizeOfContainer;
        /// <summary>
        /// Container size right after the minimum form size was applied. Comparing against it tells
        /// whether the container was resized while the view was open.
        /// </summary>
        private Size autoSizedContainerSize;
        /// <summary>
        /// Minimum size captured before DropDown raises it to the menu's MinimumFormSize; it is
        /// restored before the size so the old size is not clamped.
        /// </summary>
        private Size originalMinSizeOfContainer;
        /// <summary>
        /// Ribbon tab that was selected when the view opened. DropDown clears the selection, and
        /// PerformUpdatesAfterDropDownClose reselects this tab if nothing else was selected in the
        /// meantime.
        /// </summary>
        ITabItem lastSelectedTab;
        /// <summary>
        /// Created lazily by the KeyNavigationManager property; HasKeyNavigationManager tests for
        /// it without creating it.
        /// </summary>
        private KeyboardNavigationManager keyNavigationManager;

        #endregion Member Variables


        #region Constructor
        /// <summary>
        /// The ApplicationMenu2010 property later recovers this menu by casting FileMenu, which
        /// yields null if the base holds some other menu type.
        /// </summary>
        internal BackStageMenuAgent(ApplicationMenu2010 fileMenu)
            : base(fileMenu)
        { }
        #endregion Constructor

        #region Methods

        #region Public Methods

        #region OnDispose
        protected override void OnDispose()
        {
            // Only a manager that was actually created is disposed; disposing it unhooks its
            // handlers from the BackStageManager and the toolbars manager.
            if (keyNavigationManager != null)
                this.keyNavigationManager.Dispose();

            base.OnDispose();
        } 
        #endregion OnDispose
        
        #region GetImageBaseSize
        protected internal override System.Drawing.Size GetImageBaseSize(object context)
        {
            // We need to consider the navigation menu setting when determining what the image size should be.
            //
            bool useLargeImages = this.ApplicationMenu2010.NavigationMenu.SettingsResolved.UseLargeImagesResolved;

            // The size comes from the toolbars manager's shared large or small image size, never
            // from the context, so every item in the navigation menu gets the same image size.
            if (useLargeImages)
            {
                return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeLarge;
            }
            else
            {
                return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeSmall;
            }
        }
        #endregion GetImageBaseSize

        #region ResolveMenuAppearance
        protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
        {
            // Only separator elements get defaults here; for any other context the appearance and
            // the requested flags come back unchanged. Each default is applied only if the caller
            // requested that property and nothing earlier set it, and the flag is then cleared
            // from requestedProps so later resolution treats it as resolved.
            if (context is PopupMenuSeparatorItemUIElement)
            {
                AppearancePropFlags props = AppearancePropFlags.BackColor;

                if ((requestedProps & props) == props && !appearance.HasPropertyBeenSet(props))
                {
                    appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010MenuSeparatorBackColor;
                    requestedProps &= ~props;
                }

                props = AppearancePropFlags.ForeColor;

                if ((requestedProps & props) == props && !appearance.HasPropertyBeenSet(props))
                {
                    appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010MenuSeparatorForeColor;
                    requestedProps &= ~props;
                }

                // A transparent BackColor2 pairs with DrawSeparator, whose background gradients
                // run between BackColor and BackColor2, so by default the separator fades out
                // toward both ends.
                props = AppearancePropFlags.BackColor2;

                if ((requestedProps & props) == props && !appearance.HasPropertyBeenSet(props))
                {
                    appearance.BackColor2 = Color.Transparent;
                    requestedProps &= ~props;
                }

                props = AppearancePropFlags.BackGradientStyle;

                if ((requestedProps & props) == props && !appearance.HasPropertyBeenSet(props))
                {
                    appearance.BackGradientStyle = GradientStyle.HorizontalBump;
                    requestedProps &= ~props;
                }
            }
        } 
        #endregion ResolveMenuAppearance

        #region GetWidthConstraint
        internal override int GetWidthConstraint(object context)
        {
            // The limit is the navigation menu's resolved maximum width, whatever the context.
            return this.ApplicationMenu2010.NavigationMenu.MaxWidthResolved;
        }
        #endregion GetWidthConstraint

        #region GetMenuItems
        internal override MenuItemsCollection GetMenuItems(object context)
        {
            // The menu items are always all of the tools. similar to the tools tab.
            return this.MenuItems;
        } 
        #endregion GetMenuItems

        #region HasMenuItems
        internal override bool HasMenuItems(object context)
        {
            // Counts the same collection that GetMenuItems returns; OkToDropDown applies the same
            // non-empty test.
            return this.MenuItems.Count > 0;
        } 
        #endregion HasMenuItems
        
        #region GetPopupControl
        /// <summary>
        /// Retrieves the associated control
        /// </summary>
        protected internal override PopupControlBase GetPopupControl()
        {
            // We need to use PopupControlBase but once it has been defined
            // we should not use GetBackStageViewControl since this could 
            // cause another control to be allocated. Call Create directly.
            BackStageViewControl bsv = BackStageViewControl.Create(this);

            // Only the preferred size is kept; the minimum and maximum sizes computed here are
            // discarded. Because this runs on every call, the control is sized from the
            // container's current client area each time.
            Size minSize, preferredMinSize, maxSize;
            this.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out this.preferredSize, out maxSize);

            bsv.Size = this.preferredSize;

            return bsv;
        } 
        #endregion GetPopupControl

        #region IsOpen

        /// <summary>
        /// Indicates if the drop down is currently displayed
        /// </summary>
        internal override bool IsOpen
        {
            get
            {
                // In design mode the menu is shown through the base drop down path, so the base
                // open state applies.
                if (this.ToolbarsManager.IsDesignMode)
                    return base.IsOpen;

                Control container = this.ContainerControl;

                // Outside design mode the view is an ordinary child control, so it counts as open
                // exactly while the dock container's Controls collection holds it. The result is
                // false when either the container or the popup control is missing.
                if (container != null && this.PopupControl != null)
                    return container.Controls.Contains(PopupControl);

                return false;
            }
        }

        #endregion //IsOpen	

        #region CalculateRequiredDropDownSize
        // The drop down size could exceed the client area of the form so we
        // need to constrain it.
        //
        internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
        {
            Control container = this.ContainerControl;

            // set the preferred size to the minimum of 500,400
            preferredSize = this.MIN_BACKSTAGE_CONTAINER_SIZE;
            // Only preferredSize receives a computed value; minSize, preferredMinSize and maxSize
            // stay 0 by 0 on every path.
            minSize = preferredMinSize = maxSize = new Size(0, 0);

            if (container == null)
                return;

            UltraToolbarsManager tbManager = this.ToolbarsManager;

            if (tbManager == null)
                return;

            if (container is Form && !tbManager.IsDesignMode)
            {
                ApplicationMenu2010 menu = this.ApplicationMenu2010;

                if (menu != null)
                {
                    Size formMinSize = menu.MinimumFormSize;
                }
            }

            Ribbon ribbon = this.FileMenu.Ribbon;

            UIElement tabAreaElement = ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;
            // The top edge of the view is the bottom of the ribbon tab area, mapped into container
            // client coordinates. Without that element, the rectangle last passed to DropDown is
            // used instead.
            Rectangle tabItemsRect = tabAreaElement != null ? GetElementRectRelativeToContainer(tabAreaElement, container) : this.fileMenuButtonRect;

            // We need to handle rounded forms differently.
            //
            int borderWidth = tbManager.RoundedFormBorderWidth;

            // if the container is auto-size, we need to calculate what the maximum size could be
            // and size to exceed the client area
            int heightShift = container.ClientSize.Height - tabItemsRect.Bottom - borderWidth;
            // Worked example: a 1000 by 700 client area, a tab area bottom of 120 and a rounded
            // border width of 8 give a preferred size of 984 by 572. That is the full width minus
            // one border on each side, and the height below the tab area minus one border.
            int widthShift = container.ClientSize.Width - 2 * borderWidth;
            preferredSize = new Size(widthShift, heightShift);
        }
        #endregion CalculateRequiredDropDownSize

        #region CancelPendingSubmenuDropDowns
        internal override void CancelPendingSubmenuDropDowns()
        {
            // Pending submenu drop downs are cancelled across the navigation menu's items, not the
            // agent's own MenuItems.
            MenuAgentBase.CancelPendingDropDowns(this.ApplicationMenu2010.NavigationMenu.MenuItems);
        }
        #endregion CancelPendingSubmenuDropDowns

        #region ContainsTool
        internal override bool ContainsTool(ToolBase tool)
        {
            if (tool == null)
                return false;

            // Membership is decided by the tool's ownership flag rather than by searching the menu
            // items, and a null tool is never contained.
            return tool.OwnerIsApplicationMenu2010NavigationMenu;
        }
        #endregion ContainsTool

        #region DropDown
        internal override void DropDown(Rectangle fileMenuButtonRect)
        {
            // This entry point always reassigns the default content tool; the two-argument
            // overload lets a caller skip that step.
            this.DropDown(fileMenuButtonRect, true);
        }

        internal void DropDown(Rectangle fileMenuButtonRect, bool resetActiveContentTool)
        {
            this.fileMenuButtonRect = fileMenuButtonRect;

            // DropDown acts as a toggle: calling it while the view is open or opening closes it
            // and returns without reopening.
            if (this.IsOpen || this.IsOpening)
            {
                CloseDropDown(false);
                return;
            }

            Control container = this.ContainerControl;

            if (container == null)
                return;

            Ribbon ribbon = this.FileMenu.Ribbon;

            Control ribbonContainer = ribbon.RibbonContainer;

            if (ribbonContainer == null)
                return;

            PopupToolBase defaultPopupTool = null;
            NavigationMenu navMenu = this.ApplicationMenu2010.NavigationMenu;

            if (navMenu != null)
            {
                // If we're being invoked from OnPopupClosed we should not assign the active content 
                // tool once more since we may end up calling OnPopupClosed in response to clicking 
                // picking back the active tool. At this point the back stage view should close.
                //
                if (resetActiveContentTool)
                    this.ApplicationMenu2010.BackStageManager.AssignDefaultContentTool();

                defaultPopupTool = navMenu.ActiveContentTool;
            }

            // Handlers of BeforeApplicationMenu2010Displayed may cancel the display or pick
            // another content tool. A replacement tool is applied only when it differs from the
            // default and a navigation menu exists.
            BeforeApplicationMenu2010DisplayedEventArgs args = new BeforeApplicationMenu2010DisplayedEventArgs(defaultPopupTool);

            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeApplicationMenu2010Displayed, args);

            if (args.Cancel)
                return;

            if (args.ActiveContentTool != defaultPopupTool && navMenu != null)
                navMenu.ActiveContentTool = args.ActiveContentTool;

            // this will reset the navigation menu and apply the max width constraint, etc.
            this.ApplicationMenu2010.RefreshDropDownContents();

            // The selected tab is remembered and cleared before the view is shown, so
            // PerformUpdatesAfterDropDownClose can put it back.
            lastSelectedTab = ribbon.TabManager.SelectedTabItem;
            ribbon.TabManager.SelectedTabItem = null;

            if (!this.ToolbarsManager.IsDesignMode)
            {
                // Size and minimum size are saved before the minimum form size is applied. Raising
                // MinimumSize can enlarge a Form, and autoSizedContainerSize records the size
                // after that happens.
                this.originalSizeOfContainer = container.Size;
                this.originalMinSizeOfContainer = container.MinimumSize;

                if (container is Form && this.ApplicationMenu2010 != null)
                    container.MinimumSize = this.ApplicationMenu2010.MinimumFormSize;

                this.autoSizedContainerSize = container.Size;

                BackStageManager manager = this.ApplicationMenu2010.BackStageManager;

                // Before-drop-down events fire before the view control exists; the after events
                // fire only once it has been added to the container and brought to front.
                manager.FireBeforeDropDownEvents(navMenu.ActiveContentTool);

                // topShift starts at the bottom of the file menu button and is replaced by the
                // bottom of the tab area element when that element exists, so the view starts just
                // beneath the ribbon tabs.
                int topShift = fileMenuButtonRect.Bottom;
                UIElement tabAreaElement = (ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement);

                if (tabAreaElement != null)
                {
                    Rectangle tabItemsElementRect = GetElementRectRelativeToContainer(tabAreaElement, container);
                    topShift = tabItemsElementRect.Bottom;
                }

                // We need to handle rounded forms differently.
                //
                int borderWidth = this.ToolbarsManager.RoundedFormBorderWidth;

                // The left offset equals the rounded border width, matching the 2 * borderWidth
                // taken off the width in CalculateRequiredDropDownSize. The view therefore spans
                // from one border to the other.
                Point controlLoc = new Point(borderWidth, topShift);

                PopupControlBase popupControl = this.GetPopupControl();
                popupControl.Location = controlLoc;
                // Anchoring on all four sides makes the view stretch with the container while it
                // stays open.
                popupControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.PopupControl = popupControl;
                // The popup manager is told about the popup before the control is added, and
                // BringToFront then places it above the container's other child controls.
                this.ToolbarsManager.PopupManager.PopupOpened(this, null);
                container.Controls.Add(popupControl);

                popupControl.BringToFront();

                manager.FireAfterDropDownEvents(navMenu.ActiveContentTool);
                // The ribbon's child elements are dirtied so they repaint after the tab selection
                // was cleared.
                ribbon.UIElement.DirtyChildElements(true);
            }
            else
            {
                // The file menu could be customized in which case we want to resize based on our ribbon style.
                //
                Rectangle screenRec = ribbonContainer.RectangleToScreen(fileMenuButtonRect);
                // In design mode the base floating drop down is used. It is positioned in screen
                // coordinates below the file menu button rectangle, which also serves as the
                // exclusion rectangle.
                Point controlLoc = new Point(screenRec.Left, screenRec.Bottom);
                ToolbarStyle toolbarStyle = this.ToolbarsManager.StyleResolved;

                if (toolbarStyle == ToolbarStyle.ScenicRibbon || toolbarStyle == ToolbarStyle.Office2010)
                {
                    screenRec.Size = new Size(screenRec.Width, Math.Max(0, screenRec.Height));

                    if (toolbarStyle == ToolbarStyle.Office2010)
                    {
                        // hide left button border when file is collapsed
                        controlLoc.X -= ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;
                    }
                }
                else
                {
                    // For other styles the drop down is shifted by the menu's OffsetFromButton.
                    // The exclusion rectangle grows by that vertical offset plus the tab item area
                    // height, clamped at zero.
                    Point offset = this.ApplicationMenu2010.OffsetFromButton;
                    controlLoc.Offset(offset.X, offset.Y);

                    screenRec.Size = new Size(screenRec.Width, Math.Max(0, screenRec.Height + offset.Y + ribbon.Metrics.TabItemAreaElementHeight));
                }

                this.DropDown(container, controlLoc, screenRec, DropDownPosition.BelowExclusionRect, false, true, false, !this.ToolbarsManager.Customizing);
            }

            // This event fires on both paths; KeyboardNavigationManager listens to it to reset its
            // initial focus.
            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Displayed, EventArgs.Empty);
        }
        #endregion DropDown
        
        #region OkToDropDown
        protected internal override bool OkToDropDown
        {
            // Same rule as HasMenuItems: at least one menu item must exist.
            get { return this.MenuItems.Count > 0; }
        }
        #endregion OkToDropDown

        internal override bool IncludePaddingAroundMenuItems
        {
            get { return true; }
        }

        #region DropDownBorderStyle
        /// <summary>
        /// Returns the border style for the drop down
        /// </summary>
        internal override UIElementBorderStyle DropDownBorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion DropDownBorderStyle
        
        #region ShowDropShadows
        // Don't display the shadow effects when using the BSV.
        protected override bool ShowDropShadows
        {
            get { return false; }
        } 
        #endregion ShowDropShadows

        #region ShouldShowImages
        protected internal override bool ShouldShowImages(object context)
        {
            // Separators never get an image area; other items follow the navigation menu's
            // ShowIconArea setting.
            if (context is PopupMenuSeparatorItemUIElement)
                return false;

            return this.ApplicationMenu2010.NavigationMenu.SettingsResolved.ShowIconAreaResolved;
        } 
        #endregion ShouldShowImages

        #region OnMenuItemActivated
        protected internal override void OnMenuItemActivated(MenuItemBase item)
        {
            base.OnMenuItemActivated(item);
        }
        #endregion OnMenuItemActivated

        #region OnPopupClosed
        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            // If the Ribbon's ItemWithFocus is the File Menu, it needs to be cleared
            //            
            // We need to know if the Ribbon's focus is the file menu so we can clear it
            Ribbon ribbon = this.ApplicationMenu2010 == null ? null : this.ApplicationMenu2010.Ribbon;
            // If the ribbon's keyboard focus item is the application menu, it moves to the first
            // visible tab, or to null when no tab is visible, so focus does not stay on a closed
            // menu.
            RibbonItem ribbonItemWithFocus = ribbon == null ? null : ribbon.ItemWithFocus;

            if (ribbonItemWithFocus != null && ribbonItemWithFocus.ItemType == RibbonItemType.ApplicationMenu)
            {
                // Select the first tab so there is a focus item in the Ribbon
                IList visibleTabs = ribbon.Tabs.VisibleTabs;
                RibbonItem newFocusItem = null;
                if (visibleTabs.Count > 0)
                {
                    newFocusItem = new RibbonItem(RibbonItemType.TabItem, visibleTabs[0]);
                }
                ribbon.SetItemWithFocus(newFocusItem);
            }

            // Close-up events receive the navigation menu's active content tool as it stands when
            // the view closes.
            this.ApplicationMenu2010.BackStageManager.FireCloseUpEvents(this.ApplicationMenu2010.NavigationMenu.ActiveContentTool);

            if (this.FileMenu.Ribbon != null && this.FileMenu.Ribbon.UIElement != null)
                this.FileMenu.Ribbon.UIElement.DirtyChildElements(true);

            // Once the popup is closed we should update the dock to make sure it is using the
            // right background color.
            //
            if (this.ToolbarsManager != null &&
                this.ToolbarsManager.DockWithinContainer != null)
            {
                this.ToolbarsManager.DockWithinContainer.Update();
            }

            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Closed, EventArgs.Empty);

            // The base handler runs last, after every event and repaint request above.
            base.OnPopupClosed(sender, e);
        }
        #endregion OnPopupClosed

        #region OnPopupClosing
        protected internal override bool OnPopupClosing()
        {
            BeforeApplicationMenu2010ClosedEventArgs e = new BeforeApplicationMenu2010ClosedEventArgs();

            if ( this.ToolbarsManager != null )
                this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeApplicationMenu2010Closed, e );

            // Returns whatever a BeforeApplicationMenu2010Closed handler left in Cancel. Without a
            // toolbars manager no event fires and the result is false.
            return e.Cancel;
        }
        #endregion OnPopupClosing

        internal override void PerformUpdatesAfterDropDownClose()
        {
            UltraToolbarsManager tbManager = this.ToolbarsManager;
            Control dockContainer = null;

            if (tbManager != null)
                dockContainer = tbManager.DockWithinContainer;

            // Container sizes are restored only outside design mode, mirroring DropDown, which
            // captured them only there.
            if (dockContainer != null && !tbManager.IsDesignMode)
            {
                // We need to set the minimum size back before we try and set the size as 
                // it will resize under the minimum size otherwise.
                //
                dockContainer.MinimumSize = this.originalMinSizeOfContainer;

                // don't reset the size if it isn't the auto-sized size
                if (dockContainer.Size == this.autoSizedContainerSize)
                    dockContainer.Size = this.originalSizeOfContainer;
            }

            Ribbon ribbon = this.FileMenu.Ribbon;

            // The saved tab is restored only if no tab was selected while the view was open, so a
            // tab chosen in the meantime is kept.
            if (ribbon.TabManager.SelectedTabItem == null)
                ribbon.TabManager.SelectedTabItem = this.lastSelectedTab;
        }

        #region ProcessMnemonic

        /// <summary>
        /// Processes a mnemonic character.
        /// </summary>
        /// <param name="charCode">The character to test for a mnemonic.</param>
        /// <seealso cref="ToolbarsManager.ProcessMnemonic"/>
        /// <seealso cref="ApplicationMenu2010KeyboardCommunication"/>
        protected internal override bool ProcessMnemonic(char charCode)
        {
            return base.ProcessMnemonic(charCode);
        }
        #endregion //ProcessMnemonic

        #region ProcessNavigationKey
        /// <summary>
        /// Processes a navigation keystroke.
        /// </summary>
        /// <seealso cref="ApplicationMenu2010KeyboardCommunication"/>
        protected internal override bool ProcessNavigationKey(Keys keyCode)
        {
            // The keyboard manager sees the key first. If it declines and an embedded control
            // inside a PopupControlContainerTool has focus, false is returned so the key reaches
            // that control; otherwise the base agent gets the key.
            bool handled = this.KeyNavigationManager.ProcessNavigationKey(keyCode);

            // special handling when the app menu contains text box tools.
            if (!handled && this.PopupControlContainerToolHasFocus)
                return false;

            if (!handled)
                return base.ProcessNavigationKey(keyCode);

            return handled;
        }
        #endregion //ProcessNavigationKey

        #region ShouldHandleNavigationKey
        // special handling when the app menu contains text box tools.
        internal override bool ShouldHandleNavigationKey(Keys keyCode)
        {
            // While an embedded container control has focus, navigation keys are left to that
            // control.
            if (this.PopupControlContainerToolHasFocus)
                return false;

            return base.ShouldHandleNavigationKey(keyCode);
        }
        #endregion //ShouldHandleNavigationKey

        #endregion Public Methods

        #region Private Methods
        private static Rectangle GetElementRectRelativeToContainer(UIElement element, Control container)
        {
            // Maps the element's rectangle from its own control's client coordinates to screen
            // coordinates, then into the container's client coordinates, so ribbon element bounds
            // can position child controls of the container.
            Rectangle clientRec = element.Control.RectangleToScreen(element.Rect);
            return container.RectangleToClient(clientRec);
        } 
        #endregion Private Methods

        #region Internal Methods

        internal bool DrawSeparator(ref UIElementDrawParams drawParams, Rectangle rect, DrawPhase phase)
        {
            // The method returns true only for the four background and foreground phases it
            // paints; every other phase returns false and is left to the caller.
            bool handled = false;
            DrawPhase drawPhase = phase;
            int width;

            switch (drawPhase)
            {
                case DrawPhase.BeforeDrawBackColor:
                case DrawPhase.AfterDrawBackColor:
                    handled = true;
                    
                    // chop off the bottom row
                    rect.Y += 2;
                    // Y grows by 2 and Height shrinks by 2, so the bottom edge stays where it was
                    // and the top two pixel rows are left unpainted.
                    rect.Height -= 2;

                    // Worked example: for a width of 101, width is 50. The left half covers X to
                    // X+50, and the right half starts at X+49 with width 51, so the halves overlap
                    // by one column and leave no seam in the middle.
                    width = rect.Width / 2;
                    Rectangle leftHalf = rect;
                    leftHalf.Width = width;

                    Rectangle rightHalf = rect;
                    rightHalf.X = leftHalf.Right - 1;
                    rightHalf.Width = rect.Width - width;

                    // The left gradient runs from BackColor2 to BackColor and the right one back
                    // again, so BackColor is strongest at the middle. With the transparent
                    // BackColor2 from ResolveMenuAppearance, the line fades out at both ends.
                    using ( LinearGradientBrush brush = new LinearGradientBrush( leftHalf, drawParams.AppearanceData.BackColor2, drawParams.AppearanceData.BackColor, LinearGradientMode.Horizontal ) )
                    {
                        drawParams.Graphics.FillRectangle( brush, leftHalf );
                    }

                    using ( LinearGradientBrush brush = new LinearGradientBrush( rightHalf, drawParams.AppearanceData.BackColor, drawParams.AppearanceData.BackColor2, LinearGradientMode.Horizontal ) )
                    {
                        drawParams.Graphics.FillRectangle( brush, rightHalf );
                    }
                    break;
                case DrawPhase.BeforeDrawForeground:
                case DrawPhase.AfterDrawForeground:
                    handled = true;

                    // The foreground band loses one pixel row at the top and one at the bottom,
                    // then is split into halves the same way as the background.
                    rect.Y += 1;
                    rect.Height -= 2;
                    width = rect.Width / 2;

                    leftHalf = rect;
                    leftHalf.Width = width;

                    rightHalf = rect;
                    rightHalf.X = leftHalf.Right - 1;
                    rightHalf.Width = rect.Width - width;

                    // The foreground fades from transparent at each end to ForeColor at the
                    // middle.
                    using ( LinearGradientBrush br = new LinearGradientBrush( leftHalf, Color.Transparent, drawParams.AppearanceData.ForeColor, LinearGradientMode.Horizontal ) )
                    {
                        drawParams.Graphics.FillRectangle( br, leftHalf );
                    }

                    using ( LinearGradientBrush br = new LinearGradientBrush( rightHalf, drawParams.AppearanceData.ForeColor, Color.Transparent, LinearGradientMode.Horizontal ) )
                    {
                        drawParams.Graphics.FillRectangle(br, rightHalf);
                    }
                    break;
            }

           return handled;
        }

        #endregion Internal Methods

        #endregion Methods

        #region Properties

        #region ContainerControl
        private System.Windows.Forms.Control ContainerControl
        {
            get
            {
                UltraToolbarsManager tbManager = this.ToolbarsManager;
                // This is the control that hosts the view outside design mode; it is null without
                // a toolbars manager.
                return tbManager == null ? null : tbManager.DockWithinContainer;
            }
        } 
        #endregion ContainerControl

        #region ApplicationMenu2010
        internal ApplicationMenu2010 ApplicationMenu2010
        {
            get { return this.FileMenu as ApplicationMenu2010; }
        }
        #endregion //ApplicationMenu2010

        #region KeyNavigationManager
        internal KeyboardNavigationManager KeyNavigationManager
        {
            get
            {
                // Creating the manager subscribes it to events and seeds its initial focus, so
                // reading this property has side effects; HasKeyNavigationManager avoids them.
                if (keyNavigationManager == null)
                    keyNavigationManager = new KeyboardNavigationManager(this);

                return keyNavigationManager;
            }
        }
        #endregion //KeyNavigationManager

        #region HasKeyNavigationManager
        internal bool HasKeyNavigationManager
        {
            get { return (keyNavigationManager != null); }
        }
        #endregion //HasKeyNavigationManager

        // special handling when the app menu contains text box tools.
        #region PopupControlContainerToolHasFocus
        internal bool PopupControlContainerToolHasFocus
        {
            get
            {
                // Only the BackStageManager's active content tool is examined, and it counts only
                // when it is a PopupControlContainerTool whose hosted control contains focus.
                PopupControlContainerTool activeTool = this.ApplicationMenu2010 != null &&
                    this.ApplicationMenu2010.BackStageManager != null ? this.ApplicationMenu2010.BackStageManager.ActiveContentTool as PopupControlContainerTool : null;

                Control ctrl = activeTool != null ? activeTool.Control : null;

                if (ctrl != null)
                    return ctrl.ContainsFocus;

                return false;
            }
        }
        #endregion //PopupControlContainerToolHasFocus
        #endregion Properties

        #region KeyboardNavigationManager class
        /// <summary>
        /// Keyboard navigation state for the backstage view. collectionWithFocus is the collection
        /// that arrow keys move through, toolWithFocus remembers the focused item of each visited
        /// collection, and lastUIAction records whether the last interaction was by keyboard so the
        /// focus cue is drawn only then.
        /// </summary>
        internal class KeyboardNavigationManager
        {
            #region Private/Internal Members

            #region Const
            /// <summary>
            /// Named keys used when GetActions reroutes one key as another, such as Tab or Enter
            /// acting as the Right arrow.
            /// </summary>
            private const Keys ARROW_LEFT = Keys.Left;
            private const Keys ARROW_RIGHT = Keys.Right;
            private const Keys ARROW_UP = Keys.Up;
            private const Keys ARROW_DOWN = Keys.Down;
            private const Keys TAB = Keys.Tab;
            private const Keys ENTER = Keys.Return;
            private const Keys SPACE = Keys.Space;
            #endregion //Const

            #region KeyAction Enum
            /// <summary>
            /// Steps that GetActions produces and PerformAction runs in list order. A leading None
            /// marks an unhandled key, and a leading NoOp marks a handled key with nothing to do.
            /// </summary>
            internal enum KeyAction
            {
                None = 0,
                NoOp,
                FocusCollection,
                FocusControl,
                FocusLeafContentArea,
                ActivateTool,
                NextTool,
                PreviousTool,
                FirstTool,
                LastTool,
                OpenActiveContentTool,
                ToolClick,
            }
            #endregion //KeyAction Enum

            #region Member Vars
            private BackStageMenuAgent menuAgent;
            /// <summary>
            /// Shared scratch list refilled by GetListWithFocus on every call, so a list obtained
            /// earlier changes its contents after the next call.
            /// </summary>
            private List<MenuItemBase> listWithFocus;
            private MenuItemsCollection collectionWithFocus;
            /// <summary>
            /// Focused item per collection, created on first use by SetToolWithFocus, so returning
            /// to a collection can resume at its remembered item.
            /// </summary>
            private Dictionary<MenuItemsCollection, MenuItemBase> toolWithFocus;
            /// <summary>
            /// True only while OpenPopup runs a keyboard-triggered drop down, so the open
            /// notifications it raises do not resync focus.
            /// </summary>
            private bool isOpeningPopupByKeyboard;
            /// <summary>
            /// Set to Keyboard by every ProcessNavigationKey call, and reset to None by
            /// mouse-driven focus syncs that remove the focus rectangle.
            /// </summary>
            private UIAction lastUIAction;
            #endregion //Member Vars
            #endregion //Private/Internal Members

            #region Constructor
            internal KeyboardNavigationManager(BackStageMenuAgent menuAgent)
            {
                if (menuAgent == null)
                    throw new ArgumentNullException("menuAgent");

                this.menuAgent = menuAgent;
                // Initialize runs during construction, hooking events and seeding the focused
                // item.
                this.Initialize();
            }
            #endregion //Constructor

            #region Initialize
            internal void Initialize()
            {
                UltraToolbarsManager tbManager = this.menuAgent.ToolbarsManager;
                ApplicationMenu2010 appMenu = this.menuAgent.ApplicationMenu2010;
                BackStageManager manager = appMenu != null && appMenu.HasBackStageManager ? appMenu.BackStageManager : null;

                // hook into the popup openings
                if (manager != null)
                {
                    // Each handler is removed before it is added so that calling Initialize more
                    // than once leaves a single subscription; removing a handler that is not
                    // attached has no effect.
                    manager.ActiveContentToolOpened -= new BackStageManager.PopupToolHandler(OnActiveContentToolOpened);
                    manager.ActiveContentToolOpened += new BackStageManager.PopupToolHandler(OnActiveContentToolOpened);

                    manager.ActiveContentToolClickedWhileOpen -= new BackStageManager.PopupToolHandler(OnActiveContentToolClickedWhileOpen);
                    manager.ActiveContentToolClickedWhileOpen += new BackStageManager.PopupToolHandler(OnActiveContentToolClickedWhileOpen);
                }

                if (tbManager != null)
                {
                    tbManager.AfterApplicationMenu2010Displayed -= new EventHandler(OnAfterApplicationMenu2010Displayed);

                    tbManager.AfterApplicationMenu2010Displayed += new EventHandler(OnAfterApplicationMenu2010Displayed);
                }

                this.SetInitialFocus(tbManager);
            }
            #endregion //Initialize

            #region SetInitialFocus
            private void SetInitialFocus(UltraToolbarsManager tbManager)
            {
                // Focus starts in the navigation menu's root collection, at the item for its
                // active content tool, and that item is recorded only if it can be activated.
                NavigationMenu menu = this.NavigationMenu;
                this.collectionWithFocus = menu.MenuItems;
                PopupToolBase popup = menu.ActiveContentTool;
                MenuItemBase initialToolWithFocus = ToMenuItem(popup);

                // if the initial focus could be a selectable item, set it immediately
                if (initialToolWithFocus != null && CanActivate(initialToolWithFocus))
                    this.SetToolWithFocus(initialToolWithFocus, this.collectionWithFocus);
            }

            #endregion //SetInitialFocus

            #region NavigationMenu

            internal NavigationMenu NavigationMenu
            {
                get
                {
                    ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;

                    // Returns null when the application menu has no navigation menu.
                    if (!fileMenu.HasNavigationMenu)
                        return null;

                    return fileMenu.NavigationMenu;
                }
            }
            #endregion //NavigationMenu

            #region GetListWithFocus
            private List<MenuItemBase> GetListWithFocus(MenuItemsCollection menuItems)
            {
                // Null, disposed and empty collections give null, which callers treat as a list
                // with no items.
                if (menuItems == null || menuItems.Disposed)
                    return null;

                if (menuItems.Count == 0)
                    return null;

                BackStageMenuAgent.KeyboardNavigationManager.PopulateMenuItemList(ref this.listWithFocus, menuItems);

                return this.listWithFocus;
            }
            #endregion //GetListWithFocus

            #region FocusedTool
            internal MenuItemBase FocusedTool
            {
                get { return this.GetToolWithFocus(this.collectionWithFocus); }
            }
            #endregion //FocusedTool

            #region GetToolWithFocus
            private MenuItemBase GetToolWithFocus(MenuItemsCollection collection)
            {
                // Returns null for a null collection, before any focus has been stored, or when
                // this collection has no remembered item.
                if (collection == null || this.toolWithFocus == null || !this.toolWithFocus.ContainsKey(collection))
                    return null;

                return this.toolWithFocus[collection];
            }
            #endregion //GetToolWithFocus

            #region SetToolWithFocus
            private bool SetToolWithFocus(MenuItemBase menuItem, MenuItemsCollection collection)
            {
                // don't ever want the tool with focus to not be within these collections.
                if (collection == null)
                    return false;

                // Returns false and leaves stored focus unchanged when the collection is null, the
                // item has no tool, or the item cannot be activated. It returns true after storing
                // the item.
                ToolBase tool = menuItem == null ? null : menuItem.Tool;

                // We only want to save the focus if the item is selectable.
                if (tool == null || !CanActivate(menuItem))
                    return false;

                // lazy creation
                if (this.toolWithFocus == null)
                    this.toolWithFocus = new Dictionary<MenuItemsCollection, MenuItemBase>();

                // Adding a null entry and then assigning through the indexer gives the same result
                // for new and existing keys.
                if (!this.toolWithFocus.ContainsKey(collection))
                    this.toolWithFocus.Add(collection, null);

                this.toolWithFocus[collection] = menuItem;
                return true;
            }
            #endregion //SetToolWithFocus


            #region PopulateMenuItemList
            private static void PopulateMenuItemList(ref List<MenuItemBase> list, MenuItemsCollection menuItems)
            {
                // The list is passed by ref so it can be created on the first call; later calls
                // clear and refill the same instance. Only items passing CanActivate are kept, so
                // arrow navigation skips disabled or non-activatable items.
                if (list == null)
                    list = new List<MenuItemBase>(menuItems.Count);
                else
                    list.Clear();

                int count = menuItems.Count;

                for (int i = 0; i < count; i++)
                {
                    MenuItemBase menuItem = menuItems[i];

                    if (CanActivate(menuItem))
                        list.Add(menuItem);
                }
            }
            #endregion //PopulateMenuItemList

            #region ToMenuItem
            private static MenuItemBase ToMenuItem(PopupToolBase tool)
            {
                if (tool == null)
                    return null;

                UltraToolbarsManager tbManager = tool.ToolbarsManager;
                Ribbon ribbon = tbManager == null ? null : tbManager.Ribbon;
                ApplicationMenuBase appMenu = ribbon == null ? null : ribbon.ActiveApplicationMenu;
                PopupMenuTool owningMenu = tool.OwningMenu;
                // The menu item is looked up through the agent that displays the tool: the owning
                // popup menu's agent when there is one, otherwise the ribbon's active application
                // menu's agent.
                MenuAgentBase menuAgent = owningMenu == null ? appMenu.MenuAgent : owningMenu.MenuAgent;

                if (menuAgent == null)
                    return null;

                return menuAgent.GetMenuItemFromTool(tool);
            }
            #endregion //ToMenuItem

            #region ProcessNavigationKey
            internal bool ProcessNavigationKey(Keys keyCode)
            {
                // get the state of the control modifier key - we want to determine if the user
                // did any CTRL key sequences such as CTRL + TAB
                bool controlKey = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                    
                // we also want to know if the shift key was used
                bool shiftKey = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                return ProcessNavigationKey(keyCode, controlKey, shiftKey, false);
            }

            /// <summary>
            /// isSimulation makes ActivateTool and OpenActiveContentTool pump messages with
            /// Application.DoEvents before acting. lastUIAction becomes Keyboard even for unhandled
            /// keys, which turns on focus drawing.
            /// </summary>
            internal bool ProcessNavigationKey(Keys keyCode, bool controlKey, bool shiftKey, bool isSimulation)
            {
                bool handled = false;
                MenuItemsCollection collectionToFocus = null;
                List<KeyAction> actions = this.GetActions(keyCode, controlKey, shiftKey, out collectionToFocus);
                handled = this.PerformAction(actions, collectionToFocus, isSimulation);

                if (handled)
                    this.RefreshDisplay();

                this.lastUIAction = UIAction.Keyboard;
                return handled;
            }

            #region GetActions
            /// <summary>
            /// Maps a key and its modifiers to actions and to the collection they act on. Only the
            /// nested Tab cases below write collectionWithFocus directly. The returned list is
            /// never empty: when nothing applies it holds a single None.
            /// </summary>
            private List<KeyAction> GetActions(Keys keyCode, bool controlKey, bool shiftKey, out MenuItemsCollection collectionToFocus)
            {
                List<KeyAction> navActions = new List<KeyAction>(1);
                PopupToolBase activePopup = this.NavigationMenu.ActiveContentTool;

                MenuItemsCollection rootCollection = this.NavigationMenu.MenuItems;
                // The focused item is looked up in the current collection, or in the root
                // collection before any collection has focus.
                MenuItemBase this_SelectedTool = this.GetToolWithFocus(this.collectionWithFocus ?? rootCollection);
                ToolBase selectedToolBase = this_SelectedTool == null ? null : this_SelectedTool.Tool;

                PopupToolBase popup = selectedToolBase as PopupToolBase;
                PopupMenuTool selectedMenuTool = selectedToolBase as PopupMenuTool;
                PopupControlContainerToolBase controlTool = selectedToolBase as PopupControlContainerToolBase;

                // special handling when the app menu contains text box tools.
                if (controlTool != null && controlTool.Control.ContainsFocus)
                {
                    collectionToFocus = null;
                    navActions.Clear();
                    navActions.Add(KeyAction.None);
                    return navActions;
                }

                if (this.collectionWithFocus == null)
                    this.collectionWithFocus = rootCollection;

                // From here collectionToFocus defaults to the current collection, and individual
                // cases may redirect it.
                collectionToFocus = this.collectionWithFocus;

                switch (keyCode)
                {
                    case Keys.Tab:
                        {
                            // ctrl+tab routes to the root collection
                            if (controlKey)
                            {
                                collectionToFocus = rootCollection;
                                navActions.Add(KeyAction.FocusCollection);
                                navActions.Add(shiftKey ? KeyAction.PreviousTool : KeyAction.NextTool);
                            }
                            else if (shiftKey && this.collectionWithFocus == rootCollection)
                            {
                                // Shift+Tab from the root collection jumps into the content area.
                                // A popup menu as the last MenuInfo entry makes its items the
                                // target. A control container tool gives a null target, so
                                // FocusLeafContentArea focuses its hosted control. Anything else
                                // yields LastTool, which moves to the last root item.
                                bool foundPopup = false;
                                BackStageManager manager = this.menuAgent.ApplicationMenu2010.BackStageManager;
                                List<BackStageManager.MenuInfo> list = manager == null ? null : manager.MenuInfoList;

                                // see if (tab) the last menu info is a popup control container tool
                                if (list != null && list.Count > 0)
                                {
                                    BackStageManager.MenuInfo menuInfo = list[list.Count - 1];
                                    PopupControlContainerToolBase ctrlTool = menuInfo.Tool as PopupControlContainerToolBase;
                                    PopupMenuTool popupMenuTool = menuInfo.Tool as PopupMenuTool;

                                    if (ctrlTool != null || popupMenuTool != null)
                                    {
                                        collectionToFocus = popupMenuTool == null ? null : popupMenuTool.MenuAgent.MenuItems;
                                        foundPopup = true;
                                    }
                                }

                                navActions.Add(foundPopup ? KeyAction.FocusLeafContentArea : KeyAction.LastTool);
                            }
                            else
                            {
                                if (this.collectionWithFocus != null)
                                {
                                    // tab into the last popup tool
                                    if (selectedToolBase is PopupToolBase)
                                    {
                                        if (shiftKey)
                                        {
                                            // Shift+Tab on a popup tool moves focus back to the
                                            // parent collection; FocusedTool then reads that
                                            // collection's remembered item, which is not
                                            // reactivated.
                                            collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
                                            navActions.Add(KeyAction.FocusCollection);
                                        }
                                        else
                                            navActions = this.GetActions(ARROW_RIGHT, false, false, out collectionToFocus);
                                    }
                                    else if (shiftKey)
                                    {
                                        // shift+tab - either go to previous, or set focus to the collection
                                        List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);
                                        // index is -1 when the list is empty or the focused item
                                        // is not in it, so only a focused first item leads out of
                                        // the collection.
                                        int index = list == null ? -1 : list.IndexOf(this_SelectedTool);

                                        // if we are the first, focus the owning collection
                                        if (index == 0)
                                        {
                                            collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
                                            navActions.Add(KeyAction.FocusCollection);
                                            MenuItemBase mi = this.GetToolWithFocus(collectionToFocus);
                                            // Example: Shift+Tab on the first item of a submenu
                                            // focuses the parent collection and reactivates the
                                            // item remembered there, or that collection's first
                                            // item if none was remembered.
                                            navActions.Add(mi == null ? KeyAction.FirstTool : KeyAction.ActivateTool);
                                        }
                                        else
                                            navActions = GetActions(shiftKey ? ARROW_UP : ARROW_DOWN, false, false, out this.collectionWithFocus);
                                    }
                                    else
                                    {
                                        // shiftKey is false here, so plain Tab acts as the Down
                                        // arrow and yields NextTool.
                                        navActions = this.GetActions(shiftKey ? ARROW_UP : ARROW_DOWN, false, false, out this.collectionWithFocus);
                                    }
                                }
                            }
                        }
                        break;
                    case Keys.Enter:
                    case Keys.Space:
                        {
                            // Enter or Space on a popup tool opens it the way the Right arrow
                            // does; on any other tool it clicks the tool.
                            if (popup != null)
                                return this.GetActions(ARROW_RIGHT, false, false, out collectionToFocus);
                            else
                            {
                                navActions.Add(KeyAction.ToolClick);
                            }
                        }
                        break;

                    case Keys.Up:
                    case Keys.Down:
                        // Ctrl+Up and Ctrl+Down add no action and so end up as None.
                        if (controlKey)
                            break;

                        bool goLeft = keyCode == Keys.Up;
                        navActions.Add(goLeft ? KeyAction.PreviousTool : KeyAction.NextTool);
                        break;

                    // Left and Right are treated alike. A popup menu tool with a created,
                    // non-empty tools collection moves focus into its items, resuming the
                    // remembered item or starting at the first. A control container tool gets
                    // FocusControl, and anything else yields None.
                    case Keys.Left:
                    case Keys.Right:
                        {
                            // special handling when the app menu contains text box tools.
                            //
                            if (selectedMenuTool != null && selectedMenuTool.HasToolsCollectionBeenCreated && selectedMenuTool.Tools.Count > 0)
                            {
                                collectionToFocus = selectedMenuTool.MenuAgent.MenuItems;
                                navActions.Add(KeyAction.FocusCollection);

                                MenuItemBase mi = this.GetToolWithFocus(collectionToFocus);
                                navActions.Add(mi == null ? KeyAction.FirstTool : KeyAction.ActivateTool);
                            }
                            else if (controlTool != null)
                            {
                                collectionToFocus = null;
                                navActions.Add(KeyAction.FocusControl);
                            }
                        }
                        break;
                    default:
                        {
                            // if not other than the cases above, we want to see if an activatable tool 
                            // allows hot key activation
                            if (!controlKey)
                            {
                                // popup
                                if (popup != null)
                                {
                                    return this.GetActions(ARROW_RIGHT, false, false, out collectionToFocus);
                                }
                                else 
                                {
                                    // Any other key without Ctrl, including printable characters,
                                    // opens a focused popup or clicks the focused tool.
                                    navActions.Add(KeyAction.ToolClick);
                                }
                            }
                            break;
                        }
                }

                if (navActions.Count == 0)
                    navActions.Add(KeyAction.None);

                return navActions;
            }
            #endregion

            #region PerformAction
            /// <summary>
            /// If the first action is neither None nor NoOp, each action runs in order with the
            /// same target collection. The result is then true even if some of those actions did
            /// nothing.
            /// </summary>
            private bool PerformAction(List<KeyAction> actions, MenuItemsCollection collectionToFocus, bool isSimulation)
            {
                // When the -None- action is returned it should mean there is no activity

                if (actions == null || actions.Count == 0 || actions[0] == KeyAction.None)
                    return false;

                if (actions[0] == KeyAction.NoOp)
                    return true;

                foreach (KeyAction action in actions)
                {
                    this.PerformAction(action, collectionToFocus, isSimulation);
                }

                return true;
            }

            /// <summary>
            /// Runs one action and returns whether it took effect. Each handled action repaints the
            /// menu, so a list of actions can repaint several times.
            /// </summary>
            private bool PerformAction(KeyAction action, MenuItemsCollection collectionToFocus, bool isSimulation)
            {
                bool handled = false;
                NavigationMenu navMenu = this.NavigationMenu;

                switch (action)
                {
                    // None counts as handled here, although the list overload stops before
                    // reaching it when None comes first.
                    case KeyAction.None:
                        handled = true;
                        break;
                    case KeyAction.NoOp:
                        break;
                    case KeyAction.FocusCollection:
                        {
                            this.collectionWithFocus = collectionToFocus;
                            handled = true;
                        }
                        break;
                    case KeyAction.FocusControl:
                        {
                            // The tool is read from the current collection before
                            // collectionWithFocus is replaced, because the target collection for
                            // this action is null.
                            MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
                            PopupControlContainerToolBase tool = mi == null ? null : mi.Tool as PopupControlContainerToolBase;

                            this.collectionWithFocus = collectionToFocus;
                            Control ctrl = tool == null ? null : tool.Control;
                            FocusControl(ctrl);
                        }
                        handled = true;
                        break;
                    case KeyAction.FocusLeafContentArea:
                        // With a target collection, focus moves into it and lands on its last
                        // item. Otherwise the hosted control of the last MenuInfo entry is
                        // focused, provided that entry is a control container tool with an owning
                        // menu.
                        if (collectionToFocus != null)
                        {
                            this.collectionWithFocus = collectionToFocus;
                            PerformAction(KeyAction.LastTool, this.collectionWithFocus, isSimulation);
                        }
                        else
                        {
                            BackStageManager manager = this.menuAgent.ApplicationMenu2010.BackStageManager;
                            List<BackStageManager.MenuInfo> list = manager == null ? null : manager.MenuInfoList;

                            // see if (tab) the last menu info is a popup control container tool
                            if (list != null && list.Count > 0)
                            {
                                BackStageManager.MenuInfo menuInfo = list[list.Count - 1];
                                PopupControlContainerToolBase ctrlTool = menuInfo.Tool as PopupControlContainerToolBase;

                                if (ctrlTool != null && ctrlTool.OwningMenu != null)
                                {
                                    FocusControl(ctrlTool.Control);
                                }
                            }
                        }
                        handled = true;
                        break;
                    case KeyAction.ActivateTool:
                        {
                            // Simulated input pumps pending window messages before the tool is
                            // activated.
                            if (isSimulation)
                                System.Windows.Forms.Application.DoEvents();

                            MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
                            ToolBase ti = mi == null ? null : mi.Tool;
                            PopupToolBase popup = ti as PopupToolBase;

                            UltraToolbarsManager tm = this.NavigationMenu.ToolbarsManager;

                            // Setting ActiveTool may not take effect, so a popup is opened only if
                            // it actually became the active tool. Non-popup tools that support
                            // editing enter edit mode instead.
                            if (tm != null)
                                tm.ActiveTool = ti;

                            BackStageViewControl bv = this.menuAgent.PopupControl as BackStageViewControl;

                            // The view is asked to bring the activated tool into view before any
                            // popup opens.
                            bv.BringIntoView(ti);

                           if (popup != null && tm.ActiveTool == popup)
                            {
                                this.PerformAction(KeyAction.OpenActiveContentTool, this.collectionWithFocus, isSimulation);
                            }
                            else if (popup == null && ti != null && ti.CanEnterEditMode)
                            {
                                ti.EnterEditMode(false);
                            }

                            handled = true;
                        }
                        break;
                    case KeyAction.NextTool:
                    case KeyAction.PreviousTool:
                        {
                            bool wasPrevAction = action == KeyAction.PreviousTool;
                            // The list holds only activatable items, so the indexes below skip
                            // disabled entries.
                            List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);
                            int count = list == null ? 0 : list.Count;

                            if (count == 0)
                                break;

                            MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
                            // Worked example with three items: from index 2, NextTool gives 3,
                            // which wraps to 0 in the root collection. With no focused item,
                            // PreviousTool starts at 3 and lands on 2, and NextTool starts at -1
                            // and lands on 0.
                            int index = mi == null ? (wasPrevAction ? count : -1) : list.IndexOf(mi);
                            int nextIndex = wasPrevAction ? index - 1 : index + 1;

                            // Allow for wrapping in the popup toolbar.
                            //
                            if (this.collectionWithFocus == navMenu.MenuItems)
                            {
                                // Only the root collection wraps. In a nested collection an
                                // out-of-range index leaves focus where it was, but the key still
                                // counts as handled.
                                if (nextIndex >= count)
                                    nextIndex = 0;
                                else if (nextIndex < 0)
                                    nextIndex = count - 1;
                            }

                            if (nextIndex >= 0 && nextIndex < count)
                            {
                                this.SetToolWithFocus(list[nextIndex], this.collectionWithFocus);
                                this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);
                            }

                            handled = true;
                        }
                        break;
                    case KeyAction.FirstTool:
                    case KeyAction.LastTool:
                        {
                            if (this.collectionWithFocus == null)
                                break;

                            List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);

                            if (list == null || list.Count == 0)
                                break;

                            bool firstOne = action == KeyAction.FirstTool;
                            MenuItemBase newTool = firstOne ? list[0] : list[list.Count - 1];

                            // The first or last activatable item is recorded and then activated,
                            // which opens it if it is a popup that becomes active.
                            this.SetToolWithFocus(newTool, this.collectionWithFocus);
                            this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);
                            break;
                        }
                    case KeyAction.OpenActiveContentTool:
                        {
                            if (this.collectionWithFocus == null)
                                break;

                            if (isSimulation)
                                System.Windows.Forms.Application.DoEvents();

                            MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
                            PopupToolBase popup = mi == null ? null : mi.Tool as PopupToolBase;

                            // Only enabled popups that are neither open nor opening are dropped
                            // down. OpenPopup is used so the resulting open notification does not
                            // resync focus.
                            if (popup == null || !CanOpen(popup))
                                break;

                            this.OpenPopup(popup, true);
                            handled = true;
                            break;
                        }
                    case KeyAction.ToolClick:
                        {
                            MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
                            ToolBase tool = mi == null ? null : mi.Tool;

                            // don't generate tool clicks on the popup tools
                            if (!GeneratesToolClick(tool))
                                break;

                            UltraToolbarsManager tm = this.NavigationMenu.ToolbarsManager;

                            if (tm == null)
                                break;

                            // Activation is attempted first; if the manager does not make the tool
                            // active, or the tool is not visible, no click happens.
                            tm.ActiveTool = tool;

                            if (tool != tm.ActiveTool || !tool.VisibleResolved)
                                break;

                            // Tools that close the application menu close it before their click
                            // runs.
                            if (CloseOnToolClick(tool))
                                this.menuAgent.ApplicationMenu2010.CloseDropDown();

                            mi.OnClick();
                            handled = true;
                            break;
                        }
                }

                if (handled)
                    this.RefreshDisplay();

                return handled;
            }
            #endregion //PerformAction
            #endregion //PerformAction

            #region GetParentCollection
            /// <summary>
            /// The parent of a nested collection is the navigation menu's items when the
            /// collection's popup tool belongs to the navigation menu, otherwise the items of that
            /// tool's owning menu. A collection whose agent has no popup tool gives null.
            /// </summary>
            private MenuItemsCollection GetParentCollection(MenuItemsCollection collectionWithFocus)
            {
                if (collectionWithFocus == null)
                    return null;

                MenuItemsCollection parentCollection = null;
                PopupToolBase popupTool = collectionWithFocus.MenuAgent.PopupTool;

                if (popupTool != null)
                {
                    // if the popup is owned by the navigation menu then use its items
                    if (popupTool.OwnerIsApplicationMenu2010NavigationMenu)
                        parentCollection = this.NavigationMenu.MenuItems;
                    else
                    {
                        PopupMenuTool menuTool = popupTool.OwningMenu;
                        MenuAgentBase menuAgent = menuTool == null ? null : menuTool.MenuAgent;
                        parentCollection = menuAgent == null ? null : menuAgent.MenuItems;
                    }
                }

                return parentCollection;
            }
            #endregion //GetParentCollection

            #region GetParentCollection
            /// <summary>
            /// Finds the collection that displays a tool: its owning popup menu's items first, then
            /// the navigation menu's items, and null if neither owns it.
            /// </summary>
            private MenuItemsCollection GetParentCollection(ToolBase tool)
            {
                if (tool == null)
                    return null;

                PopupMenuTool menuTool = tool.OwningMenu;

                if (menuTool != null)
                    return menuTool.MenuAgent.MenuItems;

                NavigationMenu navMenu = tool.OwningApplicationMenu2010NavigationMenu;

                if (navMenu != null)
                    return navMenu.MenuItems;

                return null;
            }
            #endregion //GetParentCollection

            #region OpenPopup
            private bool OpenPopup(PopupToolBase popup, bool byKeyboard)
            {
                if (popup == null)
                    return false;

                bool opened;

                // The flag is reset in finally, so an exception in DropDown cannot leave a
                // keyboard opening marked as in progress. The return value reports whether the
                // popup is open after DropDown returns.
                try
                {
                    if (byKeyboard)
                        this.isOpeningPopupByKeyboard = true;

                    popup.DropDown();
                    opened = popup.IsOpen;
                }
                finally
                {
                    if (byKeyboard)
                        this.isOpeningPopupByKeyboard = false;
                }	

                return opened;
            }
            #endregion //OpenPopup

            #region RefreshDisplay
            private void RefreshDisplay()
            {
                ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;
                fileMenu.DirtyUIElement();
            }
            #endregion //RefreshDisplay

            #region IsFocused
            /// <summary>
            /// A tool counts as focused only if it is the remembered item of the current
            /// collection; remembered items in other collections do not count.
            /// </summary>
            internal bool IsFocused(ToolBase tool)
            {
                if (tool == null || this.collectionWithFocus == null || this.toolWithFocus == null)
                    return false;

                // the tool should be the one with focus in the collection
                MenuItemBase menuItem = null;
                this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItem);

                if (menuItem != null)
                    return menuItem.Tool == tool;

                return false;
            }
            #endregion //IsFocused

            #region IsFocused
            internal bool IsFocused(MenuItemBase tool)
            {
                if (tool == null || this.collectionWithFocus == null || this.toolWithFocus == null)
                    return false;

                // the tool should be the one with focus in the collection
                MenuItemBase menuItem = null;
                this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItem);

                return tool == menuItem;
            }
            #endregion //IsFocused

            #region ShouldDrawFocused
            internal bool ShouldDrawFocused(ToolBase tool)
            {
                if (!this.IsFocused(tool))
                    return false;

                // The focus cue is drawn only after keyboard navigation; a mouse-driven sync that
                // removes the focus rectangle sets lastUIAction to None.
                return this.lastUIAction == UIAction.Keyboard;
            }
            #endregion //ShouldDrawFocused

            #region ShouldDrawFocused
            internal bool ShouldDrawFocused(MenuItemBase tool)
            {
                if (!this.IsFocused(tool))
                    return false;

                return this.lastUIAction == UIAction.Keyboard;
            }
            #endregion //ShouldDrawFocused

            #region OnAfterApplicationMenu2010Displayed
            private void OnAfterApplicationMenu2010Displayed(object sender, EventArgs e)
            {
                // Each display of the application menu re-seeds focus at the active content tool
                // in the root collection.
                this.SetInitialFocus(sender as UltraToolbarsManager);
            }
            #endregion //OnAfterApplicationMenu2010Displayed

            #region OnPopupDropDown
            private void OnPopupDropDown(UltraToolbarsManager sender, PopupToolBase popupTool)
            {
                // Opens started by keyboard are already reflected in the focus state, so only
                // other opens are synchronized.
                if (!this.isOpeningPopupByKeyboard)
                    this.SyncFocus(popupTool, true, true);
            }
            #endregion //OnPopupDropDown

            #region OnActiveContentToolOpened
            private void OnActiveContentToolOpened(BackStageManager sender, PopupToolBase popupTool)
            {
                if (popupTool != null && !this.isOpeningPopupByKeyboard)
                    this.SyncFocus(popupTool, true, true);
            }
            #endregion //OnActiveContentToolOpened

            #region OnActiveContentToolClickedWhileOpen
            private void OnActiveContentToolClickedWhileOpen(BackStageManager sender, PopupToolBase popupTool)
            {
                // A click on the content tool that is already open syncs focus without removing
                // the focus rectangle.
                if (popupTool != null)
                    this.SyncFocus(popupTool, false, false);
            }
            #endregion //OnActiveContentToolClickedWhileOpen

            #region SyncFocus
            /// <summary>
            /// Does nothing unless the application menu is open. Otherwise it moves focus to the
            /// collection holding the tool, records its menu item and activates it; activating a
            /// popup that becomes the active tool opens it. removeFocusRect afterwards sets
            /// lastUIAction to None, which hides the focus cue.
            /// </summary>
            private void SyncFocus(ToolBase tool, bool isOpening, bool removeFocusRect)
            {
                ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;

                if (!fileMenu.IsOpen)
                    return;

                MenuItemsCollection itemCollection = this.GetParentCollection(tool);

                if (this.collectionWithFocus != itemCollection)
                    this.PerformAction(KeyAction.FocusCollection, itemCollection, false);

                MenuAgentBase collectionAgent = this.collectionWithFocus == null ? null : this.collectionWithFocus.MenuAgent;
                MenuItemBase menuItem = collectionAgent == null ? null : collectionAgent.GetMenuItemFromTool(tool);

                MenuItemBase currentItem = this.GetToolWithFocus(this.collectionWithFocus);

                if (currentItem != menuItem)
                    this.SetToolWithFocus(menuItem, this.collectionWithFocus);

                this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, false);

                if (removeFocusRect)
                {
                    this.lastUIAction = UIAction.None;
                }
            }
            #endregion //SyncFocus

            #region Dispose
            /// <summary>
            /// Clears all focus state and unhooks the three handlers that Initialize attached.
            /// </summary>
            internal void Dispose()
            {
                this.collectionWithFocus = null;
                this.toolWithFocus = null;
                this.listWithFocus = null;

                UltraToolbarsManager tbManager = this.menuAgent.ToolbarsManager;
                ApplicationMenu2010 appMenu = this.menuAgent.ApplicationMenu2010;
                BackStageManager manager = appMenu != null && appMenu.HasBackStageManager ? appMenu.BackStageManager : null;

                // unhook from the popup openings
                if (manager != null)
                {
                    manager.ActiveContentToolOpened -= new BackStageManager.PopupToolHandler(OnActiveContentToolOpened);
                    manager.ActiveContentToolClickedWhileOpen -= new BackStageManager.PopupToolHandler(OnActiveContentToolClickedWhileOpen);
                }

                if (tbManager != null)
                {
                    tbManager.AfterApplicationMenu2010Displayed -= new EventHandler(OnAfterApplicationMenu2010Displayed);
                }
            }
            #endregion //Dispose

            #region CanOpen
            internal static bool CanOpen(ToolBase tool)
            {
                return CanOpen(tool as PopupToolBase);
            }
            internal static bool CanOpen(PopupToolBase popupTool)
            {
                // A popup can open only when it exists, is enabled, and is neither open nor
                // opening.
                return (popupTool != null && popupTool.EnabledResolved && !popupTool.IsOpen && !popupTool.IsOpening);
            }
            #endregion //CanOpen

            #region CanActivate
            internal static bool CanActivate(ToolBase tool)
            {
                // The tool check requires enabled, visible and activatable. The menu item check
                // requires only enabled and activatable, and it is the one used to build focus
                // lists.
                return tool != null && tool.EnabledResolved && tool.VisibleResolved && tool.CanActivate;
            }
            internal static bool CanActivate(MenuItemBase menuItem)
            {
                return menuItem != null && menuItem.Enabled && menuItem.CanActivate;
            }
            #endregion //CanActivate

            #region GeneratesToolClick
            internal static bool GeneratesToolClick(ToolBase tool)
            {
                // Only popup menu tools are excluded from clicks; other popup tools can still be
                // clicked.
                return tool != null && !(tool is PopupMenuTool);
            }
            #endregion //GeneratesToolClick

            #region CloseOnToolClick
            internal static bool CloseOnToolClick(ToolBase tool)
            {
                // Every popup tool is exempt from closing the application menu, even when its
                // ClosesApplicationMenuOnToolClick is set.
                return tool != null && tool.ClosesApplicationMenuOnToolClick && !(tool is PopupToolBase);
            }
            #endregion //CloseOnToolClick

            #region FocusControl
            private static bool FocusControl(Control control)
            {
                // Returns false without trying when the control is null or cannot take focus;
                // otherwise it reports whether focus actually arrived.
                if (control == null || !control.CanFocus)
                    return false;

                Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities.FocusControl(control);
                return control.Focused;
            }
            #endregion //FocusControl

        }
        #endregion //KeyboardNavigationManager class
    }
}
