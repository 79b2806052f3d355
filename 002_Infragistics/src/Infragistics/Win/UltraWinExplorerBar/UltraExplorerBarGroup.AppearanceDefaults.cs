/*
 * Resolves the appearance of parts of an explorer bar group (scroll buttons, navigation overflow
 * buttons, item areas and headers) by filling an AppearanceData through a fixed order of phases.
 * Each phase can merge an application-style role before or after the control's own settings,
 * depending on the ResolutionOrderInfo. It then tries the group settings appearances, large-image
 * set first and small-image set second, and in the Final phase falls back to view-style defaults.
 * requestedProps is passed by ref through every call and tracks the properties still unresolved,
 * so nearly every step first checks it against zero. The ResolveRemaining... methods supply fixed
 * fallback values for each view style.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System.Security.Permissions;
	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;
	using Infragistics.Win;
    using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Runtime.Serialization;
	using Infragistics.Win.AppStyling;
    using Infragistics.Win.Design;

    /// <summary>
    /// Represents a group in an UltraExplorerBar. 
    /// </summary>
	public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable, ISelectableItem
	{
        /// <summary>
        /// Resolves one phase of a group scroll button's appearance; callers run it once per phase
        /// in priority order, passing the same appearance and requestedProps each time. For the
        /// HotTrack and ScrollButton phases, the ItemScrollButton application-style role is merged
        /// at the start or end of the method, with state HotTracked for HotTrack and Normal
        /// otherwise. Recursive calls always pass largeImages as false, so the recursion goes at
        /// most one level deeper than a large-image call.
        /// </summary>
        internal void ResolveScrollButtonAppearancePhase(ScrollButtonAppearanceResolutionPhase phase, 
				 ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
				 UltraExplorerBarGroupSettings settings, bool isHotTracking, bool largeImages, ResolutionOrderInfo roi )
		{
			// The appearance set comes from the settings passed in: AppearancesLarge when
			// largeImages is true, AppearancesSmall otherwise, and it stays null when settings is
			// null.
			UltraExplorerBarGroupAppearances groupAppearances = null;
			if ( settings != null )
				groupAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;
			// Only the two button-specific phases get role merging around the switch; Header and
			// Control get none, and Final merges its own role inside its case.
			bool applyButtonBasedAppStyling = phase == ScrollButtonAppearanceResolutionPhase.HotTrack ||
				phase == ScrollButtonAppearanceResolutionPhase.ScrollButton;

			RoleState buttonState = phase == ScrollButtonAppearanceResolutionPhase.HotTrack ? 
				RoleState.HotTracked : RoleState.Normal;

			// With UseStyleBefore, the application style ranks above control settings, so its role
			// is merged before any group appearance sees requestedProps.
			if ( roi.UseStyleBefore && applyButtonBasedAppStyling )
			{
				// roles based on the type of button being resolved
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps,
					StyleUtils.Role.ItemScrollButton, buttonState );
			}

			switch ( phase )
			{
				// Hot tracking merges the group's hot-track scroll button appearance only while
				// isHotTracking is true, then adds gradient and border defaults under the
				// Office2003 view style.
				case ScrollButtonAppearanceResolutionPhase.HotTrack:
                    // only if control does not dictate that this is to be resolved
                    // from app styling resolution info
					//
					if ( roi.UseControlInfo )
					{
						// Apply the hottracking appearance settings
						if ( isHotTracking &&
							 groupAppearances.HasScrollButtonHotTrackAppearance &&
							 requestedProps != 0 )
							groupAppearances.ScrollButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}

					// Apply Office2003 specific settings
					//
					if ( this.ExplorerBar.IsViewStyleOffice2003 )
					{
						// The hot-tracked style role is merged here, ahead of the Office2003
						// colours below, so app styling that comes after control info still takes
						// precedence over those fixed colours.
						if ( roi.UseStyleAfter )
							StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, 
							  StyleUtils.Role.ItemScrollButton, RoleState.HotTracked );
						
						// The pressed state reverses the gradient: with the left button down it
						// runs from the mouse-down dark colour to the light one, otherwise from
						// the not-pressed light colour to the dark one.
						bool isDown = this.ExplorerBar.IsLeftMouseButtonDown;

						System.Drawing.Color gradientColor1 = isDown ? Office2003Colors.HighlightMouseDownGradientDark : Office2003Colors.HighlightNotPressedGradientLight;
						System.Drawing.Color gradientColor2 = isDown ? Office2003Colors.HighlightMouseDownGradientLight : Office2003Colors.HighlightNotPressedGradientDark;

						//  This is horizontal because it's rotated 90 degrees and draws horizontally that way
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, gradientColor1 );
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, gradientColor2 );
						// The border uses the popup menu border colour in both the pressed and
						// unpressed states.
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );

					}
					break;

				// The plain scroll button phase merges the group's scroll button appearance when
				// control info is used and properties are still requested.
				case ScrollButtonAppearanceResolutionPhase.ScrollButton:
                    // only if control does dictate that this is to be resolved
                    // from control info
					//
					if ( roi.UseControlInfo &&
						 requestedProps != 0 &&
						 groupAppearances.HasScrollButtonAppearance &&
						 requestedProps != 0 )
						groupAppearances.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );
					break;

				// In toolbox style, the Header phase resolves the scroll button through the group
				// header helper, using the group's current edit, hot-track, active, selected and
				// large-header-image state.
				case ScrollButtonAppearanceResolutionPhase.Header:
						
                    // only if control does dictate that this is to be resolved
                    // from control info
					//
					if ( roi.UseControlInfo)
					{
						// A group with no explorer bar returns here, which also skips the
						// small-image recursion and the after-style merge at the end of the
						// method.
						UltraExplorerBar eb = this.ExplorerBar;
						if ( null == eb)
							return;

						// Apply group appearance specific settings
						if ( requestedProps != 0 && eb.IsToolboxStyle )
							this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, this.IsInEditMode,
							this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages);
					}
          
					break;

				// The Control phase falls back from state-specific to general appearances in the
				// order hot track, scroll button, header. When largeImages is true, each of these
				// steps is followed by a recursive run of this whole phase, using the explorer
				// bar's GroupSettings with largeImages false. For example, a hot-tracked
				// large-image button can trigger up to three such runs, as long as requestedProps
				// stays non-zero.
				case ScrollButtonAppearanceResolutionPhase.Control:
						
                    // only if control does dictate that this is to be resolved
                    // from control info
					//
					if ( roi.UseControlInfo)
					{
						// Without an explorer bar there are no control-level settings to fall back
						// on, so resolution stops here.
						UltraExplorerBar eb = this.ExplorerBar;
						if ( null == eb)
							return;

						// hottracked appearance has second dibs
						if ( isHotTracking )
						{
							// handle the hot tracked item area appearance
							//
							// Apply the hottracking appearance settings
							if ( groupAppearances.HasScrollButtonHotTrackAppearance &&
								requestedProps != 0 )
								groupAppearances.ScrollButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );

							// merge large image hot track scroll buttonappearance
							//
							if ( largeImages && 
								requestedProps != 0)
								this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
								eb.GroupSettings, isHotTracking, false, roi);
						}
						// general ItemArea appearances have third dibs
						if ( groupAppearances.HasScrollButtonAppearance &&
							requestedProps != 0 )
							groupAppearances.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

						// merge large image item area appearances
						//
						if ( largeImages && 
							requestedProps != 0)
							this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
							eb.GroupSettings, isHotTracking, false, roi);

						// Header appearances have second to last dibs
						if ( groupAppearances.HasHeaderAppearance &&
							requestedProps != 0 )
							groupAppearances.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

						// merge large image header appearances
						//
						if ( largeImages && 
							requestedProps != 0)
							this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
							eb.GroupSettings, isHotTracking, false, roi);

					}
					break;

                // The Final phase merges the Normal-state style role when app styling comes after
                // control info, then fills the remaining properties from the defaults of the
                // current view style.
                case ScrollButtonAppearanceResolutionPhase.Final:
					if ( roi.UseStyleAfter )
						StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps,
							StyleUtils.Role.ItemScrollButton, RoleState.Normal );
					
					// Apply view style specific defaults.
					//
					if ( requestedProps != 0 ) 
					{
						// A group with no explorer bar gets the XPExplorerBar defaults; view
						// styles other than the four listed here get no defaults from this phase.
						if ( null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleXP )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_XP( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2000( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2003( ref appearance, ref requestedProps );
						}
					}
					break;
            }
			// After a large-image pass of a phase, the same phase runs again with the small-image
			// appearances of the same settings. Control is excluded because it does its own
			// recursion, and Final because it reads no group appearances.
			if ( roi.UseControlInfo &&
				phase != ScrollButtonAppearanceResolutionPhase.Control &&
				phase != ScrollButtonAppearanceResolutionPhase.Final &&
				largeImages && 
				requestedProps != 0)
				this.ResolveScrollButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
				settings, isHotTracking, false, roi);

			// With UseStyleAfter, the role is merged last, so it only sees the properties still
			// left in requestedProps after control settings.
			if ( roi.UseStyleAfter && applyButtonBasedAppStyling )
			{
				// roles based on the type of button being resolved
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps,
					StyleUtils.Role.ItemScrollButton, buttonState );
			}
		}

        /// <summary>
        /// Drives navigation overflow button resolution through the phases HotTrack, Active,
        /// Selected, Button, Control and Final, in that order. A state phase is skipped when its
        /// flag is false, and every phase is skipped once requestedProps reaches zero. The
        /// resolution order is read once from the explorer bar and shared by all phases. For
        /// example, for a hot-tracked button that is neither active nor selected, HotTrack, Button,
        /// Control and Final run in turn unless an earlier phase empties requestedProps.
        /// </summary>
        internal static void ResolveNavigationOverflowButtonAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group, bool resolveAsQuickCustomizeButton)
        {
            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(explorerBar);

            if (isHotTracking && requestedProps != 0)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);

            if (isActive && requestedProps != 0)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);

            if (isSelected && requestedProps != 0)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Selected, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);

            if (requestedProps != 0)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Button, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);

            // Control runs only when an explorer bar exists. It is given the explorer bar's
            // GroupSettings when settings is non-null, and null otherwise.
            if (requestedProps != 0 && explorerBar != null)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, settings != null ? explorerBar.GroupSettings : null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);

            // Final is given null settings because it uses only the style role and view-style
            // defaults.
            if (requestedProps != 0)
                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group, resolutionOrder, resolveAsQuickCustomizeButton);
        }

        /// <summary>
        /// Static, so it works from the explorer bar and group passed in, and the group may be
        /// null. The role is NavigationOverflowButton, or NavigationOverflowQuickCustomizeButton
        /// when resolveAsQuickCustomizeButton is true. The Active, HotTrack, Selected and Button
        /// phases get role merges before or after the switch. Every read of groupAppearances is
        /// guarded by a null check.
        /// </summary>
        internal static void ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase phase, 
				 ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
				 UltraExplorerBarGroupSettings settings, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group, ResolutionOrderInfo roi, bool resolveAsQuickCustomizeButton)
		{
			UltraExplorerBarGroupAppearances groupAppearances = null;
			if ( settings != null )
				groupAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			bool applyButtonBasedAppStyling = 
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Active ||
				phase == NavigationOverflowButtonAppearanceResolutionPhase.HotTrack ||
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Selected ||
				phase == NavigationOverflowButtonAppearanceResolutionPhase.Button;

			// Active, Selected and HotTrack map to the matching role states; Button, Control and
			// Final map to Normal.
			RoleState buttonState = phase == NavigationOverflowButtonAppearanceResolutionPhase.Active? 
				RoleState.Active: phase == NavigationOverflowButtonAppearanceResolutionPhase.Selected? 
				RoleState.Selected: phase == NavigationOverflowButtonAppearanceResolutionPhase.HotTrack?
				RoleState.HotTracked: 
				RoleState.Normal;

            StyleUtils.Role role = StyleUtils.Role.NavigationOverflowButton;
            if (resolveAsQuickCustomizeButton)
                role = StyleUtils.Role.NavigationOverflowQuickCustomizeButton;

			if ( roi.UseStyleBefore && applyButtonBasedAppStyling)
			{
				// roles based on the type of button being resolved
				StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps,
					role, buttonState );
			}

			switch ( phase )
			{
				// Merges the group's overflow button hot-track appearance only while hot tracking
				// and only if that appearance has been set.
				case NavigationOverflowButtonAppearanceResolutionPhase.HotTrack:
					// only if control does not dictate that this is to be resolved
					// from app styling
					//
					if ( roi.UseControlInfo &&
						isHotTracking &&
						groupAppearances != null && groupAppearances.HasNavigationOverflowButtonHotTrackAppearance &&
						requestedProps != 0 )
					{
						groupAppearances.NavigationOverflowButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;

				// Active has no group-settings appearance of its own, so this phase contributes
				// only through the role merges around the switch and the small-image follow-up.
				case NavigationOverflowButtonAppearanceResolutionPhase.Active:
					if(!roi.UseControlInfo)
						break;
					break;

				case NavigationOverflowButtonAppearanceResolutionPhase.Selected:
						
					// only if control does not dictate that this is to be resolved
					// from app styling
					//
					if ( roi.UseControlInfo &&
						isSelected &&
						groupAppearances != null && groupAppearances.HasNavigationOverflowButtonSelectedAppearance && 
						requestedProps != 0 )
					{
						groupAppearances.NavigationOverflowButtonSelectedAppearance.MergeData( ref appearance, ref requestedProps );
					}
					
					break;

				// Merges the base overflow button appearance whenever control info is used,
				// properties remain and group appearances exist.
				case NavigationOverflowButtonAppearanceResolutionPhase.Button:
						
					// only if control does not dictate that this is to be resolved
					// from app styling
					//
					if ( roi.UseControlInfo &&
						requestedProps != 0 && groupAppearances != null)
					{
						groupAppearances.NavigationOverflowButtonAppearance.MergeData( ref appearance, ref requestedProps );
					}
					
					break;
				// The Control phase tries the hot-track, then selected, then general overflow
				// button appearances from the given settings. When largeImages is true, each is
				// followed by a recursive small-image run of this phase. Last, it takes only the
				// image properties from the explorer bar's own Appearance.
				case NavigationOverflowButtonAppearanceResolutionPhase.Control:
					if ( roi.UseControlInfo )
					{
						// The recursive runs use the explorer bar's GroupSettings when settings is
						// non-null and null otherwise, matching what the helper passes into this
						// phase.
						UltraExplorerBarGroupSettings groupSettings = settings != null ? explorerBar.GroupSettings : null;

						if ( settings != null )
							groupAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

						// hottracked appearance has second dibs
						if ( isHotTracking )
						{
							// handle the hot tracked item area appearance
							//
							// Apply the hottracking appearance settings
							if ( groupAppearances != null && groupAppearances.HasNavigationOverflowButtonHotTrackAppearance &&
								requestedProps != 0 )
								groupAppearances.NavigationOverflowButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );

							// merge large image hot track scroll buttonappearance
							//
							if (  largeImages && 
								requestedProps != 0)
								UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
									groupSettings, isHotTracking, isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);
						}

						if ( isSelected )
						{
							// Apply the selected appearance settings
							if ( groupAppearances != null && groupAppearances.HasNavigationOverflowButtonSelectedAppearance &&
								requestedProps != 0 )
								groupAppearances.NavigationOverflowButtonSelectedAppearance.MergeData( ref appearance, ref requestedProps );

							// merge large image selected appearance
							//
							if (  largeImages && 
								requestedProps != 0)
								UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
									groupSettings, isHotTracking, isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);
						}
						// general ItemArea appearances have third dibs
						if ( groupAppearances != null && groupAppearances.HasNavigationOverflowButtonAppearance &&
							requestedProps != 0 )
							groupAppearances.NavigationOverflowButtonAppearance.MergeData( ref appearance, ref requestedProps );

						// merge large image item area appearances
						//
						if (  largeImages && 
							requestedProps != 0)
							UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, 
								groupSettings, isHotTracking, isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);

						// handle explorerbar properties which have low priority
						if ( explorerBar != null )
						{
							// Only the three image flags are passed, so colours, fonts and any
							// other properties still requested are left for the Final phase.
							UltraExplorerBarUtility.MergeAppearance
							(
								explorerBar.Appearance,
								ref appearance,
								ref requestedProps,
								AppearancePropFlags.Image				|
									AppearancePropFlags.ImageBackground |
										AppearancePropFlags.ImageBackgroundDisabled );
						}

					}
					break;

				// The Final phase merges the Normal-state role first, then applies the common
				// defaults for every view style, and only then the defaults for the current view
				// style.
				case NavigationOverflowButtonAppearanceResolutionPhase.Final:

					if ( roi.UseStyleAfter )
						StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps,
							role, RoleState.Normal );

					// Apply view style specific defaults.
					//
					if ( requestedProps != 0 ) 
					{
						// Because group defaults are other than what are defined for other view styles,
						// and MASSIVELY different, we need to handle it special here
						//
						UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All(ref appearance, ref requestedProps, group);

						// A null explorer bar means XPExplorerBar defaults; VisualStudio2005 and
						// Office2007 also have overflow button defaults, unlike scroll buttons.
						if ( null == explorerBar || explorerBar.IsViewStyleExplorerBar)
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps, isHotTracking, isSelected);
						}
						else if ( explorerBar.IsViewStyleXP )
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref appearance, ref requestedProps);
						}
						else if ( explorerBar.IsViewStyleOffice2000 )
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000(ref appearance, ref requestedProps);
						}
						else if ( explorerBar.IsViewStyleOffice2003 )
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003(ref appearance, ref requestedProps, isHotTracking, isSelected);
						}
						
						else if ( explorerBar.IsViewStyleVisualStudio2005 )
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005(ref appearance, ref requestedProps, isHotTracking, isSelected);
						}
						else if ( explorerBar.IsViewStyleOffice2007 )
						{
							UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007(ref appearance, ref requestedProps, isHotTracking, isSelected);
						}
		
					}
					break;
			}

			// This is the same small-image follow-up as for scroll buttons: a large-image pass of
			// a non-Control, non-Final phase is repeated once with largeImages false.
			if ( roi.UseControlInfo &&
				phase != NavigationOverflowButtonAppearanceResolutionPhase.Control &&
				phase != NavigationOverflowButtonAppearanceResolutionPhase.Final &&
				largeImages && 
				requestedProps != 0)
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase( phase, ref appearance, ref requestedProps,
					settings, isHotTracking, isActive, isSelected, false, explorerBar, group, roi, resolveAsQuickCustomizeButton);

			// With UseStyleAfter, the state-specific role is merged last and sees only the
			// properties still requested.
			if ( roi.UseStyleAfter && applyButtonBasedAppStyling )
			{
				// roles based on the type of button being resolved
				StyleUtils.MergeAppearanceFromApplication( explorerBar, ref appearance, ref requestedProps,
					role, buttonState );
			}
        }

        /// <summary>
        /// Item area fallback for the XPExplorerBar style. The back colour comes from the themed
        /// group border colour, except for the inner area, whose back colour is left unset here.
        /// </summary>
        internal void ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
        {
            if (requestedProps == 0)
                return;

            // When we resolve for the inner area, we don't want to set the item area backcolor
            if (!innerArea)
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, UltraExplorerBarUtility.GetThemedGroupBorderColor(this.ExplorerBar));
        }

        /// <summary>
        /// Header fallbacks for the XPExplorerBar style, applied in order: hot-track fore colour,
        /// theme back colour or alpha, plain fore and back colours, font, then cursor. Each inline
        /// default checks that its flag is still requested and not already set, assigns the value
        /// and clears the flag, so any value set earlier wins.
        /// </summary>
        internal void ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == 0)
                return;

            if (null == this.ExplorerBar)
                return;


            // Hot tracking applies its fore colour before the normal header fore colour below, so
            // the hot-track colour takes priority.
            bool isHotTracked = this.IsHeaderHotTracking;

            if (isHotTracked)
            {

                // apply fore color if hot tracked
                Color hottrackForeColor = this.ExplorerBar.ThemesActive ?
                    UltraExplorerBarUtility.GetThemedActiveGroupHeaderColor(this.ExplorerBar) : SystemColors.HotTrack;
                // With themes active this is the themed active group header colour, otherwise
                // SystemColors.HotTrack.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, hottrackForeColor);

            }

            if (this.ExplorerBar != null && this.ExplorerBar.ThemesActive)
            {
                // Under themes, a header in edit mode gets SystemColors.Window as its back colour.
                if (this.IsInEditMode)
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, 
                    AppearancePropFlags.BackColor, SystemColors.Window );
                }
                else
                {
                    // Otherwise the back colour alpha is Transparent, or Opaque if a back colour
                    // has already been set, so an explicit back colour is still drawn over the
                    // themed header.
                    Alpha backColorAlpha = Alpha.Transparent;
                    if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        backColorAlpha = Alpha.Opaque;
                    }
                    UltraExplorerBarUtility.SetAppearanceAlpha(ref appearance, ref requestedProps, 
                    AppearancePropFlags.BackColorAlpha, backColorAlpha);
                }
            }

            // resolve colors from theme
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
            {
                // The fallback fore colour is the themed group header colour.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor(this.ExplorerBar);
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {

                    // SystemColors.Control is the last-resort header back colour.
                    appearance.BackColor = SystemColors.Control;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
            }
            if ((requestedProps & AppearancePropFlags.FontName) != 0 &&
                (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName)))
            {
                // The fallback header font is Tahoma, 8 point, bold.
                appearance.FontData.Name = "Tahoma";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            // FontSize needs to be in sync with FontData or we may not 
            // be able to do anything later if the user sets the size back to what it used to be.
            // 
            if ((requestedProps & AppearancePropFlags.FontSize) != 0 &&
                (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize)))
            {
                appearance.FontData.SizeInPoints = 8;
                requestedProps &= ~AppearancePropFlags.FontSize;
            }

            if ((requestedProps & AppearancePropFlags.FontBold) != 0 &&
                (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold)))
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontBold;
            }

            if ((requestedProps & AppearancePropFlags.Cursor) != 0 &&
                (!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor)))
            {
                // The cursor is Hand in design mode or when the group resolves as enabled,
                // otherwise Default.
                if (this.ExplorerBar.IsDesignMode || this.EnabledResolved)
                {
                    appearance.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                else
                {
                    // ExplorerBar uses Default Cursor
                    appearance.Cursor = System.Windows.Forms.Cursors.Default;
                }
                requestedProps &= ~AppearancePropFlags.Cursor;
            }
        }
        internal void ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>
        /// Overflow button fallbacks for the XPExplorerBar style: state gradients come first, then
        /// the plain back colour, the disabled back colour and the gradient style. A hot-tracked
        /// button counts as pressed when it is selected or when Control.MouseButtons reports the
        /// left button down. A pressed button gets the pressed gradient from dark to light; a hot
        /// but unpressed one gets the hot gradient from light to dark.
        /// </summary>
        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
        {
            if (requestedProps == 0)
                return;

            if (isHotTracking)
            {
                if (isSelected || (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientLight);
                }
                else
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientLight);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientDark);
                }
            }

            // The selected colours are tried after the hot-track ones, so a hot-tracked selected
            // button tries the pressed gradient before the selected one.
            if (isSelected)
            {
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientDark);
            }

            // Default back color.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneOverflowButtonBackcolor);
            // A disabled button falls back to SystemColors.Control as its back colour.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control);
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // Vertical is the fallback gradient direction when none has been set.
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
        }

        /// <summary>
        /// Item area fallbacks for the XP style: a horizontal gradient from ControlLightLight to
        /// Control, with the same colours when disabled. innerArea does not change the result here.
        /// </summary>
        internal void ResolveRemainingItemAreaAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
        {
            if (requestedProps == 0)
                return;

            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control);

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
        }

        /// <summary>
        /// Header fallbacks for the XP style: a ControlLightLight to Control back gradient for both
        /// enabled and disabled states, ControlText and GrayText fore colours, a 3D border base
        /// colour, and a vertical gradient (none in edit mode).
        /// </summary>
        internal void ResolveRemainingHeaderAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == 0)
                return;

            // set the explorer bar itself
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control);

            // default the fore colors
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);

            // The 3D border base takes BackColor2 when an explorer bar exists and no gradient
            // style has been set yet; otherwise it takes BackColor. For example, with the gradient
            // style unset, it follows the second colour of the header gradient.
            Color borderColor3DBase = this.ExplorerBar != null && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) ? appearance.BackColor2 : appearance.BackColor;
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, borderColor3DBase);

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // If we are in edit mode then we want the header to be a solid system window color
                    if (this.IsInEditMode)
                        appearance.BackGradientStyle = GradientStyle.None;
                    else
                        appearance.BackGradientStyle = GradientStyle.Vertical;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
        }

    }
}
