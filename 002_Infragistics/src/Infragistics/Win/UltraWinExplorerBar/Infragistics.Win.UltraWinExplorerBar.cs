/*
 * Partial class of the explorer bar control that holds its public layout, appearance and flyout
 * methods and a set of internal helpers. SaveAsBinary and SaveAsXml all go through SaveHelper,
 * which gets a flag for the format. The Resolve methods build appearance in layers: application
 * style first, then the control's own appearance object, then the style again, then defaults based
 * on the view style. The flyout methods run VerifyConditionsForNavigationPaneFlyoutMethods before
 * they call NavigationPaneExpansionManager. The internal helpers create the scroll bar and set its
 * range, turn splitter drags into a NavigationMaxGroupHeaders value, and re-home or destroy
 * container controls whose group is gone.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// The UltraExplorerBar is a navigation control that enables the navigation between multiple sets of
    /// items represent by the groups. Each expanded group allows the access to the items within that
    /// group.
    /// </summary>
    public partial class UltraExplorerBar : 
        UltraControlBase,
        IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable,
        ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
    {
        #region Public Methods

        /// <summary>
        /// Resets the UltraExplorerBarGroupHeader.NewGroupHeaderDefaultContextMenu to null.  
        /// </summary>
        public void ResetGroupHeaderContextMenu()
        {
            // Only the stored reference is cleared; no menu object is disposed here.
            this.groupHeaderContextMenu = null;

        }

        /// <summary>
        /// Resets the UltraExplorerBarGroupHeader.NewGroupItemAreaBackgroundContextMenu to null.  
        /// </summary>
        public void ResetGroupItemAreaContextMenu()
        {
            // Only the field is cleared, as in the other context menu resets.
            this.groupItemAreaContextMenu = null;
        }

        /// <summary>
        /// Resets the UltraExplorerBarItem.NewItemDefaultContextMenu to null.  
        /// </summary>
        public void ResetItemContextMenu()
        {
			// Same single-field reset as the group menus above.
			this.itemContextMenu = null;
        }

        /// <summary>
        /// Resets the NewNavigationContextMenu to null.
        /// </summary>
        public void ResetNavigationContextMenu()
        {
          // Sets the navigation menu field to null; Reset(bool) calls this as part of a full
          // reset.
          this.navigationContextMenu = null;
        }

        /// <summary>
        /// Resets the NewOtherContextMenu to null.  
        /// </summary>
        public void ResetOtherContextMenu()
        {
            // Only the otherContextMenu reference is dropped.
            this.otherContextMenu = null;
        }

		/// <summary>
		/// Saves the layout to the specified stream in binary format.
		/// </summary>
		/// <param name="stream">Stream to which the layout information will be written</param>
		/// <see cref="SaveAsXml(System.IO.Stream)"/>        
		public void SaveAsBinary(System.IO.Stream stream)
		{
			// The true flag selects binary output in SaveHelper; the XML overloads pass false to
			// the same helper, so both formats share one write path.
			this.SaveHelper(stream, true);
		}

		/// <summary>
		/// Saves the layout to the specified file in binary format.
		/// </summary>
		/// <param name="filename">File in which the layout information will be saved</param>
		/// <see cref="SaveAsXml(string)"/>        
		public void SaveAsBinary(string filename)
		{
			// FileMode.Create makes a new file or truncates an existing one, so any previous
			// layout at this path is replaced, not appended to.
			System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			// The try/finally closes the stream even if SaveHelper throws, so a failed save does
			// not leave the file handle open.
			try
			{
				this.SaveHelper(stream, true);
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Saves the layout to the specified stream in xml format.
		/// </summary>
		/// <param name="stream">Stream to which the layout information will be written.</param>
		/// <see cref="SaveAsBinary(System.IO.Stream)"/>        
		public void SaveAsXml(System.IO.Stream stream)
		{
			// Passing false makes SaveHelper write XML; the stream stays open, and closing it is
			// the caller's job.
			this.SaveHelper(stream, false);
		}


		/// <summary>
		/// Saves the layout to the specified file in xml format.
		/// </summary>
		/// <param name="filename">File in which the layout information will be saved.</param>
		/// <see cref="SaveAsBinary(string)"/>        
		public void SaveAsXml(string filename)
		{
			// As in SaveAsBinary(string), Create truncates any existing file, and the finally
			// below closes the stream on success and on failure.
			System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			try
			{
                this.SaveHelper(stream, false);
			}
			finally
			{
				// Closing in finally releases the file even when serialization fails partway.
				stream.Close();
			}
		}

        /// <summary>
        /// Resolves the UltraExplorerBar appearance.
        /// </summary>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The resolution order decides whether the application style is merged before the
            // control's Appearance, after it, or both, and whether the control's Appearance is
            // used at all. Each merge gets requestedProps by ref, so the step that runs first can
            // set a property before later steps reach it.
            AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);

            // first resolve the style
            if (resInfo.UseStyleBefore)
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance, 
                    ref requestedProps,
                    StyleUtils.Role.ControlArea, 
                    AppStyling.RoleState.Normal);

            // then the controlinfo
            if (this.HasAppearance && resInfo.UseControlInfo)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            // then the style again
            if (resInfo.UseStyleAfter)
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance,
                    ref requestedProps,
                    StyleUtils.Role.ControlArea,
                    AppStyling.RoleState.Normal);

            // Once the three layered merges are done, at most one of these view-style branches
            // adds its defaults. View styles not named here go straight to the generic fallbacks
            // further down.
            if (this.IsViewStyleExplorerBar)
            {
                // The explorer bar view style takes both gradient colors from themed values that
                // UltraExplorerBarUtility computes for this control, not from fixed system colors.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    UltraExplorerBarUtility.GetThemedBackgroundGradient(this));

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    UltraExplorerBarUtility.GetThemedBackgroundGradient2(this));

                // Each property in this method follows the same rule: it is written only while its
                // flag is still requested and no earlier layer has set it, and the flag is then
                // cleared so later steps leave it alone.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = UltraExplorerBarUtility.GetThemedBackgroundGradientStyle(this);
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleXP)
            {
                // XP uses a gradient from ControlLightLight to Control. The disabled pair below is
                // given the same two colors, so a disabled control shows the same background.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    SystemColors.ControlLightLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    SystemColors.Control);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColorDisabled,
                    SystemColors.ControlLightLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColorDisabled2,
                    SystemColors.Control);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // The XP gradient runs horizontally when no earlier layer picked a gradient
                    // style.
                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleVisualStudio2005)
            {
                // Visual Studio 2005 reads its toolbox item-area gradient from the shared
                // VisualStudio2005ColorTable instead of SystemColors.
                VisualStudio2005ColorTable colors = VisualStudio2005ColorTable.Colors;
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    colors.ToolboxItemAreaGradientLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    colors.ToolboxItemAreaGradientDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // Horizontal, matching the XP and explorer bar gradient direction set above.
                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }

            // These fallbacks apply to every view style. Whatever is still requested and unset
            // takes the control's own BackColor and ForeColor, so the result always ends with a
            // value for these properties.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                // Border color is chosen by view style: XP highlight, Office 2003 nav pane border,
                // Office 2007 table color, and WindowText for any other style.
                if ( this.IsViewStyleXP)
                {
                    appearance.BorderColor = UltraExplorerBarUtility.XPHighlightLightColor;
                }
                else if (this.IsViewStyleOffice2003)
                {
                    appearance.BorderColor = Office2003Colors.OutlookNavPaneBorder;
                }
                else if (this.IsViewStyleOffice2007)
                {
                    appearance.BorderColor = Office2007ColorTable.Colors.ExplorerBarBorderColor;
                }
                else
                {
                    appearance.BorderColor = SystemColors.WindowText;
                }

                // The flag is cleared after whichever branch ran, so the border color is resolved
                // exactly once here.
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
            {
                // The 3D border base falls back to SystemColors.Control for every view style.
                appearance.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            if ( ( requestedProps & AppearancePropFlags.BorderAlpha ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
            {
                // The last fallback makes borders fully opaque unless an earlier layer set an
                // alpha.
                appearance.BorderAlpha = Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.BorderAlpha;
            }
        }

        /// <summary>
        /// Resolves the appearance for the navigation overflow button area
        /// </summary>
        public void ResolveNavigationOverflowButtonAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // As in ResolveAppearance, the style merges here run only when the resolution order
            // asks for them.
            AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);

            // first resolve the style
            if ( resInfo.UseStyleBefore )
            {
                // Same layering as ResolveAppearance, but with the NavigationOverflowButtonArea
                // role, so application styles can target this area on its own.
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance, 
                    ref requestedProps,
                    StyleUtils.Role.NavigationOverflowButtonArea, 
                    AppStyling.RoleState.Normal);
            }

            // then the controlinfo
            if ( resInfo.UseControlInfo && this.HasNavigationOverflowButtonAreaAppearance )
                this.NavigationOverflowButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

			// then the style again
			if ( resInfo.UseStyleAfter )
            {
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance,
                    ref requestedProps,
                    StyleUtils.Role.NavigationOverflowButtonArea,
                    AppStyling.RoleState.Normal);
            }

            // Explorer bar and Office 2003 share the Office 2003 nav pane header gradient colors;
            // they differ only in gradient direction and in the Office 2003 border. Unlike
            // ResolveAppearance, this method has no generic fallbacks at the end, so any flag no
            // branch handles goes back to the caller still in requestedProps.
            if (this.IsViewStyleExplorerBar || this.IsViewStyleOffice2003)
            {
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    Office2003Colors.OutlookNavPaneGroupHeaderGradientLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    Office2003Colors.OutlookNavPaneGroupHeaderGradientDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // Explorer bar gets a horizontal gradient and Office 2003 a vertical one, from
                    // the same color pair.
                    if ( this.IsViewStyleExplorerBar)
                        appearance.BackGradientStyle = GradientStyle.Horizontal;
                    else
                        appearance.BackGradientStyle = GradientStyle.Vertical;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (this.IsViewStyleOffice2003)
                {
                    // Only Office 2003 supplies a border color for this area; in the explorer bar
                    // style the flag is left for the caller.
                    UltraExplorerBarUtility.SetAppearanceColor(
                        ref appearance,
                        ref requestedProps,
                        AppearancePropFlags.BorderColor,
                        Office2003Colors.OutlookNavPaneBorder);
                }
            }
            else if (this.IsViewStyleXP)
            {
                // XP uses a vertical ControlLightLight-to-Control gradient here, where
                // ResolveAppearance uses a horizontal one for the control background.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    SystemColors.ControlLightLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    SystemColors.Control);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleOffice2000)
            {
                // Office 2000 gets a flat Control background with a ControlDarkDark border and no
                // gradient style.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    SystemColors.Control);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BorderColor,
                    SystemColors.ControlDarkDark);
            }
            else if (this.IsViewStyleOffice2007)
            {
                // Office 2007 passes its dark header color as BackColor and the light one as
                // BackColor2, the reverse of the Office 2003 order, and pairs them with the
                // GlassTop37Bright style below.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // GlassTop37Bright is used only for the Office 2007 overflow area; the
                    // splitter uses GlassTop50Bright.
                    appearance.BackGradientStyle = GradientStyle.GlassTop37Bright;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
        }

        /// <summary>
        /// Resolves the Appearance of the Navigation Overflow QuickCustomize Button
        /// </summary>
        public void ResolveNavigationOverflowQuickCustomizeButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking)
        {
            // Hands the whole resolution to the static helper on UltraExplorerBarGroup. Only this
            // control and isHotTracking vary; every other argument is a fixed value, so this
            // button resolves through the same code the group version uses.
            UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearanceHelper(
                ref appearance,
                ref requestedProps,
                null,
                isHotTracking,
                false,
                false,
                false,
                this,
                null,
                true);
        }
        		
		/// <summary>
        /// Resolves the UltraExplorerBar navigation splitter appearance.
        /// </summary>
        public void ResolveNavigationSplitterAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // The splitter follows the same before/control/after layering, keyed to the
            // NavigationSplitter role.
            AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);

            // first resolve the style
            if ( resInfo.UseStyleBefore )
            {
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance, 
                    ref requestedProps,
                    StyleUtils.Role.NavigationSplitter, 
                    AppStyling.RoleState.Normal);
            }

            // then the controlinfo
            if ( resInfo.UseControlInfo && this.HasNavigationSplitterAppearance )
                this.NavigationSplitterAppearance.MergeData(ref appearance, ref requestedProps);

			// then the style again
			if ( resInfo.UseStyleAfter )
            {
                StyleUtils.MergeAppearanceFromApplication(this,
                    ref appearance,
                    ref requestedProps,
                    StyleUtils.Role.NavigationSplitter,
                    AppStyling.RoleState.Normal);
            }
			
            // Explorer bar and Office 2003 share the splitter gradient colors. Both use a vertical
            // gradient, and only Office 2003 adds a border color.
            if (this.IsViewStyleExplorerBar || this.IsViewStyleOffice2003)
            {
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    Office2003Colors.OutlookNavPaneSplitterGradientLight);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    Office2003Colors.OutlookNavPaneSplitterGradientDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (this.IsViewStyleOffice2003)
                {
                    UltraExplorerBarUtility.SetAppearanceColor(
                        ref appearance,
                        ref requestedProps,
                        AppearancePropFlags.BorderColor,
                        Office2003Colors.OutlookNavPaneBorder);
                }
            }
            else if (this.IsViewStyleXP)
            {
                // XP draws the splitter as a vertical gradient from Control down to
                // ControlDarkDark.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    SystemColors.Control);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    SystemColors.ControlDarkDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleOffice2000)
            {
                // Office 2000 uses the same flat Control fill and ControlDarkDark border as its
                // overflow button area.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    SystemColors.Control);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BorderColor,
                    SystemColors.ControlDarkDark);
            }
            else if (this.IsViewStyleOffice2007)
            {
                // Office 2007 again passes dark then light, with GlassTop50Bright and the explorer
                // bar border color from the Office 2007 table.
                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor,
                    Office2007ColorTable.Colors.OutlookNavPaneSplitterGradientDark);

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BackColor2,
                    Office2007ColorTable.Colors.OutlookNavPaneSplitterGradientLight);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                UltraExplorerBarUtility.SetAppearanceColor(
                    ref appearance,
                    ref requestedProps,
                    AppearancePropFlags.BorderColor,
                    Office2007ColorTable.Colors.ExplorerBarBorderColor);
            }
        }
        
        #region ShowNavigationPaneFlyout

        /// <summary>
        /// Displays the navigation pane flyout, if it is not already showing
        /// </summary>
        /// <returns>True if the flyout was showing or was successfully displayed, otherwise false</returns>
        public bool ShowNavigationPaneFlyout()
        {
            // The default anchor is the control's right edge at y = 0. If the current group area
            // has a header element, y moves to that header's bottom so the flyout opens just below
            // it. For example, a width of 150 and a header spanning y 0 to 24 give (150, 24).
            Point location = new Point( this.Width, 0 );

            GroupUIElement groupUIElement= this.NavigationCurrentGroupAreaUIElement;

            if ( null != groupUIElement )
            {
                // GetDescendant searches the group area's element tree; when no header element is
                // found, y stays 0.
                UltraExplorerBarGroupHeaderUIElement groupHeaderUIElement = groupUIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;

                if ( null != groupHeaderUIElement )
                {
                    Rectangle rect = groupHeaderUIElement.Rect;

                    location.Y = rect.Bottom;
                }
            }

            // The shared precondition check runs before the expansion manager is used, in both the
            // show and close paths.
            this.VerifyConditionsForNavigationPaneFlyoutMethods();

            // The two overloads differ only in the flag passed to the manager: true here, where
            // the location was computed, and false where the caller supplies it.
            return this.NavigationPaneExpansionManager.ShowNavigationPaneFlyout( location, true );
        }

        /// <summary>
        /// Displays the navigation pane flyout, if it is not already showing
        /// </summary>
        /// <returns>True if the flyout was showing or was successfully displayed, otherwise false</returns>
        public bool ShowNavigationPaneFlyout( Point location )
        {
            // The caller's point goes to the manager unchanged; no header adjustment is made.
            this.VerifyConditionsForNavigationPaneFlyoutMethods();

            return this.NavigationPaneExpansionManager.ShowNavigationPaneFlyout( location, false );
        }

        #endregion //ShowNavigationPaneFlyout

        #region CloseNavigationPaneFlyout

        /// <summary>
        /// Closes the navigation pane flyout if it is visible
        /// </summary>
        public void CloseNavigationPaneFlyout()
        {
            // By default the close is not cancelled, so the manager gets true.
            this.CloseNavigationPaneFlyout(false);
        }

        /// <summary>
        /// Closes the navigation pane flyout if it is visible
        /// </summary>
        /// <param name="cancel">If true and the flyout is currently displayed, the effect is that the flyout will not restore its HWND association</param>
        public void CloseNavigationPaneFlyout(bool cancel)
        {
            this.VerifyConditionsForNavigationPaneFlyoutMethods();
            // The manager's flag is the inverse of cancel: a normal close passes true and a
            // cancelled close passes false.
            this.NavigationPaneExpansionManager.CloseNavigationPaneFlyout(!cancel);
        }

        #endregion //CloseNavigationPaneFlyout

        #endregion

        #region Internal Methods

        // Added methods for bumping up the item height version and item versions.
        // 
        internal void BumpItemHeightVersion( )
        {
            // Each call raises the height version, so code that stores a version number can tell
            // that item heights have changed since it last looked.
            this.itemHeightVersion++;
        }

        /// <summary>
        /// Position counterpart of BumpItemHeightVersion; each call increments
        /// itemPositionsVersion.
        /// </summary>
        internal void BumpItemPositionsVersion()
        {
            // Incremented on every bump; only a change in the number matters, not its size.
            this.itemPositionsVersion++;
        }

        /// <summary>
        /// Creates the vertical scroll bar the first time it is needed and sets its range again
        /// only while resetScrollBarMetrics is set, so repeated layout passes don't redo the range
        /// when nothing has changed.
        /// </summary>
        internal void ConfigureScrollBar( )
        {
            // The assert only fires in debug builds; release builds rely on the if below and do
            // nothing when no scroll bar is needed.
            Debug.Assert( this.NeedScrollBar,
                "Cannot configure a scrollbar if we do not need one." );

            if ( this.NeedScrollBar )
            {
                if ( null == this.scrollBar )
                {
                    // The Scroll and ValueChanged handlers are attached only on this creation
                    // path, so later calls never subscribe them twice.
                    this.scrollBar = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo( this, Orientation.Vertical, 	
                        this.Appearances );
                    this.scrollBar.Scroll += this.ScrollHandler;
                    this.scrollBar.ValueChanged += this.ScrollValueChangedHandler;
                    this.scrollBar.SmallChange = 1;
                    // A new bar marks its metrics dirty, so the range block below sets it up in
                    // this same call.
                    this.ResetScrollbarMetrics();
                    this.SetScrollBarStyle();

                    // A stored scroll bar look is applied to a new bar only if one has been set.
                    if ( null != this.scrollBarLook )
                        this.scrollBar.ScrollBarLook = this.scrollBarLook;

                }
                else if ( ScrollbarStyle.Automatic == this.Scrollbars )
                {
                    // With Automatic scrollbars, an existing bar is enabled again whenever it is
                    // needed.
                    this.scrollBar.Enabled = true;
                }

                if ( this.resetScrollBarMetrics )
                {
                    Rectangle rectInsideBorders = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders,
                        this.MarginsResolved );

                    // The control height, clamped at zero, is the last argument to Initialize.
                    int clientVHeight = Math.Max( this.Height, 0 );

                    // The maximum is the scroll height left over once the visible area is filled,
                    // never below zero. For example, 500 of content in a 300-high area gives 200;
                    // content of 250 gives 0.
                    this.scrollBar.Initialize( 0, Math.Max( 0, this.VisibleGroupsManager.ScrollHeight - rectInsideBorders.Height ), SCROLLBAR_SMALL_CHANGE, clientVHeight );
                    // The saved position is clamped to the new maximum before it is applied: a
                    // position of 260 with a maximum of 200 becomes 200.
                    this.scrollPosition = Math.Min( this.scrollPosition, this.scrollBar.Maximum );
                    this.scrollBar.Value = this.scrollPosition;
                    // Clearing the flag means the range is rebuilt only after the next
                    // ResetScrollbarMetrics call.
                    this.resetScrollBarMetrics = false;
                }
            }
        }

        internal void DirtyChildElements( )
        {
            // The overload without arguments always invalidates as well.
            this.DirtyChildElements( true );
        }

        internal void DirtyChildElements( bool invalidate )
        {
            // Before the control UI element exists there is nothing to dirty, so the call does
            // nothing.
            if ( null != this.controlUIElement )
                this.controlUIElement.DirtyChildElements( invalidate );
        }

        /// <summary>
        /// Shows the designer dialog modally. isDisplayingDesignerDialog stays true for the whole
        /// time the dialog is open.
        /// </summary>
        internal void DisplayDesignerDialog( DesignerDialogTab initialTab )
        {
            try
            {
                // remove the controls from the selection if they are selected to stop the error ui from appearing
				this.RemoveContainerControlsFromSelection();

				this.isDisplayingDesignerDialog = true;
                // The dialog opens on the requested tab and is shown owned by the form that
                // contains this control.
                DesignerDialog designerDialog = new DesignerDialog( this, initialTab );

                // Use the handle associated with the UI on which the dialog is displayed.
                //
                designerDialog.ShowDialog(this.FindForm());
            }
            catch (Exception e)
            {
                if (this == null)
                    throw e;
            }
            finally
            {
                // The finally clears the flag even when showing the dialog throws.
                this.isDisplayingDesignerDialog = false;
            }
            
        }

        internal void ExitEditMode()
        {
            // The active group takes precedence over the active item; when both are null, nothing
            // happens.
            if ( this.ActiveGroup != null )
            {
                this.ExitEditMode( this.ActiveGroup );
            }
            else if ( this.ActiveItem != null )
            {
                this.ExitEditMode( this.ActiveItem );
            }
        }

        internal void InternalSetSelectedGroup( UltraExplorerBarGroup group )
        {
            // Writes only the backing field; this method has no other side effects.
            this.selectedGroup = group;
        }

        internal void LoadLayout()
        {
           // Opens the load/save dialog in Load mode, modal and owned by this control.
           LoadSaveDialog dlg = new LoadSaveDialog(this, LoadSaveDialogType.Load);
           dlg.ShowDialog(this);

        }		

        internal void OnDragSplitterBegin( )
        {
            // Splitter drags only count in the Outlook navigation pane style; in other styles
            // Begin, Move and End return at once.
            if (!this.IsOutlookNavigationPaneStyle)
                return;

            // when we begin the drag, assume that we are dragging the splitter
            // as opposed to a quick customize button
            //
            this.draggingSplitterBar = true;
        }

        internal void OnDragSplitterEnd( )
        {
            if (!this.IsOutlookNavigationPaneStyle)
                return;

            // End clears the flag that Begin set.
            this.draggingSplitterBar = false;
        }

        /// <summary>
        /// Turns a splitter drag into a new NavigationMaxGroupHeaders value. The count changes only
        /// after the mouse has moved a full header height past the splitter, which stops it
        /// flickering on small moves.
        /// </summary>
        internal void OnDragSplitterMove( Point clientMousePosition )
        {
            if (!this.IsOutlookNavigationPaneStyle)
                return;

            // Without visible groups there is no header to show or hide, and the index lookups
            // below would be out of range.
            if ( this.VisibleGroups.Count == 0 )
                return;

			// The mouse point and the splitter bounds are both changed to screen coordinates so
			// they can be compared directly.
			Point mouseLocation = this.PointToScreen( clientMousePosition );

            NavigationSplitterBarUIElement splitterUIElement = this.NavigationSplitterBarUIElement;

            if ( splitterUIElement != null )
            {
                Rectangle splitterScreenBounds = this.RectangleToScreen( splitterUIElement.Rect );
                
                bool adjust = false;
                bool moveDown = false;

                Rectangle rectInsideBorders = UltraExplorerBarUtility.RectMinusMargins( this.UIElement.RectInsideBorders,
                    this.MarginsResolved );

                // Cache this value
                int navigationGroupHeaderCount = this.Metrics.NavigationPane.NavigationGroupHeaderCount;

                // For an upward drag, the header at index navigationGroupHeaderCount is the next
                // one to appear. The mouse must pass above the splitter by that header's height:
                // with a splitter top of 400 and a 30-high header, y must be below 370.
                if ( mouseLocation.Y < splitterScreenBounds.Top )
                {
                    moveDown = false;

                    // now make sure the mouse has moved above the desired cut-off
                    if (navigationGroupHeaderCount < this.VisibleGroupsManager.VisibleGroups.Count)
                    {
                        // take the header in the desired position
                        UltraExplorerBarGroup group = (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[navigationGroupHeaderCount];

                        int height = this.Metrics.Header.GetHeight( group, rectInsideBorders.Width );

                        if ( mouseLocation.Y < splitterScreenBounds.Top - height )
                            adjust = true;
                    }
                }
                else if ( mouseLocation.Y > splitterScreenBounds.Bottom )
                {
                    moveDown = true;

                    // For a downward drag, the last shown header (count - 1) is the one to remove,
                    // and the mouse must go below the splitter bottom by its height. A count of 0
                    // means there is nothing to remove.
                    if (navigationGroupHeaderCount > 0)
                    {
                        // take the header in the desired position
                        UltraExplorerBarGroup group = (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[navigationGroupHeaderCount - 1];

                        int height = this.Metrics.Header.GetHeight( group, rectInsideBorders.Width );

                        // now make sure the mouse has moved below the desired cut-off
                        if ( mouseLocation.Y > splitterScreenBounds.Bottom + height )
                            adjust = true;
                    }
                }

                // Once the threshold is crossed, the count is worked out again from the mouse
                // position instead of stepping by one.
                if ( adjust )
                {
                    int newVisible = 0;

                    // Counting starts at the mouse y, but never above the current group area's
                    // minimum height plus the splitter. With a top of 0, a minimum of 100 and a
                    // splitter of 8, the start is at least 108.
                    int currentY = Math.Max(
                        rectInsideBorders.Top +  this.NavigationCurrentGroupAreaMinHeight + this.Metrics.NavigationPane.SplitterHeight, 
                        clientMousePosition.Y );

                    // When moving down, one header height is taken off the start, so the count
                    // moves by at least one header.
                    if ( moveDown )
                        currentY -= this.Metrics.Header.GetHeight( this.VisibleGroups[0], rectInsideBorders.Width );

                    // increment the number of non-empty groups that will show in the
                    // shortcut panel until we have reached the cut off point
                    int visibleGroupCount = this.VisibleGroups.Count;
                    // Counts how many headers, in visible order, fit between currentY and the
                    // bottom while still leaving room for the overflow button area.
                    for ( int i = 0; i < visibleGroupCount; i++ )
                    {
                        int height = this.Metrics.Header.GetHeight( this.VisibleGroups[i], rectInsideBorders.Width );

						// account for the separator line in the xp explorer bar scenario
						// this is unaccounted for elsewhere
                        if (this.IsViewStyleExplorerBar)
							height++;

                        // Stops at the first header that would not fit. With a bottom of 600, an
                        // overflow area of 32 and 30-high headers starting at 500, the headers at
                        // 500 and 530 fit (562 and 592) and the one at 560 does not (622), giving
                        // 2.
                        if ( currentY + height + this.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight > rectInsideBorders.Bottom )
                        {
                            break;
                        }

                        newVisible++;
                        currentY += height;
                    }

                    // If every visible group fits, -1 is stored so the control decides the count
                    // itself instead of keeping a fixed number.
                    if (newVisible == visibleGroupCount)
                    {
                        // -1 indicates to have the control determine 
                        // the actual number to display
                        this.NavigationMaxGroupHeaders = -1;
                    }
                    else
                    {
                        this.NavigationMaxGroupHeaders = newVisible;
                    }
                }
            }

        }

        internal void ProcessOrphanedContainerControls( )
        {
            // The controls are copied into an array first because the loop may remove controls,
            // and changing Controls while enumerating it directly would fail.
            Control[] controls = new Control[this.Controls.Count];
            this.Controls.CopyTo( controls, 0 );

            foreach(Control control in controls)
            {
                UltraExplorerBarContainerControl explorerBarContainer = control as UltraExplorerBarContainerControl;

                if (explorerBarContainer != null)
                {
                    bool foundContainer = false;

                    // First pass: a group that serializes a container and points at this control
                    // takes it back through AttachContainerControl.
                    foreach (UltraExplorerBarGroup group in this.Groups)
                    {
                        if ( group.ShouldSerializeContainer() )
                        {
                            if (group.Container == explorerBarContainer)
                            {
                                foundContainer = true;
                                group.AttachContainerControl();
                                break;
                            }
                        }
                    }
                        
                    // now check the other previously owned group...
                    if ( !foundContainer )
                    {
                        UltraExplorerBarGroup lastOwner = null;

                        // Second chance: the group last recorded by key, provided it exists and
                        // has no container of its own to serialize.
                        if ( explorerBarContainer.LastGroupKey.Length > 0 && 
                            this.Groups.Exists( explorerBarContainer.LastGroupKey ) && 
                            !this.Groups[explorerBarContainer.LastGroupKey].ShouldSerializeContainer() )
                        {
                            lastOwner = this.Groups[ explorerBarContainer.LastGroupKey ];
                        }

                        if ( null == lastOwner )
                        {
                            // If the key gives nothing, the recorded index is tried, with a range
                            // check and the same condition that the group has no container of its
                            // own.
                            if ( explorerBarContainer.LastGroupIndex > -1 && explorerBarContainer.LastGroupIndex < this.Groups.Count &&
                                !this.Groups[ explorerBarContainer.LastGroupIndex ].ShouldSerializeContainer() )
                            {
                                lastOwner = this.Groups[ explorerBarContainer.LastGroupIndex ];
                            }
                        }

                        if ( null != lastOwner )
                        {
                            // automatically change the style from items to control
                            if (lastOwner.SettingsResolved.Style != GroupStyle.ControlContainer)
                            {
                                // A group that adopts a container is switched to the
                                // ControlContainer style if its resolved style is anything else.
                                lastOwner.Settings.Style = GroupStyle.ControlContainer;
                            }

                            lastOwner.Container = explorerBarContainer;
                            foundContainer = true;
                        }
                    }

                    // With no owner found, the container is initialized with nulls, removed from
                    // Controls, and destroyed through the designer host when a host is available.
                    if ( !foundContainer )
                    {
                        // in either case, initialize the container with a disabled state
                        explorerBarContainer.Initialize( null, null );

                        // if we couldn't find an owner, destroy the control
                        IDesignerHost host = this.DesignerHost;

                        // IgnoreContainerControlRemoval is raised for the removal and cleared in
                        // finally, even if Remove or DestroyComponent throws.
                        this.IgnoreContainerControlRemoval = true;
                        
						try
						{
							this.Controls.Remove( explorerBarContainer );

							if ( null != host )
								host.DestroyComponent( explorerBarContainer );
						}
						finally
						{
							this.IgnoreContainerControlRemoval = false;
						}
                    }
                }
            }
        }

        /// <summary>
        /// Returns the control's properties to their defaults one reset call at a time. Image lists
        /// are reset only when resetImagelists is true.
        /// </summary>
        internal void Reset( bool resetImagelists )
        {
			this.ResetAcceptsFocus();

            this.ResetAnimationEnabled( );
            this.ResetAnimationSpeed( );
			this.ResetAppearance( );
			this.ResetAppearances( );
            this.ResetBorderStyle( );
            this.ResetColumnCount( );
            this.ResetColumnSpacing( );
            this.ResetGroups( );
            this.ResetGroupSettings( );
            this.ResetGroupSpacing( );
            
            // Passing false keeps the current image lists and still resets the image sizes and the
            // transparent color below.
            if ( resetImagelists )
            {
                // Only reset the imagelists if we are resetting the control imagelists
                // and not the ones provided by the imagelist provider.
				this.ResetImageListLarge();
				this.ResetImageListSmall();
            }

            this.ResetImageSizeLarge( );
            this.ResetImageSizeSmall( );
            this.ResetImageTransparentColor( );
			this.ResetItemSettings( );
            this.ResetMargins( );
            this.ResetScrollbars( );
            this.ResetShowDefaultContextMenu( );
            this.ResetStateButtonCheckStyle( );
            this.ResetStyle( );
            this.ResetText( );
			this.ResetUseLargeGroupHeaderImages( );
            this.ResetViewStyle( );

            // reset navigation properties
            this.ResetNavigationOverflowButtonAreaAppearance( );
            // The navigation pane group covers appearances, header limits, flyout sizes, expansion
            // settings and the navigation context menu.
            this.ResetNavigationSplitterAppearance( );
            this.ResetNavigationMaxGroupHeaders( );
            this.ResetNavigationAllowGroupReorder( );
            this.ResetNavigationCurrentGroupAreaMinHeight( );
            this.ResetNavigationOverflowButtonAreaVisible( );

            this.ResetNavigationPaneFlyoutMaximumSize( );
            this.ResetNavigationPaneFlyoutMinimumSize( );
            this.ResetNavigationPaneExpansionThreshold( );
            this.ResetNavigationPaneExpansionMode( );
            this.ResetNavigationPaneExpandedState( );
            this.ResetNavigationContextMenu( );

            this.ResetNavigationCurrentGroupAreaHeaderVisible();
            this.ResetNavigationOverflowButtonAreaVisible();
            this.ResetNavigationPaneFlyoutSize();
        }

        internal void ResetScrollbarMetrics()
        {
            // Only sets the flag; ConfigureScrollBar does the rebuild the next time it runs with a
            // scroll bar needed.
            this.resetScrollBarMetrics = true;
        }
		
		internal void SaveLayout()
        {
			// Opens the same dialog type as LoadLayout, in Save mode, shown modally and owned by
			// this control.
			LoadSaveDialog dlg = new LoadSaveDialog(this, LoadSaveDialogType.Save);
			dlg.ShowDialog(this);

        }


        #endregion
    }
}
