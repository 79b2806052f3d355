/*
 * Builds the resolved appearance for two ribbon regions: the caption area, with separate handling
 * when it is drawn on glass, and the client area of a tab page. Each resolver takes an
 * AppearanceData and a flag set of still-wanted properties, both by ref. It consults sources in a
 * fixed order: an application-style role, then appearances set on the control, then the role
 * again, as the ResolutionOrderInfo allows. Built-in defaults then fill whatever is left. Every
 * default is applied only while its bit is still requested, and its bit is cleared once written,
 * so a later step never overwrites an earlier one.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon
    {
        internal void ResolveCaptionAreaAppearance(bool isActive, bool resolveAsGlass, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonCaptionArea, out order);

            AppearancePropFlags glassProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle;
            // Only the back colour and gradient style bits the caller actually asked for are kept.
            // If neither was requested, restoring them after the merges adds nothing.
            AppearancePropFlags requestedGlassProps = requestedProps & glassProps;

            // On glass, this clears a requested back colour or gradient style bit, so no style
            // role or control appearance can supply it during the merges below.
            // requestedGlassProps keeps the caller's original bits so they can be put back
            // afterwards.
            if (resolveAsGlass)
                requestedProps &= ~glassProps;

            // Active-state sources are consulted before normal-state ones. Both receive the same
            // flags by ref, so the active caption passes through both sets, while an inactive
            // caption goes through the normal set only.
            if (isActive)
            {
                if (order.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);

                if (order.UseControlInfo && this.HasCaptionAreaActiveAppearance)
                    this.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requestedProps);

                if (order.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);
            }

            if (order.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (order.UseControlInfo && this.HasCaptionAreaAppearance)
                this.CaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (order.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Puts the saved glass bits back after all merges. The glass and border-style defaults
            // below can then still supply transparent back colour or no gradient, even though no
            // role or control appearance was allowed to.
            if (resolveAsGlass)
                requestedProps |= requestedGlassProps;

            // Unlike the font defaults below, this branch tests only the requested bit and not
            // HasPropertyBeenSet. The alignment depends on the ribbon: centred when the ribbon is
            // visible and not Scenic, and left-aligned for a Scenic or hidden ribbon.
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                if (this.VisibleResolved && this.Style != RibbonStyle.Scenic)
                    appearance.TextHAlign = HAlign.Center;
                else
                    appearance.TextHAlign = HAlign.Left;

                // The XOR clears the bit only because the test above proved it is set. Reaching
                // this line with the bit clear would set it instead.
                requestedProps ^= AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                appearance.TextVAlign = VAlign.Middle;
                // Vertical alignment defaults to Middle with the same toggle-off pattern, and the
                // check above relies on the bit being set.
                requestedProps ^= AppearancePropFlags.TextVAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                // Trimming defaults to an ellipsis so a long caption is cut with "..." rather than
                // overflowing the caption area.
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps ^= AppearancePropFlags.TextTrimming;
            }

            // Font defaults come from the metrics' caption font. When CaptionFont is null, all six
            // font bits stay requested and remain for the caller to resolve.
            Font captionFont = this.Metrics.CaptionFont;
            if (captionFont != null)
            {
                // Each font property is filled only if it is still requested and no earlier source
                // already set it on the appearance. A role or control appearance that set only
                // Bold therefore keeps its Bold while size and name come from the caption font.
                if ((requestedProps & AppearancePropFlags.FontSize) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
                {
                    appearance.FontData.SizeInPoints = captionFont.SizeInPoints;
                    requestedProps &= ~AppearancePropFlags.FontSize;
                }

                if ((requestedProps & AppearancePropFlags.FontName) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    appearance.FontData.Name = captionFont.Name;
                    requestedProps &= ~AppearancePropFlags.FontName;
                }

                if ((requestedProps & AppearancePropFlags.FontBold) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
                {
                    // Font.Bold is a plain bool, while FontData uses DefaultableBoolean, so both
                    // values are mapped explicitly and Default is never produced here.
                    appearance.FontData.Bold = captionFont.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps &= ~AppearancePropFlags.FontBold;
                }

                if ((requestedProps & AppearancePropFlags.FontItalic) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontItalic))
                {
                    appearance.FontData.Italic = captionFont.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps &= ~AppearancePropFlags.FontItalic;
                }

                if ((requestedProps & AppearancePropFlags.FontUnderline) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline))
                {
                    appearance.FontData.Underline = captionFont.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps &= ~AppearancePropFlags.FontUnderline;
                }

                if ((requestedProps & AppearancePropFlags.FontStrikeout) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout))
                {
                    appearance.FontData.Strikeout = captionFont.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps &= ~AppearancePropFlags.FontStrikeout;
                }
            }

            // Glass defaults run before the border-style switch. Any bit they clear is skipped
            // there, so on glass these values win over the border-style colours.
            if (resolveAsGlass)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // No gradient is forced only when desktop composition is on and the back colour
                // ended up Transparent. If a source supplied an opaque back colour, or composition
                // is off, the bit stays requested and the border-style case below may provide a
                // gradient.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                    NativeWindowMethods.IsDWMCompositionEnabled &&
                    appearance.BackColor == Color.Transparent)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    Version osVersion = Environment.OSVersion.Version;
                    // Worked example: 6.0 gives false, 6.1 gives true, and 10.0 gives true because
                    // the major part alone exceeds 6.
                    bool isWindows7OrLater = osVersion.Major > 6 || (osVersion.Major == 6 && osVersion.Minor >= 1);

                    // The form is found only when the toolbars manager docks directly in a Form.
                    // Any other container, or no manager, leaves it null and falls to the
                    // non-maximized branch.
                    System.Windows.Forms.Form form = this.ToolbarsManager == null
                        ? null
                        : this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;

                    // A maximized form picks black text on 6.1 and later and white before that,
                    // regardless of active state or ribbon style.
                    if (form != null && form.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        appearance.ForeColor = isWindows7OrLater ? Color.Black : Color.White;
                    }
                    else
                    {
                        // Scenic and Office2010 ribbons follow the system active caption text
                        // colour. Other styles start from black.
                        bool isScenicOrOffice2010 = this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2010;
                        Color foreColor = isScenicOrOffice2010 ? SystemColors.ActiveCaptionText : Color.Black;

                        // The dimming applies only to an inactive caption, on a version before
                        // 6.1, with a style other than Scenic or Office2010. It blends 60% of the
                        // chosen colour with 40% of the Office 2007 inactive caption colour.
                        if (!isActive && !isWindows7OrLater && !isScenicOrOffice2010)
                            foreColor = DrawUtility.CombineRgbColors(foreColor, 0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m);

                        appearance.ForeColor = foreColor;
                    }

                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                // The second border colour is set only when the ribbon reports being on the glass
                // area. It is a fixed RGB value, not taken from any colour table.
                if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) &&
                    this.IsOnGlassArea)
                {
                    appearance.BorderColor2 = Color.FromArgb(100, 112, 122);
                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }

            // The switch is on the manager's current form border style, not the ribbon style. Each
            // case fills only the bits still requested and not already set, so values from the
            // sources or the glass step are never replaced.
            switch (this.ToolbarsManager.CurrentToolbarFormBorderStyle)
            {
                case ToolbarFormBorderStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        // The Office 2007 back colour starts from the dark end of the caption
                        // gradient. The light end goes to BackColor2 below.
                        Color backColor = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientDark;
                        if (!isActive)
                        {
                            // High contrast uses the system inactive caption colour rather than
                            // blending. Otherwise the 60/40 blend with the inactive colour dims
                            // the caption.
                            if (Utilities.IsHighContrast)
                                backColor = SystemColors.InactiveCaption;
                            else
                                backColor = DrawUtility.CombineRgbColors(backColor, 0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m);
                        }
                        appearance.BackColor = backColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        Color backColor2 = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientLight;
                        // BackColor2 is dimmed with the same 60/40 blend when inactive. This
                        // branch has no high-contrast alternative.
                        if (!isActive)
                            backColor2 = DrawUtility.CombineRgbColors(backColor2, 0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m);

                        appearance.BackColor2 = backColor2;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    // In high contrast the GlassTop20 gradient is not applied, and the bit stays
                    // requested for the caller.
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                        !Utilities.IsHighContrast)
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop20;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    // The fore colour follows the same pattern as the back colour: the table
                    // colour when active; otherwise the system inactive caption text in high
                    // contrast, or the 60/40 blend.
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        Color foreColor = Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;
                        if (!isActive)
                        {
                            if (Utilities.IsHighContrast)
                                foreColor = SystemColors.InactiveCaptionText;
                            else
                                foreColor = DrawUtility.CombineRgbColors(foreColor, 0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m);
                        }
                        appearance.ForeColor = foreColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarFormBorderStyle.Themed:
                    // Themed borders take the text colour from the window theme's active or
                    // inactive caption text. The back colours come from the system caption
                    // colours.
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = isActive
                            ? XPThemes.Window.GetThemeSystemColor(SystemColor.ActiveCaptionText)
                            : XPThemes.Window.GetThemeSystemColor(SystemColor.InactiveCaptionText);
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    // No gradient style default is set in the Themed case, so that bit passes
                    // through unresolved.
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = isActive ? SystemColors.GradientActiveCaption : SystemColors.GradientInactiveCaption;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                    break;

                case ToolbarFormBorderStyle.NonThemed:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = isActive ? SystemColors.GradientActiveCaption : SystemColors.GradientInactiveCaption;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        // Non-themed borders pair the two system caption colours with a horizontal
                        // gradient, and the text colour follows the active state.
                        appearance.BackGradientStyle = GradientStyle.Horizontal;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = isActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                // Scenic uses one flat back colour with no gradient and ignores the active state.
                // BackColor2 is never set here.
                case ToolbarFormBorderStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarFormBorderStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        // When active, BackColor takes the table's BackColor2 entry and BackColor2
                        // takes the BackColor entry. Together with the vertical gradient below,
                        // this sets which colour appears at each end.
                        appearance.BackColor = isActive
                            ? Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2
                            : Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        // For an inactive caption, BackColor2 copies whatever BackColor holds at
                        // this point, whether from a source or the line above. Both gradient ends
                        // then match and the caption looks flat.
                        appearance.BackColor2 = isActive
                            ? Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor
                            : appearance.BackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = isActive
                            ? Office2010ColorTable.Colors.RibbonCaptionAreaActiveForeColor
                            : Office2010ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
            }
        }

        /// <summary>
        /// The selected tab is used only while a tab page is in view. Otherwise a null tab is
        /// passed, and only ribbon-level settings, the role and the built-in defaults contribute.
        /// </summary>
        internal void ResolveTabClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            RibbonTab tab = this.IsTabPageInView ? this.SelectedTab : null;
            this.ResolveTabClientAreaAppearance(tab, ref appearance, ref requestedProps);
        }

        internal void ResolveTabClientAreaAppearance(RibbonTab tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Settings are gathered at three levels: the tab itself, its contextual tab group, and
            // the ribbon. A level that has no settings object becomes null and is skipped in every
            // merge below.
            RibbonTabSettings tabSettings = (tab != null && tab.HasSettings) ? tab.Settings : null;

            RibbonTabSettings groupSettings = (tab != null && tab.ContextualTabGroup != null && tab.ContextualTabGroup.HasTabSettings)
                ? tab.ContextualTabGroup.TabSettings
                : null;

            RibbonTabSettings ribbonSettings = this.HasTabSettings ? this.TabSettings : null;

            // Selection comes from the tab provider's state flags rather than from comparing with
            // SelectedTab, so an explicitly passed tab is judged by its own state.
            bool isSelected = (this.TabProvider.GetTabItemState(tab) & Infragistics.Win.UltraWinTabs.TabState.Selected) == Infragistics.Win.UltraWinTabs.TabState.Selected;

            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            UIRole role;
            // A minimized ribbon shows the tab page as a drop-down, so a different style role is
            // used than for the docked tab page.
            if (this.IsMinimized)
                role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPageDropDown, out order);
            else
                role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPage, out order);

            if (isSelected)
            {
                if (order.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Selected);

                // Within control-set appearances, the most specific level is consulted first: the
                // tab, then its contextual group, then the ribbon.
                if (order.UseControlInfo)
                {
                    if (tabSettings != null && tabSettings.HasSelectedAppearance)
                        tabSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (groupSettings != null && groupSettings.HasSelectedAppearance)
                        groupSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (ribbonSettings != null && ribbonSettings.HasSelectedAppearance)
                        ribbonSettings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if (order.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Selected);
            }

            if (order.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // All three client-area appearances are consulted before any of the general tab
            // Appearance objects. The general tab appearance then supplies only what no
            // client-area appearance provided.
            if (order.UseControlInfo)
            {
                if (tabSettings != null && tabSettings.HasClientAreaAppearance)
                    tabSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (groupSettings != null && groupSettings.HasClientAreaAppearance)
                    groupSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (ribbonSettings != null && ribbonSettings.HasClientAreaAppearance)
                    ribbonSettings.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (tabSettings != null && tabSettings.HasAppearance)
                    tabSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                if (groupSettings != null && groupSettings.HasAppearance)
                    groupSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                if (ribbonSettings != null && ribbonSettings.HasAppearance)
                    ribbonSettings.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (order.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Themed element alpha is forced to Transparent whenever it is still requested, with
            // no HasPropertyBeenSet check. The XOR clears the bit because the test proved it set.
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                appearance.ThemedElementAlpha = Alpha.Transparent;
                requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
            }

            // Contextual colours apply only when the tab belongs to a contextual group and is
            // selected. An unselected contextual tab gets the ordinary tab-area colours.
            bool isSelectedContextualTab = tab != null && tab.ContextualTabGroup != null && isSelected;

            // Unlike the caption area, this switch uses the manager's resolved toolbar style.
            // Styles without a case get no built-in defaults.
            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                    Color gradientLight = this.MSColors.ToolbarGradientLight;
                    Color gradientDark = this.MSColors.ToolbarGradientDark;
                    // For Office2003 and VisualStudio2005, the gradient is delegated to the tab
                    // class along with the toolbar's light and dark colours and the resolved tab
                    // orientation. That call receives the same ref appearance and flags.
                    RibbonTab.AdjustAppearancePropertiesForTabOrientation(this.TabManager.TabOrientationResolved, gradientLight, gradientDark, ref appearance, ref requestedProps);

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        // VisualStudio2005 borders use the popup menu border colour, and
                        // Office2003 uses the tool border colour.
                        if (this.ToolbarsManager.StyleResolved == ToolbarStyle.VisualStudio2005)
                            appearance.BorderColor = this.MSColors.PopupMenuBorder;
                        else
                            appearance.BorderColor = this.MSColors.ToolBorder;

                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        // The Office 2007 client area uses the contextual gradient colours for a
                        // selected contextual tab and the regular tab area colours otherwise. It
                        // is paired with GlassTop20 below.
                        appearance.BackColor = isSelectedContextualTab
                            ? Office2007ColorTable.Colors.ContextualTabClientAreaGradientDark
                            : Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = isSelectedContextualTab
                            ? Office2007ColorTable.Colors.ContextualTabClientAreaGradientLight
                            : Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop20;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        // High contrast takes priority over the contextual choice, so a selected
                        // contextual tab still gets the system ControlDark border in high
                        // contrast.
                        if (Utilities.IsHighContrast)
                            appearance.BorderColor = SystemColors.ControlDark;
                        else if (isSelectedContextualTab)
                            appearance.BorderColor = Office2007ColorTable.Colors.ContextualTabSelectedBorderColor;
                        else
                            appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;

                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.ScenicRibbon:
                    // Scenic goes from light in BackColor to dark in BackColor2 with a vertical
                    // gradient. Unlike Office 2007, it has no contextual-tab variation for the
                    // fill.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.TabBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    // Office2010 varies only the border for contextual tabs; the fill is the same
                    // for every tab.
                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        if (Utilities.IsHighContrast)
                            appearance.BorderColor = SystemColors.ControlDark;
                        else if (isSelectedContextualTab)
                            appearance.BorderColor = tab.ContextualTabGroup.GetScenicTabPageBorderColor();
                        else
                            appearance.BorderColor = Office2010ColorTable.Colors.TabBorderColor;

                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    break;
            }
        }
    }
}
