/*
 * Decides whether a group has anything to serialize, and works out the appearances of the group's
 * item area, header and scroll buttons. Each resolution helper walks a fixed series of phases:
 * first the state-specific appearances (editing, hot tracking, active, selected), then the group's
 * own settings, then the control-wide group settings, and last a final phase of application style
 * and view-style defaults. The same AppearanceData and requestedProps are passed by reference
 * through every phase. Once requestedProps reaches zero, the remaining phases are skipped. With
 * large images, each phase falls back to the small-image appearances through a recursive call with
 * largeImages set to false.
 */
#region Using Directives

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Design;

#endregion // Using Directives

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBarGroup Class

    /// <summary>
    /// This is the class that represents a group in an UltraExplorerBar control.
    /// A group can contain zero or more <see cref="UltraExplorerBarItem"/> items.
    /// </summary>
    public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable,

    // ISelectableItem interface is used for the focus visual indicator rect
    // (dotted line rectangle).
    //
        Infragistics.Shared.ISelectableItem
    {
        #region CodeDom methods

        /// <summary>
        /// Reports whether the group holds any value worth writing out, so the caller can skip a
        /// group whose properties are all at their defaults.
        /// </summary>
        internal bool ShouldSerialize()
        {
            // The checks are joined with short-circuit ||, so evaluation stops at the first
            // property that reports a non-default value; adding a new serializable property means
            // adding its check here.
            return this.ShouldSerializeColumnsSpanned( ) || this.ShouldSerializeEnabled( ) || this.ShouldSerializeExpanded( )
                || this.ShouldSerializeItems( ) || this.ShouldSerializeItemSettings( ) 
                || this.ShouldSerializeKey( ) || this.ShouldSerializeSettings( ) || this.ShouldSerializeTag( ) 
                || this.ShouldSerializeText( )  || this.ShouldSerializeToolTipText( ) || this.ShouldSerializeVisible( );
        }

        #endregion // CodeDom methods

        #region Appearance Resolution

        /// <summary>
        /// Resolves the item area appearance of the group; innerArea selects the inner item area
        /// rather than the outer area around it. Phases run from the most specific state to the
        /// control-wide defaults: HotTrack, Active, Selected, ItemArea, Group, Control, Final.
        /// requestedProps is passed by reference into every merge, so an earlier phase narrows what
        /// later phases are asked for. Reordering these calls changes which source wins for a
        /// property set in more than one place.
        /// </summary>
        internal void ResolveItemAreaAppearanceHelper( ref AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, 
            bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea ) 
        {
            // The resolution order is read once here and handed to every phase, so all phases of
            // one resolution agree on whether style data comes before, after, or instead of the
            // control's own appearances.
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder( this.ExplorerBar );

            // NOTE: Appearance state changes should be applied in the order they are defined in the
            // group.
            // ********************

            // HOT TRACKING (being hovered over)
            if ( isHotTracking && requestedProps != 0 )
            {
                // State phases run only when their state flag is set. A group that is neither
                // hot-tracked, active nor selected goes straight to the ItemArea or Group phase.
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
            }

            // ACTIVE
            if ( isActive && requestedProps != 0 )
            {
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
            }

            // SELECTED
            if ( isSelected && requestedProps != 0 )
            {
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
            }

            // ITEM AREA
            if ( innerArea && requestedProps != 0 )
            {
                // The ItemArea phase only applies to the inner area; for the outer area,
                // resolution moves from the states straight to the group appearance.
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.ItemArea, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
            }

            // GROUP
            if ( requestedProps != 0 )
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Group, ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );

            // CONTROL
            if ( requestedProps != 0 && null != ExplorerBar )
            {
                // Unlike the earlier phases, the Control phase draws on the explorer bar's
                // GroupSettings, which hold the defaults shared by all groups, rather than this
                // group's Settings. It is skipped when the group has no explorer bar.
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Control, ref appearance, ref requestedProps,
                    ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
            }

            // FINAL
            if ( requestedProps != 0 )
                this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isHotTracking, isActive, isSelected, largeImages, innerArea, roi );
        }

        /// <summary>
        /// Handles one phase of item area resolution. It merges the application style (before
        /// and/or after, as roi says), the control's appearance for that phase, and a small-image
        /// fallback when largeImages is true. settings is null only for the Final phase, which does
        /// not read apps. The method recurses into itself with largeImages false, and that call
        /// does not recurse further, because every recursive path requires largeImages to be true.
        /// </summary>
        internal void ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase phase,
            ref AppearanceData appearance, 
            ref Infragistics.Win.AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings,
            bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea,
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
        {
            // Picks the large or small appearance collection to match the image size in use; stays
            // null when no settings are passed.
            UltraExplorerBarGroupAppearances apps = null != settings ? ( largeImages ? settings.AppearancesLarge : settings.AppearancesSmall ) : null;

            // This is done because the caller doesn't like explicitly setting resolution order settings each
            // and everytime it does appearance resolution and the code is much cleaner this way.
            // 
            bool resolveFromApplication = ( GroupItemAreaAppearanceResolutionPhase.Active == phase
                || GroupItemAreaAppearanceResolutionPhase.HotTrack == phase
                || GroupItemAreaAppearanceResolutionPhase.Selected == phase
                || GroupItemAreaAppearanceResolutionPhase.ItemArea == phase
                || ( GroupItemAreaAppearanceResolutionPhase.Group == phase && ! innerArea ) );

            // Maps the phase to the style role state: HotTrack, Active and Selected map to their
            // own states. ItemArea, Group, Control and Final all use Normal.
            RoleState state = GroupItemAreaAppearanceResolutionPhase.Active == phase ? RoleState.Active
                : GroupItemAreaAppearanceResolutionPhase.HotTrack == phase ? RoleState.HotTracked
                : GroupItemAreaAppearanceResolutionPhase.Selected == phase ? RoleState.Selected
                : RoleState.Normal;

            // The style role depends only on which area is being drawn, so the inner and outer
            // item areas can be styled separately in the application style.
            StyleUtils.Role role = innerArea 
                ? StyleUtils.Role.GroupItemAreaInner
                : StyleUtils.Role.GroupItemAreaOuter;

            // UseStyleBefore
            //
            if ( roi.UseStyleBefore && resolveFromApplication )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, state );

            // Each case merges only the appearance belonging to its own phase, guarded by the
            // matching state flag and by whether that appearance has been created. Creating it
            // only on demand keeps unused appearances from being allocated by resolution.
            switch ( phase )
            {
                // Hot-track appearance from the group's own settings, merged only while the group
                // is hot-tracked.
                case GroupItemAreaAppearanceResolutionPhase.HotTrack:
                     // UseControlInfo
                    if ( roi.UseControlInfo && isHotTracking && ( apps.HasHotTrackAppearance ) && requestedProps != 0 )
                        apps.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                case GroupItemAreaAppearanceResolutionPhase.Active:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isActive && ( apps.HasActiveAppearance ) && requestedProps != 0  )
                        apps.ActiveAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                // Selected appearance from the group's own settings, merged only while the group
                // is selected.
                case GroupItemAreaAppearanceResolutionPhase.Selected:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isSelected && ( apps.HasSelectedAppearance ) && requestedProps != 0 )
                        apps.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                // The item area appearance applies only to the inner area, matching the helper's
                // own innerArea check.
                case GroupItemAreaAppearanceResolutionPhase.ItemArea:
                    // UseControlInfo
                    if ( roi.UseControlInfo && innerArea && requestedProps != 0 && ( apps.HasItemAreaAppearance ) )
                        apps.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                // The general group appearance is the last group-level source before the
                // control-wide settings. Here it is merged without a HasAppearance check, unlike
                // in the Control case.
                case GroupItemAreaAppearanceResolutionPhase.Group:
                    // UseControlInfo
                    if ( roi.UseControlInfo && requestedProps != 0 )
                        apps.Appearance.MergeData( ref appearance, ref requestedProps );
                    break;
                // The Control phase repeats the whole state sequence against the control-wide
                // group settings in one call, rather than one phase per state. With large images,
                // each state is followed by a recursive call that resolves the same Control phase
                // from the small collection.
                case GroupItemAreaAppearanceResolutionPhase.Control:
                    // UseControlInfo
                    if ( roi.UseControlInfo )
                    {
                        if ( isHotTracking )
                        {
                            if ( apps.HasHotTrackAppearance && requestedProps != 0 )
                                apps.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

                            // The recursive call runs the entire Control case on the small
                            // collection, not only the hot-track part. For example, with hot
                            // tracking, active and large images, the order is: large hot track,
                            // then small hot track, small active, small item area (inner only),
                            // small appearance and the explorer bar images, and only then large
                            // active.
                            if ( largeImages && requestedProps != 0 )
                                this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
                        }

                        if ( isActive )
                        {
                            if ( apps.HasActiveAppearance && requestedProps != 0 )
                                apps.ActiveAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
                        }

                        if ( isSelected )
                        {
                            if ( apps.HasSelectedAppearance && requestedProps != 0 )
                                apps.SelectedAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
                        }

                        // The item area state is treated like the other states here: its large
                        // appearance is merged, then the small collection is tried.
                        if ( innerArea )
                        {
                            if ( apps.HasItemAreaAppearance && requestedProps != 0 )
                                apps.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );
                        }

                        // After the states comes the control-wide general appearance, followed by
                        // its small fallback. The three image properties are then taken from the
                        // explorer bar's own Appearance; they do not depend on image size, so they
                        // are merged once outside the large or small choice.
                        if ( apps.HasAppearance && requestedProps != 0 )
                            apps.Appearance.MergeData( ref appearance, ref requestedProps );

                        if ( largeImages && requestedProps != 0 )
                            this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea, roi );

                        // Applicable to both small and large so handle at this place.
                        //
                        if ( null != this.ExplorerBar )
                            UltraExplorerBarUtility.MergeAppearance( this.ExplorerBar.Appearance, ref appearance, ref requestedProps, AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled );
                    }
                    break;
                // The Final phase has no settings of its own. It merges the application style in
                // the Normal state, then fills what is still requested with view-style specific
                // defaults.
                case GroupItemAreaAppearanceResolutionPhase.Final:
                    // UseStyleAfter
                    //
                    if ( roi.UseStyleAfter )
                        StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, RoleState.Normal );

                    // Defaults are only computed when something is still requested, so an
                    // appearance fully resolved by earlier phases skips the theme and view-style
                    // lookups.
                    if ( requestedProps != 0 )
                    {
                        if ( null != this.ExplorerBar )
                        {
                            // In the XP and Office2000 view styles, the back color alpha depends
                            // on whether a back color was actually resolved. Without a back color
                            // the area is drawn transparent, so the control behind it shows
                            // through.
                            if ( this.ExplorerBar.IsViewStyleXP || this.ExplorerBar.IsViewStyleOffice2000 )
                            {
                                Alpha backColorAlpha = Alpha.Transparent;
                                // A ControlContainer group is made opaque even without an explicit
                                // back color, so the hosted control area always gets a solid fill.
                                if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) || GroupStyle.ControlContainer == this.SettingsResolved.Style )
                                    backColorAlpha = Alpha.Opaque;

                                UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, backColorAlpha );
                            }
                            else if ( this.ExplorerBar.IsViewStyleExplorerBar && 0 != ( requestedProps & AppearancePropFlags.BackColor ) 
                                && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                            {
                                // In the ExplorerBar view style, an unset back color is taken from
                                // the theme. The inner area gets the group fill color and the
                                // outer area gets the group border color, so the outer area reads
                                // as a frame around the items.
                                if ( innerArea )
                                    appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupFillColor( this.ExplorerBar );
                                else
                                    appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupBorderColor( this.ExplorerBar );

                                // The back color bit is cleared by hand because it was assigned
                                // directly, not through a merge call, and the default resolvers
                                // below must not overwrite it.
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                        }

                        // Resolve any defaults the given explorer bar group had neglected to.
                        // [Since someone might derive from this group hence need for final resolution]
                        //
                        if ( null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar )
                            this.ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps, innerArea );
                        else if ( ExplorerBar.IsViewStyleXP )
                            this.ResolveRemainingItemAreaAppearanceDefaults_XP( ref appearance, ref requestedProps, innerArea );
                        else if ( ExplorerBar.IsViewStyleOffice2000 )
                            this.ResolveRemainingItemAreaAppearanceDefaults_Office2000( ref appearance, ref requestedProps, innerArea );
                        else if ( ExplorerBar.IsViewStyleOffice2003 )
                            this.ResolveRemainingItemAreaAppearanceDefaults_Office2003( ref appearance, ref requestedProps, innerArea );
                        else if ( ExplorerBar.IsViewStyleVisualStudio2005 )
                            this.ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005( ref appearance, ref requestedProps, innerArea );
                        else if ( ExplorerBar.IsViewStyleOffice2007 )
                            this.ResolveRemainingItemAreaAppearanceDefaults_Office2007( ref appearance, ref requestedProps, innerArea );
                    }
                        
                    break;
            }

            // UseControlInfo
            //
            if ( roi.UseControlInfo
                && phase != GroupItemAreaAppearanceResolutionPhase.Control
                && phase != GroupItemAreaAppearanceResolutionPhase.Final 
                && largeImages && requestedProps != 0 )
            {
                // For the state phases and the Group phase, a large-image miss is retried against
                // the small collection of the same settings. For example, a hot-tracked group with
                // large images merges AppearancesLarge.HotTrackAppearance and then
                // AppearancesSmall.HotTrackAppearance for what is left. The nested call makes its
                // own style merges, so they happen before this call's UseStyleAfter merge.
                this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, false, innerArea, roi );
            }

            // UseStyleAfter
            //
            if ( roi.UseStyleAfter && resolveFromApplication )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, state );
        }

        /// <summary>
        /// Convenience overload for ordinary group headers; it treats the header as not being a
        /// navigation pane header.
        /// </summary>
        internal void ResolveHeaderAppearanceHelper( ref AppearanceData appearance , ref Infragistics.Win.AppearancePropFlags requestedProps , bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages )
        {
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, false );
		}

        /// <summary>
        /// Chooses the style role from the header kind and requests full resolution, including the
        /// Final defaults phase.
        /// </summary>
        internal void ResolveHeaderAppearanceHelper( ref AppearanceData appearance , ref Infragistics.Win.AppearancePropFlags requestedProps , 
            bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader )
        {
            StyleUtils.Role role = isNavigationPaneHeader ? StyleUtils.Role.NavigationPaneHeader : StyleUtils.Role.GroupHeader;
            this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, 
                largeImages, true, isNavigationPaneHeader, role );
        }

        /// <summary>
        /// Does the actual header resolution. resolveCompletely false stops before the Final phase,
        /// so the caller gets only values supplied by appearances and style, without view-style
        /// defaults. The phase order is Edit, HotTrack, Active, Selected, Header, Control, Final;
        /// each phase is skipped when its state is off or nothing is left requested.
        /// </summary>
        internal void ResolveHeaderAppearanceHelper( ref AppearanceData appearance , ref Infragistics.Win.AppearancePropFlags requestedProps , 
            bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages,
            bool resolveCompletely, bool isNavigationPaneHeader, StyleUtils.Role role )
        {
			// Fetched once so every header phase uses the same before, after and control-info
			// settings.
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder( this.ExplorerBar );

            //  NOTE: Appearance state changes should be applied in the order they are defined in the
            // group.
            // ********************
            if ( isEditing && requestedProps != 0 )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Edit, ref appearance, ref requestedProps, this.Settings, 
                    isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

            // HOT TRACKING (being hovered over)
            if ( isHotTracking && requestedProps != 0 )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings,
                    isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

            // ACTIVE
            if ( isActive && requestedProps != 0 )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, this.Settings,
                    isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

            // SELECTED
            if ( isSelected && requestedProps != 0 )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps, this.Settings,
                    isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

            // HEADER
            if ( requestedProps != 0 )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Header, ref appearance, ref requestedProps, this.Settings,
                        isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );

            // CONTROL
            if ( requestedProps != 0 && null != this.ExplorerBar )
            {
                // The control-wide group settings supply the defaults for headers of every group.
                // The phase is skipped when the group is not attached to an explorer bar.
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings,
                        isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
            }

            // FINAL
            if ( requestedProps != 0 && resolveCompletely )
                this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null,
                    isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader, roi, role );
        }

        /// <summary>
        /// Handles one phase of header resolution. The application style is merged in two layers:
        /// first the Expanded role state when the group resolves as expanded, then the phase's own
        /// state when useExpanded allows it. Both layers run before the control appearances, after
        /// them, or both, as roi says.
        /// </summary>
        internal void ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase phase,
            ref AppearanceData appearance, 
            ref Infragistics.Win.AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings,
            bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader,
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi, StyleUtils.Role role )
        {
            // Navigation pane headers ignore the editing, hot tracking, active and selected states.
            //
            if ( isNavigationPaneHeader )
            {
                // Only the local copies change. Because these cleared values are also passed to
                // recursive calls and to the view-style defaults, a navigation pane header is
                // always resolved as if it were in the plain state.
                isEditing = false;
                isHotTracking = false;
                isActive = false;
                isSelected = false;
            }
			
            // Chooses the large or small appearance collection; null for the Final phase, where no
            // settings are passed.
            UltraExplorerBarGroupAppearances apps = null != settings ? ( largeImages ? settings.AppearancesLarge : settings.AppearancesSmall ) : null;

            // When resolving using the style, we'll want to check the Expanded state of the element as well.
            //
            bool useExpanded = false;
            // For the GroupHeader role, the phase state is looked up in the style for every phase
            // except Control and Final.
            if ( StyleUtils.Role.GroupHeader == role )
            {
                useExpanded = GroupHeaderAppearanceResolutionPhase.Active == phase
                    || GroupHeaderAppearanceResolutionPhase.Edit == phase
                    || GroupHeaderAppearanceResolutionPhase.HotTrack == phase
                    || GroupHeaderAppearanceResolutionPhase.Selected == phase
                    || GroupHeaderAppearanceResolutionPhase.Header == phase
                    ;
            }

            // This is done because the caller doesn't like explicitly setting resolution order settings each
            // and everytime it does appearance resolution and the code is much cleaner this way.
            // 
            Infragistics.Win.AppStyling.RoleState state = GroupHeaderAppearanceResolutionPhase.Active == phase ? Infragistics.Win.AppStyling.RoleState.Active
                : GroupHeaderAppearanceResolutionPhase.Edit == phase ? Infragistics.Win.AppStyling.RoleState.EditMode
                : GroupHeaderAppearanceResolutionPhase.HotTrack == phase ? Infragistics.Win.AppStyling.RoleState.HotTracked
                : GroupHeaderAppearanceResolutionPhase.Selected == phase ? Infragistics.Win.AppStyling.RoleState.Selected
                : Infragistics.Win.AppStyling.RoleState.Normal;

            // A navigation pane header consults the style only for the plain Header phase. Its
            // state phases never apply, because the state flags were cleared above.
            if ( StyleUtils.Role.NavigationPaneHeader == role )
                useExpanded = GroupHeaderAppearanceResolutionPhase.Header == phase;


            // UseStyleBefore
            //
            if ( roi.UseStyleBefore && this.ExpandedResolved )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Expanded );

            // The phase-specific state is merged after the Expanded state. An expanded,
            // hot-tracked header therefore takes a property from the Expanded style first, and the
            // HotTracked style only fills what Expanded left out.
            if ( roi.UseStyleBefore && useExpanded )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, state );

            // Apart from the Header case, each state case merges its appearance only when its
            // state flag is set and the appearance exists.
            switch ( phase )
            {
                case GroupHeaderAppearanceResolutionPhase.Edit:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isEditing && apps.HasEditAppearance && requestedProps != 0 )
                        apps.EditAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                case GroupHeaderAppearanceResolutionPhase.HotTrack:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isHotTracking && apps.HasHeaderHotTrackAppearance && requestedProps != 0 )
                        apps.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                case GroupHeaderAppearanceResolutionPhase.Active:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isActive && apps.HasActiveHeaderAppearance && requestedProps != 0 )
                        apps.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                case GroupHeaderAppearanceResolutionPhase.Selected:
                    // UseControlInfo
                    if ( roi.UseControlInfo && isSelected && apps.HasSelectedHeaderAppearance && requestedProps != 0 )
                        apps.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );
                    break;
                case GroupHeaderAppearanceResolutionPhase.Header:
                    // UseControlInfo
                    if ( roi.UseControlInfo && requestedProps != 0 )
                    {
						// The Header case picks the navigation pane header appearance or the
						// ordinary header appearance. Unlike the state cases, it merges without
						// first checking that the appearance exists.
						if (isNavigationPaneHeader)
							apps.NavigationPaneHeaderAppearance.MergeData( ref appearance, ref requestedProps );
						else
							apps.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
                    }
                    break;
                case GroupHeaderAppearanceResolutionPhase.Control:
                    // UseControlInfo
                    if ( roi.UseControlInfo )
                    {
                        // The control-wide settings are the target of every small-image recursive
                        // call below.
                        UltraExplorerBarGroupSettings groupSettings = this.ExplorerBar.GroupSettings;
                        if ( null != settings )
                        {
                            // Repeats the choice of large or small collection made at the top of
                            // the method for the settings passed in.
                            apps = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;
                        }

                        // The same state order as the helper is kept inside the Control phase,
                        // each state followed by a small-image retry when large images are used.
                        if ( isEditing )
                        {
                            if ( apps.HasEditAppearance && requestedProps != 0 )
                                apps.EditAppearance.MergeData( ref appearance, ref requestedProps );

                            // The nested call runs the whole Control case on the small collection,
                            // covering every remaining state at once before control returns here
                            // for the next large appearance.
                            if ( largeImages && requestedProps != 0 )
                                this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
                                    isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
                        }

                        if ( isHotTracking )
                        {
                            if ( apps.HasHeaderHotTrackAppearance && requestedProps != 0 )
                                apps.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
                                    isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
                        }

                        if ( isActive )
                        {
                            if ( apps.HasActiveHeaderAppearance && requestedProps != 0 )
                                apps.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
                                    isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
                        }

                        if ( isSelected )
                        {
                            if ( apps.HasSelectedHeaderAppearance && requestedProps != 0 )
                                apps.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );

                            if ( largeImages && requestedProps != 0 )
                                this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
                                    isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
                        }

						// The last control-wide source is the navigation pane header appearance or
						// the plain header appearance, again with a small-image retry.
						if ( isNavigationPaneHeader )
						{
							if ( apps.HasNavigationPaneHeaderAppearance && requestedProps != 0 )
								apps.NavigationPaneHeaderAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
									isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}
						else
						{
							if ( apps.HasHeaderAppearance && requestedProps != 0 )
								apps.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
								this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, groupSettings,
									isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
						}


                        // Applicable to both large and small so handle this here.
                        //
                        if ( null != this.ExplorerBar )
                            UltraExplorerBarUtility.MergeAppearance( this.ExplorerBar.Appearance, ref appearance, ref requestedProps, AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled );
                    }
                    break;
                // The Final phase merges the style in the Normal state, then fills any remaining
                // properties with defaults.
                case GroupHeaderAppearanceResolutionPhase.Final:
                    // UseStyleAfter
                    //
                    if ( roi.UseStyleAfter )
                        StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, RoleState.Normal );

                    if ( requestedProps != 0 )
                    {
                        // Defaults shared by all view styles are applied first, then the ones for
                        // the current view style. The ExplorerBar view style is also used when
                        // there is no explorer bar. Only Office2003, VisualStudio2005 and
                        // Office2007 receive the state flags, so their defaults can differ for
                        // hot-tracked, selected and navigation pane headers.
                        this.ResolveRemainingHeaderAppearanceDefaults_All( ref appearance, ref requestedProps );

                        // Default to explorer bar style
                        // 
                        if ( null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar )
                            this.ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps );
                        else if ( ExplorerBar.IsViewStyleXP )
                            this.ResolveRemainingHeaderAppearanceDefaults_XP( ref appearance, ref requestedProps );
                        else if ( ExplorerBar.IsViewStyleOffice2000 )
                            this.ResolveRemainingHeaderAppearanceDefaults_Office2000( ref appearance, ref requestedProps );
						else if ( ExplorerBar.IsViewStyleOffice2003 )
							this.ResolveRemainingHeaderAppearanceDefaults_Office2003( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
						else if ( ExplorerBar.IsViewStyleVisualStudio2005 )
							this.ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
                        else if ( ExplorerBar.IsViewStyleOffice2007 )
                            this.ResolveRemainingHeaderAppearanceDefaults_Office2007( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
                    }
                    break;
            }

            // UseControlInfo
            //
            if ( roi.UseControlInfo
                && phase != GroupHeaderAppearanceResolutionPhase.Control
                && phase != GroupHeaderAppearanceResolutionPhase.Final 
                && largeImages && requestedProps != 0 )
            {
                // For state phases and the Header phase, the same phase is repeated with the small
                // collection of the same settings when large images leave properties unresolved.
                this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, settings,
                    isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader, roi, role );
            }

            // UseStyleAfter
            //
            if ( roi.UseStyleAfter && this.ExpandedResolved )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, Infragistics.Win.AppStyling.RoleState.Expanded );

            if ( roi.UseStyleAfter && useExpanded )
                StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, role, state );
        }

        /// <summary>
        /// Resolves a scroll button's appearance through HotTrack, ScrollButton, Control, Header
        /// (toolbox style only) and Final phases. Nothing is resolved when the group has no
        /// explorer bar.
        /// </summary>
        internal void ResolveScrollButtonAppearanceHelper( ref AppearanceData appearance , ref Infragistics.Win.AppearancePropFlags requestedProps , bool isHotTracking, bool largeImages )
        {
            // If the explorer bar is null then return.
            // 
            if ( null == this.ExplorerBar )
                return;

            // Also returns without resolving when the current style supports scrollable groups.
            if ( null != this.ExplorerBar && this.ExplorerBar.CurrentStyleSupportsScrollableGroups )
                return;

            // Between the ScrollButton and Control phases, ImageBackgroundStyle is removed from
            // requestedProps, so from that point no phase is asked for it. The Header phase uses
            // the group's own settings again and runs only in toolbox style, the only style with
            // the up and down arrow buttons.
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder( this.ExplorerBar );

            // NOTE: Appearance state changes should be applied in the order they are defined in the
            // group.
            // ********************

            // HOT TRACKING (being hovered over)
            if ( requestedProps != 0 && isHotTracking )
                this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, roi );

            // SCROLL BUTTON
            if ( requestedProps != 0)
                this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.ScrollButton, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, roi );

            // Make sure ImageBackgroundStyle property of the appearance flags is not picked up from 
            // settings, group or UIElement level of appearances. It is only from explorer bar level.
            // 
            requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;

            // CONTROL
            if ( requestedProps != 0 && null != this.ExplorerBar )
                this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, largeImages, roi );

            // HEADER
            // Up and down arrow buttons are only present in toolbox style.
            // 
            if ( requestedProps != 0 && null != this.ExplorerBar && this.ExplorerBar.IsToolboxStyle )
                this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Header, ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages, roi );

            // FINAL
            if ( requestedProps != 0 )
                this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isHotTracking, largeImages, roi );
        }

            #endregion // Appearance Resolution

    }

    #endregion // UltraExplorerBarGroup Class
}
