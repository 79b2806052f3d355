using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager

    // This class is used to manage the toolbars and menus for a form. It shows all
    // toolbars that are visible and floating on the form, keeps track of which
    // menus are merged on an MDI form, and provides customization capabilities.
    //
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
        IUltraLicensedComponent,
        ISupportInitialize,
        IToolsCollectionOwner,
        IExtenderProvider,
        IMessageFilter,
        IImageListProvider,
        IPopupItemProvider,
        IToolbarsManager,
        ICodeDomSerializableEX,
        ICodeDomSerializable,
        IValidatorClient,
        System.Configuration.IPersistComponentSettings,
        IHandleUserPreferenceChanged

    {
        #region Base class overrides

        protected override void Dispose(bool disposing)
        {
			if (disposing)
			{
                // Disposing of UltraToolbarsManager should also save it's settings so if someone
                // retrieved back the settings it would have up-to-date toolbars customization info.
                //
                if (this.saveSettings)
                    this.SaveComponentSettings();

				// Mark the manager being disposed.
                //
                this.isDisposing = true;

                // Notify the tools so they can un-hook from any events they may be listening for.
                // 
                if (null != this.tools && this.tools.Count > 0)
                {
                    // Call OnToolbarsManagerDisposing so the tools can clean them selves up.
                    //
                    foreach (ToolBase tool in this.tools)
                    {
                        tool.OnToolbarManagerDisposing();

                        // In case of tool multiple copies instances (per toolbar), also notify those.
                        //
                        foreach (ToolBase toolInstance in tool.SharedProps.ToolInstances)
                            toolInstance.OnToolbarManagerDisposing();
                    }
                }

                if (null != this.quickToolCustomizer)
                {
                    this.quickToolCustomizer.Dispose();
                    this.quickToolCustomizer = null;
                }

                this.DropdownCloseupManager.Dispose();

                if (null != this.floatingToolbarFadeTimer)
                {
                    this.floatingToolbarFadeTimer.Enabled = false;
                    this.floatingToolbarFadeTimer.Tick -= new EventHandler(this.OnFloatingToolbarFadeTimer);
                    this.floatingToolbarFadeTimer.Dispose();
                    this.floatingToolbarFadeTimer = null;
                }

                // Clearing the non-managed MDI child before removing filters and subclassers
                // releases it while those hooks are still in place.
                this.SetNonManagedActiveMdiChildForm(null);

                // We have to remove message filter when we are being destroyed.
                //
                this.RemoveMessageFilter();

                try
                {
                    // Assert for unmanaged code permissions.
                    //
                    System.Security.Permissions.SecurityPermission perm = new System.Security.Permissions.SecurityPermission(
                        System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                    // Assert runs only when allowed; if partial trust makes the subclasser
                    // deactivation throw, the exception is swallowed so disposal continues.
                    if (Utilities.CanAssert)
                        perm.Assert();

                    // Deactivate the mdi sub classers.
                    //
                    this.DeactivateMdiSubClassers();

                    this.DeactivateFormSubClasser(true);

                    // Revert the assert.
                    //
                    System.Security.CodeAccessPermission.RevertAssert();
                }
                catch (Exception)
                {
                    // Silently ignore the exception in case we do not have full trust.
                }

                // Failures unhooking user preference change notification are ignored so the rest
                // of disposal still runs.
                try
                {
                    DisposeUserPrefChanged();
                }
                catch { }

                // Remove ContextMenu popup event handlers.
                //
                if (null != this.contextMenuUltras)
                {    
                    foreach (System.Collections.DictionaryEntry entry in this.contextMenuUltras)
                    {
                        ContextMenuUltraData data = entry.Value as ContextMenuUltraData;
                        // Each context menu is unhooked from the popup handler before being
                        // disposed; entries with no data or no menu are skipped.
                        if (null != data && null != data.Menu)
                        {
                            data.Menu.Opening -= new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
                            data.Menu.Dispose();
                        }
                    }

                    this.contextMenuUltras.Clear();
                    this.contextMenuUltras = null;
                }

                if (null != this.toolbarListMenuAgent)
                {
                    this.toolbarListMenuAgent.Dispose();
                    this.toolbarListMenuAgent = null;
                }

                // Clear the cached bitmaps. This will cause the cached bitmaps to
                // unhook from the ImageList if there were any hooked.
                //
                this.ClearBitmapCache(true);

				if ( null != this.textEditor )
				{
					this.UnhookEditorEvents( this.textEditor );
					this.textEditor.Dispose( );
					this.textEditor = null;
				}

                if (null != this.editorWithCombo)
                {
                    this.UnhookEditorEvents(this.editorWithCombo);
                    this.editorWithCombo.Dispose();
                    this.editorWithCombo = null;
                }

                if (null != this.fontEditor)
                {
                    this.UnhookEditorEvents(this.fontEditor);
                    this.fontEditor.Dispose();
                    this.fontEditor = null;
                }

                if (null != this.toolTip)
                {
                    this.toolTip.Dispose();
                    this.toolTip = null;
                }

                if (null != this.toolTipDisplayModeDelayTimer)
                {
                    this.toolTipDisplayModeDelayTimer.Enabled = false;
                    this.toolTipDisplayModeDelayTimer.Tick -= new EventHandler(this.ToolTipDisplayModeDelayTimerExpired);
                    this.toolTipDisplayModeDelayTimer.Dispose();
                    this.toolTipDisplayModeDelayTimer = null;
                }

                // If the form or begin/end init host components are hooked, unhook them.
                //
                this.UnhookFormEvents();
                this.UnhookDesignerEvents();
                this.UnhookEndInitForm();
                this.UnhookEndInitUserControl();

                if (null != this.dockWithinContainer)
                {
                    this.UnregisterDockWithinContainer();

                    this.dockWithinContainer = null;
                }

                // Destroy the floation windows and pager controls.
                //
                this.DestroyFloatingWindows();
                this.DestroyToolbarPagerControls();

                // Dispose the cursors that we may have created when overriding the default cursor.
                //
                if (this.customizeToolCopyCursor != null)
                {
                    this.customizeToolCopyCursor.Dispose();
                    this.customizeToolCopyCursor = null;
                }
                if (this.customizeToolMoveCursor != null)
                {
                    this.customizeToolMoveCursor.Dispose();
                    this.customizeToolMoveCursor = null;
                }
                if (this.customizeToolNoDropCursor != null)
                {
                    this.customizeToolNoDropCursor.Dispose();
                    this.customizeToolNoDropCursor = null;
                }
                if (this.customizeToolResizeCursorEW != null)
                {
                    this.customizeToolResizeCursorEW.Dispose();
                    this.customizeToolResizeCursorEW = null;
                }
                if (this.customizeToolResizeCursorNS != null)
                {
                    this.customizeToolResizeCursorNS.Dispose();
                    this.customizeToolResizeCursorNS = null;
                }

                if (this.systemMenuImage != null)
                {
                    this.systemMenuImage.Dispose();
                    this.systemMenuImage = null;
                }
                if (this.systemMenuImageStream != null)
                {
                    this.systemMenuImageStream.Close();
                    this.systemMenuImageStream = null;
                }

                // Unhook the transaction events.
                //
                if (this.designerHostTransactionCloseHooked)
                {
                    IDesignerHost designerHost = this.DesignerHost;
                    if (designerHost != null)
                    {
                        designerHost.TransactionClosing -= new DesignerTransactionCloseEventHandler(this.OnDesignerHostTransactionClosing);
                        designerHost.TransactionClosed -= new DesignerTransactionCloseEventHandler(this.OnDesignerHostTransactionClose);
                    }
                }

                XPThemes.ThemeChanged -= new EventHandler(this.OnThemeChanged);

                Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(this.OnOffice2007ColorSchemeChanged);
                Infragistics.Win.WindowsVistaColorTable.ColorSchemeChanged -= new EventHandler(this.OnOffice2007ColorSchemeChanged);

                if (null != this.menuExpandButton2003)
                {
                    this.menuExpandButton2003.Dispose();
                    this.menuExpandButton2003 = null;
                }

                // Clean up the mdi child manager references.
                //
                if (this.IsMdiMerged && !this.MdiMergeable)
                {
                    if (null != this.ActiveMdiChildManager)
                        this.ActiveMdiChildManager = null;
                    else if (null != this.MdiParentManagerInternal)
                        this.MdiParentManagerInternal = null;
                }

                this.ClearTopLeftCornerRegionCache();

                // Unhook the event handlers from the tabbed MDI manager.
                //
                if (null != this.tabbedMdiManager)
                {
                    this.tabbedMdiManager.EnabledChanging -= new EventHandler(this.OnTabbedMdiManagerEnabledChanging);
                    this.tabbedMdiManager.EnabledChanged -= new EventHandler(this.OnTabbedMdiManagerEnabledChanged);
                    this.tabbedMdiManager = null;
                }

                if (null != this.captionSystemMenuImage)
                {
                    this.captionSystemMenuImage.Dispose();
                    this.captionSystemMenuImage = null;
                }

                if (null != this.captionSystemMenuStream)
                {
                    this.captionSystemMenuStream.Close();
                    this.captionSystemMenuStream = null;
                }

                // When we are done disposing, close the stream that was allocated for the restore
                // points.
                //
                if (null != this.restorePointStream)
                {
                    this.restorePointStream.Close();
                    this.restorePointStream.Dispose();
                    this.restorePointStream = null;
                }

                // If we are using native minimized caption for a ribbon, unhook from the user
                // preference changed event.
                // 
                if (null != this.ribbon)
                    this.ribbon.Metrics.UnhookUserPreferenceChanged();

				// isDisposed is set only after all resources above are released, so code checking
				// it during teardown still sees a live manager.
				this.isDisposed = true;

				// The custom message hook is removed on both the disposing and finalizer paths.
				this.RemoveHook( );
			}
			else
			{
                // Remove custom message hook regardless even when not disposing.
                //
                this.RemoveHook();
			}

			base.Dispose( disposing );

            // The Disposed event is raised only after the base dispose has finished, and only on
            // the disposing path.
            if (disposing)
            {
                EventHandler disposedHandler = (EventHandler)this.Events[EVENT_DISPOSED];
                if (null != disposedHandler)
                    disposedHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called after a batch of PropertyChanged notifications have been sent for the Source. 
        /// This method can also be called using the BeginUpdate/EndUpdate methods.
        /// </summary>
        /// <param name="invalidate">True to dirty any metrics and reposition any child elements.</param>
        public override void EndUpdate( bool invalidate )
        {
            base.EndUpdate(invalidate);

            if (invalidate)
            {
                // Also need to dirty the ribbon metrics when something has changed
                //
                if (null != this.ribbon)
                    this.ribbon.DirtyAllMetrics();

                // Child elements are dirtied after the ribbon metrics so repositioning uses fresh
                // metrics.
                this.DirtyChildElements();
			}

            // End the update on the dock areas as well.
            // 
            if ( null != this.dockAreas )
            {
                foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
                {
                    if ( null != dockArea )
                        dockArea.EndUpdate( invalidate );
                }
            }
        }

        /// <summary>
        /// Methods used to invalidate (forces a redraw of) the controls along with
        /// all its embeded controls
        /// </summary>
        protected override void InvalidateControls()
        {
            // Without a dock container there are no dock areas to invalidate.
            if ( null == this.dockWithinContainer )
                return;

            // Invalidte all the dock areas regardless of their Visible property.
            // The dock areas might become visible after this call is made.
            //
            for (int i = 0; i < 4; i++)
            {
                if (this.dockAreas[i] != null)
                {
                    this.dockAreas[i].Invalidate();
                }
            }

			// Be sure to invalidate the floating windows also.
			//
			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
				{
					floatingWindow.DockArea.Invalidate( );
				}
			}

            // Repaint the toolbar pager controls.
            //
            if ( null != this.toolbarPagerControlsList )
            {
                foreach ( Infragistics.Win.Pager.UltraPagerContentControl pagerControl in this.toolbarPagerControlsList.Values )
                    pagerControl.Invalidate( );
            }
        }

        #endregion // Base class overrides

        #region Event Firing Overrides

        /// <summary>
        /// Overrides event firing base on current interaction settings
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            // this event is disabled on the toolbars manager
            if (!this.EventManager.CanFireEvent(ToolbarEventIds.MouseEnterElement))
                return;

            // The in-progress count brackets the base call so that nested raises of this event can
            // be detected; every increment is matched by exactly one decrement, whether the base
            // call returns or throws.
            this.EventManager.IncrementInProgress(ToolbarEventIds.MouseEnterElement);

            try
            {

                base.OnMouseEnterElement(e);
            }
            catch (System.Exception)
            {
                // Decrement before rethrowing so a failing handler does not leave the counter
                // raised, which would otherwise keep the event marked as in progress.
                this.EventManager.DecrementInProgress(ToolbarEventIds.MouseEnterElement);
                throw;
            }

            this.EventManager.DecrementInProgress(ToolbarEventIds.MouseEnterElement);

        }

        /// <summary>
        /// Overrides event firing base on current interaction settings
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            // this event is disabled on the toolbars manager
            if (!this.EventManager.CanFireEvent(ToolbarEventIds.MouseLeaveElement))
                return;

            // Same bracketing as the mouse-enter override: the counter must be balanced on both
            // the normal and the exception path.
            this.EventManager.IncrementInProgress(ToolbarEventIds.MouseLeaveElement);

            try
            {

                base.OnMouseLeaveElement(e);
            }
            catch (System.Exception)
            {
                // Decrement before rethrowing so the counter stays balanced when a handler throws.
                this.EventManager.DecrementInProgress(ToolbarEventIds.MouseLeaveElement);
                throw;
            }

            this.EventManager.DecrementInProgress(ToolbarEventIds.MouseLeaveElement);

        }

        /// <summary>
        /// Overridden. Called when property on an object contained in this collection
        /// has changed.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if ( e.ChangeInfo.Source == this )
			{
				// If manager's some property has changed, also notify the ribbon.
				//
				if ( null != this.ribbon )
					this.ribbon.ProcessManagerPropertyChange( e.ChangeInfo );

				if ( e.ChangeInfo.PropId is PropertyIds )
				{
					// The sequence number wraps back to 1 instead of overflowing, and never
					// becomes 0 after the first change; for example, at int.MaxValue - 1 the next
					// change sets it to 1. Anything comparing against a cached sequence only needs
					// to detect inequality.
					if ( this.settingsSequence < int.MaxValue - 1 )
						this.settingsSequence++;
					else
						this.settingsSequence = 1;

					// Only these property ids drive re-rendering here; ids not listed still bump
					// the sequence and still reach the base notification below.
					switch ((PropertyIds)e.ChangeInfo.PropId)
					{
						case PropertyIds.Appearance:
						case PropertyIds.Style:
						case PropertyIds.UIElementStyle:
						case PropertyIds.Enabled:
						case PropertyIds.GrabHandleStyle:
						case PropertyIds.DockAreaAppearance:
						case PropertyIds.ImageSizeSmall:
						case PropertyIds.ImageSizeLarge:
						case PropertyIds.UseLargeImagesOnMenu:
						case PropertyIds.UseLargeImagesOnToolbar:
						case PropertyIds.ShowMenuShadows:
						case PropertyIds.MenuAnimationStyle:
						case PropertyIds.ShowShortcutsInToolTips:

							// Dirty all the appearance proxies.
							//
							StyleUtils.DirtyCachedPropertyVals(this);

							// Exit edit mode whenever needed.
							//
							this.ForceExitEditMode( );

							this.DirtyChildElements();

							// Notify the sibling managers of the preferred view style changed so they
							// synchronize their rendering with this manager.
							//
							this.RefreshPreferredViewStyleOnSiblingComponents();
	                        
							break;

						case PropertyIds.AutoMergeFloatingTabGroups:
						case PropertyIds.ShowQuickCustomizeButton:
						case PropertyIds.LockToolbars:
						case PropertyIds.ShowToolTips:
							this.DirtyChildElements();
							break;

						case PropertyIds.UseAppStyling:
						case PropertyIds.AlwaysShowFullMenus:
							StyleUtils.DirtyCachedPropertyVals( this );
							break;

						case PropertyIds.Office2007UICompatibility:
							// While initializing, the ribbon, popups and form border are left
							// alone; this block runs only for changes made after initialization.
							if ( !this.Initializing )
							{
								this.ResetCachedResolvedStyle();

								// Dirty the ribbon's metrics.
								//
								this.Ribbon.Metrics.Dirty(Infragistics.Win.UltraWinToolbars.Ribbon.RibbonMetricsFlags.AllMetrics);

								this.ForceExitEditMode();

								// Close all the popups.
								//
								this.PopupManager.CloseAllPopups( );

								this.DirtyChildElements();

								// Synchronize the form's border style.
								//
								this.SynchronizeFormBorderStyle( false );

								this.RefreshPreferredViewStyleOnSiblingComponents();
							}

							break;
					}
				}
				else if ( e.ChangeInfo.PropId is UltraControlPropIds )
				{
					// Any base control property change dirties the child elements before the
					// theme-specific handling below.
					this.DirtyChildElements( );

					switch ((UltraControlPropIds)e.ChangeInfo.PropId)
					{
						// Synchronize the appearance of the form if the use OS themes has changed.
						//
						case UltraControlPropIds.UseOsThemes:
						case UltraControlPropIds.SupportThemes:
							this.SynchronizeToolbarFormBorderStyle();
							break;
					}
				}
			}

			if ( this.IsDesignMode )
			{
				// In design mode, a change triggered by the selected tab or active content tool
				// returns early and is not passed to the base notification.
				PropChangeInfo trigger = e.ChangeInfo.FindTrigger( null );
				if ( trigger.PropId is PropertyIds )
				{
					switch ( (PropertyIds)trigger.PropId )
					{
						// Selected tab or active tool changed, just return.
						//
						case PropertyIds.SelectedTab:
						case PropertyIds.ActiveContentTool:
							return;
					}
				}
			}

			base.OnPropertyChanged (e);
        }

        #endregion // Event Firing Overrides

        #region Site

        /// <summary>
        /// Gets or sets the <see cref="ISite"/> associated with the <see cref="UltraToolbarsManager"/>.
        /// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// Unhook the designer events from the previously hooked designer host.
				//
				if ( null == value )
				{
					this.UnhookDesignerEvents( );
					this.UnregisterDockWithinContainer( );
				}
				
				base.Site = value;
				
				if ( null != value && value.DesignMode )
				{
					IDesignerHost designerHost = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
					// Only when a manager is added to an already loaded designer; during load,
					// initialization handles the setup.
					if ( null != designerHost && !designerHost.Loading )
					{
						if ( null != designerHost.Container && designerHost.Container.Components.Count > 0 )
						{
							System.Windows.Forms.ContainerControl topmostContainer = designerHost.Container.Components[0] as System.Windows.Forms.ContainerControl;

							if ( null != topmostContainer )
							{
								// We use BeginInvoke so that when this gets called by Form's Begin/End Init
								// all the child controls get loaded/initialized.
								//
								onManagerAddedAfterLoadCallPending = true;
                                topmostContainer.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.OnManagerAddedAfterLoad));
							}
						}
					}
				}
			}
		}
        #endregion // Site

        #region Visible

		/// <summary>
		/// Gets ot sets whether the manager is visible. Floating toolbars' visibility is dependent
		/// on this setting as well.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_MouseHookEventArgs_P_Visible" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public override bool Visible
		{ 
			get
			{
				return base.Visible;
			}
			set
			{
				// Setting the same value does nothing, so the border is synchronized only on a
				// real change.
				if ( value != this.Visible )
				{
					base.Visible = value;

					// Pass in false for invalidate so we don't have to invalidate the controls.
					//
					this.SynchronizeFormBorderStyle( false );
				}
			}
		}

        #endregion // Visible

		#region ActiveMdiChildManager

		/// <summary>
		/// Used to reference the manager of the active MDI child form
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraToolbarsManager ActiveMdiChildManager
		{
			get
			{
				return this.activeMdiChildManager;
			}

			set
			{
				// A manager cannot be its own child, and neither this manager nor the child may be
				// mergeable; each case throws before any state changes.
				if ( value == this )
					throw new System.InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_119") );

				if ( this.mdiMergeable )
					throw new System.InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_118") );

				if ( null != value && value.MdiMergeable )
					throw new System.InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_118") ); // "Child manager can not already be mergeable."

				// Freeze screen updates while the MDI child form's toolbars are merged.
				// 
				this.SetRedraw( false );
				try
				{
					UltraToolbarsManager oldMdiChildManager = this.activeMdiChildManager;

					// The ribbon's visibility is captured before merging; if the merge hides the
					// child's ribbon, the child's border and dock areas must be restored below.
					bool doneWithMdiMerge = null != value && value.HasRibbon && value.Ribbon.VisibleResolved;
					this.InternalSetActiveMdiChildManager( value, false );

					// value is non-null here because doneWithMdiMerge is only true when value is
					// non-null.
					if ( doneWithMdiMerge && !value.Ribbon.VisibleResolved )
					{
						// Pass in false for invalidate so we don't have to invalidate the controls.
						//
						value.SynchronizeFormBorderStyle( false );

						// Re-dirty dock areas' metrics to reposition the dock area at the top where it was.
						//
						for ( int i = 0; i < 4; i++ )
						{
							if ( null != value.dockAreas[i] )
								value.dockAreas[i].RefreshDockAreaSize( );
						}
					}

					if ( null != oldMdiChildManager )
					{
						// The old child is unlinked only when it still points to this manager as
						// its parent, so a child already claimed by another parent keeps that
						// link.
						if ( this == oldMdiChildManager.MdiParentManagerInternal )
						{
							oldMdiChildManager.InternalSetMdiParentManager( null );
						}

						oldMdiChildManager.DirtyAllElements( );
					}
				}
				finally
				{
					// Redraw is re-enabled in finally so that a throw during the merge does not
					// leave the form frozen.
					this.SetRedraw( true );
				}
			}
		}
		#endregion // ActiveMdiChildManager

        #region ActiveTool

        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
		public ToolBase ActiveTool
        {
            get
            {
                // A merged child returns its own active tool when that tool lives in this
                // manager's control; otherwise a merged child defers to its parent's active tool.
                if ( null != this.activeTool && null != this.MdiParentManagerInternal &&
                    this.activeTool.ToolbarsManagerInControl == this)
                    return this.activeTool;

                if (null != this.MdiParentManagerInternal && this.IsMdiMerged)
                    return this.MdiParentManagerInternal.ActiveTool;

                return this.activeTool;
            }
            set
            {
                // A merged child forwards activation to its parent, so the active tool is stored
                // only on the parent.
                if (null != this.MdiParentManagerInternal && this.IsMdiMerged)
                {
                    this.MdiParentManagerInternal.ActiveTool = value;
                    return;
                }

                if (this.activeTool != value)
                {
					// If the specified tool is not null then we need to make sure that the tool
					// we are activating does belong to this toolbars manager else we need to throw
					// an exception. Also it doesn't make sense to make root tools active, so
					// we need to throw an exception in that case.
					//
					if ( null != value )
					{
						// Activating an attached child tool activates its parent tool of this
						// manager instead, through the property again so the same checks apply.
						if ( null != value.AttachedParentTool && value.AttachedParentTool.ToolbarsManager == this )
						{
							this.ActiveTool = value.AttachedParentTool;
							return;
						}

						if ( value.ToolbarsManager != this )
							throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_96" ) );

						// Root tools and tools without instance properties or a UI element are
						// rejected, since only a placed instance can be active.
						if ( value.IsRootTool || null == value.InstanceProps )
							throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_114" ) );

						if ( null == value.UIElement )
							throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_50" ) );

                        // Capture is kept only when the new tool belongs to the owner (ribbon
                        // group or toolbar) that currently holds it; otherwise it is cleared.
                        if ( value.OwnerIsRibbonGroup )
                        {
							if ( value.OwningRibbonGroup != this.toolOwnerWithCapture )
								this.toolOwnerWithCapture = null;
						}
						else
						{
							if ( value.OwningToolbarInternal != this.toolOwnerWithCapture )
								this.toolOwnerWithCapture = null;
						}
					}

                    this.InternalSetActiveTool( value, null != value, true );
                }
            }
        }

        #endregion // ActiveTool

        #region AlwaysShowFullMenus (obsolete)

		/// <summary>
		/// Obsolete. Use the <see cref="AlwaysShowMenusExpanded"/> property instead.
		/// </summary>
		/// <seealso cref="AlwaysShowMenusExpanded"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete("The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false) ]
		public bool AlwaysShowFullMenus
		{
			get
			{
				return DefaultableBoolean.True == this.alwaysShowMenusExpanded;
			}
			set
			{
				if ( value )
					this.AlwaysShowMenusExpanded = DefaultableBoolean.True;
				else
					this.AlwaysShowMenusExpanded = DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AlwaysShowFullMenus"/> property value should be serialized.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never) ]
		[ Obsolete("The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false) ]
		protected bool ShouldSerializeAlwaysShowFullMenus( )
		{
			return this.ShouldSerializeAlwaysShowMenusExpanded( );
		}

		/// <summary>
		/// Resets the <see cref="AlwaysShowFullMenus"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete("The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false) ]
		public void ResetAlwaysShowFullMenus( )
		{
			this.ResetAlwaysShowMenusExpanded( );
		}

		#endregion // AlwaysShowFullMenus (obsolete)

		#region AlwaysShowMenusExpanded

		/// <summary>
		/// Specifies whether menus are always shown expanded.
		/// </summary>
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute2( "LD_UltraToolbarsManager_P_AlwaysShowMenusExpanded" ) ]
		public DefaultableBoolean AlwaysShowMenusExpanded
		{
			get
			{
				return this.alwaysShowMenusExpanded;
			}
			set
			{
				if ( value != this.alwaysShowMenusExpanded )
				{
					this.alwaysShowMenusExpanded = value;
					// The change is reported under the AlwaysShowFullMenus id, not a separate id
					// for this property.
					this.NotifyPropChange( PropertyIds.AlwaysShowFullMenus );
				}
			}
		}

		/// <summary>
		/// Returns true if the AlwaysShowMenusExpanded property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAlwaysShowMenusExpanded( )
		{
			return DefaultableBoolean.Default != this.alwaysShowMenusExpanded;
		}

		/// <summary>
		/// Resets the AlwaysShowMenusExpanded property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlwaysShowMenusExpanded( )
		{
			this.AlwaysShowMenusExpanded = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resolved value of the <see cref="AlwaysShowMenusExpanded"/> property.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AlwaysShowMenusExpandedResolved
		{
			get
			{
				object val;
				// The resolved value is cached; a Default setting resolves to False. The cache is
				// dirtied when the appearance-related properties change.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.AlwaysShowMenusExpanded, out val ) )
					val = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.AlwaysShowMenusExpanded,
						this.alwaysShowMenusExpanded, DefaultableBoolean.Default, DefaultableBoolean.False );

				return DefaultableBoolean.True == (DefaultableBoolean)val;
			}
		}

        #endregion // AlwaysShowMenusExpanded

		#region Appearance

		/// <summary>
		/// Property: object containing display properties for the UltraToolbarsManager
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Appearance")]
        [ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();

                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-pointed at this manager's Appearances collection on every get,
				// so an appearance that refers to a shared entry resolves against the current
				// collection.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this);

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// Assignment proceeds when there is no holder, the holder has no appearance, or
				// the value differs, so assigning an appearance again to an empty holder still
				// raises a change notification.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();

                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this);

					this.appearanceHolder.Appearance = value;
					NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance is assigned to this object
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				if (this.appearanceHolder != null)
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance)
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the Appearance to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				NotifyPropChange(PropertyIds.Appearance);
			}
		}

		#endregion	// Appearance

		#region Appearances
		/// <summary>
		/// Returns a collection of appearance objects that may be referenced
		/// from various toolbar objects.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Appearances")]
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					this.appearances = new AppearancesCollection(this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
			set
			{
				// The change handler is moved from the old collection to the new one, so a
				// replaced collection no longer raises notifications here.
				if ( value != this.appearances )
				{
					if ( this.appearances != null )
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.appearances = value;

					if ( this.appearances != null )
						this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearances property should be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Resets the Appearances to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		#endregion	// Appearances
		
        #region AutoGenerateKeyTips
		
        /// <summary>
		/// Specifies if automatically generates key tips for tools.
		/// </summary>
		/// <seealso cref="AutoGenerateKeyTipsResolved"/>
		[ LocalizedCategoryAttribute2("LC_Behavior") ]
		[ LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_AutoGenerateKeyTips") ]
		public bool AutoGenerateKeyTips
		{
			get
			{
				return this.autoGenerateKeyTips;
			}
			set
			{
				if ( this.autoGenerateKeyTips != value )
				{
					this.autoGenerateKeyTips = value;
					this.NotifyPropChange( PropertyIds.AutoGenerateKeyTips );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoGenerateKeyTips property should be serialized
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAutoGenerateKeyTips()
		{
			// The default is true, so only false is serialized; Reset restores true.
			return !this.autoGenerateKeyTips;
		}

		/// <summary>
		/// Resets the AutoGenerateKeyTips property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAutoGenerateKeyTips()
		{
			this.AutoGenerateKeyTips = true;
		}

		/// <summary>
		/// Resolved value of the <see cref="AutoGenerateKeyTips"/> by resolving the defaults.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AutoGenerateKeyTipsResolved
		{
			get
			{
                // Office 2007 resolution forces key tips on whatever AutoGenerateKeyTips holds.
                if ( this.EnforceOffice2007Resolution )
                    return true;

				return this.AutoGenerateKeyTips;
			}
		}

		#endregion // AutoGenerateKeyTips

        #region DesignerFlags

        /// <summary>
        /// Flags used by the designer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [ Browsable( false ) ]
		public int DesignerFlags
        {
            get { return this.designerFlags; }
            set { this.designerFlags = value; }
        }

        #endregion // DesignerFlags

        #region DockAreaAppearance

        /// <summary>
		/// Property: Returns the DockArea’s appearance object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_DockAreaAppearance")]
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public AppearanceBase DockAreaAppearance
		{
			get
			{
				if (this.dockAreaAppearanceHolder == null)
				{
					this.dockAreaAppearanceHolder = new AppearanceHolder();

                    this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);

				return this.dockAreaAppearanceHolder.Appearance;
			}

			set
			{
				if (this.dockAreaAppearanceHolder == null || !this.dockAreaAppearanceHolder.HasAppearance ||
					value != this.dockAreaAppearanceHolder.Appearance)
				{
					if (this.dockAreaAppearanceHolder == null)
					{
						this.dockAreaAppearanceHolder = new AppearanceHolder();

                        this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);

					this.dockAreaAppearanceHolder.Appearance = value;
					NotifyPropChange(PropertyIds.DockAreaAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a DockAreaAppearance is assigned to this object
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDockAreaAppearance
		{
			get
			{
				if (this.dockAreaAppearanceHolder != null)
					return this.dockAreaAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if the DockAreaAppearance property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDockAreaAppearance()
		{
			if (this.HasDockAreaAppearance)
				return this.dockAreaAppearanceHolder.ShouldSerialize();

			return false;
		}

        #endregion // DockAreaAppearance

    } // end of class UltraToolbarsManager
    #endregion // UltraToolbarsManager
}
