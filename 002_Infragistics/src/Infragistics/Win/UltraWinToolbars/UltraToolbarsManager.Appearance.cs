/*
 * Resolves the colors, borders and alignments used to paint the toolbars manager, its dock areas,
 * popups, popup items and menu check marks. Each resolver fills a caller's AppearanceData and
 * AppearancePropFlags mask, both passed by reference. It consults UIRole style layers and the
 * control's own appearance objects in the order StyleUtils.GetResolutionOrder gives. Properties
 * still requested at the end get style-specific defaults, and each default clears its bit from the
 * mask. Public entry points funnel through internal overloads that add a UIRole,
 * navigation-toolbar, bumped-toolbar or menu-item information. The private helpers prevent two
 * managers from sharing a dock container, track the active task pane, restore redraw, wrap a
 * native hit test and hide ribbon key tips.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region Using Directives

    using System;
    using Infragistics.Shared;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win.UltraWinToolbars.Design;
    using System.Configuration;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Layout;
    #endregion Using Directives

    #region UltraToolbarsManager Class

    public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
                                        Infragistics.Shared.IUltraLicensedComponent,
                                        System.ComponentModel.ISupportInitialize,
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
        #region Private Methods
        /// <summary>
        /// Throws NotSupportedException when any other IToolbarsManager already uses
        /// containerControl as its DockWithinContainer. The comparison is by reference, so a null
        /// argument matches any other manager whose DockWithinContainer is null.
        /// </summary>
        private void VerifyNotAlreadyManaged(Control containerControl)
        {
            // Set by either search below. It lets the designer host search be skipped once the
            // component container has already found a conflict.
            bool sameContainerControl = false;

            // First look in the container
            if (this.container != null)
            {
                foreach (IComponent iComp in this.container.Components)
                {
                    IToolbarsManager mgr = iComp as IToolbarsManager;
                    // Excluding this instance means a manager that is already docked in
                    // containerControl can run the check again without rejecting itself.
                    if (mgr != null && mgr != this && mgr.DockWithinContainer == containerControl )
                    {
                        sameContainerControl = true;
                        break;
                    }
                }
            }

            // If we didn't find a component in the container with the same dockwithincontainer
            // then enumerate the components in our design host
            if( !sameContainerControl)
            {
                // The designer host's container is searched as a second source. It covers managers
                // that are sited there when this.container is null or holds other components. A
                // null host, as at run time, skips the search.
                IDesignerHost host = this.DesignerHost;

                if (host != null)
                {
                    for (int i = 0; i < host.Container.Components.Count; i++)
                    {
                        IToolbarsManager mgr = host.Container.Components[i] as IToolbarsManager;
                        if (mgr != null && mgr != this && mgr.DockWithinContainer == containerControl)
                        {
                            sameContainerControl = true;
                            break;
                        }
                    }
                }

            }

            // The exception is thrown only after both searches, and its message comes from the
            // string resources.
            if (sameContainerControl)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_110"));
        }

        #region VerifyActiveTaskPaneToolbar

        /// <summary>
        /// Keeps LastActiveTaskPane if it is still active. Otherwise it scans Toolbars in
        /// collection order and takes the first UltraTaskPaneToolbar whose content control received
        /// Enter and whose form is active. When nothing matches, LastActiveTaskPane keeps its
        /// previous value, even though that pane is no longer active.
        /// </summary>
        private void VerifyActiveTaskPaneToolbar()
        {
			//	Return if the last active task pane is still active
			if (IsTaskPaneToolbarActive(this.LastActiveTaskPane))
				return;

			//	Search for a task pane whose content was entered on the active form
			foreach (UltraToolbar toolbar in this.Toolbars)
			{
				UltraTaskPaneToolbar taskPaneToolbar = toolbar as UltraTaskPaneToolbar;

				// Both conditions are required. A pane whose content was entered on an inactive
				// form, or a pane on the active form that was never entered, is passed over.
				if (taskPaneToolbar != null && 
					taskPaneToolbar.WasEnterInvokedForContentControl && 
					this.IsToolbarFormActiveHelper(taskPaneToolbar))
				{
					this.LastActiveTaskPane = taskPaneToolbar;
					// The first qualifying pane wins, so with several candidates the one earliest
					// in Toolbars becomes active.
					break;
				}
			}
		}
		#endregion // VerifyActiveTaskPaneToolbar

        #region VerifyDesignerDesignModeState

        // Verify that the designer design mode has been setup properly.
        //
        private void VerifyDesignerDesignModeState( )
        {
            // DesignerHost is null outside design time, so this is a no-op at run time.
            IDesignerHost host = this.DesignerHost;

            
            if ( null != host )
            {
                // The `as` cast yields null for a designer that does not implement
                // IUltraToolbarsManagerDesigner, and nothing is verified in that case.
                IUltraToolbarsManagerDesigner designer = host.GetDesigner( this ) as IUltraToolbarsManagerDesigner;
                
                if ( null != designer )
                    designer.VerifyDesignModeState( );
            }
        }
        #endregion // VerifyDesignerDesignModeState

        #region VerifyRedrawOn

        /// <summary>
        /// Does nothing unless a redraw re-enable is pending. When one is pending, it turns redraw
        /// back on and resumes layout of a maximized MDI child form.
        /// </summary>
        private void VerifyRedrawOn()
        {
            if (this.setRedrawPending)
            {
                this.SetRedraw(true);

                // A maximized MDI child also gets ResumeLayout(true), so a layout suspended on
                // that form is performed along with the redraw. Non-maximized children, or a
                // manager with no form, are left alone.
                if (this.ActiveMdiChildManager != null)
                {
                    Form form = this.ActiveMdiChildManager.FindForm();
                    if (form != null && form.WindowState == FormWindowState.Maximized)
                    {
                        form.ResumeLayout(true);
                    }
                }
            }
        }
        #endregion // VerifyRedrawOn

        #region WindowFromPoint

        /// <summary>
        /// Wraps the native hit test so that any exception it raises becomes IntPtr.Zero. Callers
        /// must therefore treat IntPtr.Zero as "no window found" whether the call failed or simply
        /// found nothing.
        /// </summary>
        private static IntPtr WindowFromPoint(Point point)
        {
            try
            {
                return NativeWindowMethods.WindowFromPointApi(point);
            }
            catch
            {
                return IntPtr.Zero;
            }
        }
        #endregion // WindowFromPoint

        /// <summary>
        /// Hides the ribbon key tips and returns true only when they are shown and no popup is
        /// open, or the open popup is neither a PopupMenuControl nor an ApplicationMenuControl. In
        /// every other case it returns false and leaves the key tips as they are. The return value
        /// tells the caller whether the key tips were dismissed here.
        /// </summary>
        private bool HideRibbonKeyTips()
        {
			if (this.AreKeyTipsShown)
            {
                if (this.CurrentPopupControl == null || 
                    (!(this.CurrentPopupControl is PopupMenuControl) &&
                    !(this.CurrentPopupControl is ApplicationMenuControl)))
                {
                    this.Ribbon.KeyTipManager.HideKeyTips();

                    return true;
                }
            }

            return false;
        }
        #endregion Private Methods

        #region Internal Methods

        #region ResolveAppearance

        #region ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        /// <summary>
        /// Resolves an appearance taking into consideration parent objects. The resolved appearance will be returned in the specified <b>AppearanceData</b> instance.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> which will hold the resolved appearance properties.</param>
        /// <param name="requestedProps">The requested properties for resulting resolved appearance.</param>
        public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Passing a null role means no style layer is used. Only the control's Appearance and
            // the default back and fore colors contribute.
            this.ResolveAppearance(null, ref appearance, ref requestedProps);
        }
        #endregion // ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        #region ResolveAppearance( UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The order decides whether the role is consulted before the control's Appearance,
            // after it, or both. It also decides whether the control-level appearance is used at
            // all.
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

            if (null != role && order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // HasAppearance is checked first so that an Appearance object that was never set is
            // not touched during resolution.
            if (order.UseControlInfo && this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            if (null != role && order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // A default is applied only when the property is still requested and no earlier layer
            // set it. Clearing the bit then tells the caller it is resolved. Example: if
            // requestedProps is BackColor|ForeColor|Image and nothing was set, both default colors
            // are written and the mask leaves holding only Image.
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && 
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = this.DefaultBackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && 
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appearance.ForeColor = this.DefaultForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }
        #endregion // ResolveAppearance( UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        #endregion ResolveAppearance

        #region ResolveDockAreaAppearance

        /// <summary>
        /// Resolves an appearance taking into consideration parent objects. The resolved appearance will be returned in the specified <b>AppearanceData</b> instance.
        /// </summary>
        /// <param name="dockedPosition">The <see cref="DockedPosition"/> of the Dock Area</param>
        /// <param name="appearance">The <see cref="AppearanceData"/> which will hold the resolved appearance properties.</param>
        /// <param name="requestedProps">The requested properties for resulting resolved appearance.</param>
        public void ResolveDockAreaAppearance(DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Floating dock areas take a separate path. They use the ToolbarDockAreaFloating role,
            // layer the toolbar appearance settings of the manager, and fill the rest with the
            // toolbar defaults using a null toolbar. The method then returns before the
            // docked-side handling.
            if (dockedPosition == DockedPosition.Floating)
            {
                ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

                // Get the item appearance from the style based on state and part
                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.ToolbarDockAreaFloating);

                // Apply the resolved appearance from the resource in the specified order
                //
                if (order.UseStyleBefore)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                if (order.UseControlInfo)
                    this.ResolveToolbarAppearanceManagerSettings(ref appearance, ref requestedProps);

                if (order.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                
                // Defaults run last, after all configured layers, so they only fill what the role
                // and manager settings left requested.
                this.ResolveToolbarAppearanceDefaults(null, ref appearance, ref requestedProps);
                return;
            }
            
            // Top is the initial value, so any DockedPosition not listed in the switch resolves
            // with the top dock-area role.
            StyleUtils.Role styleRole = StyleUtils.Role.ToolbarDockAreaTop;

            switch (dockedPosition)
            {
                case DockedPosition.Top:    styleRole = StyleUtils.Role.ToolbarDockAreaTop; break;
                case DockedPosition.Bottom: styleRole = StyleUtils.Role.ToolbarDockAreaBottom; break;
                case DockedPosition.Left:  styleRole = StyleUtils.Role.ToolbarDockAreaLeft; break;
                case DockedPosition.Right:  styleRole = StyleUtils.Role.ToolbarDockAreaRight; break;
            }

            // The docked sides share one helper, which receives both the side-specific role and
            // the position.
            this.ResolveDockAreaAppearanceHelper(StyleUtils.GetRole(this, styleRole), dockedPosition, ref appearance, ref requestedProps);
        }
        #endregion // ResolveDockAreaAppearance
        
        #region ResolveMenuItemCheckMarkAppearance

        #region ResolveMenuItemCheckMarkAppearance( PopupMenuTool popupMenuTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
        /// <summary>
        /// Resolves the appearance of a checkmarked Menu item.
        /// </summary>
        /// <param name="popupMenuTool">The PopupMenuTool instance hosting this Menu item.</param>
        /// <param name="appearance">The AppearanceData instance that will hold the resolved Appearance.</param>
        /// <param name="requestedProps">The immediate properties requested for the resolved menu item appearance.</param>
        /// <param name="drawAsActive">A bool indicating whether the item is hot-tracked or not.</param>
        public void ResolveMenuItemCheckMarkAppearance( PopupMenuTool popupMenuTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
        {
            // A null popupMenuTool leaves menuSettings null. The internal overload then uses only
            // the manager-wide MenuSettings.
            MenuSettings menuSettings = null;

            if ( null != popupMenuTool )
                menuSettings = popupMenuTool.Settings;

            this.ResolveMenuItemCheckMarkAppearance( menuSettings, ref appearance, ref requestedProps, drawAsActive );
        }
        #endregion // ResolveMenuItemCheckMarkAppearance( PopupMenuTool popupMenuTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )

        #region ResolveMenuItemCheckMarkAppearance( SettingsBase menuSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )

        internal void ResolveMenuItemCheckMarkAppearance( SettingsBase menuSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
        {
            // Layers are applied in a fixed sequence. The hot-track state comes first, and only
            // when drawAsActive is set and the style is not Office2000. The checked state follows,
            // then the role's Normal state, and last the style defaults for whatever is still
            // requested.
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

            // Get the item appearance from the style based on state and part
            UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.MenuCheckMark );

            // Apply the resolved appearance from the resource in the specified order
            //
            if (drawAsActive && ToolbarStyle.Office2000 != this.StyleResolved)
            {
                // Apply HotTrack style settings
                if (order.UseStyleBefore)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                // For hot-tracking, the menu's own HotTrackAppearance is merged before the
                // manager's, which places the per-menu settings ahead of the shared ones.
                if (order.UseControlInfo)
                {
                    if (menuSettings != null && menuSettings.HasHotTrackAppearance)
                        menuSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                    
                    if (this.MenuSettings.HasHotTrackAppearance)
                        this.MenuSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if (order.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
            }

            // Apply Checked style settings
            if (order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Checked);

            // The checked look is taken from the PressedAppearance objects, the menu's first and
            // then the manager's.
            if (order.UseControlInfo)
            {
                if (menuSettings != null && menuSettings.HasPressedAppearance)
                    menuSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.MenuSettings.HasPressedAppearance)
                    this.MenuSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Checked);

            // The Normal role state is merged as a last style layer whenever either style flag is
            // on. It supplies anything the HotTracked and Checked states left open.
            if (order.UseStyleBefore || order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			
            // Now that that we've resolved the Appearance to apply, resolve any remaining appearance properties
            //
            if (this.IsNonOffice2000Style)
            {
                // In these default blocks, the bit still being in the mask is the only test;
                // HasPropertyBeenSet is not consulted. The color depends on the style. For
                // example, OfficeXP gives HighlightMouseOver when active and
                // HighlightStateToolPressed otherwise. Styles not named here, such as WindowsVista
                // for the back color, fall through to the MSColors checkmark colors.
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    if (ToolbarStyle.Office2007 == this.StyleResolved)
                        appearance.BackColor = Office2007ColorTable.Colors.ContextMenuImageBackColor;
                    else if (ToolbarStyle.OfficeXP == this.StyleResolved)
                        appearance.BackColor = drawAsActive ? XPItemColor.HighlightMouseOver : XPItemColor.HighlightStateToolPressed;
                    else if (ToolbarStyle.ScenicRibbon == this.StyleResolved)
                        appearance.BackColor = ScenicRibbonColorTable.Colors.ContextMenuImageBackColor;
                    else if (ToolbarStyle.Office2010 == this.StyleResolved)
                        appearance.BackColor = Office2010ColorTable.Colors.ContextMenuImageBackColor;
                    else if (drawAsActive)
                        appearance.BackColor = this.MSColors.MenuItemCheckmarkHighlight;
                    else
                        appearance.BackColor = this.MSColors.MenuItemCheckmark;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // Check mark backgrounds in non-Office2000 styles default to a flat fill with no
                // gradient.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // WindowsVista has its own border color, although its back color falls through to
                // MSColors. Styles not listed use ToolBorderMouseDown when active and ToolBorder
                // otherwise.
                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                {
                    if (ToolbarStyle.WindowsVista == this.StyleResolved)
                        appearance.BorderColor = WindowsVistaColorTable.Colors.MenuItemCheckmarkBorder;
                    else if (ToolbarStyle.Office2007 == this.StyleResolved)
                        appearance.BorderColor = Office2007ColorTable.Colors.ContextMenuImageBorderColor;
                    else if (ToolbarStyle.OfficeXP == this.StyleResolved)
                        appearance.BorderColor = XPItemColor.HighlightBorder;
                    else if (ToolbarStyle.ScenicRibbon == this.StyleResolved)
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.ContextMenuImageBorderColor;
                    else if (ToolbarStyle.Office2010 == this.StyleResolved)
                        appearance.BorderColor = Office2010ColorTable.Colors.ContextMenuImageBorderColor;
                    else if (drawAsActive)
                        appearance.BorderColor = this.MSColors.ToolBorderMouseDown;
                    else
                        appearance.BorderColor = this.MSColors.ToolBorder;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
            else
            {
                // In the Office2000 style the defaults come from system colors. The back color and
                // the 3D border base are both SystemColors.Control, so the check mark blends with
                // standard 3D controls.
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
                {
                    appearance.BorderColor3DBase = SystemColors.Control;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // The white secondary color and the 50% hatch are applied only in the inactive
                // state. An active item keeps whatever the earlier layers resolved.
                if (false == drawAsActive)
                {
                    // This specific combination is needed so that the checkmarked item appears checked when the toolbar is not the active toolbar
                    //
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Color.White;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackHatchStyle) != 0)
                    {
                        appearance.BackHatchStyle = BackHatchStyle.Percent50;
                        requestedProps &= ~AppearancePropFlags.BackHatchStyle;
                    }
                }
            }
        }
        #endregion // ResolveMenuItemCheckMarkAppearance( SettingsBase menuSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )

        #endregion // ResolveMenuItemCheckMarkAppearance

        #region ResolvePopupAppearance

		#region ResolvePopupAppearance( ToolBase popupTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

		/// <summary>
		/// Resolves an appearance taking into consideration parent objects. The resolved appearance will be returned in the specified <b>AppearanceData</b> instance.
		/// </summary>
		/// <param name="popupTool">The <see cref="ToolBase"/> whose appearance is being resolved.</param>
		/// <param name="appearance">The <see cref="AppearanceData"/> which will hold the resolved appearance properties.</param>
		/// <param name="requestedProps">The requested properties for the resulting resolved appearance.</param>
		public void ResolvePopupAppearance(ToolBase popupTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Passing a null role lets the internal overload fall back to popupTool.CurrentUIRole.
            // If popupTool is also null, no style layer is applied.
            this.ResolvePopupAppearance(popupTool, null, ref appearance, ref requestedProps);
		}
		#endregion // ResolvePopupAppearance( ToolBase tool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        #region ResolvePopupAppearance( ToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        internal void ResolvePopupAppearance(ToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // This overload and the next one only supply false for the navigation-menu and
            // bumped-toolbar flags, then forward to the full overload.
            this.ResolvePopupAppearance(popupTool, role, ref appearance, ref requestedProps, false);
        }

        internal void ResolvePopupAppearance(ToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isNavigationToolbarMenu)
        {
            this.ResolvePopupAppearance(popupTool, role, ref appearance, ref requestedProps, isNavigationToolbarMenu, false);
        }

        /// <summary>
        /// Control-level sources are merged in a fixed sequence. First comes the popup tool's own
        /// appearance, then the navigation toolbar's menu appearance, then either the manager's
        /// menu or toolbar settings, and last the manager's Appearance. Afterwards, defaults fill
        /// the back color, fore color, border color and the four alignments if still requested and
        /// unset.
        /// </summary>
        internal void ResolvePopupAppearance(ToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isNavigationToolbarMenu, bool isBumpedToolbar)
        {
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

            // Get the item appearance from the style based on state and part
			//
			if ( null == role && null != popupTool )
				role = popupTool.CurrentUIRole;

            // Apply the resolved appearance from the resource in the specified order
            //
            if (order.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            
            if (order.UseControlInfo)
            {
                if ( null != popupTool )
                {
                    PopupControlContainerToolBase pctool;
					// The container check uses UnderlyingTool. The PopupMenuTool branch casts
					// popupTool itself, so a tool whose underlying tool is a popup container never
					// reaches the menu settings branch.
					if ( null != ( pctool = popupTool.UnderlyingTool as PopupControlContainerToolBase) )
					{
						if ( pctool.HasPopupAppearance )
							pctool.PopupAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						PopupMenuTool menuTool = popupTool as PopupMenuTool;

						if ( null != menuTool && menuTool.Settings.HasAppearance )
							menuTool.Settings.Appearance.MergeData( ref appearance, ref requestedProps );
					}
                }
            
                // The menu settings of the navigation toolbar take the precendence over that of the toolbars manager.
                //
                if ( isNavigationToolbarMenu && this.HasNavigationToolbar && this.NavigationToolbar.MenuSettings.HasAppearance )
                    this.NavigationToolbar.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                // A bumped toolbar takes its popup appearance from ToolbarSettings instead of
                // MenuSettings. Example: isBumpedToolbar true with no ToolbarSettings appearance
                // skips both and goes straight to the manager's Appearance.
                if ( !isBumpedToolbar )
				{
					if ( this.MenuSettings.HasAppearance )
						this.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps );
				}
				else if ( this.ToolbarSettings.HasAppearance )
				{
					this.ToolbarSettings.Appearance.MergeData( ref appearance, ref requestedProps );
				}
				
                if (this.HasAppearance)
                    this.Appearance.MergeData(ref appearance, ref requestedProps);

            }

            if (order.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			
            // Now that that we've resolved the Appearance to apply, resolve any remaining appearance properties
            //
            if (0 != (requestedProps & AppearancePropFlags.BackColor) && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // The OfficeXP style uses the XP dropped-menu color. Other styles use MSColors
                // when it is available, and SystemColors.Control otherwise.
                if ( this.StyleResolved == ToolbarStyle.OfficeXP )
                    appearance.BackColor = XPItemColor.MenuDroppedBackColor;
                else if( this.MSColors != null )
                    appearance.BackColor = this.MSColors.MenuDroppedBackColor;
                else
                    appearance.BackColor = SystemColors.Control;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                // Only ScenicRibbon and Office2010 have their own menu text color; every other
                // style uses SystemColors.MenuText.
                if ( this.StyleResolved == ToolbarStyle.ScenicRibbon )
                    appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
                else if ( this.StyleResolved == ToolbarStyle.Office2010 )
                    appearance.ForeColor = Office2010ColorTable.Colors.MenuItemForeColor;
                else
                    appearance.ForeColor = SystemColors.MenuText;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
			
            if (0 != (requestedProps & AppearancePropFlags.BorderColor) && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                // Without MSColors, and outside the OfficeXP style, the popup border falls back to
                // DefaultForeColor.
                if ( this.StyleResolved == ToolbarStyle.OfficeXP )
                    appearance.BorderColor = XPItemColor.MenuDroppedBorder;
                else if( this.MSColors != null )
                    appearance.BorderColor = this.MSColors.PopupMenuBorder;
                else
                    appearance.BorderColor = DefaultForeColor;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
			
            // Popup alignment defaults center the image horizontally and place text at the left.
            // Both are vertically centered.
            if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
            {
                appearance.ImageHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }
			
            if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
			
            if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
			
            if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
        }
        #endregion // ResolvePopupAppearance( ToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )

        #endregion ResolvePopupAppearance

        #region ResolvePopupItemAppearance

        #region ResolvePopupItemAppearance( PopupToolBase popupTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )

        /// <summary>
        /// Resolves the appearance of the owning PopupTool's Menu items.
        /// </summary>
        /// <param name="popupTool">The <see cref="PopupToolBase"/> instance hosting this Menu item.</param>
        /// <param name="appearance">The <see cref="AppearanceData"/> instance that will hold the resolved Appearance.</param>
        /// <param name="requestedProps">The immediate properties requested for the resolved menu item appearance.</param>
        /// <param name="drawAsActive">A bool indicating whether the item is hot-tracked or not.</param>
        public void ResolvePopupItemAppearance( PopupToolBase popupTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
        {
            // The item role comes from popupTool.UIRoleOnMenus. A null popupTool gives a null
            // role, and no menu item is supplied, so the item is never treated as a label header
            // here.
            this.ResolvePopupItemAppearance( popupTool, popupTool == null ? null : popupTool.UIRoleOnMenus, ref appearance, ref requestedProps, drawAsActive, null );
        }
        #endregion // ResolvePopupItemAppearance( PopupToolBase popupTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )

        #region ResolvePopupItemAppearance

        internal void ResolvePopupItemAppearance( PopupToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive,
            MenuItemBase menuItem )
        {
          	// An item is treated as a label header only when a menu item is supplied and reports
          	// itself as one.
          	bool isLabelHeader = null != menuItem && menuItem.IsLabelHeader;
            // The popup role comes from the first available source, in this order: the menu item's
            // MenuAgent role, the popup tool's current role, and finally the generic Menu role
            // from the style.
            UIRole popupRole = null != menuItem && null != menuItem.MenuAgent 
				? menuItem.MenuAgent.UIRole 
				: ( null != popupTool ? popupTool.CurrentUIRole : StyleUtils.GetRole( this, StyleUtils.Role.Menu ) );

            this.ResolvePopupItemAppearance( popupTool, role, ref appearance, ref requestedProps, drawAsActive, isLabelHeader, popupRole );
        }

        internal void ResolvePopupItemAppearance( PopupToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive,
            bool isLabelHeader, UIRole popupRole )
        {
            // The boolean flags are combined into a PopupItemInfo mask. Example: drawAsActive true
            // and isLabelHeader false give Normal|Active.
            PopupItemInfo itemInfo = PopupItemInfo.Normal;
            if ( drawAsActive )
                itemInfo |= PopupItemInfo.Active;

            if ( isLabelHeader )
                itemInfo |= PopupItemInfo.LabelHeader;

            this.ResolvePopupItemAppearance( popupTool, role, ref appearance, ref requestedProps, popupRole, itemInfo );
        }
        #endregion // ResolvePopupItemAppearance
        
        #endregion // ResolvePopupItemAppearance

        #endregion Internal Methods
    }

    #endregion
}
