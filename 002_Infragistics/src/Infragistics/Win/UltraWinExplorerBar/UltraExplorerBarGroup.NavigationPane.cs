/*
 * Adds the navigation-pane behaviour of an explorer bar group: lazily created accessibility
 * objects for the pane header, the overflow button and the group's editor, and appearance
 * resolution for two pane elements, the expansion button and the collapsed group area. Each public
 * or internal Resolve overload builds a RoleState and hands it to a static helper. The helper runs
 * up to three phases in a fixed order (hot track, normal, final) while requested property flags
 * remain. The first two phases merge application-style and group/control settings appearances. The
 * final phase fills any property still unset with a default chosen from the resolved view style's
 * color table or from system colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Represents a group a within an UltraExplorerBar control.
    /// </summary>
    public partial class UltraExplorerBarGroup : Infragistics.Shared.KeyedSubObjectBase, ISerializable

        , Shared.ISelectableItem
    {
		#region Nested Types

		/// <summary>
		/// Static readonly spacing values shared by every group instance; each is set to 1 and read
		/// at run time rather than compiled in as constants.
		/// </summary>
		internal static readonly int HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS = 1;
		internal static readonly int VERTICAL_SPACING_BETWEEN_ITEM_ICONS = 1;
        internal static readonly int VERTICAL_SPACING_BETWEEN_TEXT_ITEMS = 1;
        #region UltraExplorerBarGroupTypeConverter Class
        /// <summary>
        /// UltraExplorBarGroup Type Converter
        /// </summary>
        public sealed partial class UltraExplorerBarGroupTypeConverter : TypeConverter
        {
            /// <summary>
            /// Determines if a type can be converted from UltraExplorerBarGroup() to the specified 
            /// destinationType.
            /// </summary>
            /// <param name="context">The <b>ITypeDescriptorContext</b> that provides the context information.</param>
            /// <param name="destinationType">The data <b>Type</b> to convert to.</param>
            /// <returns>Boolean - true if the conversion is supported.</returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                // Claiming support for InstanceDescriptor tells design-time code serialization
                // that this converter can describe a group as a constructor call.
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;

                // Every other destination type gets the standard TypeConverter answer.
                return base.CanConvertTo( context, destinationType );
            }
        } 
        #endregion //UltraExplorerBarGroupTypeConverter Class
        #endregion //Nested Types

        #region Accessibility Objects
                
        #region NavigationPaneHeaderAccesibleObject

        /// <summary>
        /// Returns the <see cref="AccessibleObject"/> for the current group in the Navigation Pane Style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject NavigationPaneHeaderAccesibleObject
        {
            // Yields an object only when the owning bar uses the OutlookNavigationPane style and
            // this group is selected; in every other case the getter returns null.
            get
            {
                // A group not yet added to a bar has a null ExplorerBar, so the null test comes
                // before the style is read.
                if (this.ExplorerBar != null && this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                {
                    if (this.Selected)
                    {
                        // Created on first request and cached in the field; the cached object is
                        // kept when selection moves away, so the same instance is returned when
                        // this group is selected again.
                        if (null == this.navigationPaneHeaderAccesibleObject)
                        {
                            this.navigationPaneHeaderAccesibleObject = this.CreateNavigationPaneHeaderAccessibilityInstance();
                        }

                        return navigationPaneHeaderAccesibleObject;
                    }
                }

                // Reached when there is no owning bar, the style is not the navigation pane, or
                // the group is not selected.
                return null;
            }
        }

        /// <summary>
        /// Creates an <see cref="AccessibleObject"/> responsible of serving the UltraExplorerBar navigation pane Header in terms of 
        /// accessibility.
        /// </summary>
        /// <returns>The <see cref="AccessibleObject"/> responsible of repping the header in accessibility terms. </returns>
        protected internal virtual AccessibleObject CreateNavigationPaneHeaderAccessibilityInstance()
        {
            // Builds the header wrapper around this group and hands back its AccessibleObject;
            // derived groups can override this to supply a different object, and the getter caches
            // whatever is returned.
            return new NavigationPaneHeaderAccessibleObject(this).AccessibleObject;
        }
        #endregion NavigationPaneHeaderAccesibleObject

        #region NavigationPaneMoreListAccesibleObject
        /// <summary>
        /// Returns the <see cref="AccessibleObject"/> for the More List drop down of the Navigation Pane Style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject OverflowButtonAccesibleObject
        {
            // Unlike the header object this one does not depend on the Selected flag, so every
            // group in a navigation-pane bar can return one.
            get
            {
                // The inner braces form a plain block with no extra condition; once the style test
                // passes, the cached or newly created object is always returned.
                if (this.ExplorerBar != null && this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
                {
                    {
                        // Lazy creation, same as the header: the virtual factory runs once and its
                        // result is reused on later reads.
                        if (null == this.overflowButtonAccesibleObject)
                        {
                            this.overflowButtonAccesibleObject = this.CreateOverflowButtonAccessibilityInstance();
                        }

                        return overflowButtonAccesibleObject;
                    }
                }

                // Null for groups outside a navigation-pane bar, including groups with no owning
                // bar.
                return null;
            }
        }

        /// <summary>
        /// Creates an <see cref="AccessibleObject"/> responsible of serving the UltraExplorerBar navigation pane More List in terms of 
        /// accessibility.
        /// </summary>
        /// <returns>The <see cref="AccessibleObject"/> responsible of repping the More List in accessibility terms. </returns>
        protected internal virtual AccessibleObject CreateOverflowButtonAccessibilityInstance()
        {
            // Wraps this group in the overflow-button accessible wrapper and exposes its
            // AccessibleObject; overridable like the header factory.
            return new NavigationOverFlowButtonAccessibleObject(this).AccessibleObject;
        }
        #endregion NavigationPaneMoreListAccesibleObject

        #region EditorAccessibilityObject

        /// <summary>
        /// Editor accessibility object for this group, created on first read with no style or
        /// selection condition.
        /// </summary>
        internal AccessibleObject EditorAccessibilityObject
        {
            get
            {
                // Cached after the first call, so the editor's CreateAccessibilityInstance runs at
                // most once unless the field is cleared.
                if (null == this.editorAccessibilityObject)
                {
                    this.editorAccessibilityObject = this.CreateEditorAccessibilityInstance();
                }
                    
                    
                return editorAccessibilityObject;
            }
        }

        /// <summary>
        /// Creates an <see cref="AccessibleObject"/> responsible of serving the UltraExplorerBar group in 
        /// terms of accessibility.
        /// </summary>
        /// <returns>The <see cref="AccessibleObject"/> responsible of repping the explorerbar in accessibility terms. </returns>
        protected internal virtual AccessibleObject CreateEditorAccessibilityInstance()
        {
            // Asks the editor from the resolved settings to build the object, passing this group's
            // AccessibilityObject, the bar's EditorOwner and the group itself; ExplorerBar is
            // dereferenced here, so this requires the group to belong to a bar.
            return this.SettingsResolved.Editor.CreateAccessibilityInstance(AccessibilityObject, this.ExplorerBar.EditorOwner, this);
        }

        #endregion EditorAccessibilityObject

        #endregion // Accessibility Objects
        #region ResolveAppearance For NavigationPaneExpansionButton

        /// <summary>
        /// Resolves the appearance for Group In NavigationPaneExpansionButton for the current State of the ExplorerBar.
        /// </summary>
        /// <param name="appearance">The structure to resolve.</param>
        /// <param name="requestedProps">The requested flags to resolve.</param>
        public void ResolveNavigationPaneExpansionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Normal is always present, and the expansion manager's current button state is OR-ed
            // in, so hot-track or pressed bits reflect the live mouse state; without a bar only
            // Normal is resolved.
            RoleState state = RoleState.Normal;
            UltraExplorerBar exBar = this.ExplorerBar;
            if ( exBar != null )
                state |= exBar.NavigationPaneExpansionManager.ExpansionButtonState;

            // The static helper does the phase work; passing this group lets group-level settings
            // take part ahead of control-level ones.
            UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }
        
        /// <summary>
        /// Resolves an appearance object for this explorer bar using only the specified role and state.
        /// </summary>
        /// <param name="appearance">The appearance to merge current appearances too</param>
        /// <param name="requestedProps">The requested properties</param>
        /// <param name="hotTracking">Indicates if we should resolve the hot tracked appearance.  This param is ignored at runtime.</param>
        public void ResolveNavigationPaneExpansionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
        {
            // Resolves with Normal alone whatever hotTracking holds, so no hot-track appearance is
            // merged through this overload.
            RoleState state = RoleState.Normal;
            
            UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }

        /// <summary>
        /// Lets internal callers resolve for any state they choose, such as a pressed look that is
        /// not the manager's current state.
        /// </summary>
        internal void ResolveNavigationPaneExpansionButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
        {
            UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }
        #endregion // ResolveAppearance For NavigationPaneExpansionButton

        #region ResolveAppearance For NavigationPaneCollapsedGroupArea

        /// <summary>
        /// Resolves the appearance for Group In NavigationPaneCollapsedGroupArea for the current State of the ExplorerBar.
        /// </summary>
        /// <param name="appearance">The structure to resolve.</param>
        /// <param name="requestedProps">The requested flags to resolve.</param>
        public void ResolveNavigationPaneCollapsedGroupAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Same pattern as the expansion button, but the live state comes from the expansion
            // manager's collapsed group area state.
            RoleState state = RoleState.Normal;
            UltraExplorerBar exBar = this.ExplorerBar;
            if ( exBar != null )
                state |= exBar.NavigationPaneExpansionManager.CollapsedGroupAreaState;

            // Passes this group and its bar so both settings levels are considered.
            ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }
        
        /// <summary>
        /// Resolves an appearance object for this explorer bar using only the specified role and state.
        /// </summary>
        /// <param name="appearance">The appearance to merge current appearances too</param>
        /// <param name="requestedProps">The requested properties</param>
        /// <param name="hotTracking">Indicates if we should resolve the hot tracked appearance.  This param is ignored at runtime.</param>
        public void ResolveNavigationPaneCollapsedGroupAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
        {
            // This overload always resolves the normal state, and adds the hot-tracked state when
            // the hotTracking argument is true.
            RoleState state = RoleState.Normal;
            // Normal stays set alongside HotTracked, so the helper runs both the hot-track and
            // normal phases and normal values fill whatever hot tracking left unset.
            if ( hotTracking )
                state |= RoleState.HotTracked;
            
            ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }

        /// <summary>
        /// Internal overload taking an explicit state, which may include Selected or Pressed for
        /// the collapsed area defaults.
        /// </summary>
        internal void ResolveNavigationPaneCollapsedGroupAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
        {
            // No state adjustment is made; the caller's flags go straight to the helper.
            ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper(ref appearance, ref requestedProps, state, this, this.ExplorerBar);
        }
        #endregion // ResolveAppearance For NavigationPaneCollapsedGroupArea

        #region NavigationPaneExpansionButton Appearance Resolution
        /// <summary>
        /// Helper method to call after resolving the specified appearance to give the appearance a last chance to resolve a property before setting
        /// </summary>
        /// <remarks>
        /// <para class="body">This method provides a last chance to resolve the color properties required by the element and then clears the 
        /// related flag in the <paramref name="requestedProps"/> parameter.</para>
        /// </remarks>
        /// <param name="appearance">The AppearanceData object whose properties should be tested and resolved.</param>
        /// <param name="requestedProps">Flags which indicate the properties which need to be resolved and is modified by the method to reflect properties still unresolved.</param>
            /// <param name="state">Flags which represent the current state of the item.</param>
        internal static void ResolveNavigationPaneExpansionButtonAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, UltraExplorerBarGroup group, UltraExplorerBar explorerBar)
        {
            // get the appearance resolution order
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(explorerBar);

            // Either settings level may be null: the group when resolving without one, the bar
            // when the group is detached; the phase code tests each before use.
            UltraExplorerBarGroupSettings groupLevelGroupSettings = (null != group) ? group.Settings : null;
            // Control-level GroupSettings follow the group's own settings in every merge loop, so
            // a value set on the group wins over the same value set on the bar.
            UltraExplorerBarGroupSettings controlLevelGroupSettings = explorerBar != null ? explorerBar.GroupSettings : null;

            // Each phase runs only while some requested flag is still set, so later phases are
            // skipped once everything has been resolved.
            if (requestedProps != AppearancePropFlags.Empty)
            {
                // Hot track runs before normal so that, for the same property, a hot-track value
                // is merged first and the normal value only fills what remains.
                if ((state & RoleState.HotTracked) == RoleState.HotTracked)
                    UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, state, groupLevelGroupSettings, controlLevelGroupSettings, explorerBar, order);
            }

            if (requestedProps != AppearancePropFlags.Empty)
            {
                // The public overloads always include Normal, so this phase normally runs after
                // hot tracking to cover properties the hot-track appearances did not set.
                if ((state & RoleState.Normal) == RoleState.Normal)
                    UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal, ref appearance, ref requestedProps, state, groupLevelGroupSettings, controlLevelGroupSettings, explorerBar, order);
            }

            // handle any unresolved - the FINAL phase has been needed to ensure that
            // we reset some props like gradients when the state changes on the expansion button
            if (requestedProps != AppearancePropFlags.Empty)
            {
                // The final phase receives null settings because it uses only built-in defaults
                // derived from the bar's resolved view style.
                UltraExplorerBarGroup.ResolveNavigationPaneExpansionButtonAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, state, null, null, explorerBar, order);
            }
        }

        /// <summary>
        /// Runs a single phase of expansion-button resolution; requestedProps is updated by
        /// reference as properties get filled, which is how later phases and the caller see what is
        /// still missing.
        /// </summary>
        internal static void ResolveNavigationPaneExpansionButtonAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, UltraExplorerBarGroupSettings groupLevelGroupSettings, UltraExplorerBarGroupSettings controlLevelGroupSettings, UltraExplorerBar explorerBar, ResolutionOrderInfo roi)
        {
            UltraExplorerBarGroupAppearances appearances = null;
            StyleUtils.Role role = StyleUtils.Role.NavigationPaneExpansionButton;
            RoleState resolveState = RoleState.Normal;
            // Decoded once here; the final phase uses both flags to pick state-specific defaults.
            bool hotTracking = (state & RoleState.HotTracked) == RoleState.HotTracked;
            bool pressed = (state & RoleState.Pressed) == RoleState.Pressed;

            switch (phase)
            {
                case NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack:
                    // The phase does nothing unless the state carries HotTracked, so a direct call
                    // with a non-hot state leaves the appearance untouched.
                    if (hotTracking)
                    {
                        resolveState = RoleState.HotTracked;

                        // With UseStyleBefore the application style is merged ahead of control
                        // settings and so takes precedence over them; UseStyleAfter below instead
                        // lets it fill only what the settings left.
                        if (roi.UseStyleBefore)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);

                        if (roi.UseControlInfo)
                        {
                            // from most to least specific
                            for (int lvl = 1; lvl <= 4; lvl++)
                            {
                                // Levels run from most to least specific: group large, group
                                // small, control large, control small. For example, if the group's
                                // large appearances set a hot BackColor and the control's small
                                // ones set BackColor and ForeColor, the group's BackColor and the
                                // control's ForeColor are the ones kept.
                                if (lvl == 1)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 2)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
                                else if (lvl == 3)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 4)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

                                // The Has check skips levels that define no hot-track appearance
                                // for this button.
                                if (appearances != null && appearances.HasNavigationPaneExpansionButtonHotTrackAppearance)
                                    appearances.NavigationPaneExpansionButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                            }
                        }

                        // Application style after the settings, filling only properties nothing
                        // above supplied.
                        if (roi.UseStyleAfter)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);
                    }
                    break;

                case NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal:
                    {
                        // No state guard here: the normal phase merges the non-hot appearances
                        // whenever it is called.
                        resolveState = RoleState.Normal;
                        if (roi.UseStyleBefore)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);

                        if (roi.UseControlInfo)
                        {
                            // from most to least specific
                            for (int lvl = 1; lvl <= 4; lvl++)
                            {
                                if (lvl == 1)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 2)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
                                else if (lvl == 3)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 4)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

                                // Same four-level walk as hot tracking, reading the plain
                                // expansion button appearance from each level.
                                if (appearances != null && appearances.HasNavigationPaneExpansionButtonAppearance)
                                    appearances.NavigationPaneExpansionButtonAppearance.MergeData(ref appearance, ref requestedProps);
                            }
                        }

                        // Mirrors the hot-track phase's after-style merge, using the Normal role
                        // state.
                        if (roi.UseStyleAfter)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);
                    }
                    break;
                // Fills the remaining requested properties with defaults. Each block acts only if
                // its flag is still requested and the appearance has not already set it, then
                // clears the flag, so earlier phases always win.
                case NavigationPaneExpansionButtonAppearanceResolutionPhase.Final:
                    {
                        AppearancePropFlags stillNeeded = AppearancePropFlags.Empty;
                        // Without a bar the view style is the enum value zero.
                        UltraExplorerBarViewStyle vs = (UltraExplorerBarViewStyle)( explorerBar != null ? (int)explorerBar.ViewStyleResolved : 0);
                        MicrosoftColorTable cTable = null;

                        // Only Office2003, VisualStudio2005 and Office2007 supply a color table;
                        // every other view style leaves cTable null and falls back to system or XP
                        // item colors below.
                        switch ( vs )
                        {
                            case UltraExplorerBarViewStyle.Office2003:
                                cTable = Office2003ColorTable.Colors;
                                break;
                            case UltraExplorerBarViewStyle.VisualStudio2005:
                                cTable = VisualStudio2005ColorTable.Colors;
                                break;
                            case UltraExplorerBarViewStyle.Office2007:
                                cTable = Office2007ColorTable.Colors;
                                break;                            
                        }                        
                        
                        stillNeeded = AppearancePropFlags.BackColor;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            Color default_value = Color.Empty;
                            if ( cTable != null )
                            {
                                // Pressed is tested before hot tracking, so a button that is both
                                // pressed and hot takes the pressed color; the resting state is
                                // transparent.
                                if (pressed )
                                {
                                    default_value = cTable.OutlookNavPaneExpansionButtonPressedGradientDark;
                                }
                                else if (hotTracking)
                                {
                                    default_value = cTable.OutlookNavPaneExpansionButtonHotGradientLight;
                                }
                                else
                                {
                                    default_value = Color.Transparent ;
                                }
                            }
                            else
                            {
                                // Without a color table, Office2000 uses the system control color;
                                // any other style picks an XP item color by state, again with
                                // pressed ahead of hot.
                                switch (vs)
                                {
                                    case UltraExplorerBarViewStyle.Office2000:
                                        default_value = SystemColors.Control;
                                        break;                                   
                                    default:
                                        default_value = (pressed) ? Infragistics.Shared.XPItemColor.HighlightMouseDown : (hotTracking) ? Infragistics.Shared.XPItemColor.HighlightMouseOver : Infragistics.Shared.XPItemColor.ToolBar;
                                        break;
                                }
                            }
                            appearance.BackColor = default_value;
                            requestedProps &= ~stillNeeded;
                        }

                        // BackColor2 mirrors BackColor with the gradient ends swapped: pressed
                        // takes the light end here after dark above, while hot takes dark after
                        // light, so the two states shade in opposite directions.
                        stillNeeded = AppearancePropFlags.BackColor2;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            Color default_value = Color.Empty;
                            if ( cTable != null )
                            {
                                if (pressed )
                                {
                                    default_value = cTable.OutlookNavPaneExpansionButtonPressedGradientLight;
                                }
                                else if (hotTracking)
                                {
                                    default_value = cTable.OutlookNavPaneExpansionButtonHotGradientDark;
                                }
                                else
                                {
                                    default_value = Color.Transparent;
                                }
                            }
                            else
                            {
                                // Styles without a color table get no second gradient color.
                                default_value = Color.Empty;
                            }
                            appearance.BackColor2 = default_value;
                            requestedProps &= ~stillNeeded;
                        }
                        
                        // A vertical gradient only when a color table exists and the button is hot
                        // or pressed. For example, a hot Office2007 button resolves to
                        // HotGradientLight over HotGradientDark vertically, while at rest it is
                        // transparent with no gradient.
                        stillNeeded = AppearancePropFlags.BackGradientStyle;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            if ( cTable != null )
                                appearance.BackGradientStyle = hotTracking || pressed ? GradientStyle.Vertical : GradientStyle.None;
                            else
                                appearance.BackGradientStyle = GradientStyle.None;
                            requestedProps &= ~stillNeeded;
                        }

                        // Text uses the table's expansion button fore color, or the system window
                        // text color when there is no table.
                        stillNeeded = AppearancePropFlags.ForeColor;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            if ( cTable != null )
                                appearance.ForeColor = cTable.OutlookNavPaneExpansionButtonForeColor;
                            else
                                appearance.ForeColor = System.Drawing.SystemColors.WindowText;
                            requestedProps &= ~stillNeeded;
                        }

                        // Disabled text defaults to the system gray text color in every view
                        // style.
                        stillNeeded = AppearancePropFlags.ForeColorDisabled;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
                            requestedProps &= ~stillNeeded;
                        }

                        // Both disabled back colors default to transparent, so a disabled button
                        // shows whatever is drawn behind it.
                        stillNeeded = AppearancePropFlags.BackColorDisabled;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.BackColorDisabled = Color.Transparent;
                            requestedProps &= ~stillNeeded;
                        }
                        stillNeeded = AppearancePropFlags.BackColorDisabled2;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.BackColorDisabled2 = Color.Transparent ; ;
                            requestedProps &= ~stillNeeded;
                        }

                        // A hand cursor marks the button as clickable unless an earlier phase set
                        // a cursor.
                        stillNeeded = AppearancePropFlags.Cursor;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.Cursor = Cursors.Hand;
                            requestedProps &= ~stillNeeded;
                        }

                        // Themed drawing is made fully transparent by default.
                        stillNeeded = AppearancePropFlags.ThemedElementAlpha;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;                            
                            requestedProps &= ~stillNeeded;
                        }

                        break;
                    }
            }
        }

        #endregion //NavigationPaneExpansionButton Appearance Resolution

        #region NavigationPaneCollapsedGroupArea Appearance Resolution
        /// <summary>
        /// Helper method to call after resolving the specified appearance to give the appearance a last chance to resolve a property before setting
        /// </summary>
        /// <remarks>
        /// <para class="body">This method provides a last chance to resolve the color properties required by the element and then clears the 
        /// related flag in the <paramref name="requestedProps"/> parameter.</para>
        /// </remarks>
        /// <param name="appearance">The AppearanceData object whose properties should be tested and resolved.</param>
        /// <param name="requestedProps">Flags which indicate the properties which need to be resolved and is modified by the method to reflect properties still unresolved.</param>
        /// <param name="state">Flags which represent the current state of the item.</param>
        internal static void ResolveNavigationPaneCollapsedGroupAreaAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, UltraExplorerBarGroup group, UltraExplorerBar explorerBar)
        {
            // get the appearance resolution order
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(explorerBar);

            // Group-level and control-level settings are resolved once here and passed to both
            // merge phases; either may be null.
            UltraExplorerBarGroupSettings groupLevelGroupSettings = (null != group) ? group.Settings : null;
            UltraExplorerBarGroupSettings controlLevelGroupSettings = explorerBar != null ? explorerBar.GroupSettings : null;

            if (requestedProps != AppearancePropFlags.Empty)
            {
                // Hot-track appearances are merged first so they take priority over normal ones
                // for the same property.
                if ((state & RoleState.HotTracked) == RoleState.HotTracked)
                    UltraExplorerBarGroup.ResolveNavigationPaneCollapsedGroupAreaAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, state, groupLevelGroupSettings, controlLevelGroupSettings, explorerBar, order);
            }

            if (requestedProps != AppearancePropFlags.Empty)
            {
                // Normal appearances then fill whatever hot tracking did not resolve.
                if ((state & RoleState.Normal) == RoleState.Normal)
                    UltraExplorerBarGroup.ResolveNavigationPaneCollapsedGroupAreaAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal, ref appearance, ref requestedProps, state, groupLevelGroupSettings, controlLevelGroupSettings, explorerBar, order);
            }

            // handle any unresolved - the FINAL phase has been needed to ensure that
            // we reset some props like gradients when the state changes on the expansion button
            if (requestedProps != AppearancePropFlags.Empty)
            {
                // Built-in defaults come last and need no settings, so null is passed for both
                // levels.
                UltraExplorerBarGroup.ResolveNavigationPaneCollapsedGroupAreaAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, state, null, null, explorerBar, order);
            }
        }

        /// <summary>
        /// Runs one phase of collapsed group area resolution; it differs from the expansion button
        /// version in its role, the appearances it reads, and the defaults in the final phase,
        /// which also react to the Selected flag.
        /// </summary>
        internal static void ResolveNavigationPaneCollapsedGroupAreaAppearancePhase(NavigationPaneExpansionButtonAppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, UltraExplorerBarGroupSettings groupLevelGroupSettings, UltraExplorerBarGroupSettings controlLevelGroupSettings, UltraExplorerBar explorerBar, ResolutionOrderInfo roi)
        {
            UltraExplorerBarGroupAppearances appearances = null;
            StyleUtils.Role role = StyleUtils.Role.NavigationPaneCollapsedGroupArea;
            RoleState resolveState = RoleState.Normal;
            bool hotTracking = (state & RoleState.HotTracked) == RoleState.HotTracked;
            bool pressed = (state & RoleState.Pressed) == RoleState.Pressed;
            // Only the final phase reads selected; the merge phases follow the hot-track flag
            // alone.
            bool selected = (state & RoleState.Selected) == RoleState.Selected;

            switch (phase)
            {
                case NavigationPaneExpansionButtonAppearanceResolutionPhase.HotTrack:
                    // Skipped entirely unless the state carries HotTracked.
                    if (hotTracking)
                    {
                        resolveState = RoleState.HotTracked;

                        // Application style before control settings when the resolution order asks
                        // for it, giving the style priority.
                        if (roi.UseStyleBefore)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);

                        if (roi.UseControlInfo)
                        {
                            // from most to least specific
                            for (int lvl = 1; lvl <= 4; lvl++)
                            {
                                // Most to least specific: group large, group small, control large,
                                // control small; earlier levels claim properties first.
                                if (lvl == 1)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 2)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
                                else if (lvl == 3)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 4)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

                                // Only levels that define a hot-track collapsed-area appearance
                                // contribute.
                                if (appearances != null && appearances.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance)
                                    appearances.NavigationPaneCollapsedGroupAreaHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                            }
                        }

                        // Application style after the settings, filling only properties nothing
                        // above supplied.
                        if (roi.UseStyleAfter)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);
                    }
                    break;

                case NavigationPaneExpansionButtonAppearanceResolutionPhase.Normal:
                    {
                        // Runs whenever called, without checking the state flags.
                        resolveState = RoleState.Normal;
                        if (roi.UseStyleBefore)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);

                        if (roi.UseControlInfo)
                        {
                            // from most to least specific
                            for (int lvl = 1; lvl <= 4; lvl++)
                            {
                                if (lvl == 1)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 2)
                                    appearances = groupLevelGroupSettings != null ? groupLevelGroupSettings.AppearancesSmall : null;
                                else if (lvl == 3)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesLarge : null;
                                else if (lvl == 4)
                                    appearances = controlLevelGroupSettings != null ? controlLevelGroupSettings.AppearancesSmall : null;

                                // Merges the plain collapsed-area appearance from each level that
                                // defines one.
                                if (appearances != null && appearances.HasNavigationPaneCollapsedGroupAreaAppearance)
                                    appearances.NavigationPaneCollapsedGroupAreaAppearance.MergeData(ref appearance, ref requestedProps);
                            }
                        }

                        // The after-style merge uses the Normal role state.
                        if (roi.UseStyleAfter)
                            StyleUtils.MergeAppearanceFromApplication(explorerBar, ref appearance, ref requestedProps, role, resolveState);
                    }
                    break;
                case NavigationPaneExpansionButtonAppearanceResolutionPhase.Final:
                    {
                        AppearancePropFlags stillNeeded = AppearancePropFlags.Empty;
                        // Without a bar the view style is the enum value zero, as in the expansion
                        // button phase.
                        UltraExplorerBarViewStyle vs = (UltraExplorerBarViewStyle)( explorerBar != null ? (int)explorerBar.ViewStyleResolved : 0);
                        MicrosoftColorTable cTable = null;

                        // The same three view styles get a color table; others resolve through
                        // system or XP colors.
                        switch ( vs )
                        {
                            case UltraExplorerBarViewStyle.Office2003:
                                cTable = Office2003ColorTable.Colors;
                                break;
                            case UltraExplorerBarViewStyle.VisualStudio2005:
                                cTable = VisualStudio2005ColorTable.Colors;
                                break;
                            case UltraExplorerBarViewStyle.Office2007:
                                cTable = Office2007ColorTable.Colors;
                                break;
                        }

                        // Defaults are applied only to properties still requested and not already
                        // set, and each flag is cleared once filled.
                        stillNeeded = AppearancePropFlags.BackColor;
                        if ( ( requestedProps & stillNeeded ) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            Color default_value = Color.Empty;
                            if ( cTable != null )
                            {
                                // Priority is selected, then pressed, then hot, then resting; a
                                // selected area keeps its selected color even while hot or
                                // pressed. Hot tracking borrows the group header's light gradient
                                // color.
                                if ( selected )
                                {
                                    default_value = cTable.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                                }
                                else if (pressed)
                                {
                                    default_value = cTable.OutlookNavPaneCollapsedGroupAreaPressedBackColor;
                                }
                                else if (hotTracking)
                                {
                                    default_value = cTable.OutlookNavPaneHotGroupHeaderGradientLight;
                                }
                                else
                                {
                                    default_value = cTable.OutlookNavPaneCollapsedGroupAreaBackColor;
                                }
                            }
                            else
                            {

                                // Without a table the Selected flag is ignored: Office2000 gets
                                // the system control color, and other styles pick an XP item color
                                // with pressed ahead of hot.
                                switch (vs)
                                {
                                    case UltraExplorerBarViewStyle.Office2000:
                                        default_value = SystemColors.Control;
                                        break;                                    
                                    default:
                                        default_value = (pressed) ? Infragistics.Shared.XPItemColor.HighlightMouseDown : (hotTracking) ? Infragistics.Shared.XPItemColor.HighlightMouseOver : Infragistics.Shared.XPItemColor.ToolBar;
                                        break;
                                }
                            }

                            appearance.BackColor = default_value;
                            requestedProps &= ~stillNeeded;
                        }

                        // The area always defaults to a flat fill; BackColor2 gets no default in
                        // this phase, so a requested BackColor2 flag stays set for the caller.
                        stillNeeded = AppearancePropFlags.BackGradientStyle;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.BackGradientStyle = GradientStyle.None;                            
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.ForeColor;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            if ( cTable != null )
                            {
                                // Office2003 hot tracking uses the current group header's dark
                                // gradient color as text; VisualStudio2005 always uses the system
                                // control text color; other tabled styles use the current group
                                // header fore color.
                                if ( vs == UltraExplorerBarViewStyle.Office2003 && hotTracking)
                                {
                                    appearance.ForeColor = cTable.OutlookNavPaneCurrentGroupHeaderGradientDark;
                                }
                                else if ( vs == UltraExplorerBarViewStyle.VisualStudio2005 )
                                {
                                    appearance.ForeColor = SystemColors.ControlText;
                                }
                                else
                                {
                                    appearance.ForeColor = cTable.OutlookNavPaneCurrentGroupHeaderForecolor;
                                }
                            }
                            else
                            {
                                // Styles without a table use the system window text color.
                                appearance.ForeColor = System.Drawing.SystemColors.WindowText;
                            }
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.ForeColorDisabled;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // Disabled text defaults to the system gray text color.
                            appearance.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.BackColorDisabled;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // Both disabled back colors default to transparent.
                            appearance.BackColorDisabled = Color.Transparent;
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.BackColorDisabled2;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            appearance.BackColorDisabled2 = Color.Transparent ; ;
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.Cursor;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // A hand cursor marks the area as clickable.
                            appearance.Cursor = Cursors.Hand;
                            requestedProps &= ~stillNeeded;
                        }

                        stillNeeded = AppearancePropFlags.ThemedElementAlpha;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // Themed drawing is made fully transparent by default.
                            appearance.ThemedElementAlpha = Alpha.Transparent;                            
                            requestedProps &= ~stillNeeded;
                        }
                        stillNeeded = AppearancePropFlags.FontSize;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // Collapsed-area text defaults to a 12-point font, set through
                            // FontData only when no earlier phase gave a size.
                            appearance.FontData.SizeInPoints = 12;                            
                            requestedProps &= ~stillNeeded;
                        }
                        stillNeeded = AppearancePropFlags.FontBold;
                        if ((requestedProps & stillNeeded) == stillNeeded && false == appearance.HasPropertyBeenSet(stillNeeded))
                        {
                            // Text is bold by default unless the bold setting was already resolved
                            // earlier.
                            appearance.FontData.Bold = DefaultableBoolean.True;                            
                            requestedProps &= ~stillNeeded;
                        }

                        break;
                    }
            }
        } 
        #endregion //NavigationPaneCollapsedGroupArea Appearance Resolution
    }
}
