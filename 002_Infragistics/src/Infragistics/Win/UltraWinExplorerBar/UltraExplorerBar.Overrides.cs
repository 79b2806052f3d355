using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling.Runtime;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBar Class

    public partial class UltraExplorerBar :
        UltraControlBase,
        IUltraLicensedComponent,
        IImageListProvider,
        ISupportInitialize,
        ICodeDomSerializableEX,
        ICodeDomSerializable,
        ISelectionManager,
        IItemContainer
        , System.Configuration.IPersistComponentSettings
        , IValidatorClient
    {
        #region Input Helpers

        /// <summary>
        /// This method is called to determine if the specified key should be treated as an input key.
        /// </summary>
        internal bool IsInputKeyHelper(System.Windows.Forms.Control control, Keys keyData)
        {
            // Keys are treated as input keys only while this control or one of its children has
            // focus. Otherwise the key may go on to dialog processing.
            if (!control.ContainsFocus)
                return false;

            // Keys that are mapped for the current state are kept here so that the key action
            // mappings can handle them, for example arrow keys, instead of using them for focus
            // movement.
            if (KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState))
                return true;

            return base.IsInputKey(keyData);
        }

        protected internal override bool IsPointDesignTimeActive(Point pt)
        {
            UIElement element = this.ControlUIElement.ElementFromPoint(pt);

            if (element != null)
            {
                // Clicks on groups, items, scroll buttons, the splitter bar and overflow buttons
                // are passed to the control at design time, so these elements can be used inside
                // the designer.
                if (element.GetAncestor(typeof(GroupUIElement)) != null
                    || element.GetAncestor(typeof(ItemUIElement)) != null
                    || element is ScrollButtonUIElement
                    || element is NavigationSplitterBarUIElement
                    || (element.GetAncestor(typeof(NavigationOverflowButtonUIElement)) != null))
                    return true;
            }

            return base.IsPointDesignTimeActive(pt);
        }

        #endregion Input Helpers

        #region Event Firing

        /// <summary>
        /// This method performs initialiation processing after this control's parent has been set. 
        /// </summary>
        /// <remarks>
        /// <p class="body">This method performs any processing necessary because the control has been created. The
        /// base class calls this method after a handle to the control has been created but before it is made visible.
        /// This method is not called if the control is created as a result of setting properties in the <b>InitializeComponent</b>
        /// method.</p>
        /// </remarks>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

        }

        /// <summary>
        /// Called when the Win32 <b>WM_SETFOCUS</b> message was received.
        /// </summary>
        /// <param name="e">An EventArgs that contains information about the Win32 message.</param>
        /// <seealso cref="Control.Focused"/>
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            // The child elements are marked dirty so that the focus-dependent drawing is
            // refreshed.
            this.DirtyChildElements();
        }

        /// <summary>
        /// Called when the Win32 <b>WM_KILLFOCUS</b> message was received.
        /// </summary>
        /// <param name="e">An EventArgs that contains information about the Win32 message.</param>
        /// <seealso cref="Control.Focused"/>
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);

            this.DirtyChildElements();
        }

        /// <summary>
        /// Called when a key is pressed while the control has focus.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // If escape is pressed, cancel any current drag operation
            if (e.KeyData == Keys.Escape && this.isInDragOperation)
            {
                // Passing true to OnDragEnd is used to cancel the drag when Escape is pressed.
                ISelectionManager selectionManager = this as ISelectionManager;
                selectionManager.OnDragEnd(true);
            }

            // Refresh the drag cursor when the control key toggles a drag copy
            if (e.KeyData == Keys.Control && this.isInDragOperation)
            {
                Cursor tmp = Cursor.Current;
                Point point = this.PointToClient(Cursor.Position);
                this.RefreshDragDropInfo(point, ref tmp);
                // The cursor is assigned only when it changes, which avoids setting it again on
                // every repeated key press.
                if (tmp != Cursor.Current)
                    Cursor.Current = tmp;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Called when the mouse has entered a displayed UIElement. 
        /// </summary>
        /// <param name="e">Contains a reference to the <see cref="UIElement"/> that the event was raised for.</param>
        /// <seealso cref="UIElement.MouseEnterElement"/>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            if (!this.EventManager.CanFireEvent(UltraExplorerBarEventIds.MouseEnterElement))
                return;

            this.EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);
            try
            {
                // Fire mouse enter and leave stuff
                base.OnMouseEnterElement(e);
            }
            catch
            {
                // we should always decrement the number of nested events,
                // otherwise the nesting counter will be messed up.
                this.EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);

                throw;
            }

            // This decrement is reached only when the base call succeeds; the catch block handles
            // the failing case and then rethrows.
            this.EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);
        }

        /// <summary>
        /// Called when the mouse has left a displayed UIElement. 
        /// </summary>
        /// <param name="e">Contains a reference to the <see cref="UIElement"/> that the event was raised for.</param>
        /// <seealso cref="UIElement.MouseLeaveElement"/>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            if (!this.EventManager.CanFireEvent(UltraExplorerBarEventIds.MouseLeaveElement))
                return;

            this.EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);
            try
            {
                base.OnMouseLeaveElement(e);
            }
            catch
            {
                // we should always decrement the number of nested events,
                // otherwise the nesting counter will be messed up.
                this.EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);

                throw;
            }

            this.EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);
        }
        #endregion // Event Firing

        #region OnMouseWheel

        /// <summary>
        /// Called when a mouse wheel event has occurred.
        /// </summary>
        /// <param name="e">An instance of <see cref="MouseEventArgs"/> that contains event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            bool scrollingPossible = this.VisibleGroups.Count > 0;

            HandledMouseEventArgs handledEvent = e as HandledMouseEventArgs;

            // if the event has already been handled then don't do anything.
            if (handledEvent != null)
            {
                if (handledEvent.Handled)
                    return;

                // The event is marked handled only when there are visible groups, so a parent
                // control can scroll when there is nothing to scroll here. This is set before the
                // focus check, so an unfocused bar with groups still swallows the wheel.
                handledEvent.Handled = scrollingPossible;
            }

            if (!this.ContainsFocus)
                return;

            if (!scrollingPossible)
                return;

            if (false == this.CurrentStyleSupportsScrollableGroups &&
                null != this.SelectedGroup)
            {
                // a negative delta scrolls the items of the selected group down
                if (e.Delta < 0)
                    this.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallIncrement);
                else
                    this.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallDecrement);

                // The element under the mouse changes after a scroll, so the enter and leave state
                // is checked again.
                if (this.controlUIElement != null)
                    this.ControlUIElement.ValidateLastElementEntered();

                return;
            }

            // Example: one notch has a delta of 120; with 3 wheel scroll lines this gives -3
            // lines, and 3 × 15 gives -45 pixels. Scrolling toward the user has a negative delta
            // and therefore increases the scroll position. Wheel movements of less than one full
            // delta are cut off by integer division and don't scroll at all.
            int lineScroll = (e.Delta / SystemInformation.MouseWheelScrollDelta) * SystemInformation.MouseWheelScrollLines * -1;

            // Each line scrolls a fixed number of pixels.
            int offset = lineScroll * 15;

            // Save relevant metrics, if needed.
            this.ResetScrollbarMetrics();

            // Set the new scroll position.
            this.ScrollPosition += offset;

            if (this.controlUIElement != null)
                this.ControlUIElement.ValidateLastElementEntered();
        }

        #endregion	//	OnMouseWheel

        #region OnMouseDown
        /// <summary>
        /// Called when a mouse button is pressed while the control has focus.
        /// </summary>
        /// <param name="e">An instance of <see cref="MouseEventArgs"/> that contains event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.OnMouseDownHelper(this, e);

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Called when a mouse button is pressed while the control has focus.
        /// </summary>
        internal void OnMouseDownHelper(IItemContainer itemContainer, MouseEventArgs e)
        {
            Point mousePosition = new Point(e.X, e.Y);

            UltraExplorerBarItem lastItem = itemContainer.ItemFromPoint(mousePosition);
            UltraExplorerBarGroup group = itemContainer.GroupFromPoint(mousePosition);

            if (e.Button == MouseButtons.Left)
            {
                // Remember the last two items pressed so that a double-click on a group
                // header is not taken for an item double-click.
                //
                this.secondTolastItemToReceiveMouseDown = this.lastItemToReceiveMouseDown;
                this.lastItemToReceiveMouseDown = new WeakReference(lastItem);

                // This is cleared on every left press, so a press that hits neither an item nor a
                // group header leaves nothing behind for a double-click.
                this.lastGroupOrItemToReceiveMouseDown = null;

                if (lastItem != null)
                {
                    this.lastGroupOrItemToReceiveMouseDown = lastItem;
                }
                else if (group != null)
                {
                    // Only remember the group if its header was hit.
                    UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(group);
                    if (groupElement != null)
                    {
                        UltraExplorerBarGroupHeaderUIElement groupHeaderUIElement = groupElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement;
                        if (groupHeaderUIElement != null)
                        {
                            Rectangle groupHeaderRect = groupHeaderUIElement.Rect;
                            if (groupHeaderRect.Contains(mousePosition))
                            {
                                this.lastGroupOrItemToReceiveMouseDown = group;
                            }
                        }
                    }
                }
            }

            if (this.IsDesignMode)
            {
                if (lastItem != null && lastItem.IsActivateable)
                    this.ActiveItem = lastItem;
                else if (group != null && group.IsActivateable)
                    this.ActiveGroup = group;
            }

            if (this.IsInEditMode)
            {
                bool exitEditMode = true;
                if (ElementBeingEdited != null)
                {
                    Rectangle rect = this.ElementBeingEdited.Rect;
                    if (rect.Contains(mousePosition))
                        exitEditMode = false;

                }
                // A press inside the element being edited keeps the editor open; a press anywhere
                // else ends editing.
                if (exitEditMode)
                    this.ExitEditMode();
            }

            if (this.ShouldDisplayDefaultContextMenu)
            {
                // An empty ContextMenu is put in place here and removed in OnMouseUp in a finally
                // block, so it is always cleared even when a mouse up handler throws.
                this.dummyContextMenuIsSet = true;
                this.ContextMenu = new ContextMenu();
            }
        }


        #endregion //OnMouseDown

        #region OnMouseUp
        /// <summary>
        /// Called when a mouse button is release while the control has focus.
        /// </summary>
        /// <param name="e">An instance of <see cref="MouseEventArgs"/> that contains event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // fire event
                base.OnMouseUp(e);
            }
            finally
            {
                if (this.dummyContextMenuIsSet)
                    this.ContextMenu = null;

                this.dummyContextMenuIsSet = false;
            }
        }

        #endregion //OnMouseUp    

        #region OnDoubleClick
        /// <summary>
        /// Called when the control is double-clicked.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // The converted point is not used.
            this.PointToClient(Cursor.Position);

            UltraExplorerBarItem lastItem = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarItem;

            // The ItemDoubleClick event is only fired when both mouse downs of the
            // double-click were on the same enabled state button item.
            if (lastItem != null &&
                lastItem.SettingsResolved.Enabled &&
                lastItem.SettingsResolved.Style == ItemStyle.StateButton)
            {
                UltraExplorerBarItem secondToLastItem =
                    UltraExplorerBarUtility.GetWeakReferenceTarget(
                    this.secondTolastItemToReceiveMouseDown) as UltraExplorerBarItem;

                // Both presses of the double-click must have hit the same item object. A
                // double-click that starts on one item and ends on another does not count.
                if (object.ReferenceEquals(lastItem, secondToLastItem))
                {
                    this.FireEvent(
                        UltraExplorerBarEventIds.ItemDoubleClick,
                        new ItemEventArgs(lastItem)
                        );
                }
            }
        }
        #endregion //OnDoubleClick
        #region OnPaint

        /// <summary>
        /// Paints the control.
        /// </summary>
        /// <param name="pe">A PaintEventArgs that contains the event data</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            bool oldIsPainting = this.isPainting;
            this.isPainting = true;

            try
            {
                OnPaintHelper(pe);
            }
            finally
            {
                // The previous value is restored rather than set to false, so a nested paint does
                // not clear the flag for the outer one.
                this.isPainting = oldIsPainting;

                // Visibility changes that were put off while painting are applied here, after the
                // flag is restored, even if painting threw.
                this.ProcessPendingControlVisibleChanges();
            }
        }

        private void OnPaintHelper(PaintEventArgs pe)
        {
            // Nothing is painted while an animation is pending.
            if (this.animationPending)
                return;

            if (this.IsAnimationActive)
            {
                // Remember if this is an animation tick or regular paint message.
                bool isCurrentAnimationStepProcessed = this.isAnimationTickPaint;
                // The flag is cleared before the step is drawn, so a repaint that arrives between
                // timer ticks redraws the current frame without moving the animation on.
                this.isAnimationTickPaint = false;

                this.PerformNextAnimationStep(pe);

                // Only a paint raised by the animation timer advances the step counter. Other
                // repaints leave it as it is, so the number of frames does not depend on how often
                // Windows asks for a paint.
                if (isCurrentAnimationStepProcessed)
                    this.animationStepCurrent++;

                // The animation ends once the counter goes past the total. With
                // animationStepsTotal at 10, for example, the eleventh timer tick is the one that
                // cleans up.
                if (this.animationStepCurrent > this.animationStepsTotal)
                {
                    this.AnimationTimer.Enabled = false;

                    // Cleanup animation.
                    this.AnimationCleanup();

                    // If we were not able to cache graphics for the entire animation at once restore cached state.
                    if (this.graphicsCacheCounter > 0)
                    {
                        this.graphicsCacheCounter--;
                        DrawUtility.EndGraphicsCaching();
                    }

                    this.EndAnimation(false);
                    this.DirtyChildElements(false);
                    this.Invalidate(true);

                    // The final frame is painted normally only after the animation state has been
                    // cleared, so the layout is drawn without any animation offsets.
                    base.OnPaint(pe);

                    // Process queued expand/collapse requests for groups.
                    if (this.animationQueuedExpandCollapseRequests.Count > 0)
                    {
                        // If animation is resolved off, the expansion is started with false;
                        // otherwise the current Visible value is passed.
                        bool hasFocus = this.AnimationEnabledResolved ? this.Visible : false;

                        object temp = this.animationQueuedExpandCollapseRequests.Pop();

                        // A request holds either the group itself or its key.
                        if (temp is UltraExplorerBarGroup)
                        {
                            AnimateGroupExpansion((UltraExplorerBarGroup)temp, hasFocus);
                        }
                        else if (temp is string)
                        {
                            // A queued key may point to a group that has since been removed. Such
                            // a key is skipped instead of throwing.
                            string key = (string)temp;
                            if (this.Groups.Exists(key))
                                AnimateGroupExpansion(this.Groups[key], hasFocus);
                        }
                    }
                }
                else if (isCurrentAnimationStepProcessed)
                {
                    // Once the initial animation steps are done, switch to the final interval.
                    if (this.animationStepCurrent > this.animationStepsInitial)
                    {
                        if (this.animationTimer.Interval == this.animationIntervalInitial)
                            this.animationTimer.Interval = this.animationIntervalFinal;
                    }
                }
            }
            else
            {
                // Before the first paint, make sure the visible groups and the child
                // elements are up to date.
                if (!this.hasPainted)
                {
                    // hasPainted is set to true only while the visible groups and child elements
                    // are verified, then reset, so it becomes true for good only after
                    // base.OnPaint has actually run. If the verification throws, the next paint
                    // tries it again.
                    try
                    {
                        this.hasPainted = true;

                        this.VisibleGroupsManager.VerifyVisibleGroups();
                        this.ControlUIElement.DirtyChildElements(false);
                        this.ControlUIElement.VerifyChildElements(true);
                    }
                    finally
                    {
                        this.hasPainted = false;
                    }
                }

                base.OnPaint(pe);

                this.hasPainted = true;
            }
        }
        #endregion //OnPaint	

        #region OnResize
        /// <summary>
        /// Called after the control has been resized. When overriding please call the base implementation in the override.
        /// </summary>
        /// <param name="eventArgs">EventArgs containing the event data.</param>
        protected override void OnResize(EventArgs eventArgs)
        {
            base.OnResize(eventArgs);

            // default to true since all resizes should indicate groups must be repositioned
            this.VisibleGroupsManager.GroupPositionsDirty = true;

            // only perform verification and dirty child elements during a resize if we are actually
            // realized and have created our UIElement
            if (this.UIElement != null)
            {
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.VisibleGroupsManager.VerifyVisibleGroups();
                this.UIElement.DirtyChildElements(false);
            }

            // The scrollbar metrics are reset between the two verification passes. The second pass
            // then works with the updated metrics.
            this.ResetScrollbarMetrics();

            if (this.UIElement != null)
            {
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.VisibleGroupsManager.VerifyVisibleGroups();
            }

            // In toolbox style the checked item, or the first item, is scrolled back into view
            // after the size change.
            if (IsToolboxStyle && this.SelectedGroup != null)
            {
                this.SelectedGroup.EnsureCheckedItemOrFirstItemVisible();
            }

            // only dirty child elements during a resize if we are actually
            // realized and have created our UIElement
            if (this.UIElement != null)
                this.UIElement.DirtyChildElements(true);
        }
        #endregion //OnResize

        #region OnThemeChanged

        /// <summary>
        /// Called when a the theme has changed
        /// </summary>
        protected override void OnThemeChanged()
        {
            base.OnThemeChanged();

            if (this.metrics != null)
                this.metrics.ResetCachedMetrics();
        }
        #endregion // OnThemeChanged

        #region OnVisibleChanged
        /// <summary>
        /// Called when the VisibleChanged event is fired.
        /// </summary>
        /// <param name="e">EventArgs containing the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible)
            {
                // An animation is stopped while the control is hidden, because only paint messages
                // move it forward.
                this.StopAnimation();
            }

            if (this.Visible == true && this.controlUIElement != null)
            {
                // Make sure everything is clean before the control is painted again.
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.UIElement.DirtyChildElements(false);
            }
        }
        #endregion //OnVisibleChanged

        #region ProcessMnemonic
        /// <summary>
        /// Processes a mnemonic character.
        /// </summary>
        /// <param name="charCode">The character to process.</param>
        /// <returns>True if the character was processed as a mnemonic by the control; otherwise, false.</returns>
        /// <remarks>
        /// <p class="body">The Select method generally calls this method to determine
        /// whether the control's text has the specified mnemonic.</p>
        /// </remarks>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        [UIPermission(SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessMnemonic(char charCode)
        {
            DefaultableBoolean rv = this.ProcessMnemonicHelper(charCode);

            switch (rv)
            {
                case DefaultableBoolean.Default:
                    return base.ProcessMnemonic(charCode);
                case DefaultableBoolean.True:
                    return true;
                default:
                    return false;
            }
        }

        internal DefaultableBoolean ProcessMnemonicHelper(char charCode)
        {
            // In design mode, or before the UI element exists, the base implementation decides.
            if (this.DesignMode)
                return DefaultableBoolean.Default;

            if (!this.CanSelect)
                return DefaultableBoolean.False;

            if (this.UIElement == null)
                return DefaultableBoolean.Default;

            // can't process the shortcut when there are no groups
            if (this.Groups.Count == 0)
                return DefaultableBoolean.False;

            int startIndex = 0;

            // the search should start with the next item after the active group or item
            if (this.ActiveGroup != null)
            {
                startIndex = this.ActiveGroup.ActivateableIndex + 1;
            }
            else if (this.ActiveItem != null)
            {
                startIndex = this.ActiveItem.ActivateableIndex + 1;
            }

            // i counts how many entries have been checked across both passes. The outer loop
            // starts again at 0 after a full sweep, so the search wraps around. Example: with 5
            // entries and the active entry at index 2, the entries are tested in the order 3, 4,
            // 0, 1, 2, each one exactly once.
            int i = 0;

            // Iterate thru all the Activateable Groups and Items to see if the shortcut
            // character matches any Group or Item Text
            while (i < this.ActivateableGroupsAndItems.Count)
            {
                for (int index = startIndex; index < this.ActivateableGroupsAndItems.Count; index++)
                {
                    // stop once every entry has been checked
                    if (i >= this.ActivateableGroupsAndItems.Count)
                        break;

                    i++;

                    UltraExplorerBarGroup bar = this.ActivateableGroupsAndItems[index] as UltraExplorerBarGroup;

                    if (bar != null)
                    {
                        if (false == Control.IsMnemonic(charCode, bar.Text))
                            continue;

                        if (!this.Focused && this.AcceptsFocusResolved)
                        {
                            try
                            {
                                // The focus helper is used only when the runtime type is signed
                                // with the same public key; otherwise the normal Focus call is
                                // used.
                                if (DisposableObject.HasSamePublicKey(this.GetType()))
                                {
                                    UltraExplorerBarUtility.FocusControl(this);
                                }
                                else
                                {
                                    this.Focus();
                                }

                            }
                            catch (System.Security.SecurityException)
                            {
                                // Focus can't be taken without the needed permission; ignore.
                            }
                        }

                        // Activating the group may be cancelled.
                        if (bar != this.ActiveGroup)
                        {
                            ActiveGroup = bar;

                            // If the event was cancelled, move on.
                            if (bar != this.ActiveGroup)
                                continue;
                        }

                        // In explorer bar style toggle the expansion of the group,
                        // otherwise select it.
                        if (this.IsExplorerBarStyle)
                            bar.Expanded = !bar.Expanded;
                        else
                            bar.Selected = true;

                        return DefaultableBoolean.True;
                    }

                    UltraExplorerBarItem item = this.ActivateableGroupsAndItems[index] as UltraExplorerBarItem;
                    if (item != null && Control.IsMnemonic(charCode, item.Text))
                    {
                        if (item != this.ActiveItem)
                        {
                            // Silently ignore mnemonic requests for items in a collapsed group
                            if (IsExplorerBarStyle && item.Group != null &&
                                false == item.Group.Expanded)
                                continue;

                            ActiveItem = item;

                            // The change of active item can also be cancelled. In that case the
                            // search goes on without firing a click.
                            if (item != this.ActiveItem)
                                continue;
                        }

                        switch (item.SettingsResolved.Style)
                        {
                            case ItemStyle.Button:
                                FireEvent(UltraExplorerBarEventIds.ItemClick, new ItemEventArgs(item));
                                break;
                            case ItemStyle.StateButton:
                                // A checked state button is never unchecked by its mnemonic; the
                                // mnemonic only ever checks it.
                                if (!item.Checked)
                                    item.Checked = true;
                                break;
                        }

                        return DefaultableBoolean.True;
                    }
                }

                startIndex = 0;
            }

            // Default is returned when nothing matched, so the base class can still handle the
            // character.
            return DefaultableBoolean.Default;
        }

        #endregion // ProcessMnemonic

        #region OnEnabledChanged
        /// <summary>
        /// Called when the EnabledChanged event is fired.
        /// </summary>
        /// <param name="e">EventArgs containing the event data.</param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            if (this.UIElement != null)
                this.UIElement.DirtyChildElements(true);

            base.OnEnabledChanged(e);
        }
        #endregion //OnEnabledChanged

        #region OnOffice2007ColorSchemeChanged
        /// <summary>
        /// Called when a the theme has changed
        /// </summary>
        protected override void OnOffice2007ColorSchemeChanged()
        {
            // Refresh when running in Office 2007
            //
            if (this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2007)
                this.Invalidate(true);
        }
        #endregion // OnOffice2007ColorSchemeChanged

        #region OnPropertyChanged
        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="e">An instance of <see cref="Infragistics.Shared.PropChangeInfo"/> that contains the event data.</param>
        /// <seealso cref="Infragistics.Shared.PropChangeInfo"/>
        /// <seealso cref="Infragistics.Shared.PropChangeInfo.PropId"/>
        /// <seealso cref="Infragistics.Shared.PropChangeInfo.Source"/>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            bool suspendEvent = true;

            // In design mode, changes of ActiveGroup or SelectedGroup are not passed on to the
            // base class. The rest of this method still handles them.
            if (this.DesignMode)
            {
                // In design mode, changes of the active or selected group are not
                // passed on to the base class.
                // 
                if (e.ChangeInfo.FindPropId(PropertyIds.ActiveGroup) != null ||
                    e.ChangeInfo.FindPropId(PropertyIds.SelectedGroup) != null)
                    suspendEvent = false;
            }

            if (suspendEvent)
                base.OnPropertyChanged(e);

            // If we are already disposed of then do not do anything.
            //
            if (this.Disposing || this.IsDisposed)
                return;

            PropertyIds propId = (PropertyIds)e.ChangeInfo.PropId;

            switch (propId)
            {
                case PropertyIds.ActiveGroup:
                case PropertyIds.GroupSettings:
                case PropertyIds.Groups:
                case PropertyIds.SelectedGroup:
                case PropertyIds.Style:
                case PropertyIds.Items:
                    {
                        // When the style is changed, the item scroll positions are reset
                        if ((PropertyIds)e.ChangeInfo.PropId == PropertyIds.Style)
                            this.ResetAllGroupItemScrollPositions();

                        if (propId == PropertyIds.ActiveGroup)
                        {
                            // Don't dirty scroll and visiblities when the active group changes
                            // in explorer bar style with large group header images.
                            // 
                            bool checkNoReset = this.IsExplorerBarStyle
                                && this.IsViewStyleExplorerBar
                                && this.UseLargeGroupHeaderImagesResolved;

                            if (!checkNoReset && this.UIElement != null)
                            {
                                this.VisibleGroupsManager.GroupPositionsDirty = true;
                                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                                this.VisibleGroupsManager.VerifyVisibleGroups();
                                this.UIElement.DirtyChildElements(true);
                            }
                        }

                        // Refreshing the designer verbs should never break property change
                        // handling, so any exception is swallowed.
                        try
                        {
                            if (this.DesignMode)
                                this.ContextMenuManager.SetVerbsEnabledStatus();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;

                case PropertyIds.BorderStyle:
                    {
                        if (null != this.UIElement)
                            this.UIElement.DirtyChildElements(true);
                    }
                    break;

                case PropertyIds.NavigationOverflowButtonAreaAppearance:
                    {
                        if (this.IsOutlookNavigationPaneStyle &&
                            null != this.NavigationAreaUIElement)
                        {
                            this.NavigationAreaUIElement.DirtyChildElements(true);
                        }
                    }
                    break;

                case PropertyIds.NavigationMaxGroupHeaders:
                    {
                        if (IsOutlookNavigationPaneStyle && null != this.UIElement)
                            this.UIElement.DirtyChildElements(true);
                    }
                    break;

                // The scroll buttons have to be re-layed out when the scroll bar look changes.
                //
                case PropertyIds.ScrollBarLook:
                    {
                        if (null != this.UIElement)
                            this.UIElement.DirtyChildElements(true);
                    }
                    break;

                case PropertyIds.ScrollBarFlagsPanel:
                case PropertyIds.NavigationSplitterAppearance:
                    {
                        if (null != this.UIElement)
                            this.UIElement.DirtyChildElements(true);
                    }
                    break;

                default:
                    break;
            }

            // The same PropId is read again as a base control id. This handles the theme support
            // flag, which is not among the bar's own ids.
            switch ((UltraControlPropIds)e.ChangeInfo.PropId)
            {
                case UltraControlPropIds.SupportThemes:
                    this.AllContainerControlsNeedRefresh = true;

                    if (this.UIElement != null)
                        this.UIElement.DirtyChildElements(true);
                    break;
            }
        }
		#endregion OnPropertyChanged

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a the Property of a contained object has been changed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The sub-object which changed can be determined
		/// by using the <b>Source</b> property of the PropChangeInfo object.</p>
        /// </remarks>
        /// <param name="propChangeInfo">An instance of <see cref="Infragistics.Shared.PropChangeInfo"/> that contains the event data.</param>
        /// <seealso cref="Infragistics.Shared.PropChangeInfo"/>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
            // If we are already disposed of then do not do anything.
            //
            if ( this.Disposing || this.IsDisposed )
            {
                return;
            }
            
            // before the control is created just dirty the group positions and visible groups
            if ( !this.Created )
            {
                this.VisibleGroupsManager.GroupPositionsDirty = true;
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.DirtyChildElements( false );
                return;
            }

            if ( propChangeInfo.Source == this.groupSettings )
            {
                this.Groups.DirtyCachedHeaderHeights( );
            }

			if ( this.HasAppearance && propChangeInfo.Source == appearanceHolder.RootAppearance )
			{
                this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );

                // If the image or font changes the group positions are dirty
                //
                if ( propChangeInfo.FindPropId( AppearancePropIds.Image ) != null ||
                     propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null )
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                // Dirty all the container element managed elements.
                //
                this.AllContainerControlsNeedRefresh = true;

                this.DirtyChildElements( );
			}
			else if ( propChangeInfo.Source == this.groupSettings )
			{
                this.NotifyPropChange( PropertyIds.GroupSettings, propChangeInfo );

                // Clear the item metrics if the GroupSettings.Style has changed.
                // 
                if ( null != propChangeInfo.FindPropId( PropertyIds.Style ) )
                {
                    this.Metrics.Item.ResetCachedMetrics();
                    this.ResetAllGroupItemScrollPositions();
                }

                this.VisibleGroupsManager.GroupPositionsDirty = true;

                if (null != propChangeInfo.FindPropId(PropertyIds.HeaderVisible))
                    this.VisibleGroupsManager.ActivateableGroupsDirty = true;

                // A change in item sorting requires the cached visible items and
                // the item elements to be rebuilt.
                // 
                if (null != propChangeInfo.FindPropId(PropertyIds.ItemSort) ||
                    null != propChangeInfo.FindPropId(PropertyIds.ItemSortComparer))
                {
                    // Raising these version numbers makes the cached visible items and the sorting
                    // out of date, so they are rebuilt the next time they are used.
                    this.VisibleItemsVersion++;
                    this.itemSortVersion++;
                }

                this.BumpItemHeightVersion();
                this.BumpItemPositionsVersion();

                // Dirty all the container element managed elements.
                //
                this.AllContainerControlsNeedRefresh = true;

				this.DirtyChildElements( );

                // This is so that accessibility clients refresh their child accessible objects.
                //
                this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			}
			else if ( propChangeInfo.Source == this.itemSettings )
			{
                this.NotifyPropChange( PropertyIds.ItemSettings, propChangeInfo );
				
                // Settings that change the size of the items require the positions to be recalculated.
                if ( propChangeInfo.FindPropId( AppearancePropIds.Image ) != null ||
                     propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.Style ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.Indent ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.Height ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.MaxLines ) != null )
                {
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                    this.BumpItemHeightVersion();
                    this.BumpItemPositionsVersion();
                }
				
				this.DirtyChildElements( );

                // This is so that accessibility clients refresh their child accessible objects.
                //
                this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
            }

			else if ( HasAppearance && propChangeInfo.Source == appearanceHolder.RootAppearance )
			{
                this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.appearances )
			{
                this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.groups )
			{
                PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

                // Repaint the item when its image changes. If no item is found, the
                // whole control element is dirtied.
                // 
                if ( null != trigger && 
                    trigger.PropId is AppearancePropIds &&
                    (AppearancePropIds)trigger.PropId == AppearancePropIds.Image )
                {
                    UltraExplorerBarItem item = propChangeInfo.FindSource( typeof( UltraExplorerBarItem ) ) as UltraExplorerBarItem;
                                        
                    UIElement element = null != item ? item.UIElement : this.UIElement;

                    if ( null != element )
                        element.DirtyChildElements( true );

                    return;
                }

                // A change in the Checked state doesn't affect the visible groups.
                //
                if ( propChangeInfo.FindPropId( PropertyIds.Checked ) == null )
                {
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;

                    this.VisibleGroupsManager.ActivateableGroupsDirty = true;
                }

                // Settings that change the layout of the group require the positions to be recalculated.
                if ( propChangeInfo.FindPropId( PropertyIds.Style ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.ItemAreaOuterMargins ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.ItemAreaInnerMargins ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.BorderStyleItemArea ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.MaxLines ) != null ||
                     propChangeInfo.FindPropId( PropertyIds.ContainerHeight ) != null )
                {
                    this.ResetScrollbarMetrics();
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                    this.BumpItemHeightVersion();
                    this.BumpItemPositionsVersion();
                }

				this.DirtyChildElements( );

				// If the ContainerHeight property has changed at design time then don't
				// notify the change as this could cause an infinite loop.
				// 
				bool logPropChange = ! ( this.DesignMode 
					&& null != propChangeInfo.FindPropId( PropertyIds.ContainerHeight ) );

				if ( logPropChange )
					this.NotifyPropChange( PropertyIds.Groups, propChangeInfo );

                // This is so that accessibility clients refresh their child accessible objects.
                //
                this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
            }
			else if ( propChangeInfo.Source == this.margins )
			{
                this.NotifyPropChange( PropertyIds.Margins, propChangeInfo );

                // Denote that the cached margins are dirty
                //
                this.marginsResolvedDirty = true;

                // Also dirty the group positions
                //
                this.VisibleGroupsManager.GroupPositionsDirty = true;

                this.DirtyChildElements( );
			}
			else if ( propChangeInfo.Source == this.scrollBarLook )
			{
                this.NotifyPropChange( PropertyIds.ScrollBarLook, propChangeInfo );
			}
			else if ( HasNavigationOverflowButtonAreaAppearance && propChangeInfo.Source == navigationOverflowButtonAreaAppearanceHolder.RootAppearance )
			{
                this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaAppearance,propChangeInfo );
			}
			else if ( HasNavigationSplitterAppearance && propChangeInfo.Source == navigationSplitterAppearanceHolder.RootAppearance )
			{
                this.NotifyPropChange( PropertyIds.NavigationSplitterAppearance,propChangeInfo );
            }
			else
			{
				// Every sub-object that uses this handler should match one of the branches above.
				Debug.Assert( false, "Unknown" );
			}
		}
		#endregion // OnSubObjectPropChanged

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the handler that receives property change notifications of the sub-objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is created only once, so the same instance can be used both to hook
				// and to unhook the event.
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler; 
			}
		}
		#endregion // SubObjectPropChangeHandler

        #region Public Properties

        #region AcceptsFocus

        /// <summary>
        /// Indicates whether the control can receive input focus and participates in tab order. 
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is set to <b>False</b>, the control cannot be selected, either programmatically 
        /// or by using the TAB key. With the default value the behavior depends on the style of the control.</p>
        /// </remarks>
        /// <seealso cref="ResetAcceptsFocus()"/>
        /// <seealso cref="AcceptsFocusResolved"/>
        [LocalizedDescription("LD_UltraExplorerBar_P_AcceptsFocus")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean AcceptsFocus
        {
            get
            {
                return this.acceptsFocus;
            }

            set
            {
                if (value == this.acceptsFocus)
                    return;

                this.acceptsFocus = value;

                // The selectable control style depends on the resolved value, so it is updated
                // before the control is redrawn.
                this.VerifySelectableControlStyleSetting();

                this.DirtyChildElements( );

                // Notify the property change.
                // 
                this.NotifyPropChange( PropertyIds.AcceptsFocus );
            }
        }

        /// <summary>
        /// Resets the AcceptsFocus property to its default value.
        /// </summary>
        /// <seealso cref="AcceptsFocus"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAcceptsFocus()
        {
            this.AcceptsFocus = DefaultableBoolean.Default;
        }

		/// <summary>
		/// Returns true if the AcceptsFocus property should be persisted in code gen
		/// </summary>
        /// <returns>True if property should be persisted</returns>
		protected bool ShouldSerializeAcceptsFocus()
		{
            return this.acceptsFocus != DefaultableBoolean.Default;
		}

        /// <summary>
        /// Returns whether the control accepts focus, resolved against the style of the control. (Read Only)
        /// </summary>
        /// <remarks>	
        /// <p class="body">When AcceptsFocus is left at its default, the control accepts focus in explorer bar
        /// and Visual Studio 2005 toolbox styles.</p>
        /// </remarks>
        /// <seealso cref="AcceptsFocus"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public bool AcceptsFocusResolved
        {
            get
            {
                DefaultableBoolean acceptsFocusSet = this.AcceptsFocus;

                switch ( acceptsFocusSet )
                {
                    case DefaultableBoolean.Default:
                        {
                            // When the value is left at Default, the control accepts focus only in
                            // explorer bar and Visual Studio 2005 toolbox styles.
                            return
                                this.IsExplorerBarStyle
                                || this.IsVisualStudio2005ToolboxStyle;
                        }
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        Debug.Fail( "Unknown value." );
                        return false;
                }
            }
        }

        #endregion // AcceptsFocus

        #region ActiveGroup

        /// <summary>
        /// Indicates the currently active group.  
        /// </summary>
        /// <value>
        /// <p class="body">An UltraExplorerBarGroup specifying the current active group.</p>
        /// </value>
		/// <remarks>
		/// <p class="body">The value of this property is <b>null</b> if no group is active.
		/// Setting a group that belongs to another control or that can't be activated throws an ArgumentException.
		/// Changing the active group fires the ActiveGroupChanging event, which can cancel the change,
		/// and then the ActiveGroupChanged event.</p>
        /// </remarks>
        /// <seealso cref="ActiveGroupChanged"/>
        /// <seealso cref="ActiveGroupChanging"/>
		/// <seealso cref="UltraExplorerBarGroup.Index"/>
		/// <seealso cref="UltraExplorerBarGroup.Key"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExplorerBarGroup ActiveGroup
		{
			get
			{
				return this.activeGroup;
			}
			set
			{
				// check to see if the new item is different than the current one
				if ( value == this.activeGroup )
					return;

				// Throw an ArgumentException if the specified group does not belong to this explorer bar.
				// 
				if ( null != value && value.ExplorerBar != this )
					throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_25" ) );

                // The group has to be activateable.
                // 
                if ( null != value && !value.IsActivateable )
                    throw new ArgumentException( Shared.SR.GetString("LE_V2_Exception_26"));

				// The changing event gets the new group, which may be null. Handlers can cancel
				// the change before any state is touched.
				CancelableGroupEventArgs cancelArgs = new CancelableGroupEventArgs( value, false );

				// fire the ActiveGroupChanging event
				this.FireEvent( UltraExplorerBarEventIds.ActiveGroupChanging, cancelArgs );

				// if the user doesn't cancel the operation change the active item
				if ( ! cancelArgs.Cancel )
				{
					// Prevent the OnLeaveEditor processing while the active group changes.
					//
					this.dontProcessOnLeaveEditor = true;
					try
					{
						UltraExplorerBarGroup oldActiveGroup = this.activeGroup;
						UltraExplorerBarItem oldActiveItem = this.activeItem;

						this.activeGroup = value;
						// A group and an item are never active at the same time, so activating a
						// group clears the active item.
						this.activeItem = null;
						this.isQuickCustomizeButtonActive = false;

						// Set a flag to make sure we dirty the Visible Groups if necessary.
						bool dirtyVisibleGroups = false;

						// denote that the height of the group list will have changed
						// and so the child element must be dirtied
						if (this.activeGroup != null && this.activeGroup.DoesHeaderHeightChangeWithState(GroupHeaderState.Active))
						{
							this.activeGroup.DirtyCachedHeaderHeight();

							dirtyVisibleGroups = true;
						}
	                        
						if ( oldActiveGroup != null && oldActiveGroup.DoesHeaderHeightChangeWithState( GroupHeaderState.Active ) )
						{
							oldActiveGroup.DirtyCachedHeaderHeight();

							dirtyVisibleGroups = true;
						}

						if (dirtyVisibleGroups)
						{
							if (this.activeGroup != null || oldActiveGroup != null)
							{
								this.VisibleGroupsManager.VisibleGroupsDirty = true;
								this.VisibleGroupsManager.VerifyVisibleGroups();	
							}
						}

						this.DirtyChildElements( );
						this.NotifyPropChange(PropertyIds.ActiveGroup);

						// The changed event is fired before the old editor is closed, so the event
						// handlers see the new active group while the old item may still be in
						// edit mode.
						this.FireEvent( UltraExplorerBarEventIds.ActiveGroupChanged, new GroupEventArgs( value ) );


						// make sure we exit the editor
						if ( oldActiveItem != null && oldActiveItem.IsInEditMode )
							this.ExitEditMode( oldActiveItem );
						else if ( oldActiveGroup != null && oldActiveGroup.IsInEditMode )
							this.ExitEditMode( oldActiveGroup );

                        // accessibility
                        //
                        if (null != this.ActiveGroup)
                        {
                            // Accessibility clients are told that focus moved to the new active
                            // group. This is skipped when the group was cleared.
                            this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, this.GetAccessibleIndex(this.ActiveGroup));
                        }
					}
					finally
					{
						this.dontProcessOnLeaveEditor = false;
					}
				}
			}
		}
		#endregion // ActiveGroup

		#endregion // Public Properties


    
	}

	#endregion // UltraExplorerBar Class



}
