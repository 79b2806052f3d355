/*
 * Supplies the helper routines behind UltraExplorerBar: drag-and-drop hit testing with auto-scroll
 * timing, Tab and Shift+Tab target lookup, deferred showing of container controls, and saving and
 * loading the layout. RefreshDragDropInfo runs on each drag move and fills ItemDragDropInfo or
 * GroupDragDropInfo from the point under the mouse. SaveHelper and LoadHelper send the control's
 * state through an UltraExplorerBarStreamer. On load, InitializeFrom swaps in the deserialized
 * sub-objects and moves change handlers to them, and HookupDeserializedObjects then reattaches
 * them to this owner. SetContainerVisibility and ProcessPendingControlVisibleChanges share
 * pendingVisibleControls, which holds show requests made during a paint until painting ends.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar
    {
        /// <summary>
        /// Returns the auto-scroll timer interval in milliseconds for a drag that is
        /// distanceFromEdge pixels away from the edge. The interval falls off exponentially from
        /// 500 toward 5 across a zone that is 40% of the primary screen height. For example, with a
        /// 1000-pixel screen the zone is 400: a distance of 0 gives 500, 200 gives 500/10 = 50, and
        /// 400 gives 500/100 = 5. Greater distances go below 5 and are clamped to 1.
        /// </summary>
        private int GetVerticalDragScrollTimerInterval(int distanceFromEdge)
        {
            // With no UI element there is nothing to scroll, so 0 is returned.
            if (this.UIElement == null)
                return 0;

            int maxInterval = 500;
            int minInterval = 5;
            Rectangle screenBounds = Utilities.GetPrimaryScreen().Bounds;
            int scrollZone = screenBounds.Height;
            scrollZone = (int)(scrollZone * 0.4f);
            // ln(500/5) = ln(100), about 4.605. Scaling the distance ratio by this value makes the
            // full zone width divide the interval by exactly 100.
            double logRange = Math.Log((double)(maxInterval / minInterval));
            double ratio = (double)distanceFromEdge / (double)scrollZone;
            // Abs means a negative distance yields the same interval as the matching positive one.
            ratio = Math.Abs(ratio * logRange);
            int interval = (int)(maxInterval / Math.Pow(Math.E, ratio));
            // Past the zone the division truncates to 0. Clamping to 1 keeps the timer interval
            // valid.
            if (interval < 1)
                interval = 1;
            return interval;
        }

        /// <summary>
        /// Gives all five default context menus one menu style that matches the resolved view
        /// style. XP and any unmapped view style fall back to OfficeXP.
        /// </summary>
        internal void VerifyDefaultContextMenusStyle()
        {
            Infragistics.Win.IGControls.MenuStyle menuStyle;
            switch (ViewStyleResolved)
            {
                case UltraExplorerBarViewStyle.Office2000:
                    menuStyle = Infragistics.Win.IGControls.MenuStyle.Office2000;
                    break;
                case UltraExplorerBarViewStyle.Office2003:
                    menuStyle = Infragistics.Win.IGControls.MenuStyle.Office2003;
                    break;
                case UltraExplorerBarViewStyle.VisualStudio2005:
                    menuStyle = Infragistics.Win.IGControls.MenuStyle.VisualStudio2005;
                    break;
                case UltraExplorerBarViewStyle.Office2007:
                    menuStyle = Infragistics.Win.IGControls.MenuStyle.Office2007;
                    break;
                default:
                    menuStyle = Infragistics.Win.IGControls.MenuStyle.OfficeXP;
                    break;
            }
            OtherContextMenu.Style = menuStyle;
            GroupHeaderContextMenu.Style = menuStyle;
            GroupItemAreaContextMenu.Style = menuStyle;
            ItemContextMenu.Style = menuStyle;
            NavigationContextMenu.Style = menuStyle;
        }

        /// <summary>
        /// Called as the mouse moves during an internal drag. It works out whether the dragged item
        /// or group can drop at curPos, and records the drop target and position in the matching
        /// drag-drop info. It sets displayCursor to the drag, drag-plus or No cursor and returns
        /// true only when the drop is valid. Each refusal clears the stored drop target and dirties
        /// the child elements so the display stops showing the old target.
        /// </summary>
        private bool RefreshDragDropInfo(Point curPos, ref Cursor displayCursor)
        {
            if (!isInDragOperation)
                return false;

            ItemDragDropInfo dragInfo = this.ItemDragDropInfo;
            // Holding Ctrl at this moment makes the action a copy; otherwise it is a move. The
            // value is read again on every call, so pressing or releasing Ctrl mid-drag switches
            // the action.
            dragInfo.DragAction = (Control.ModifierKeys & Keys.Control) != Keys.Control
                ? ItemDragAction.Move
                : ItemDragAction.Copy;

            UltraExplorerBarItem draggedItem = objectBeingDragged as UltraExplorerBarItem;
            UltraExplorerBarGroup draggedGroup = objectBeingDragged as UltraExplorerBarGroup;
            UltraExplorerBarGroup targetGroup = GroupFromPoint(curPos);
            ItemFromPoint(curPos);

            if (draggedItem != null)
            {
                bool canDrop = true;
                // Moving to a different group needs AllowDragMove set to WithinAndAcrossGroups.
                // Any other setting limits a move to the item's own group.
                if (this.ItemDragDropInfo.DragAction == ItemDragAction.Move &&
                    this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragMove != ItemDragStyle.WithinAndAcrossGroups &&
                    targetGroup != this.ItemDragDropInfo.DragItem.Group)
                    canDrop = false;

                // The same cross-group rule applies to copies through AllowDragCopy.
                if (this.ItemDragDropInfo.DragAction == ItemDragAction.Copy &&
                    this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragCopy != ItemDragStyle.WithinAndAcrossGroups &&
                    targetGroup != this.ItemDragDropInfo.DragItem.Group)
                    canDrop = false;

                // The target group must exist and allow item drops, whatever the action.
                if (targetGroup == null || !targetGroup.SettingsResolved.AllowItemDrop)
                    canDrop = false;

                if (!canDrop)
                {
                    displayCursor = Cursors.No;
                    this.ItemDragDropInfo.DropItem = null;
                    this.ItemDragDropInfo.DropGroup = null;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(targetGroup);
                // When the group has no group element, the drop continues only if the group has a
                // navigation overflow button element.
                if (groupElement == null)
                {
                    if (targetGroup == null || targetGroup.NavigationOverflowButtonUIElement == null)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.No;
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }
                }

                ItemAreaInnerUIElement innerItemArea = GetInnerItemAreaElement(groupElement);
                this.ItemDragDropInfo.DropGroup = targetGroup;
                // Last is the default position, used when the point lies over the item area but
                // not inside an item's top or bottom drop zone.
                this.ItemDragDropInfo.DropPosition = ItemPosition.Last;

                if (this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move)
                    displayCursor = DragCursor;
                else
                    displayCursor = DragPlusCursor;

                ItemUIElementBase itemElement = null;
                if (innerItemArea != null)
                {
                    itemElement = innerItemArea.GetItemUIElementAtPoint(curPos);
                    if (itemElement != null)
                    {
                        // The top drop zone inserts before the item: First for the first visible
                        // item, otherwise Previous. The bottom zone inserts after it: Last for the
                        // last visible item, otherwise Next.
                        if (itemElement.IsPointInDropArea(true, curPos))
                        {
                            if (itemElement.Item.VisibleIndex == 0)
                                this.ItemDragDropInfo.DropPosition = ItemPosition.First;
                            else
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Previous;
                        }
                        else if (itemElement.IsPointInDropArea(false, curPos))
                        {
                            if (itemElement.Item.VisibleIndex == targetGroup.VisibleItems.Count - 1)
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Last;
                            else
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Next;
                        }
                    }
                }

                if (itemElement != null)
                {
                    this.ItemDragDropInfo.DropItem = itemElement.Item;
                    // The drag-drop info makes the final check of the chosen item and position; a
                    // position it rejects is handled like any other refusal.
                    if (!this.ItemDragDropInfo.IsCurrentDropPositionValid)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }

                    ItemDragOperation operation = this.ItemDragDropInfo.DragItem.DragOperationType;
                    // Moving an item onto itself does nothing, so it is refused. Copying onto
                    // itself is still allowed.
                    if (this.ItemDragDropInfo.DropItem == this.ItemDragDropInfo.DragItem && operation == ItemDragOperation.Move)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }

                    if (operation == ItemDragOperation.Copy)
                        displayCursor = DragPlusCursor;
                    else if (operation == ItemDragOperation.Move)
                        displayCursor = DragCursor;
                }
                else
                {
                    // With no item under the point, a drop into the dragged item's own group is
                    // refused. A different group accepts the item with no reference item at the
                    // default Last position.
                    if (this.ItemDragDropInfo.DragItem.Group == targetGroup)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }
                    this.ItemDragDropInfo.DropItem = null;
                }
                return true;
            }

            if (draggedGroup != null)
            {
                // Group reordering needs a target group that has a group element on screen.
                GroupUIElement targetGroupElement = UltraExplorerBarUtility.GetGroupUIElement(targetGroup);
                if (targetGroup == null || targetGroupElement == null)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                this.GroupDragDropInfo.DropGroup = targetGroup;
                if (this.GroupDragDropInfo.DropGroup == this.GroupDragDropInfo.DragGroup)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                // For the first visible group, the top drop zone gives First and anywhere else
                // gives Next. The last visible group always gives Last. Groups in between use
                // Previous for the top zone and Next otherwise.
                if (this.GroupDragDropInfo.DropGroup.VisibleIndex == 0)
                {
                    if (targetGroupElement.IsPointInDropArea(true, curPos))
                        this.GroupDragDropInfo.DropPosition = ItemPosition.First;
                    else
                        this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
                }
                else if (this.GroupDragDropInfo.DropGroup.VisibleIndex == VisibleGroups.Count - 1)
                {
                    this.GroupDragDropInfo.DropPosition = ItemPosition.Last;
                }
                else if (targetGroupElement.IsPointInDropArea(true, curPos))
                {
                    this.GroupDragDropInfo.DropPosition = ItemPosition.Previous;
                }
                else
                {
                    this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
                }

                // GroupDragDropInfo decides whether the chosen position changes anything. A
                // rejected position clears the target and shows the No cursor.
                if (!this.GroupDragDropInfo.IsCurrentDropPositionValid)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }
                return true;
            }

            // The object being dragged is neither an item nor a group, so no drop applies.
            return false;
        }

        /// <summary>
        /// Loads the built-in default icon from the assembly's manifest resources the first time it
        /// is needed, then returns the cached copy for later calls. Large and small icons are
        /// cached separately and chosen by whether the item shows large images.
        /// </summary>
        internal Image GetDefaultItemImage(UltraExplorerBarItem item)
        {
            bool largeImages = item.IsDisplayingLargeImages;
            if (largeImages)
            {
                if (defaultItemImageLarge == null)
                {
                    Type type = typeof(UltraExplorerBar);
                    // The stream is kept in a field rather than disposed, because GDI+ requires
                    // the source stream of an image from Image.FromStream to stay open while the
                    // image is in use.
                    defaultItemImageStreamLarge = type.Module.Assembly.GetManifestResourceStream(type, "DefaultLarge.ico");
                    defaultItemImageLarge = Image.FromStream(defaultItemImageStreamLarge);
                }
                return defaultItemImageLarge;
            }

            if (defaultItemImageSmall == null)
            {
                Type type = typeof(UltraExplorerBar);
                defaultItemImageStreamSmall = type.Module.Assembly.GetManifestResourceStream(type, "DefaultSmall.ico");
                defaultItemImageSmall = Image.FromStream(defaultItemImageStreamSmall);
            }
            return defaultItemImageSmall;
        }

        /// <summary>
        /// Shows or hides an item-area container control. Hide requests are ignored while the
        /// navigation pane flyout is open. A show request made during a paint with animation
        /// disabled is queued in pendingVisibleControls instead of applied.
        /// ProcessPendingControlVisibleChanges applies the queue once painting has finished.
        /// </summary>
        internal void SetContainerVisibility(UltraExplorerBarContainerControl control, bool visible)
        {
            if (IsNavigationPaneFlyoutVisible && !visible)
                return;

            // Under CLR 1 the request is always applied at once, with no deferral.
            if (IsClr1)
            {
                control.Visible = visible;
                return;
            }

            if (visible)
            {
                if (!AnimationEnabled && isPainting)
                {
                    if (pendingVisibleControls == null)
                        pendingVisibleControls = new ArrayList(2);

                    // The Contains check stops the same control being queued twice when several
                    // show requests arrive during one paint.
                    if (!pendingVisibleControls.Contains(control))
                        pendingVisibleControls.Add(control);
                    return;
                }
                control.Visible = true;
                return;
            }

            // A hide cancels any queued show, so a later flush will not make the control visible
            // again.
            if (pendingVisibleControls != null && pendingVisibleControls.Contains(control))
                pendingVisibleControls.Remove(control);

            control.Visible = false;
        }

        /// <summary>
        /// Guard for the public flyout methods. It throws unless the control is created and
        /// visible, uses the Outlook navigation pane style and has its navigation pane collapsed,
        /// checked in that order.
        /// </summary>
        private void VerifyConditionsForNavigationPaneFlyoutMethods()
        {
            if (!Created || !Visible)
                throw new Exception(Infragistics.Shared.SR.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_1"));

            if (!IsOutlookNavigationPaneStyle)
                throw new Exception(Infragistics.Shared.SR.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_2"));

            if (!IsNavigationPaneCollapsed)
                throw new Exception(Infragistics.Shared.SR.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_3"));
        }

        /// <summary>
        /// Empty virtual hook; derived classes can override it to act when initialization begins.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Empty virtual hook; derived classes can override it to act when initialization ends.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // When an outside drag enters while an internal item or group drag is running, the
            // internal drag is ended first so the two operations do not overlap.
            if (IsDragging)
                TerminateDragDropOperation();

            base.OnDragEnter(e);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specifiedBounds)
        {
            // Only a width change on a created control with an expansion mode other than None is
            // passed to the expansion manager, which may change the requested size. A height-only
            // change goes straight to the base class.
            bool expansionEnabled = this.NavigationPaneExpansionMode != Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode.None;
            bool widthChanged = width != Width;
            if (Created && expansionEnabled && widthChanged)
            {
                Size newSize = new Size(width, height);
                bool sizeAdjusted = this.NavigationPaneExpansionManager.OnExplorerBarSizeChanged(ref newSize);
                if (sizeAdjusted)
                {
                    width = newSize.Width;
                    height = newSize.Height;
                }
            }
            base.SetBoundsCore(x, y, width, height, specifiedBounds);
        }

        /// <summary>
        /// Maps an application-styling view style to this control's view style. Any value without a
        /// match keeps the control's current ViewStyle.
        /// </summary>
        private UltraExplorerBarViewStyle ControlViewStyleFromAppViewStyle(Infragistics.Win.AppStyling.ViewStyle appViewStyle)
        {
            switch (appViewStyle)
            {
                case Infragistics.Win.AppStyling.ViewStyle.Office2000:
                    return UltraExplorerBarViewStyle.Office2000;
                case Infragistics.Win.AppStyling.ViewStyle.XP:
                    return UltraExplorerBarViewStyle.XP;
                case Infragistics.Win.AppStyling.ViewStyle.Office2003:
                    return UltraExplorerBarViewStyle.Office2003;
                case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
                    return UltraExplorerBarViewStyle.VisualStudio2005;
                case Infragistics.Win.AppStyling.ViewStyle.Office2007:
                    return UltraExplorerBarViewStyle.Office2007;
                default:
                    return ViewStyle;
            }
        }

        /// <summary>
        /// Finds the object Tab should move to, walking forward through the visible groups from the
        /// active item's group or the active group. A group other than the start group is returned
        /// as soon as its header can be activated. Otherwise, when a group is active or the active
        /// item lies in another group, the group's first activateable item is returned. When only
        /// an item is active, its own group's header and items are skipped. With a group active,
        /// Tab goes to that group's first item. Returns null past the last visible group.
        /// </summary>
        private object GetTargetForTabNextFromActiveGroupOrItem()
        {
            if (ActiveItem == null && ActiveGroup == null)
                return null;

            UltraExplorerBarGroup group = ActiveItem != null ? ActiveItem.Group : ActiveGroup;
            UltraExplorerBarGroup startGroup = ActiveGroup != null ? ActiveGroup : ActiveItem.Group;

            while (group != null)
            {
                if (group != startGroup && group.IsActivateable)
                    return group;

                if (ActiveGroup != null || ActiveItem != null && ActiveItem.Group != group)
                {
                    if (group.ActivateableItems.Count > 0)
                        return group.ActivateableItems[0];
                }

                if (group.VisibleIndex < VisibleGroups.Count - 1)
                    group = VisibleGroups[group.VisibleIndex + 1];
                else
                    group = null;
            }
            return null;
        }

        /// <summary>
        /// Finds the Shift+Tab target, walking backward through the visible groups. In a group
        /// other than the active one, the last activateable item comes first, then the header. When
        /// only an item is active, its own group's header is returned. When a group is active, its
        /// own header is skipped, so the result is the previous group's last item, or that group's
        /// header if it has none. Returns null before the first visible group.
        /// </summary>
        private object GetTargetForTabPreviousFromActiveGroupOrItem()
        {
            if (ActiveItem == null && ActiveGroup == null)
                return null;

            UltraExplorerBarGroup group = ActiveItem != null ? ActiveItem.Group : ActiveGroup;
            UltraExplorerBarGroup startGroup = ActiveGroup != null ? ActiveGroup : ActiveItem.Group;

            while (group != null)
            {
                if (ActiveGroup != null && ActiveGroup != group || ActiveItem != null && ActiveItem.Group != group)
                {
                    if (group.ActivateableItems.Count > 0)
                        return group.ActivateableItems[group.ActivateableItems.Count - 1];
                }

                if (group == startGroup && ActiveGroup == null || group != startGroup)
                {
                    if (group.IsActivateable)
                        return group;
                }

                if (group.VisibleIndex > 0)
                    group = VisibleGroups[group.VisibleIndex - 1];
                else
                    group = null;
            }
            return null;
        }

        /// <summary>
        /// Reattaches the deserialized sub-objects to this control as their owner. The appearance
        /// holder is pointed at the current Appearances collection. Container controls left without
        /// a group are then processed.
        /// </summary>
        private void HookupDeserializedObjects()
        {
            if (appearanceHolder != null)
                appearanceHolder.Collection = Appearances;

            if (groups != null)
                groups.Initialize(this);

            if (groupSettings != null)
                groupSettings.Initialize(this);

            if (itemSettings != null)
                itemSettings.Initialize(this);

            ProcessOrphanedContainerControls();
        }

        /// <summary>
        /// Copies the streamer's state into this control's fields. For each sub-object the change
        /// handler is removed from the old instance before the field is replaced, and then added to
        /// the new one. This stops replaced objects from still raising change notifications into
        /// this control and avoids a second subscription.
        /// </summary>
        private void InitializeFrom(UltraExplorerBarStreamer streamer)
        {
            acceptsFocus = streamer.acceptsFocus;
            animationEnabled = streamer.animationEnabled;
            animationSpeed = streamer.animationSpeed;

            if (appearances != null)
                appearances.SubObjectPropChanged -= SubObjectPropChangeHandler;
            appearances = streamer.appearances;
            if (streamer.appearances != null)
            {
                appearances.Initialize(this);
                appearances.SubObjectPropChanged += SubObjectPropChangeHandler;
            }

            if (appearanceHolder != null)
                appearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
            appearanceHolder = streamer.appearanceHolder;
            if (streamer.appearanceHolder != null)
                appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

            autoScrollStyle = streamer.autoScrollStyle;
            borderStyle = streamer.borderStyle;
            columnCount = streamer.columnCount;
            columnSpacing = streamer.columnSpacing;

            if (groups != null)
                groups.SubObjectPropChanged -= SubObjectPropChangeHandler;
            groups = streamer.groups;
            if (streamer.groups != null)
                groups.SubObjectPropChanged += SubObjectPropChangeHandler;

            if (groupSettings != null)
                groupSettings.SubObjectPropChanged -= SubObjectPropChangeHandler;
            groupSettings = streamer.groupSettings;
            if (streamer.groupSettings != null)
                groupSettings.SubObjectPropChanged += SubObjectPropChangeHandler;

            groupSpacing = streamer.groupSpacing;
            imageSizeLarge = streamer.imageSizeLarge;
            imageSizeSmall = streamer.imageSizeSmall;
            imageTransparentColor = streamer.imageTransparentColor;

            if (itemSettings != null)
                itemSettings.SubObjectPropChanged -= SubObjectPropChangeHandler;
            itemSettings = streamer.itemSettings;
            if (streamer.itemSettings != null)
                itemSettings.SubObjectPropChanged += SubObjectPropChangeHandler;

            if (margins != null)
                margins.SubObjectPropChanged -= SubObjectPropChangeHandler;
            margins = streamer.margins;
            if (streamer.margins != null)
                margins.SubObjectPropChanged += SubObjectPropChangeHandler;

            if (navigationSplitterAppearanceHolder != null)
                navigationSplitterAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
            navigationSplitterAppearanceHolder = streamer.navigationSplitterAppearanceHolder;
            if (streamer.navigationSplitterAppearanceHolder != null)
                navigationSplitterAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

            if (navigationOverflowButtonAreaAppearanceHolder != null)
                navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
            navigationOverflowButtonAreaAppearanceHolder = streamer.navigationOverflowButtonAreaAppearanceHolder;
            if (streamer.navigationOverflowButtonAreaAppearanceHolder != null)
                navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;

            navigationMaxGroupHeaders = streamer.maxNavigationGroupHeaders;
            navigationAllowGroupReorder = streamer.navigationAllowGroupReorder;
            navigationCurrentGroupAreaHeaderVisible = streamer.navigationCurrentGroupAreaHeaderVisible;
            navigationCurrentGroupAreaMinHeight = streamer.navigationCurrentGroupAreaMinHeight;
            scrollbars = streamer.scrollbars;
            showDefaultContextMenu = streamer.showDefaultContextMenu;
            stateButtonCheckStyle = streamer.stateButtonCheckStyle;
            style = streamer.style;
            useLargeGroupHeaderImages = streamer.useLargeGroupHeaderImages;
            viewStyle = streamer.viewStyle;

            // The Selectable control style follows AcceptsFocusResolved, which depends on the
            // acceptsFocus value just copied.
            VerifySelectableControlStyleSetting();
            InitializeNavigationPaneSettings(streamer);

            // The saved selected group is found by key first. Its saved index is used only when
            // the key is empty or no longer exists.
            if (streamer.selectedGroup != null && groups != null)
            {
                UltraExplorerBarGroup restoredGroup;
                if (string.IsNullOrEmpty(streamer.selectedGroup.key) || !groups.Exists(streamer.selectedGroup.key))
                {
                    if (streamer.selectedGroup.index <= 0 || streamer.selectedGroup.index >= groups.Count)
                        restoredGroup = null;
                    else
                        restoredGroup = groups[streamer.selectedGroup.index];
                }
                else
                {
                    restoredGroup = groups[streamer.selectedGroup.key];
                }
                this.selectedGroup = restoredGroup;
            }
        }

        /// <summary>
        /// Copies the navigation pane expansion settings. The expanded state is compared before it
        /// is overwritten, and a change is flagged as pending on the expansion manager. LoadHelper
        /// applies the pending change once all other state is loaded.
        /// </summary>
        private void InitializeNavigationPaneSettings(UltraExplorerBarStreamer streamer)
        {
            navigationPaneExpansionMode = streamer.navigationPaneExpansionMode;
            navigationPaneExpansionThreshold = streamer.navigationPaneExpansionThreshold;
            navigationPaneFlyoutMaximumSize = streamer.navigationPaneFlyoutMaximumSize;
            navigationPaneFlyoutMinimumSize = streamer.navigationPaneFlyoutMinimumSize;

            bool expandedStateChanged = navigationPaneExpandedState != streamer.navigationPaneExpandedState;
            if (expandedStateChanged)
                this.NavigationPaneExpansionManager.ExpandedStateChangePending = true;

            navigationPaneExpandedState = streamer.navigationPaneExpandedState;
            navigationOverflowButtonAreaVisible = streamer.navigationOverflowButtonAreaVisible;
            navigationPaneFlyoutSize = streamer.navigationPaneFlyoutSize;
        }

        /// <summary>
        /// Reads a saved layout from stream in binary or SOAP format and applies it.
        /// isDeserializing stays true for the whole load and is cleared in the finally block, even
        /// when the load throws. A stream that fails to deserialize is reported as an
        /// ApplicationException wrapping the original error.
        /// </summary>
        private void LoadHelper(Stream stream, bool loadAsBinary)
        {
            UltraExplorerBarStreamer streamer = null;
            IFormatter formatter = null;
            try
            {
                isDeserializing = true;
                if (loadAsBinary)
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // Simple assembly format records assembly names without version details, and
                    // the custom Binder then resolves the saved type names.
                    binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                    formatter = binaryFormatter;
                }
                else
                {
                    SoapFormatter soapFormatter = new SoapFormatter();
                    soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                    formatter = soapFormatter;
                }
                formatter.Binder = new Infragistics.Win.UltraWinExplorerBar.Serialization.Binder();

                try
                {
                    streamer = formatter.Deserialize(stream) as UltraExplorerBarStreamer;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_42"), ex);
                }

                // The control is reset only when the stream really holds an
                // UltraExplorerBarStreamer; any other object leaves the current state in place.
                // The reset must come before InitializeFrom so the loaded values are not cleared.
                if (streamer != null)
                {
                    Reset(false);
                    InitializeFrom(streamer);
                }

                // Whether or not new state was loaded, the sub-objects are rehooked and the cached
                // margins, visible groups and container controls are marked stale before the
                // elements are dirtied.
                HookupDeserializedObjects();
                marginsResolvedDirty = true;
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                marginsResolvedDirty = true;
                AllContainerControlsNeedRefresh = true;

                // This runs only after the state and dirty flags above are in place, so the
                // expanded-state change works on the loaded layout.
                if (this.NavigationPaneExpansionManager.ExpandedStateChangePending)
                    this.NavigationPaneExpansionManager.VerifyPendingExpandedStateChange();

                DirtyChildElements(true);
            }
            finally
            {
                isDeserializing = false;
            }
        }

        /// <summary>
        /// At design time, removes any container controls from the designer's selection. When
        /// nothing would be left selected, the bar itself is selected instead. When no container is
        /// selected, the selection is not touched.
        /// </summary>
        private void RemoveContainerControlsFromSelection()
        {
            if (!this.DesignMode)
                return;

            ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService == null)
                return;

            ICollection selectedComponents = selectionService.GetSelectedComponents();
            if (selectedComponents == null)
                return;

            bool containsContainer = false;
            foreach (object component in selectedComponents)
            {
                if (component is UltraExplorerBarContainerControl)
                {
                    containsContainer = true;
                    break;
                }
            }

            if (!containsContainer)
                return;

            ArrayList newSelection = new ArrayList(selectedComponents);
            // Removing from the end backward keeps the indexes still to be visited valid.
            for (int i = newSelection.Count - 1; i >= 0; i--)
            {
                if (newSelection[i] is UltraExplorerBarContainerControl)
                    newSelection.RemoveAt(i);
            }

            if (newSelection.Count == 0)
                newSelection.Add(this);

            selectionService.SetSelectedComponents(newSelection, SelectionTypes.Replace);
        }

        /// <summary>
        /// Writes the current layout to stream in binary or SOAP format through an
        /// UltraExplorerBarStreamer. A serialization failure is reported as an ApplicationException
        /// wrapping the original error.
        /// </summary>
        private void SaveHelper(Stream stream, bool saveAsBinary)
        {
            // The flyout is closed and the containers are parented to the bar before the streamer
            // is built, so its snapshot sees them in their usual place.
            if (IsNavigationPaneFlyoutVisible)
                CloseNavigationPaneFlyout(true);

            ParentAllContainerControls();
            UltraExplorerBarStreamer streamer = new UltraExplorerBarStreamer(this);

            if (saveAsBinary)
            {
                // The Persistence streaming context tells serializable sub-objects that they are
                // being saved to storage.
                BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence));
                binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                try
                {
                    binaryFormatter.Serialize(stream, streamer);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_43"), ex);
                }
                return;
            }

            SoapFormatter soapFormatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence));
            soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            try
            {
                soapFormatter.Serialize(stream, streamer);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_43"), ex);
            }
        }

        private void VerifySelectableControlStyleSetting()
        {
            SetStyle(ControlStyles.Selectable, AcceptsFocusResolved);
        }

        /// <summary>
        /// Makes the bar the parent of every group container that will be serialized; containers of
        /// groups that do not serialize one are left alone.
        /// </summary>
        private void ParentAllContainerControls()
        {
            UltraExplorerBarGroupsCollection allGroups = Groups;
            int count = allGroups.Count;
            for (int i = 0; i < count; i++)
            {
                UltraExplorerBarGroup group = allGroups[i];
                if (group.IsControlContainer && group.ShouldSerializeContainer())
                    group.Container.Parent = this;
            }
        }

        /// <summary>
        /// Activates the first activateable group or item now on screen. For a group it makes the
        /// group active, clears the active item and unchecks any checked item. For an enabled item
        /// it makes the item active and checks it when its style is Default or StateButton. A
        /// disabled target is ignored.
        /// </summary>
        private void ActivateAndCheckFirstCurrentlyVisibleGroupOrItem()
        {
            object target = FirstCurrentlyVisibleActivateableGroupOrItem;
            if (target == null)
                return;

            if (target is UltraExplorerBarGroup)
            {
                UltraExplorerBarGroup group = target as UltraExplorerBarGroup;
                if (group == null || !group.EnabledResolved)
                    return;

                ActiveGroup = group;
                ActiveItem = null;
                if (CheckedItem != null)
                    CheckedItem.Checked = false;
                return;
            }

            UltraExplorerBarItem item = target as UltraExplorerBarItem;
            if (item != null && item.SettingsResolved.Enabled)
            {
                ActiveItem = item;
                if (ActiveItem.Settings.Style == ItemStyle.Default || ActiveItem.Settings.Style == ItemStyle.StateButton)
                    ActiveItem.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors ActivateAndCheckFirstCurrentlyVisibleGroupOrItem for the last activateable group
        /// or item now on screen.
        /// </summary>
        private void ActivateAndCheckLastCurrentlyVisibleGroupOrItem()
        {
            object target = LastCurrentlyVisibleActivateableGroupOrItem;
            if (target == null)
                return;

            if (target is UltraExplorerBarGroup)
            {
                UltraExplorerBarGroup group = target as UltraExplorerBarGroup;
                if (group == null || !group.EnabledResolved)
                    return;

                ActiveGroup = group;
                ActiveItem = null;
                if (CheckedItem != null)
                    CheckedItem.Checked = false;
                return;
            }

            UltraExplorerBarItem item = target as UltraExplorerBarItem;
            if (item != null && item.SettingsResolved.Enabled)
            {
                ActiveItem = target as UltraExplorerBarItem;
                if (ActiveItem != null)
                {
                    if (ActiveItem.Settings.Style == ItemStyle.Default || ActiveItem.Settings.Style == ItemStyle.StateButton)
                        ActiveItem.Checked = true;
                }
            }
        }

        /// <summary>
        /// Shows the container controls queued by SetContainerVisibility once painting is over. The
        /// queue is copied and the field cleared before any control is shown. Any
        /// SetContainerVisibility call made while these controls become visible then starts a new
        /// list rather than changing the one being enumerated.
        /// </summary>
        private void ProcessPendingControlVisibleChanges()
        {
            if (pendingVisibleControls != null && !isPainting)
            {
                Control[] controls = (Control[])pendingVisibleControls.ToArray(typeof(Control));
                pendingVisibleControls = null;
                foreach (Control control in controls)
                    control.Visible = true;
            }
        }

        /// <summary>
        /// Finds the inner item-area element used for item drop hit testing. While the navigation
        /// pane flyout is open, the search runs in the flyout's container element and groupElement
        /// is not used. Otherwise it runs in groupElement. Returns null when neither element is
        /// available.
        /// </summary>
        private ItemAreaInnerUIElement GetInnerItemAreaElement(GroupUIElement groupElement)
        {
            ItemAreaInnerUIElement innerElement = null;
            if (IsNavigationPaneFlyoutVisible)
            {
                UIElement flyoutElement = this.NavigationPaneExpansionManager.FlyoutContainerControlElement;
                innerElement = flyoutElement == null
                    ? null
                    : flyoutElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
            }
            else if (groupElement != null)
            {
                innerElement = groupElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
            }
            return innerElement;
        }

        /// <summary>
        /// Current height of a group being animated in the explorer bar style. The expanded height
        /// grows by a whole step per animation step until the last step, which uses the full
        /// rectangle height. For example, a 100-pixel rectangle animated in 10 steps is 30 pixels
        /// at step 3. When collapsing, the value is mirrored, giving 70 at step 3.
        /// </summary>
        internal int AnimatedExplorerBarStyleGroupHeight
        {
            get
            {
                int height = 0;
                if (animationStepCurrent == animationStepsTotal)
                {
                    height = animationRect.Height;
                }
                else
                {
                    // At least 1 pixel per step, so a rectangle shorter than the step count still
                    // grows. The Min keeps the result within the rectangle height.
                    int stepHeight = Math.Max(animationRect.Height / animationStepsTotal, 1);
                    height = Math.Min(animationStepCurrent * stepHeight, animationRect.Height);
                }

                if (AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse)
                    return animationRect.Height - height;

                return height;
            }
        }
    }
}
