namespace Infragistics.Win.UltraWinToolbars {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Security;
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using System.Windows.Forms;

	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
		IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner,
		IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager,
		ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient,
		System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged
	{
        #region Events

        private void ToolTipDisplayModeDelayTimerExpired(object source, System.EventArgs e)
        {
            // The timer can still deliver a queued tick after being disabled, so a disabled timer
            // means the tick is ignored.
            if (ToolTipDisplayModeDelayTimer.Enabled == false)
                return;

            ToolTipDisplayModeDelayTimer.Enabled = false;

            // If the mouse is over a tool that displays a tooltip, stay in the
            // immediate tooltip display mode. Otherwise, leave it.
            ToolBase tool = this.ToolFromPoint(System.Windows.Forms.Control.MousePosition);
            if (tool != null && tool.ShouldDisplayToolTip == true)
                return;


            // Leaving immediate mode means the next tooltip waits for the normal initial delay
            // again.
            this.immediateToolTipDisplayMode = false;
			this.HideToolTip(true);
            
        }

        #endregion //Events

        #region Methods

        /// <summary>
        /// Hands the drag capture from the dock area under the mouse to every other dock area;
        /// nothing happens unless that dock area holds the capture and a toolbar is being dragged.
        /// </summary>
        private void TransferToolbarDragMouseCapture(UltraToolbarsDockArea dockAreaUnderMouse)
        {
            // All checks that don't depend on the dock area are done before the loop.
            if (dockAreaUnderMouse == null || !dockAreaUnderMouse.Capture)
                return;

            if (this.ToolbarBeingDragged == null)
                return;

            // dockAreaElement may be null if the control element is of another type; it is
            // dereferenced in the loop without a check.
            UltraToolbarsDockAreaUIElement dockAreaElement = dockAreaUnderMouse.ControlElement as UltraToolbarsDockAreaUIElement;

			UltraToolbarsDockArea[] dockAreas = this.GetDockAreas();
			for ( int i = 0; i < dockAreas.Length; i++ )
			{
				UltraToolbarsDockArea dockArea = dockAreas[ i ];
				
                if (dockArea == null ||
                    dockArea.ControlElement == null ||
                    dockArea.ControlElement == dockAreaElement)
                    continue;

                dockAreaElement.TransferToolbarDragCapture(dockArea.ControlElement as UltraToolbarsDockAreaUIElement);
            }
        }

		/// <summary>
		/// Returns true only when a tool matched, no non-backstage popup is open, and
		/// BeforeShortcutKeyProcessed was not cancelled.
		/// </summary>
		private bool TryProcessShortcut(int keyCode, Keys modifierKeys)
		{
			// only process this if the form is on top
			if (this.IsFormActiveInternal == false)
			{
				return false;
			}

			ToolBase shortcutMatch = null;

			// start with the system menu tools, if available
			SystemMenuTool systemTool = this.SystemMenu;

			// Search order gives priority to the system menu, then the manager's own tools, then
			// merged tools; the first match wins even if a later collection has the same shortcut.
			if (systemTool != null)
				shortcutMatch = systemTool.Tools.GetToolWithShortcut(keyCode, modifierKeys);

			if (shortcutMatch == null)
				shortcutMatch = this.Tools.GetToolWithShortcut(keyCode, modifierKeys);

			if (shortcutMatch == null && this.mergedTools != null)
				shortcutMatch = this.mergedTools.GetToolWithShortcut(keyCode, modifierKeys);

			if (shortcutMatch != null)
			{
                // We should not process form shortcuts if we're on a popup control and the active 
                // popup is not a backstage popup control.
                //
                if (this.PopupControls.Count > 0 && !(this.CurrentPopupControl is BackStageViewControl))
                    return false;

				BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs(shortcutMatch);
				this.FireEvent(ToolbarEventIds.BeforeShortcutKeyProcessed, e);

				if (false == e.Cancel)
				{
                    // If the Ribbon has a KeyTipManager, we need to clear all key tips
                    if (HasRibbon && this.Ribbon.VisibleResolved && this.Ribbon.HasKeyTipManager)
                    {
                        // Key tips are hidden before the tool acts so they are not left over the
                        // UI that the shortcut opens.
                        this.Ribbon.KeyTipManager.HideKeyTips();
                    }

					shortcutMatch.OnShortcutKeyPressed();
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// Releases references to events associated with the active form
        /// </summary>
        private void UnhookActiveMdiChildEvents()
        {
            // Safe to call repeatedly; the field is cleared at the end so a second call does
            // nothing.
            if (this.hookedActiveMdiChild == null)
                return;

            this.hookedActiveMdiChild.Resize    -= new System.EventHandler(this.OnActiveMdiChildResize);
            this.hookedActiveMdiChild.Disposed  -= new System.EventHandler(this.OnActiveMdiChildDisposed);
            this.hookedActiveMdiChild.Closed    -= new System.EventHandler(this.OnActiveMdiChildClosed);
            this.hookedActiveMdiChild.TextChanged  -= new System.EventHandler(this.OnActiveMdiChildTextChanged);

            this.hookedActiveMdiChild = null;
        }

		private void UnhookComponentChangeService()
		{
			// If we're currently hooked into the ComponentChangeService, then unhook now.
			if (this.hookedIntoComponentChangeService)
			{
				System.ComponentModel.Design.IComponentChangeService ccs = 
					this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;

				if (null != ccs)
				{
					// The flag is cleared only when the service is found; without the service the
					// flag stays set and a later call retries.
					this.hookedIntoComponentChangeService = false;

					ccs.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
					ccs.ComponentRename -= new ComponentRenameEventHandler(this.OnComponentRename);
					ccs.ComponentAdded -= new ComponentEventHandler(this.OnComponentAdded);
					ccs.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
					ccs.ComponentChanging -= new ComponentChangingEventHandler(this.OnComponentChanging);
				}
			}
		}

        /// <summary>
		/// Unhooks the ComponentChangeService and the designer host events.
        /// </summary>
        private void UnhookDesignerEvents()
        {
			this.UnhookComponentChangeService();
			this.UnhookDesignerHost();
        }

		private void UnhookDesignerHost()
		{
			if (this.DesignerHost != null)
			{
				this.DesignerHost.Activated -= new EventHandler(this.OnDesignerHost_Activated);
				this.DesignerHost.Deactivated -= new EventHandler(this.OnDesignerHost_Deactivated);
				this.DesignerHost.LoadComplete -= new EventHandler(this.OnDesignerHost_LoadComplete);
			}
		}

        /// <summary>
        /// Releases references to the dock areas.
        /// </summary>
        private void UnhookDockAreas()
        {
            // The manager keeps exactly four dock areas, indexed 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                UltraToolbarsDockArea dockArea = this.dockAreas[i];
                if (dockArea != null)
                {
                    // The dock area's back reference is cleared before the slot so the dock area
                    // no longer points at this manager.
                    dockArea.ToolbarsManager = null;
                    this.dockAreas[i] = null;
                }
            }
        }

		/// <summary>
		/// Detaches every handler; each removal is a no-op for a handler that was never attached,
		/// but the editor must not be null.
		/// </summary>
		internal void UnhookEditorEvents(Infragistics.Win.EmbeddableEditorBase editor)
		{
			editor.AfterEnterEditMode -= new EventHandler(this.OnEditor_AfterEnterEditMode);
			editor.AfterExitEditMode -= new EventHandler(this.OnEditor_AfterExitEditMode);
			editor.BeforeEnterEditMode -= new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
			editor.BeforeDropDown -= new CancelEventHandler(this.OnEditor_BeforeDropDown);
			editor.AfterDropDown -= new EventHandler(this.OnEditor_AfterDropdown);
			editor.AfterCloseUp -= new EventHandler(this.OnEditor_AfterCloseup);
			editor.KeyDown -= new KeyEventHandler(this.OnEditor_KeyDown);
			editor.KeyPress -= new KeyPressEventHandler(this.OnEditor_KeyPress);
			editor.KeyUp -= new KeyEventHandler(this.OnEditor_KeyUp);
			editor.SelectionChanged -= new EventHandler(this.OnEditor_SelectionChanged);
			editor.ValueChanged -= new EventHandler(this.OnEditor_ValueChanged);
			editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(this.OnEditor_BeforeExitEditMode);
		}

		/// <summary>
		/// If the form changes from the top level form or a form changes whether it is an mdi child, then unsubscribe from the events.
		/// </summary>
		private void UnhookFormEvents()
		{
            if (this.onParentChangedForm != null)
            {
                this.onParentChangedForm.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                this.onParentChangedForm = null;
            }

            // The container is read before UnhookMdiParentEvents and any other change so the
            // field's value at entry is the one unhooked.
            System.Windows.Forms.ContainerControl container = this.hookedContainerControl;

            this.UnhookMdiParentEvents();

            if (this.dockWithinContainer != null)
            {
                this.dockWithinContainer.Resize -= new System.EventHandler(this.OnDockWithinContainerResized);
            }

            if (null != container)
			{
                container.Layout -= new LayoutEventHandler(this.OnFormLayout);
                container.Move -= new EventHandler(this.OnFormMove); 
				container.Resize -= new EventHandler(this.OnFormResize);
				container.Paint -= new PaintEventHandler(this.OnFormPaint);
				container.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                container.PaddingChanged -= new EventHandler(this.OnFormPaddingChanged);
			}

			Form form = container as Form;
			if (null != form)
			{
				form.Activated -= new EventHandler(this.OnFormActivated);
				form.Closed -= new EventHandler(this.OnFormClosed);
				form.Deactivate -= new EventHandler(this.OnFormDeactivate);
				form.MdiChildActivate -= new EventHandler(this.OnFormMdiChildActivated);
				form.MenuStart -= new EventHandler(this.OnFormMenuStart);
				form.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
                form.LocationChanged -= new EventHandler(this.OnFormLocationChanged); 
				form.Disposed -= new EventHandler(this.OnFormDisposed);
				form.Load -= new EventHandler(this.OnModalFormLoad);
				form.TextChanged -= new EventHandler(this.OnFormTextChanged);

				// The cached window state is reset only when the container was a Form.
				this.cachedFormWindowState = System.Windows.Forms.FormWindowState.Normal;
			}

			// Cleared even when no container was hooked, so the method can be called again.
			this.hookedContainerControl = null;
		}

        /// <summary>
        /// Unsubscribes from the EndInit form's events.
        /// </summary>
        private void UnhookEndInitForm()
        {
            if (null != this.hookedEndInitForm)
            {
                this.hookedEndInitForm.Load -= new EventHandler(this.OnFormLoad);
                this.hookedEndInitForm.HandleCreated -= new EventHandler( OnFormHandleCreated );

                // Unsubscribe from the form after we're done to keep the internal states consistent.
                //
                this.hookedEndInitForm.MdiChildActivate -= new EventHandler(OnFormMdiChildActivated);

                this.hookedEndInitForm = null;

                // MDI parent events are released together with the form, after the form reference
                // is cleared.
                this.UnhookMdiParentEvents();
            }
        }

        /// <summary>
        /// Releases references being held on the UserControl
        /// </summary>
        private void UnhookEndInitUserControl()
        {
            if (this.hookedUserControl != null)
            {
                this.hookedUserControl.Load -= new EventHandler(OnFormLoad);
                this.hookedUserControl.HandleCreated -= new EventHandler(OnFormHandleCreated);
            }

            // Cleared outside the check, so the field is always null afterwards.
            this.hookedUserControl = null;
        }

		/// <summary>
		/// Unsubscribes from the Mdi parent form's events.
		/// </summary>
		private void UnhookMdiParentEvents()
		{
            if (null != this.hookedMdiParent)
            {
				// All three events share one handler because each is a change in the MDI parent's
				// activation.
				this.hookedMdiParent.MdiChildActivate -= new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Activated -= new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Deactivate -= new EventHandler(this.OnMdiParentFormActivationChanged);

                this.hookedMdiParent = null;
            }
		}

		private void UnregisterDockWithinContainer()
		{
			if (null != this.dockWithinContainer)
			{
				// Any exception from unregistering is swallowed so the unregistration never stops
				// the caller.
				try { Infragistics.Win.UltraWinDock.DockingAreaManager.UnregisterDockingAreaParent(this.dockWithinContainer); } catch {}
			}

		}

        /// <summary>
        /// Updates the region of the form based on the glass area, the form display style and the border style.
        /// </summary>
        internal void UpdateFormRegion()
        {
            // While this flag is set the form region is left as it is, including a region already
            // applied.
            if ( this.preventSettingRoundedFormRegion )
                return;
            // The previous flag value is restored rather than cleared, so a nested call does not
            // end the outer update's flag early.
            bool prevUpdatingFormRegion = this.updatingFormRegion;
            try
            {
                this.updatingFormRegion = true;
                this.UpdateFormRegionImpl( );
            }
            finally { this.updatingFormRegion = prevUpdatingFormRegion; }
        }

        private void UpdateFormRegionImpl()
        {
            Form form = this.dockWithinContainer as Form;

            if (null == form)
                return;

            // The region is dropped when the style is Standard, the form is minimized, or it is a
            // maximized non-top-level form; otherwise it is dropped only when there is a glass
            // area.
            bool removeRegion = this.currentFormDisplayStyle != FormDisplayStyle.Standard &&
                form.WindowState != FormWindowState.Minimized &&
                (form.WindowState != FormWindowState.Maximized || form.TopLevel)
                ? this.HasGlassArea
                : true;

            // if no region is needed, then unset the region
            if (removeRegion &&
                this.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.NonThemed)
            {
                if (this.regionSet)
                {
                    this.regionSet = false;
                    form.Region = null;
                }

                return;
            }

            // otherwise, convert the region of the form/container to a region that excludes the
            // glass area.
            Size clientSize = form.Size;

            // Tabbed MDI children and the NonThemed border style take the plain rectangular branch
            // below instead of rounded corners.
            if (!this.IsTabbedMdiChild && this.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.NonThemed)
            {
                Rectangle rect = new Rectangle(0, 0, clientSize.Width, clientSize.Height);
                Region region = null;

                if (form.WindowState == FormWindowState.Maximized)
                {
                    // A maximized window extends past the screen by its border on every side, so
                    // the region is shrunk by the border width on each edge; with a border of 8 on
                    // a 1000x700 form the region becomes 984x684 at (8,8).
                    int borderWidth = this.RoundedFormBorderWidth;
                    rect.Inflate(-borderWidth, -borderWidth);
                    region = new Region(rect);
                }
                else
                {
                    // With a ribbon as the chrome only the top corners are rounded, so that
                    // the caption buttons of a maximized mdi child stay within the region.
                    // 
                    if (this.CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
                        region = CreateRoundedRegion(rect, Corners.Top, false);
                    else
                        region = this.CreateRoundedRegion(rect, Corners.All, false); 
                }

				// Region is assigned only here and in the else branch, and regionSet records it so
				// the removal path clears Form.Region only when this code set it.
				try
				{
					form.Region = region;
                    this.regionSet = true;
				}
				catch (SecurityException)
				{ 
					// setting the region requires full trust
				}

				return;
			}
			else
			{
                Rectangle rect = new Rectangle(Point.Empty, clientSize);
                Region region = null;

                if (form.WindowState == FormWindowState.Maximized)
                {
                    int borderWidth = this.RoundedFormBorderWidth;
                    rect.Inflate(-borderWidth, -borderWidth);
                    region = new Region(rect);
                }
                else
                {
                    region = new Region(rect);
                }

                try
                {
                    form.Region = region;
                    this.regionSet = true; 
                }
                catch(SecurityException)
                { 
                    // setting the region requires full trust
                }
            }
        }
        
        /// <summary>
        /// Combines the specified paint event with those that have already been received.
        /// </summary>
        /// <param name="paintEvent">The event that has been received.</param>
        private void UpdateMdiParentInvalidationFlags(WmPaintEvents paintEvent)
        {
            // Flags accumulate with bitwise OR; a repeated event leaves the value unchanged.
            this.mdiParentInvalidateFlags |= paintEvent;
        }

        private void UpdateToolDragPointInfo(System.Drawing.Point point)
        {
            // The native window under the point is compared with control and popup handles below
            // to decide which surface is hovered.
            IntPtr h = WindowFromPoint(point);

            bool isOverNoDropZone = false;

            // If the drag point is over the customizer dialog then don't update the drag point info since
            // that will indicate no drop over the customizer dialog.
            //
            if (this.Customizing && null != this.customizeDialog
                && this.customizeDialog.IsPointOverCustomizer(point) 
                && this.customizeDialog.IsCustomizeDialogHandle(h))
            {
                // Every exit through this overload with null tools and isOverNoDropZone true shows
                // no insertion point.
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            ControlUIElementBase controlUnderPoint = null;
            Point controlRelativeDragPoint = Point.Empty;

            // For the mini tool bar designer mode, check and see if the mouse is hovering over
            // any of the mini toolbars and if so set the isOverNoDropZone flag accordingly.
            // This limits repositioning of the tool within the mini toolbar so it 
            // always stays within the mini toolbar.
            //
            if ( null != this.miniToolbarDesigner )
            {
                // The window is walked up to a MiniToolbarWindow ancestor; hoveredArea is only the
                // control directly under the point.
                Control hoveredControl = Control.FromHandle( h );
                UltraToolbarsDockArea hoveredArea = hoveredControl as UltraToolbarsDockArea;

                MiniToolbarWindow miniWindow = null;
                if ( null != hoveredControl )
                {
                    miniWindow = hoveredControl as MiniToolbarWindow;
                    
                    // Get the MiniToolbarWindow by walking up the tree. For this to work, the
                    // hover control needs to be its direct or indirect child.
                    // 
                    while ( null == miniWindow && null != hoveredControl.Parent )
                    {
                        hoveredControl = hoveredControl.Parent;
                        miniWindow = hoveredControl as MiniToolbarWindow;
                    }
                }
                
                // In the mini toolbar designer the tool may only move inside a mini toolbar's dock
                // area; anywhere else is a no-drop point.
                if ( null == miniWindow || null == hoveredArea )
                {
                    this.UpdateToolDragPointInfo( point, null, null, false, false, true );
                    return;
                }

                Rectangle miniToolbarWindowScreenRect = hoveredArea.RectangleToScreen(
                    hoveredArea.ClientRectangle );
                if ( null == miniWindow || false == miniToolbarWindowScreenRect.Contains( point ) )
                {
                    this.UpdateToolDragPointInfo( point, null, null, false, false, true );
                    return;
                }
                
                // The rest we do below will set the no drop zone flag to the appropriate value.
                // 
                controlUnderPoint = hoveredArea.ControlElement;
                controlRelativeDragPoint = hoveredArea.PointToClient( point );
                // A tool not visible on toolbars may be hovered here but not dropped.
                isOverNoDropZone = toolBeingDragged.IsVisibleOnToolbars == false;
            }
            
            if ( null == controlUnderPoint )
            {
                // find the dock area under the specified point and convert the point to be relative to that 
                // control.
                for (int i = 0; i < 4; i++)
                {
                    if (this.dockAreas[i] != null && this.dockAreas[i].IsHandleCreated)
                    {
                        Rectangle rect = this.dockAreas[i].RectangleToScreen(this.dockAreas[i].ControlElement.Rect);

                        if (rect.Contains(point))
                        {
                            #region MRU support - test the popup windows

                            // Check that we're not on top of a popup window (e.g. the MRU of the
                            // application menu or the dock area of a BackStageViewControl) first
                            bool hoveringOverPopupWindow = false;

                            // A popup over a dock area (an application menu MRU or a backstage
                            // dock area) takes the point; breaking leaves controlUnderPoint null
                            // so the popup checks below handle it.
                            foreach (PopupControlBase item in this.PopupControls)
                            {
                                BackStageViewControl backstage = item as BackStageViewControl;
                                if (backstage != null && backstage.DockArea.Handle == h)
                                {
                                    hoveringOverPopupWindow = true;
                                    break;
                                }
                                else if (item != null && item.Handle == h)
                                {
                                    hoveringOverPopupWindow = true;
                                    break;
                                }
                            }

                            if (hoveringOverPopupWindow)
                                break;
                            #endregion //MRU support - test the popup windows

                            // The drag point info needs to account for if the tool can be shown on 
                            // toolbars.

                            #region Can the tool appear on the toolbars

                            if (this.toolBeingDragged.IsVisibleOnToolbars == false &&
                                this.toolBeingDragged.IsVisibleOnRibbonGroup == false)
                            {
                                isOverNoDropZone = true;
                            }
                            #endregion // Can the tool appear on the toolbars

                            UIElement element = this.dockAreas[i].ControlElement.ElementFromPoint(this.dockAreas[i].PointToClient(point));

                            if (element != null)
                            {
                                // Over the application menu button a drop is refused only when the
                                // customizer can affect the ribbon and the tool shows neither on
                                // menus nor toolbars.
                                if (element.GetAncestor(typeof(Infragistics.Win.UltraWinToolbars.ApplicationMenuButtonUIElementBase)) is Infragistics.Win.UltraWinToolbars.ApplicationMenuButtonUIElementBase)
                                {
                                    if (this.CanCustomizerAffectRibbon == false)
                                        isOverNoDropZone = false;
                                    else
                                        isOverNoDropZone = this.toolBeingDragged.IsVisibleOnMenus == false &&
                                            this.toolBeingDragged.IsVisibleOnToolbars == false;
                                }
                                else if (element.GetAncestor(typeof(PopupToolUIElement)) is PopupToolUIElement)
                                {
                                    // the quick tool is a popup so it doesn't appear on menus
                                    isOverNoDropZone = this.toolBeingDragged.IsVisibleOnMenus == false;
                                }
                                else if (element.GetAncestor(typeof(NavigationToolbar)) is NavigationToolbarUIElement)
                                {
                                    isOverNoDropZone = this.toolBeingDragged.IsVisibleOnToolbars == false;
                                }
                            }

                            controlUnderPoint = this.dockAreas[i].ControlElement;
                            controlRelativeDragPoint = this.dockAreas[i].PointToClient(point);
                            break;
                        }
                    }
                }
            }

            if (!isOverNoDropZone && controlUnderPoint != null)
            {
                UIElement element = controlUnderPoint.ElementFromPoint(controlRelativeDragPoint);

                // Hovering during the drag selects a ribbon tab or drops down the application menu
                // so the user can reach targets inside them.
                if (element != null && this.CanCustomizerAffectRibbon)
                {
                    RibbonTabItemUIElement ribbonTab = element.GetAncestor(typeof(RibbonTabItemUIElement)) as RibbonTabItemUIElement;

                    // when dragging over tabs, we'll temporarily select the tab
                    if (ribbonTab != null && ribbonTab.TabItem != this.Ribbon.DesignerAddTab)
                        this.Ribbon.SelectTabViaDesigner(ribbonTab.TabItem);

                    // We also should allow the app menu to be dropped down on when dragging.
                    ApplicationMenuButtonUIElementBase buttonElement = element.GetAncestor(typeof(ApplicationMenuButtonUIElementBase)) as ApplicationMenuButtonUIElementBase;
                    if (buttonElement != null &&
                        this.Ribbon.ApplicationMenu.IsOpen == false &&
                        this.CanCustomizerAffectRibbon)
                    {
                        this.CloseAllOpenToolbarSubmenus();
                        this.Ribbon.ApplicationMenu.MenuAgent.DropDown(buttonElement.Rect);
                    }
                }
            }

            // if the control is not found and there are some floating windows, check
            // the DockAreaForFloatingWindows
            if ( null == controlUnderPoint && null != this.floatingWindows )
            {
                // Floating toolbars are checked only when no docked area matched, by matching
                // either the window or its dock area handle.
                foreach( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
                {
                    if (floatingWindow.Handle == h || floatingWindow.DockArea.Handle == h)
                    {
                        Rectangle rect = floatingWindow.DockArea.RectangleToScreen(floatingWindow.DockArea.ControlElement.Rect);

                        if (rect.Contains(point))
                        {
                            // if the associated dock area is found, just remap the point
                            controlUnderPoint = floatingWindow.DockArea.ControlElement;
                            controlRelativeDragPoint = floatingWindow.DockArea.PointToClient(point);
                            break;
                        }
                    }
                }
            }

            #region Check PopupControls

            // if the control still isn't found, then check the popup controls.
            if (null == controlUnderPoint)
            {
                foreach (PopupControlBase popupControl in this.PopupControls)
                {
                    IntPtr handle = IntPtr.Zero;

                    if (popupControl != null)
                    {
                        // To handle dropping over an ApplicationMenu's controls, we need
                        // to make a special case here
                        if (popupControl is ApplicationMenuControl)
                        {
                            handle = popupControl.Handle;
                            if (handle != h)
                            {
                                // The dock area of the ApplicationMenu is the first Control
                                // in its Controls collection
                                handle = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).Handle;
                                if (handle != h)
                                    continue;

                                // if we're inside the ApplicationMenu, but the tool
                                // doesn't appear on toolbars, bail out
                                if (!this.toolBeingDragged.IsVisibleOnToolbars)
                                {
                                    isOverNoDropZone = true;
                                    break;
                                }

                                controlUnderPoint = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).ControlElement;
                                controlRelativeDragPoint = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).PointToClient(point);
                                break;
                            }
                        }
                        // In the case of the BackStageViewControl, the dock area control is not the first 
                        // control in its Controls collection, so we have to do this in a special case
                        else if (popupControl is BackStageViewControl)
                        {
                            BackStageViewControl backstage = popupControl as BackStageViewControl;
                            handle = backstage.DockArea.Handle;
                        }
                        else if (popupControl.Controls.Count > 0 && popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                        {
                            handle = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).Handle;
                        }
                        else
                        {
                            handle = popupControl.Handle;
                        }
                    }

                    // A null popup leaves handle as IntPtr.Zero, which matches only when no window
                    // was under the point.
                    if (handle == h)
                    {
                        // don't let this tool be displayed in the menu
                        if (this.toolBeingDragged.IsVisibleOnMenus == false)
                        {
                            isOverNoDropZone = true;
                            break;
                        }

                        if (!(popupControl is ApplicationMenuControl) &&
                            popupControl.Controls.Count > 0 &&
                            popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                        {
                            if (this.toolBeingDragged.IsVisibleOnToolbars == false)
                            {
                                isOverNoDropZone = true;
                                break;
                            }

                            // The popup control may actually contain a dock area (e.g. the MRU).
                            controlUnderPoint = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).ControlElement;
                            controlRelativeDragPoint = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)popupControl.Controls[0]).PointToClient(point);
                        }
                        // The backstage control contains a dock area
                        else if (popupControl is BackStageViewControl)
                        {
                            BackStageViewControl backstage = popupControl as BackStageViewControl;
                            UltraToolbarsDockArea dockArea = backstage.DockArea;

                            controlUnderPoint = dockArea.ControlElement;
                            controlRelativeDragPoint = dockArea.PointToClient(point);
                        }
                        else
                        {
                            controlUnderPoint = popupControl.ControlElement;
                            controlRelativeDragPoint = popupControl.PointToClient(point);
                        }
                        break;
                    }
                }
            }
            #endregion //Check PopupControls

            // if the control still isn't found, bail
            if (null == controlUnderPoint)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

			// now get the control element under the point
			UIElement hoveredUltraControl = controlUnderPoint.ElementFromPoint(controlRelativeDragPoint);

			// if nothing is hovered or the preview tool is hovered, bail
			if (hoveredUltraControl == null || hoveredUltraControl is QuickCustomizeToolUIElement || hoveredUltraControl.GetAncestor(typeof(QuickCustomizeToolUIElement)) != null)
			{
				this.UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

            ToolBase hoveredTool = null;
            IProvideToolCustomizeInfo hoveredPlaceholderTool = null;

			// check the context of the hovered element
			if (hoveredUltraControl.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
			{
				hoveredTool = hoveredUltraControl.GetContext() as ToolBase;
			}

			// or for a menu tool element
			if (hoveredUltraControl.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
			{
				hoveredTool = ((MenuItemBase)hoveredUltraControl.GetContext()).Tool;
			}

			// otherwise, search up the ultraControl hierarchy
			if (hoveredTool == null)
			{
				// With no direct context, ancestors are searched, tools first, then menu items.
				object context = hoveredUltraControl.GetContext( typeof( ToolBase ), true );

				if (context != null)
				{
					hoveredTool = context as ToolBase;
				}
				else
				{
					context = hoveredUltraControl.GetContext( typeof( MenuItemBase ), true );
					if ( context != null )
					{
						hoveredTool = ( (MenuItemBase)context ).Tool;
					}
				}
			}

			// We only want to change from the label tool of a task pane toolbar to its
			// NavigationMenuTool if it can actually be dragged.
			if (hoveredTool is TaskPaneToolbarLabelTool)
			{
				UltraTaskPaneToolbar ttm = ((TaskPaneToolbarLabelTool)hoveredTool).OwningTaskPaneToolbar;
				if (ttm != null &&
					ttm.AllowNavigationViaMenuResolved &&
					ttm.SettingsResolved.AllowCustomizeResolved)
				{
					hoveredTool = ttm.NavigationMenuTool;
					hoveredUltraControl = hoveredTool.UIElement;
					if (hoveredUltraControl == null)
					{
						this.UpdateToolDragPointInfo(point, null, null, false, false, true);
						return;
					}
				}
			}

			// If the ultraControl is a customize tool then we should
			// use its IProvideToolCustomizeInfo implementation.
			//
			if (hoveredTool == null)
				hoveredPlaceholderTool = hoveredUltraControl as IProvideToolCustomizeInfo;

			// Special tools are not drop targets, except task pane menu tools and new-tool
			// placeholders, which map to their virtual tool.
			if (hoveredTool != null && hoveredTool.IsSpecialTool == true && !
				(hoveredTool is TaskPaneToolbarMenuTool))
            {           
                // If we're over a VirtualTool == new tool place holder tool, map the drop point to it.
                // 
                if ( hoveredTool is Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool )
                {
                    Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool placeholderTool = (Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool)hoveredTool;
                    hoveredPlaceholderTool = placeholderTool.VirtualTool;
                    hoveredTool = null;
                }
                else
                {
                    this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                    return;
                }
            }

            // if the tool we are hovering over is null, don't show any insertion point marker.
            if (hoveredTool == null && hoveredPlaceholderTool == null)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            // If the current tool is the tool being dragged, just tell the UpdateToolDragPointInfo
            // method and bail out.
			if (hoveredTool == this.toolBeingDragged)
			{
                // Hovering over the dragged tool itself reports no insertion point.
                this.UpdateToolDragPointInfo( point, null, null, false, true, true );
                return;
            }

            // We can't modify the ControlElement of the tool because this could disrupt the
            // viewing & customizing of the toolsbar, so we're going to create a virtual tool.
            VirtualTool vtoolUnderPoint = null;

            if ( hoveredTool != null )
            {
                // A VirtualTool wraps the hovered tool so the insertion marker can be tracked
                // without changing the tool's element.
                vtoolUnderPoint = new VirtualTool( hoveredTool );           
            }
            else
            {
                vtoolUnderPoint = new VirtualTool( hoveredPlaceholderTool );
            }

			// if the tool is being moved to/within the ribbon group, make sure we can do so.
			//
			if (vtoolUnderPoint.OwnerIsRibbonGroup)
			{
				if (!this.toolBeingDragged.IsVisibleOnRibbonGroup || !this.CanCustomizerAffectRibbon)
				{
					// For ribbon groups and toolbars the hovered virtual tool is still reported,
					// but no insertion point; menu and non-customizable toolbar targets report
					// neither.
					this.UpdateToolDragPointInfo(point, vtoolUnderPoint, null, false, false, true);
					return;
				}
			}
            
			// if the tool is being moved to/within a vertical toolbar,
            // make sure it is valid to do so
            if (vtoolUnderPoint.OwnerIsToolbar &&
				vtoolUnderPoint.OwningToolbar.IsVertical &&
                !this.toolBeingDragged.IsVisibleOnVerticalToolbars)
            {
                this.UpdateToolDragPointInfo(point, vtoolUnderPoint, null, false, false, true);
                return;
			}
            
			if (vtoolUnderPoint.Owner is UltraToolbarBase)
			{
				if (!(this.toolBeingDragged.IsVisibleOnToolbar(vtoolUnderPoint.Owner as UltraToolbarBase)))
				{
					this.UpdateToolDragPointInfo(point, vtoolUnderPoint, null, false, false, true);
					return;
				}

			}

			if (vtoolUnderPoint.OwnerIsMenu)
			{
				if (!this.toolBeingDragged.IsVisibleOnMenu(vtoolUnderPoint.OwningMenu))
				{
                    this.UpdateToolDragPointInfo(point, null, null, false, false, true);
					return;
                }
            }

            // don't allow the tool to be dropped on this toolbar
            if (vtoolUnderPoint.OwnerIsToolbar &&
                !vtoolUnderPoint.OwningToolbar.AllowCustomizeResolved)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }
            
			// walk up the ultraControl hierarchy until we find a
			// toolbar, menu or ribbon group
			while (hoveredUltraControl != null &&
				!(hoveredUltraControl.Parent is ToolbarUIElement ||
				  hoveredUltraControl.Parent is RibbonGroupUIElement ||
				  hoveredUltraControl.Parent is MenuItemAreaUIElement))
				hoveredUltraControl = hoveredUltraControl.Parent;


			// if no element was found, bail
			if (hoveredUltraControl == null )
			{
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

            // assume the context element will be on the toolbar that insertion point will be at
            VirtualTool vtool = vtoolUnderPoint;

            bool leftMarkerTool = false;
            System.Drawing.Rectangle hoveredUltraControlRect = hoveredUltraControl.Rect;
            bool drawInsertionPointAtFarEnd = false;

            if (vtoolUnderPoint.IsTool)
            {
				// We look based on the orientation of the toolbar, as its possible to
				// drag a tool onto a toolbar of a different type.
				if (vtool.DrawInsertionPointVertically)
                {
                    // The tool's far half moves the marker to the next tool; with a tool spanning
                    // X 100 to 140, a point at X 121 is past the middle at 120.
                    leftMarkerTool = controlRelativeDragPoint.X > hoveredUltraControlRect.Left + hoveredUltraControlRect.Width / 2;
                }
                else
                {
                    leftMarkerTool = controlRelativeDragPoint.Y > hoveredUltraControlRect.Top + hoveredUltraControlRect.Height / 2;
                }

                if (leftMarkerTool)
                {
                    // The index of the element indicates the order (e.g. index of 4 comes after index of 3).
                    //
                    int indexOfElement = hoveredUltraControl.Parent.ChildElements.IndexOf(hoveredUltraControl);
                    UIElementsCollection children = hoveredUltraControl.Parent.ChildElements;
                    UIElement nextElement = null;
                    ToolBase nextElementTool = null;

                    // get the uielement that will be the next tool in the order
                    if (indexOfElement + 1 < children.Count)
                    {
                        nextElement = children[indexOfElement + 1];

                        // if this element is the quick customize tool, skip it
                        if (nextElement.GetType() != typeof(Infragistics.Win.UltraWinToolbars.QuickCustomizeToolUIElement))
                        {
                            if (nextElement.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
                            {
                                nextElementTool = nextElement.GetContext() as ToolBase;
                            }

                            // or for a menu tool element
                            if (nextElement.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
                            {
                                nextElementTool = ((MenuItemBase)nextElement.GetContext()).Tool;
                            }
                        }
                    }

                    if (nextElementTool != null)
                    {
                        // if the next element is another tool, use it as the current marker
                        vtool = new VirtualTool(nextElementTool);
                    }
                    else
                    {
                        // otherwise, the marker will be drawn at the far end of the tool at the end of the toolbar
						drawInsertionPointAtFarEnd = true;
                    }
                }
            }

            // Tools can't be dropped on a toolbar that belongs to a task pane toolbar.
            //
            if (vtoolUnderPoint != null && 
                vtoolUnderPoint.OwnerIsToolbar && 
                vtoolUnderPoint.OwningToolbar.OwningTaskPaneToolbar != null)
            {
                // Task pane toolbars accept no drops, but the marker data is still passed on so
                // the no-drop state can be shown.
                isOverNoDropZone = true;
            }

			// Call the UpdateToolDragPointInfo with the info that has been gathered.
            this.UpdateToolDragPointInfo( point, vtoolUnderPoint, vtool, drawInsertionPointAtFarEnd, false, isOverNoDropZone );
		}

        private void UpdateToolDragPointInfo(System.Drawing.Point dragPoint, VirtualTool vtoolUnderPoint, VirtualTool vtoolContainingInsertionPoint,
            bool drawInsertionPointAtFarEnd, bool isOverToolBeingDragged, bool isOverNoDropZone)
        {
            // The previous values are read before overwriting so the old and new marker owners can
            // be repainted.
            VirtualTool prevVToolContainingInsertionPoint = this.ToolDragPointInfo.VToolContainingInsertionPoint;
            bool prevDrawInsertionPointAtFarEnd = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;

            this.ToolDragPointInfo.DragPoint = dragPoint;
            this.ToolDragPointInfo.VToolUnderDragPoint = vtoolUnderPoint;
            this.ToolDragPointInfo.VToolContainingInsertionPoint = vtoolContainingInsertionPoint;
            this.ToolDragPointInfo.DrawInsertionPointAtFarEnd = drawInsertionPointAtFarEnd;
            this.ToolDragPointInfo.IsOverToolBeingDragged = isOverToolBeingDragged;
            this.ToolDragPointInfo.IsOverNoDropZone = isOverNoDropZone;

            // Whenever any of these changes, the insertion point or the no-drop zone has to be redrawn.
            // Since the elements that make up the insertion point/no-drop zone may already have been
            // removed, we invalidate the parent of the element containing the insertion point.
            // 
            // ----------------------------------------------------------------------------------------
            if ( this.ToolDragPointInfo.VToolContainingInsertionPoint != prevVToolContainingInsertionPoint )
            {
                // Parents are invalidated rather than the elements because the marker elements may
                // already be gone.
                if ( null != prevVToolContainingInsertionPoint && null != prevVToolContainingInsertionPoint.UIElement )
                    prevVToolContainingInsertionPoint.UIElement.Parent.Invalidate( );

                if ( null != this.ToolDragPointInfo.VToolContainingInsertionPoint &&
                     null != this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement )
                    this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate( );
            }
            else if ( this.ToolDragPointInfo.DrawInsertionPointAtFarEnd != prevDrawInsertionPointAtFarEnd &&
                null != this.ToolDragPointInfo.VToolContainingInsertionPoint && 
                null != this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement )
            {
                this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate( );
            }
            // ----------------------------------------------------------------------------------------
        }

        #endregion Methods
    }
}
