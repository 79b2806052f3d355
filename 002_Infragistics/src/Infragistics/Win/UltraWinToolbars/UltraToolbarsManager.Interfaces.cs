using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Xml;
using System.Text;
using System.Configuration;
using System.Security;
using System.Data;
using System.Web;
using System.Messaging;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager Class

    /// <summary>
	/// Component which manages windows toolbars and their tools.
    /// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
        Infragistics.Shared.IUltraLicensedComponent, 
        System.ComponentModel.ISupportInitialize, 
        IToolsCollectionOwner,
        System.ComponentModel.IExtenderProvider,
		System.Windows.Forms.IMessageFilter,
        IImageListProvider,
        IPopupItemProvider,
        Infragistics.Win.UltraWinToolbars.IToolbarsManager,
        Infragistics.Shared.Serialization.ICodeDomSerializableEX,
        Infragistics.Win.IValidatorClient,
        IPersistComponentSettings, 
        IHandleUserPreferenceChanged
	{		
        #region ISupportInitialize Members

        private void EndInitImpl( )
        {
            // At design-time hook into the component-change-service so we can update the
            // DockWithinContainer in case the user changes the control hosting the UltraToolbars.
            //
            if ( this.DesignMode && null != this.dockWithinContainer )
            {
                // Hooked only at design time when a container is set, so a change to the hosting
                // control can update DockWithinContainer.
                this.HookComponentChangeService( );
                this.RegisterDockWithinContainer( );
            }

            // Set this flag before hooking the sub-objects.
            //
            this.initializing = false;

			// Watches for the container's Load event during EndInit; if Load already fired,
			// OnFormLoad is run by hand below. It is disposed in the finally block.
			UltraToolbarsManager.LoadEventWatcher loadWatcher = new UltraToolbarsManager.LoadEventWatcher( this );

            try
            {
                // ----------------------------------------------------------------------------
                if ( this.deserializedObjectsNeedToBeHookedUp )
                {
                    // Cleared before the hookup runs, so deserialized objects are hooked up only
                    // once.
                    this.deserializedObjectsNeedToBeHookedUp = false;
                    this.HookupDeserializedObjects( );
                }
                else
                {
                    // Need to hook all the sub objects up because a tool could have been set as DockWithin
                    // container in the InitializeToolbars event.
                    //
                    this.HookupAllSubObjects( );
                }
                // ----------------------------------------------------------------------------
			
                this.DelayedRefreshGlass( );

                // If there it a customize dialog then set its manager to this manager because
                // this manager has been properly initialized.
                //
                if ( null != this.customizeDialog )
                    this.customizeDialog.OnToolbarsManagerInitialized( this );

                if (this.DesignMode)
                {
                    // At design-time initialize the dock areas because in case the user manually creates
                    // toolbars on the docks, they will not get initialized until adding/removing any new
                    // tools or a toolbar.
                    //
                    this.InitializeDockAreaToolbars( );

					// Hook into the IDesignerHost's Activated and Deactivated events so we can
					// recreate the glass.
					//
					if ( null != this.DesignerHost )
					{
						// Unsubscribes before subscribing, so a repeated EndInit never attaches
						// the same handler twice.
						this.DesignerHost.Activated -= new EventHandler( this.OnDesignerHost_Activated );
						this.DesignerHost.Deactivated -= new EventHandler( this.OnDesignerHost_Deactivated );

						this.DesignerHost.Activated += new EventHandler( this.OnDesignerHost_Activated );
						this.DesignerHost.Deactivated += new EventHandler( this.OnDesignerHost_Deactivated );

						if ( this.DesignerHost.Loading )
						{
							this.DesignerHost.LoadComplete -= new EventHandler( this.OnDesignerHost_LoadComplete );
							this.DesignerHost.LoadComplete += new EventHandler( this.OnDesignerHost_LoadComplete );
						}
					}
                }
                else
                {
                    // The hook should be installed only if form is not in standard mode.
                    //
                    // ------------------------------------------------------------------------
                    if ( Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard != this.FormDisplayStyleResolved )
                        this.InstallHook( );
                    
                    // Form or user control events are hooked only once per manager.
                    if ( !this.formEventsAlreadyHooked )
                    {
						// Hook into the parent change event of the dock within container
						// in case it's a form.
						//
						if ( this.dockWithinContainer is Form )
						{
							this.formEventsAlreadyHooked = true;
							this.onParentChangedForm = this.dockWithinContainer as Form;

							this.dockWithinContainer.ParentChanged -= new EventHandler( this.OnFormParentChanged );
							this.dockWithinContainer.ParentChanged += new EventHandler( this.OnFormParentChanged );
						}

                        Form form = this.FindForm( );  
                        if ( form != null )
                        {
                            this.formEventsAlreadyHooked = true;
                            this.HookEndInitForm( form );

							// The form was already loaded, so its Load handler would not run
							// again; it is called directly.
							if ( loadWatcher.WasLoadFired )
								this.OnFormLoad( form, EventArgs.Empty );
                        }
                        else 
                        {
							UserControl userControl = this.FindContainer( ) as UserControl;
							if ( null != userControl ) 
							{
								this.formEventsAlreadyHooked = true;
								this.HookEndInitUserControl( userControl );

								if ( loadWatcher.WasLoadFired )
									this.OnFormLoad( userControl, EventArgs.Empty );
							}
							else
							{
								// When the toolbars manager is not on a form or a user control,
								// initialize the dock areas right away.
								// 
								this.InitializeDockAreaToolbars( );
							}
						}
                    }

                    // A restore point is created only when the ribbon has a customization
                    // provider.
                    if ( this.HasRibbon && null != this.Ribbon.RibbonCustomizationProvider )
                        this.CreateRestorePoint( false );
				}

				// Hook into the IDesignerHost's TransactionClosing and TransactionClosed events.
				//
				if ( ! this.designerHostTransactionCloseHooked )
				{
					IDesignerHost host = this.DesignerHost;

					// Only do this at designer level.
					//
					if ( null != host )
					{
						host.TransactionClosing += new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClosing );
						host.TransactionClosed += new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClose );
						// Set only after the host was found, so a later EndInit can still hook
						// once a host exists.
						this.designerHostTransactionCloseHooked = true;
					}
				}

                // Call the SyncAssociatedObjectsVisibleState now that EndInit has been called.
                //
                this.SyncAssociatedObjectsVisibleState( );
                this.SyncAssociatedObjectsEnabledState( );

				this.ResetCachedResolvedStyle( );

                this.RefreshPreferredViewStyleOnSiblingComponents();

                // This is at the end of the initialization so that Activate and Deactivated events are fired
                // after the initialization is complete and all the objects are hooked up.
                //
                OnEndInit( );
            }
            finally
            {
				if ( null != loadWatcher )
					( (IDisposable)loadWatcher ).Dispose( );
            }
		}
        #endregion // ISupportInitialize Members

        #region IPopupItemProvider Interface (IPopupItemProvider) Implementation

        #region GetPopupList

        /// <summary>
        /// Returns popup item keys.
        /// </summary>
        /// <returns>Array of strings representing popup item keys.</returns>
        string[] IPopupItemProvider.GetPopupList()
        {
            // If there are no tools, then return null.
            // 
            if (0 == this.Tools.Count)
                return null;

            List<string> popupList = new List<string>(this.tools.Count);
            foreach (ToolBase tool in this.Tools)
            {
                if (tool is IPopupItem)
                    popupList.Add(tool.Key);
            }

            // Returns null, not an empty array, when there are no tools or none of them is a popup
            // item.
            return 0 == popupList.Count ? null : popupList.ToArray();
        }

        #endregion // GetPopupList

        #region GetPopupItem

        /// <summary>
        /// Gets an IPopupItem associated with the specified key.
        /// </summary>
        /// <param name="key">Key of the tool to retrieve.</param>
        /// <returns>IPopupItem associated with the specifeid key or null if the associated object was not an IPopupItem.</returns>
        IPopupItem IPopupItemProvider.GetPopupItem(string key)
        {
            if (false == this.Tools.Exists(key))
                return null;

            // Works from the root tool, so an instance key resolves to its shared root definition.
            ToolBase tool = this.GetParentRootTool(this.Tools[key]);

            // A tool hidden by MDI merging is swapped for the merged tool with the same key, when
            // one exists.
            if (tool.IsHiddenByMdiMerge)
            {
                // If the tool is hidden by mdi merge, try getting the main merged tool with the same
                // key instead.
                // 
                int idx = this.MergedTools.IndexOf(key);
                if (idx >= 0)
                    tool = this.MergedTools[idx];
            }

            // If it was an IPopupItem, then return it.
            // 
            IPopupItem galleryTool = tool as IPopupItem;
            if (null != galleryTool)
                return galleryTool;

            // Also return the IPopupItem implementation
            // of the underlying tool.
            //
            galleryTool = tool.UnderlyingTool as IPopupItem;
            if (null != galleryTool)
                return galleryTool;

            // We didn't find a popup item to return.
            return null;
        }

        #endregion // GetPopupItem

        #region VerifyPopupItemKey

        /// <summary>
        /// Verifies key of an IPopupItem and returns a key to use to verify the key.
        /// </summary>
        /// <param name="key">Key to verify</param>
        /// <returns>The key to actually verify in the collection or null is the key is not valid.</returns>
        string IPopupItemProvider.VerifyPopupItemKey(string key)
        {
            // If there are no tools or no tool with the specified key, then
            // return null.
            // 
            if (false == this.Tools.Exists(key))
                return null;

            // The key comes back unchanged when it exists; a missing key gives null.
            return key;
        }

        #endregion // VerifyPopupItemKey

        #endregion // IPopupItemProvider Interface (IPopupItemProvider) Implementation

        #region IMessageFilter Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		bool IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
		{
            // Before we do any processing, make sure that we are not disabled
            // and don't do any pre-filterning if we are disabled.
            // 
            if (false == this.isEnabled)
                return false;

            // Check to see if the dock within container control is not visible and if not 
            // don't pre filter any messages.
            // 
            if (null != this.DockWithinContainer && !this.DockWithinContainer.Visible)
                return false;

			// Don't do any pre-filtering while we are customizing because we don't want any
			// hot keys to work while customizing.
			//
			if ( this.Customizing )
				return false;

			switch ( msg.Msg )
			{
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONDOWN:
				{
					this.contextMenuShiftF10KeyPending = false;
					this.ClearRibbonItemWithFocus();

					// Alt+click on a tool in a dock area enters the quick customize mode if allowed.
					//
					if ( NativeWindowMethods.WM_LBUTTONDOWN == msg.Msg && 
						! this.IsDesignMode &&
						Keys.Alt == ( Control.ModifierKeys & Keys.Alt ) &&
						this.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowAltClickToolDragging ) )
					{
						System.Drawing.Point mousePosition = Control.MousePosition;
						if ( null != this.DockAreaElementFromScreenPoint( mousePosition ) )
						{
							ToolBase tool = this.ToolFromPoint( mousePosition );
							if ( null != tool && Infragistics.Win.UltraWinToolbars.Design.QuickToolCustomizer.EnterQuickCustomizeMode( tool ) )
								return true;
						}
					}

					this.ProcessPreMouseDown( ref msg );

					// If in hot key mode and a mouse button is pressed on a control that is not
					// a dock area or the popup, then exit hotkey mode.
					//
					if ( this.isInHotkeyMode )
					{
						// A click in hotkey mode ends that mode unless it lands on a dock area or
						// a popup is open.
						UltraToolbarsDockArea dockArea = Control.FromHandle( msg.HWnd ) as UltraToolbarsDockArea;
						if ( dockArea == null && null == this.CurrentPopupControl )
							this.ExitHotkeyMode();
					}
				}
				break;

				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
					this.ClearRibbonItemWithFocus();
					this.HideToolTip();
					break;

				case NativeWindowMethods.WM_CONTEXTMENU:
				{
					// Eat the message when the open popup menu has no source control.
					//
					if ( 0 != this.PopupControls.Count )
					{
						PopupToolAgentBase agent = this.PopupControls[0].MenuAgent as PopupToolAgentBase;
						if ( null != agent && null == agent.SourceControl )
							return true;
					}
				}
				break;

				case NativeWindowMethods.WM_MOUSEWHEEL:
				{
					if ( null != this.ToolBeingEdited || 
						this.ActiveToolHasControlWithFocus ||
						null != this.ToolbarBeingDragged ||
						null != this.ToolBeingResized ||
						null != this.ToolBeingDragged ||
						! this.IsFormActiveInternal )
					{
						break;
					}

					System.Drawing.Point screenPoint = ToolbarsManagerUtilities.PointFromLParam( msg.LParam );
					// The high word of wParam holds the signed wheel delta; the cast to short
					// keeps its sign.
					int wheelDelta = (short)( msg.WParam.ToInt64() >> 16 );

					// Let a gallery group area or the backstage view in the popup process the wheel.
					//
					if ( null != this.CurrentPopupControl && this.CurrentPopupControl.IsHandleCreated )
					{
						System.Drawing.Point popupPoint = this.CurrentPopupControl.PointToClient( screenPoint );
						UIElement controlElement = this.CurrentPopupControl.ControlElement;
						UIElement popupElement = null == controlElement ? null : controlElement.ElementFromPoint( popupPoint );

						if ( null != popupElement )
						{
							PopupGalleryGroupAreaUIElement groupAreaElement = popupElement.GetAncestor( typeof( PopupGalleryGroupAreaUIElement ) ) as PopupGalleryGroupAreaUIElement;
							if ( null != groupAreaElement )
							{
								// The delta is negated because a positive delta (wheel away from
								// the user) scrolls the gallery up.
								groupAreaElement.Scroll( -wheelDelta );
								return true;
							}

							BackStageViewControlUIElement backStageElement = popupElement.GetAncestor( typeof( BackStageViewControlUIElement ) ) as BackStageViewControlUIElement;
							if ( null != backStageElement )
							{
								BackStageViewControl backStageView = backStageElement.Control as BackStageViewControl;
								if ( null != backStageView )
								{
									IntPtr result = backStageView.OnMessageForwarded( msg );
									// A zero result means the backstage view handled the wheel, so
									// the message is eaten.
									if ( IntPtr.Zero == result )
										return true;
								}
							}
						}
					}

					// Tab switching by wheel needs a visible, expanded ribbon with at least two
					// tabs, no open popup and nothing holding focus.
					if ( null != this.CurrentPopupControl ||
						! this.HasRibbon ||
						! this.Ribbon.VisibleResolved ||
						this.Ribbon.IsMinimized ||
						this.Ribbon.Tabs.VisibleTabsCount <= 1 ||
						null == this.Ribbon.SelectedTab ||
						null != this.ObjectWithFocus )
					{
						return false;
					}

					// Scrolling the wheel over the ribbon area selects the next or previous tab.
					//
					Control ribbonContainer = this.Ribbon.RibbonContainer;
					if ( ! ( ribbonContainer is IUltraControlElement ) || ! ribbonContainer.IsHandleCreated )
						break;

					System.Drawing.Point ribbonPoint = ribbonContainer.PointToClient( screenPoint );
					UIElement mainElement = ( (IUltraControlElement)ribbonContainer ).MainUIElement;
					UIElement ribbonElement = null == mainElement ? null : mainElement.ElementFromPoint( ribbonPoint );

					if ( null == ribbonElement || null == ribbonElement.GetAncestor( typeof( RibbonAreaUIElement ) ) )
						break;

					// Example: a delta of -120 with a scroll delta of 120 gives 1, moving to the
					// next tab; any positive delta selects the previous tab. A small negative
					// delta gives 0, which also moves to the next tab.
					int scrollCount = -wheelDelta / SystemInformation.MouseWheelScrollDelta;

					Infragistics.Win.UltraWinTabs.ITabItem newTab;
					if ( scrollCount > 0 || ( 0 == scrollCount && wheelDelta <= 0 ) )
						newTab = this.Ribbon.TabManager.GetNextVisibleTabItem( this.Ribbon.SelectedTab, false );
					else
						newTab = this.Ribbon.TabManager.GetPreviousVisibleTabItem( this.Ribbon.SelectedTab, false );

					RibbonTab newRibbonTab = newTab as RibbonTab;
					// The designer's add-tab placeholder is never selected by the wheel.
					if ( null != newRibbonTab && newRibbonTab != this.Ribbon.DesignerAddTab )
						this.Ribbon.SelectedTab = newRibbonTab;

					// Eaten even when there is no next tab, so a wheel over the ribbon never
					// reaches the control below it.
					return true;
				}

				case NativeWindowMethods.WM_KEYDOWN:
				case NativeWindowMethods.WM_SYSKEYDOWN:
				{
					ControlContainerTool controlContainerToolCheck = this.ActiveTool as ControlContainerTool;
					if ( ToolbarsManagerUtilities.ContainsFocus( controlContainerToolCheck ) )
						// Let the tool's control process the keystroke and don't
						// let the UltraToolbarsManager process the keystroke.
						return false;

					bool isKeyTipResponse = false;

					IntPtr key = msg.WParam;
					// Key tips are shown on a delay after Alt; a key pressed in that window is
					// passed to the key tip manager so it is not lost.
					if (key.ToInt32() != (int)Keys.Menu && this.HasRibbon && this.Ribbon.HasKeyTipManager && this.Ribbon.KeyTipManager.IsShowPending
						&& null != this.currentKeyDownInfo && this.currentKeyDownInfo.Characters.Length > 0)
					{
						// If key tips are pending in the timer, only process the first pressed key.
						isKeyTipResponse = this.Ribbon.KeyTipManager.ProcessKeyDuringPendingShow(this.currentKeyDownInfo.Characters[0]);
					}

					if (this.EnforceOffice2007Resolution)
					{
						if(!this.HasRibbon || !this.Ribbon.HasKeyTipManager || !this.Ribbon.KeyTipManager.DisplayingToolTip)
							this.HideToolTip();
					}

					// The pending-Alt state is read and cleared on every key-down, so a later
					// key-up knows whether Alt was pressed alone.
					bool altKeyPreProcessResult = this.altKeyPending;
					this.altKeyPending = false;

					int keyCode = (int)msg.WParam;
					switch ( keyCode )
					{
						case (int)Keys.Escape:
							if ( this.AreKeyTipsShown )
							{
								this.Ribbon.KeyTipManager.ProcessEscKey();
								return true;
							}

							return this.ProcessEscapeKey( true );

						case (int)Keys.ShiftKey:
							if ( this.HasRibbon && 
								this.Ribbon.HasKeyTipManager &&
								0 != ( Control.ModifierKeys & Keys.Alt ) )
							{
								this.Ribbon.KeyTipManager.HideKeyTips();
							}
							break;

						case (int)Keys.ControlKey:
							if( null != this.toolbarBeingDragged && this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating )
								this.OnDragToolbarMove();

							if ( this.AreKeyTipsShown &&
								 this.Ribbon.KeyTipManager.CurrentContainerLevel == 0 &&
								 0 != ( Control.ModifierKeys & Keys.Alt ) )
							{
								this.Ribbon.KeyTipManager.HideKeyTips();
							}
							break;

						case (int)Keys.Menu:
						{
							if ( ! this.IsFormActiveInternal )
								break;

							Keys menuModifierKeys = Control.ModifierKeys;
							// Alt combined with Shift or Control is a chord, not a menu
							// activation, so it is left alone.
							if ( 0 != ( menuModifierKeys & ( Keys.Shift | Keys.Control ) ) )
								break;

							// Pressing the alt key while a popup other than the backstage view is open
							// closes all the popups.
							//
							if ( null != this.CurrentPopupControl && 
								! ( this.CurrentPopupControl is BackStageViewControl ) &&
								! this.AreKeyTipsShown )
							{
								this.PopupManager.CloseAllPopups(true);
								this.ActiveTool = null;
								this.ToolOwnerWithCapture = null;
								this.ExitHotkeyMode();
								return true;
							}

							// Recorded so the WM_KEYUP handling can tell an Alt pressed alone from
							// Alt used with another key.
							this.altKeyPending = true;

							if ( this.HasRibbon && this.Ribbon.VisibleResolved )
							{
								if ( null == this.toolBeingEdited )
									this.Ribbon.KeyTipManager.ShowKeyTipsAfterDelay();

								break;
							}

							// Bit 30 of the lParam holds the previous key state which is 0 on the first key-down.
							//
							bool isFirstKeyDown = 0 == ( ( msg.LParam.ToInt32() >> 30 ) & 1 );
							if ( this.isInHotkeyMode )
							{
								if ( isFirstKeyDown )
								{
									// Pressing Alt again while already in hotkey mode leaves that
									// mode, and the matching key-up then does not re-enter it.
									this.remainInHotkeyModeOnAltKeyUp = false;
									this.ExitHotkeyMode();
								}
							}
							else
							{
								if ( isFirstKeyDown )
									this.remainInHotkeyModeOnAltKeyUp = true;

								this.EnterHotkeyMode();
							}

							// Returns false so the Alt key-down still reaches the form.
							return false;
						}

						case (int)Keys.Tab:
						case (int)Keys.Return:
						case (int)Keys.PageUp:
						case (int)Keys.PageDown:
						case (int)Keys.End:
						case (int)Keys.Home:
						case (int)Keys.Left:
						case (int)Keys.Up:
						case (int)Keys.Right:
						case (int)Keys.Down:
						{
							this.HideRibbonKeyTips( );

							Keys navigationModifierKeys = Control.ModifierKeys;
							if (this.TryProcessShortcut(keyCode, navigationModifierKeys))
								return true;

							return this.ProcessNavigationKey( (Keys)keyCode, true );
						}

						case (int)Keys.Back:
						case (int)Keys.F1:
						case (int)Keys.F2:
						case (int)Keys.F3:
						case (int)Keys.F4:
						case (int)Keys.F5:
						case (int)Keys.F6:
						case (int)Keys.F7:
						case (int)Keys.F8:
						case (int)Keys.F9:
						case (int)Keys.F10:
						case (int)Keys.F11:
						case (int)Keys.F12:
						{
							if ( ! this.IsFormActiveInternal )
								return false;

							Keys functionModifierKeys = Control.ModifierKeys;
							if (this.TryProcessShortcut(keyCode, functionModifierKeys))
								return true;

							// F10 alone moves to the first menu item or shows key tips, unless
							// this key-down arrived straight after an Alt key-down.
							if (!altKeyPreProcessResult && functionModifierKeys == Keys.None && keyCode == (int)Keys.F10)
							{
								if (this.HasRibbon && this.Ribbon.VisibleResolved)
								{
									if (this.AreKeyTipsShown)
									{
										// The key tips get hidden on the F10 key-up.
										//
										this.hideKeyTipsOnF10KeyUp = true;
										return true;
									}

									// If a combo or some other tool is being edited, leave the key to it.
									//
									if ( null != this.toolBeingEdited )
										return true;

									this.hideKeyTipsOnF10KeyUp = false;
									this.Ribbon.KeyTipManager.ShowKeyTips();
								}

								return this.ToggleFirstMenuItemFocus();
							}

							if (!altKeyPreProcessResult && 
								functionModifierKeys == Keys.Shift && 
								keyCode == (int)Keys.F10)
							{
								// Shift+F10 opens a context menu; the flag makes the matching
								// key-up get eaten.
								this.contextMenuShiftF10KeyPending = true;
							}

							// Ctrl+F1 toggles the minimized state of the ribbon.
							//
							if (functionModifierKeys == Keys.Control && keyCode == (int)Keys.F1 && this.HasRibbon && this.Ribbon.VisibleResolved)
							{
								this.Ribbon.IsMinimized = !this.Ribbon.IsMinimized;
								return true;
							}

							// Leave alt+F4 to the form.
							//
							if (Keys.Alt == (functionModifierKeys & Keys.Alt) && 0 == (functionModifierKeys & Keys.Control) && keyCode == (int)Keys.F4)
								return false;

							return ShouldKeyMessageBeEaten();
						}

						default:
						{
							// Space is skipped when the stroke produced two or more characters,
							// and when it just hid the key tips.
							if ( (int)Keys.Space == keyCode )
							{
								// A null currentKeyDownInfo also leaves Space unprocessed here.
								if ( null == this.currentKeyDownInfo || this.currentKeyDownInfo.Characters.Length >= 2 )
									break;

								if ( this.HideRibbonKeyTips() )
									break;
							}

							if ( ! IsFormActiveInternal )
								break;

							if ( this.ToolOwnerWithCapture != null || this.CurrentPopupControl != null || this.AreKeyTipsShown)
							{
								if ( null == this.ToolBeingEdited && null != this.currentKeyDownInfo && this.currentKeyDownInfo.Characters.Length > 0 )
								{
									if ( this.AreKeyTipsShown )
									{
										// When the first character already went to the pending key
										// tips, processing starts at index 1 so it is not handled
										// twice.
										int keyIndex = isKeyTipResponse ? 1 : 0;
										for (; keyIndex < this.currentKeyDownInfo.Characters.Length;  keyIndex++)
										{
											char keyTipChar = this.currentKeyDownInfo.Characters[keyIndex];
											this.Ribbon.KeyTipManager.ProcessKey(keyTipChar);
										}
										return true;
									}

									bool visibility_changed = false;

									// All the characters are checked since more than one character may be
									// sent for a single key stroke.
									//
									foreach (char shortcut in this.currentKeyDownInfo.Characters)
									{
										bool processResult = this.ProcessMnemonic(shortcut);
										if (processResult)
											visibility_changed = true;
									}

									if (visibility_changed)
										return true;
								}
							}

							Keys modifierKeysForEnumeratingShortcuts = Control.ModifierKeys;
							if (this.TryProcessShortcut(keyCode, modifierKeysForEnumeratingShortcuts))
								return true;

							// A key that directly follows an Alt key-down is left to the form once
							// shortcuts have had their chance.
							if (altKeyPreProcessResult)
								return false;

							if (modifierKeysForEnumeratingShortcuts == Keys.None && 
								keyCode == (int)Keys.Space &&
								this.ProcessNavigationKey( (Keys)keyCode, true ))
							{
								return true;
							}

							// The application key opens the context menu.
							//
							if (modifierKeysForEnumeratingShortcuts == Keys.None && keyCode == (int)Keys.Apps)
							{
								this.contextMenuShiftF10KeyPending = true;

								// The Apps key counts like Shift+F10; hotkey mode starts only when
								// the open popup has a source control.
								if ( 0 != this.PopupControls.Count )
								{
									PopupToolAgentBase agent = this.PopupControls[0].MenuAgent as PopupToolAgentBase;
									if ( null != agent && null != agent.SourceControl )
										this.EnterHotkeyMode();
								}

								break;
							}

							return ShouldKeyMessageBeEaten();
						}
					}
				}
				break;

				case NativeWindowMethods.WM_KEYUP:
				case NativeWindowMethods.WM_SYSKEYUP:
				{
					ControlContainerTool controlContainerToolCheck = this.ActiveTool as ControlContainerTool;
					if ( ToolbarsManagerUtilities.ContainsFocus( controlContainerToolCheck ) )
						// Let the tool's control process the keystroke and don't
						// let the UltraToolbarsManager process the keystroke.
						return false;

					int keyCode = (int)msg.WParam;

					// Hide the key tips on the F10 key-up if the key-down asked for it.
					//
					if ( keyCode == (int)Keys.F10 && this.AreKeyTipsShown )
					{
						if ( this.hideKeyTipsOnF10KeyUp )
						{
							this.ToggleFirstMenuItemFocus();
							this.Ribbon.KeyTipManager.HideKeyTips();
						}
						return true;
					}

					// Eats the key-up matching a Shift+F10 or Apps key-down that opened a context
					// menu.
					if ( this.contextMenuShiftF10KeyPending && keyCode == (int)Keys.F10 )
					{
						this.contextMenuShiftF10KeyPending = false;
						return true;
					}

					if ( this.altKeyPending )
					{
						this.altKeyPending = false;

						// A lone Alt press-and-release toggles the ribbon key tips, or menu focus
						// when there is no ribbon.
						if ( keyCode == (int)Keys.Menu )
						{
							if ( this.HasRibbon && this.Ribbon.VisibleResolved )
							{
								if ( this.AreKeyTipsShown )
								{
									if ( this.Ribbon.KeyTipManager.TryHideKeyTips() )
										this.Ribbon.CloseAllPopups();
								}
								else if ( this.ObjectWithFocus != this.Ribbon )
								{
									if ( null != this.toolBeingEdited )
										return true;

									this.Ribbon.KeyTipManager.ShowKeyTips();
								}

								this.ToggleFirstMenuItemFocus();
								return true;
							}

							if ( ! this.remainInHotkeyModeOnAltKeyUp )
							{
								this.ExitHotkeyMode( false );
								return true;
							}

							if ( null != this.ActiveTool )
								this.ActiveTool.HideToolTip();

							// Leave the alt key to the form's own menu if it has one.
							//
							Form form = this.DockWithinContainer as Form;
							// A form with its own main menu keeps the Alt key-up for that menu.
							if ( null != form && ( null != form.Menu || null != form.MainMenuStrip ) )
								return false;

							return this.ToggleFirstMenuItemFocus();
						}
					}

					// Pressing or releasing Control while dragging a toolbar refreshes the drag;
					// the key-down handles docked toolbars and the key-up handles floating ones.
					if ( keyCode == (int)Keys.ControlKey &&
						null != this.toolbarBeingDragged &&
						this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating )
					{
						this.OnDragToolbarMove();
					}
				}
				break;
			}

			return false;
		}

        // The following methods install and remove a thread specific windows hook.
        // 
        #region InstallHook

		private bool InstallHook( )
		{			
			// Don't attempt to install the hook if the parent is not a form.
			//
			if ( ! ( this.dockWithinContainer is Form ) )
				return false;

            // A failed install is swallowed and reported as false, so EndInit keeps running
            // without the hook.
            bool success;

            try
            {
                this.InstallHookUnsafe( );
                success = true;
            }
            catch ( Exception )
            {
                success = false;
            }

            return success;
        }

        #endregion // InstallHook

        #region RemoveHook

        /// <summary>
        /// Exceptions are swallowed so cleanup can run from the hook callback or thread exit
        /// without throwing.
        /// </summary>
        private void RemoveHook( )
        {
            try
            {
                this.RemoveHookUnsafe( );
            }
            catch ( Exception )
            {
            }            
        }

        #endregion // RemoveHook

        #region InstallHookUnsafe

        private void InstallHookUnsafe( )
        {
            lock ( HookSyncObject )
            {
                // Any existing hook is removed first, so repeated installs never leave two hooks
                // on this thread.
                if ( this.hookHandle != IntPtr.Zero )
                    this.RemoveHookUnsafe( );

                // The delegate is kept in a field so it is not garbage collected while native code
                // still holds the callback.
                if ( null == this.hookCallBack )
                    this.hookCallBack = new NativeWindowMethods.HookProc( this.HookProc );

                // Removes the hook when the thread exits; RemoveHookUnsafe detaches this handler
                // again, so handlers do not pile up.
                Application.ThreadExit += new EventHandler( this.OnApplicationThreadExit );
                // The hook covers only the current thread's windows; a zero module handle goes
                // with a thread-local hook.
                this.hookHandle = NativeWindowMethods.SetWindowsHookExApi(NativeWindowMethods.WH_CALLWNDPROC, this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi( ) );
            }
        }

        #endregion // InstallHookUnsafe

        #region RemoveHookUnsafe

        private void RemoveHookUnsafe( )
        {
            lock ( HookSyncObject )
            {
                // Safe to call repeatedly: with no handle there is nothing to undo.
                if ( IntPtr.Zero != this.hookHandle )
                {
                    Application.ThreadExit -= new EventHandler( this.OnApplicationThreadExit );
                    NativeWindowMethods.UnhookWindowsHookExApi( this.hookHandle );
                    this.hookHandle = IntPtr.Zero;
                }
            }
        }

        #endregion // RemoveHookUnsafe

        #region HookProc

		private IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam )
		{
			// Under WH_CALLWNDPROC, lParam points to a CWPSTRUCT that describes the message being
			// sent.
			NativeWindowMethods.CWPSTRUCT msg =
				(NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(
				lParam, typeof( NativeWindowMethods.CWPSTRUCT ) );

			switch ( msg.message )
			{
				case NativeWindowMethods.WM_NCCALCSIZE:
				{
					// A zero wParam marks the plain-rectangle form of WM_NCCALCSIZE; other
					// WM_NCCALCSIZE messages pass straight to the chain.
					if ( msg.wparam == IntPtr.Zero )
					{
						Form form = ToolbarsManagerUtilities.ControlFromHandle( msg.hwnd ) as Form;
						if ( null != form && form == this.dockWithinContainer )
						{
							if ( Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard != this.FormDisplayStyleResolved )
							{
								this.CheckIfFormSubclasserNeeded( );

								// Posted rather than run inline so the border style is
								// synchronized after the form finishes the current WM_NCCALCSIZE.
								this.dockWithinContainer.BeginInvoke( new SynchronizeFormDisplayStyleDelegate( this.SynchronizeFormBorderStyle ), new object[] { false } );
							}							

							// The next hook is called before the hook is removed, because
							// RemoveHook clears hookHandle and the chain call needs the handle.
							IntPtr ret = NativeWindowMethods.CallNextHookExApi( this.hookHandle, ncode, wParam, lParam ); // Pass the message to the next hook in the chain.
							// The hook serves one purpose: it catches the form's first non-client
							// size calculation and then removes itself.
							this.RemoveHook( );

							return ret;
						}
					}
					
					break;
				}
			}

			return NativeWindowMethods.CallNextHookExApi( this.hookHandle, ncode, wParam, lParam ); // Pass the message to the next hook in the chain.
		}

        #endregion // HookProc

        #region OnApplicationThreadExit

        private void OnApplicationThreadExit( object sender, EventArgs e )
        {
            this.RemoveHook( );
        }

        #endregion // OnApplicationThreadExit

        #endregion // IMessageFilter Methods

        #region Utility Accessors

		#region StyleManager Accessors

        internal static string AddRemoveButtonsLiteral
        {
            get
            {
                return Shared.SR.GetString("AddRemoveButtons");
            }
        }

        internal static string ResetToolbarLiteral
        {
            get
            {
                return Shared.SR.GetString("ResetToolbar");
            }
        }

        internal static string CustomizeLiteral
        {
            get
            {
                return Shared.SR.GetString("Customize");
            }
        }

        internal static string LockToolbarsLiteral
        {
            get
            {
                return Shared.SR.GetString("LockToolbars");
            }
        }

        internal static string AddToQatLiteral
        {
            get
            {
                return Shared.SR.GetString("AddToQuickAccessToolbar");
            }
        }

        internal static string AddGalleryToQatLiteral
        {
            get
            {
                return Shared.SR.GetString("AddGalleryToQuickAccessToolbar");
            }
        }

        internal static string RemoveFromQatLiteral
        {
            get
            {
                return Shared.SR.GetString("RemoveFromQuickAccessToolbar");
            }
        }
        
        internal static string QatAboveRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("QuickAccessToolbarAboveRibbon");
            }
        }
        
        internal static string QatBelowRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("QuickAccessToolbarBelowRibbon");
            }
        }
        
        internal static string CustomizeQatAboveRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("QuickAccessToolbarAboveRibbonCustomize");
            }
        }
        
        internal static string CustomizeQatBelowRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("QuickAccessToolbarBelowRibbonCustomize");
            }
        }

        internal static string MinimizeRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("MinimizeRibbon");
            }
        }

        internal static string CustomizeTheRibbonLiteral
        {
            get
            {
                return Shared.SR.GetString("CustomizeTheRibbon");
            }
        }

        internal static string CustomizeQATLiteral
        {
            get
            {
                return Shared.SR.GetString("CustomizeQAT");
            }
        }

        internal static string MoreCommandsLiteral
        {
            get
            {
                return Shared.SR.GetString("MoreCommands");
            }
        }

		#endregion // StyleManager Accessors

        #endregion // Utility Accessors

        #region IPersistComponentSettings

        #region LoadComponentSettings

        /// <summary>
		/// Loads the saved component settings.
        /// </summary>
        public void LoadComponentSettings()
        {
            // Saved settings are applied only at run time, so the designer always shows the
            // serialized layout.
            if (DesignMode)
                return;

            // When neither format yields data, nothing is loaded and the current layout stays as
            // it is.
            bool loaded = false;
            bool loadedBinaryData = false;
            bool loadedXmlData = false;

            switch (this.saveSettingsFormat)
            {
                case Infragistics.Win.SaveSettingsFormat.Binary:
                    loadedBinaryData = true;
                    byte[] binaryData = this.Settings.BinaryData;
                    if (null != binaryData && binaryData.Length > 0)
                    {
                        MemoryStream stream = new MemoryStream();
                        try
                        {
                            stream.Write(binaryData, 0, binaryData.Length);
                            // Rewinds to the start so LoadFromBinary reads from the first byte
                            // rather than the end of what was written.
                            stream.Position = 0;

                            // If an exception occurs, ignore it and try loading from the xml data.
                            try
                            {
                                this.LoadFromBinary(stream);
                                loaded = true;
                            }
                            catch
                            { }
                        }
                        finally
                        {
                            if (null != stream)
                                stream.Dispose();
                        }
                    }
                    // Binary is tried first; on empty or unreadable binary data control falls
                    // through to the XML case, and loadedBinaryData keeps the XML case from
                    // jumping back here.
                    goto case SaveSettingsFormat.Xml;

                case Infragistics.Win.SaveSettingsFormat.Xml:
                    // Skipped when the binary load succeeded or XML was already tried, so each
                    // format is attempted at most once.
                    if (!loaded && !loadedXmlData)
                    {
                        loadedXmlData = true;
                        string xmlData = this.Settings.XmlData;
                        if (null != xmlData && xmlData.Length > 0)
                        {
                            MemoryStream stream = new MemoryStream();
                            try
                            {
                                // The writer is flushed but not disposed, because disposing it
                                // would also close the stream before LoadFromXml reads it.
                                StreamWriter sw = new StreamWriter(stream);
                                sw.Write(xmlData);
                                sw.Flush();

                                // Rewinds to the start after writing so the loader reads the whole
                                // text.
                                stream.Position = 0;

                                // If an exception occurs, ignore it and try loading from the binary data.
                                try
                                {
                                    this.LoadFromXml(stream);
                                    loaded = true;
                                }
                                catch
                                { }
                            }
                            finally
                            {
                                if (null != stream)
                                    stream.Dispose();
                            }
                        }
                    }
                    // Starting from Xml, a failed or empty XML load retries once with the binary
                    // data; the two flags stop the cases from bouncing between each other forever.
                    if (!loaded && !loadedBinaryData)
                        goto case SaveSettingsFormat.Binary;

                    break;
            }
        }

        #endregion // LoadComponentSettings

        #region ResetComponentSettings

        /// <summary>
        /// Resets the component settings.
        /// </summary>
        public void ResetComponentSettings()
        {
            this.Settings.Reset();
        }

        #endregion // ResetComponentSettings

        #endregion // IPersistComponentSettings
    }

	#endregion //UltraToolbarsManager Class
}
