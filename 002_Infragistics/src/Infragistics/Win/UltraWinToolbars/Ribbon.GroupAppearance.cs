/*
 * Works out how a ribbon group's collapsed button and caption look, and keeps the ribbon's
 * sub-objects in step through layout checks, disposal, change forwarding and deserialization. Both
 * resolve methods fill the same AppearanceData in layers: customized images first, then per-state
 * appearances from the group, tab, contextual tab group and ribbon settings plus UI roles, then
 * fonts from the manager appearance, then fixed colors for the resolved toolbar style. The
 * requestedProps flags are the shared state: each layer fills only flags still set and clears the
 * ones it fills, so earlier layers win. OnSubObjectPropChanged forwards child changes under a
 * ribbon property id, and IDeserializationCallback.OnDeserialization re-attaches the handler that
 * feeds it.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Helpers;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the collection of ribbon tabs, applcation menu, etc...
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Internal Properties/Methods

		#region ResolveGroupButtonAppearance

		/// <summary>
		/// Resolves the collapsed group button's appearance for the given button state. A null
		/// group is accepted: the image step and per-group settings are skipped and the
		/// ribbon-level collapsed role is used instead of the group's own role.
		/// </summary>
		internal void ResolveGroupButtonAppearance( RibbonGroup group,
			UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// An image is only chosen here when it is requested and nothing earlier has set one.
			if ( null != group &&
				( AppearancePropFlags.Image & requestedProps ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// Check if the RibbonCustomizedCollapsedImage has been set and use those.
				// 
				if ( group.ShouldSerializeRibbonCustomizedCollapsedImage( ) )
				{
					// The custom collapsed image is checked before the stock one, so when both are
					// set the custom image wins. Clearing the Image flag keeps every later layer
					// from replacing it.
					appearance.Image = group.RibbonCustomizedCollapsedImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
				else if ( group.ShouldSerializeRibbonCustomizedStockCollapsedImage() )
				{
					appearance.Image = group.RibbonCustomizedStockCollapsedImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// Resolve appearance from the ribbon settings as well. Tho system generated styles
			// don't use it however the user should be able to specify style roles as ribbon settings.
			//
			UIRole role = null == group ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonGroupCollapsed )
				: group.UIRoleCollapsed;

			// Prepare a list of appearance ids and corresponding ui role states.
			//
			bool isPressed = Utilities.IsPressed( state ) || ( null != group && ( group.IsGroupPopupOpen || group.IsGroupPopupOpening ) );
			// Hot tracking counts only if the ribbon allows it. isPressed is also true while the
			// group's popup is open or opening, so the button keeps its pressed look while the
			// popup is shown.
			bool isHot = Utilities.IsHotTracked( state ) && this.CanHotTrack( null );

			// The two arrays are parallel: ids[i] is resolved with roleStates[i]. The specific
			// state comes first and Collapsed/Normal last, so a property given for the pressed or
			// hot state wins over the plain collapsed one.
			RibbonGroupSettings.AppearanceIds[] appearanceIds;
			RoleState[] roleStates;
			// Pressed is checked before hot, so a button that is both pressed and hot resolves as
			// pressed.
			if ( isPressed )
			{
				appearanceIds = new RibbonGroupSettings.AppearanceIds[] { 
					RibbonGroupSettings.AppearanceIds.PressedCollapsed,
					RibbonGroupSettings.AppearanceIds.Collapsed };				
				roleStates = new RoleState[] { RoleState.Pressed, RoleState.Normal };
			}
			else if ( isHot )
			{
				appearanceIds = new RibbonGroupSettings.AppearanceIds[] {
					RibbonGroupSettings.AppearanceIds.HotTrackCollapsed,
					RibbonGroupSettings.AppearanceIds.Collapsed };
				roleStates = new RoleState[] { RoleState.HotTracked, RoleState.Normal };
			}
			else
			{
				appearanceIds = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.Collapsed };  
				roleStates = new RoleState[] { RoleState.Normal };
			}

			// includeAppearance is false, so only the per-id appearances of each settings level
			// and the UI role are used, not the settings' general Appearance objects.
			this.ResolveGroupAppearanceHelper( group, appearanceIds, roleStates, role, 
				ref appearance, ref requestedProps, false );

			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			// The manager's appearance is consulted only when the resolution order allows
			// control-level info and the manager actually has an appearance.
			if ( orderInfo.UseControlInfo && this.ToolbarsManager.HasAppearance )
			{
				// Only the font properties are taken from the manager's appearance.
				//
				AppearancePropFlags nonRibbonProps = requestedProps & ~AppearancePropFlags.Cached_Font_Data;
				// For example, with requestedProps = BackColor plus some Cached_Font_Data bits,
				// nonRibbonProps is BackColor, so MergeData sees only the font bits. BackColor is
				// added back afterwards, along with any font bits MergeData left unfilled.
				requestedProps &= ~nonRibbonProps;
				this.toolbarsManager.Appearance.MergeData( ref appearance, ref requestedProps );
				requestedProps |= nonRibbonProps;
			}

			// Style defaults below are the last layer. Each fills a property only if it is still
			// requested and still unset, then clears its flag.
			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
			{
				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					// For example, in Office2007 a pressed button gets
					// RibbonGroupButtonPressedGradientDark, a hot one HotTrackedGradientDark and
					// any other one GradientDark. BackColor2 below takes the matching Light color.
					appearance.BackColor = isPressed ? Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientDark
						: ( isHot ? Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark
						: Office2007ColorTable.Colors.RibbonGroupButtonGradientDark );

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = isPressed ? Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientLight
						: ( isHot ? Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight
						: Office2007ColorTable.Colors.RibbonGroupButtonGradientLight );					

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.GlassTop20;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					// In Office2007 the border colors depend only on hot tracking; a pressed
					// button that is not hot gets the normal border.
					appearance.BorderColor = isHot ? Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor
						: Office2007ColorTable.Colors.RibbonGroupBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					appearance.BorderColor2 = isHot ? Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2
						: Office2007ColorTable.Colors.RibbonGroupBorderColor2;					

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon  )
			{
				// ScenicRibbon follows the same pattern as Office2007, but its borders also have a
				// pressed variant and its gradient is GlassTop37.
				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = isPressed ? ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientDark
						: ( isHot ? ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark
						: ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientDark );

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = isPressed ? ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientLight
						: ( isHot ? ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight
						: ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientLight );					

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.GlassTop37;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearance.BorderColor = isPressed ? ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor
						: ( isHot ? ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor
						: ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor );

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					appearance.BorderColor2 = isPressed ? ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor2
						: ( isHot ? ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2
						: ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor2 );

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonForeColor;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 )
			{
				// For Office2010 the back color resolves to Transparent in either state.
				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{                    
                    appearance.BackColor = isPressed 
                        ? Color.Transparent
                        : Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BackColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{					
                    // Only a pressed button gets a visible BackColor2. With the Vertical gradient
                    // set below, this fades from transparent to the pressed color; otherwise both
                    // ends stay transparent.
                    appearance.BackColor2 = isPressed 
                        ? Office2010ColorTable.Colors.RibbonGroupButtonPressedGradientDark
						: Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{                    
					appearance.BackGradientStyle = GradientStyle.Vertical;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{					
                    // Border colors follow the same pressed, then hot, then normal precedence as
                    // the back colors.
                    appearance.BorderColor = isPressed
                        ? Office2010ColorTable.Colors.RibbonGroupButtonPressedBorderColor
                        : ( isHot ? Office2010ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor
                        : Office2010ColorTable.Colors.RibbonGroupButtonBorderColor );

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor2 ) 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
                    appearance.BorderColor2 = isPressed ? Office2010ColorTable.Colors.RibbonGroupButtonPressedBorderColor2
                        : ( isHot ? Office2010ColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2
                        : Office2010ColorTable.Colors.RibbonGroupButtonBorderColor2 );

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = Office2010ColorTable.Colors.RibbonGroupButtonForeColor;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

            // Clear the font prop cache bit.
            //
            requestedProps &= ~AppearancePropFlags.Cached_Font_Data;

        }

		#endregion // ResolveGroupButtonAppearance

		#region ResolveGroupCaptionAppearance

		/// <summary>
		/// Called to resolve groups caaption area appearance.
		/// </summary>
		/// <param name="group">Optional RibbonGroup instance.</param>
		/// <param name="appearance">Appearance to resolve in</param>
		/// <param name="requestedProps">Requested props</param>
		public void ResolveGroupCaptionAppearance( RibbonGroup group, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// If an image wasn't yet specified see if the RibbonCustomizedCaptionImage
			// has been set and use that
			//
			if ( null != group &&
				( AppearancePropFlags.Image & requestedProps ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// Check if the RibbonCustomizedCaptionImage has been set and use those.
				// 
				if ( group.ShouldSerializeRibbonCustomizedCaptionImage( ) )
				{
					// Same precedence as the collapsed image: the custom caption image first, then
					// the stock one, and the Image flag is cleared so later layers keep it.
					appearance.Image = group.RibbonCustomizedCaptionImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
				else if ( group.ShouldSerializeRibbonCustomizedStockCaptionImage() )
				{
					appearance.Image = group.RibbonCustomizedStockCaptionImage;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// With no group, the ribbon-level caption role is used.
			UIRole role = null == group ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonGroupCaption )
                : group.UIRoleCaption;
			// Caption hot tracking comes from the group's resolved hot-track state, not from a
			// button state argument. With no group the caption always resolves as normal.
			bool tracked = null != group && group.IsHotTrackResolved;
			// Parallel arrays as in the button case: the HotTrackCaption id with the HotTracked
			// role state first, then Caption with Normal.
			RibbonGroupSettings.AppearanceIds[] appearanceIds;
			RoleState[] roleStates;
			if ( tracked )
			{
				appearanceIds = new RibbonGroupSettings.AppearanceIds[] 
				{ RibbonGroupSettings.AppearanceIds.HotTrackCaption, RibbonGroupSettings.AppearanceIds.Caption };
				roleStates = new RoleState[] { RoleState.HotTracked, RoleState.Normal };
			}
			else
			{
				appearanceIds = new RibbonGroupSettings.AppearanceIds[] 
				{ RibbonGroupSettings.AppearanceIds.Caption };
				roleStates = new RoleState[] { RoleState.Normal };
			}

			// Retrieve properties from the ui role and the ribbon settings.
			//
			this.ResolveGroupAppearanceHelper( group, appearanceIds, roleStates, role, ref appearance, ref requestedProps, false );

            // Only the font properties are taken from the manager's appearance.
            //
            ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            // As for the button, only the font bits are taken from the manager's appearance; the
            // other requested bits are held back during the merge and then restored.
            if ( orderInfo.UseControlInfo && this.ToolbarsManager.HasAppearance )
            {
                AppearancePropFlags nonRibbonProps = requestedProps & ~AppearancePropFlags.Cached_Font_Data;
                requestedProps &= ~nonRibbonProps;
                this.toolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
                requestedProps |= nonRibbonProps;
            }

            // These alignment and trimming defaults depend only on the flag still being requested,
            // not on HasPropertyBeenSet. They stay as set by an earlier layer because that layer
            // has already cleared the flag.
            if (( requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                // The bit is known to be set at this point, so the XOR clears it.
                requestedProps ^= AppearancePropFlags.TextTrimming;
            }
            if (( requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps ^= AppearancePropFlags.TextHAlign;
            }
            if (( requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps ^= AppearancePropFlags.TextVAlign;
            }
            if (( requestedProps & AppearancePropFlags.ImageHAlign) != 0)
            {
                appearance.ImageHAlign = HAlign.Left;
                requestedProps ^= AppearancePropFlags.ImageHAlign;
            }
            if (( requestedProps & AppearancePropFlags.ImageVAlign) != 0)
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps ^= AppearancePropFlags.ImageVAlign;
            }

			// Resolve colors directly by style.
			//
			Color backColor1 = SystemColors.ControlDark, backColor2 = SystemColors.Control;

			// Styles with no case here keep the ControlDark/Control defaults. Those colors are
			// only used if BackColor and BackColor2 are still requested and unset.
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.Office2003:
				case ToolbarStyle.IE70:
					backColor1 = this.MSColors.ToolbarGradientDark;
					backColor2 = this.MSColors.ToolbarGradientLight;
					break;
				case ToolbarStyle.Office2007:
					// Captions of groups on a contextual tab use the contextual tab group caption
					// gradient. Its light and dark ends are swapped for the Black color scheme.
					if ( null != group && group.Tab.ContextualTabGroup != null )
					{

						if ( tracked )
						{
							if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
							{
								backColor1 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
								backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
							}
							else
							{
								backColor1 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
								backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
							}
						}
						else
						{
							if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
							{
								backColor1 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
								backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
							}
							else
							{
								backColor1 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
								backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
							}
						}
					}
					else
					{
						// These header-area colours are assigned for non-contextual Office2007 captions.
						if ( tracked )
						{
							// For plain Office2007 captions the hot-tracked gradient runs dark to
							// light and the normal one light to dark.
							backColor1 = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientDark;
							backColor2 = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientLight;
						}
						else
						{
							backColor1 = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientLight;
							backColor2 = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientDark;
						}
					}

					// The foreground default is set inside the Office2007 case, so other styles
					// keep whatever earlier layers supplied unless their own case sets it.
					if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.ScenicRibbon:
					// ScenicRibbon and Office2010 captions have no back color of their own; the
					// transparent pair lets what lies beneath show through.
					backColor1 = Color.Transparent;
					backColor2 = Color.Transparent;

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.GroupCaptionForeColor;

						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

                case ToolbarStyle.Office2010:
                    backColor1 = Color.Transparent;
                    backColor2 = Color.Transparent;

                    if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0
                        && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                    {
                        appearance.ForeColor = Office2010ColorTable.Colors.GroupCaptionForeColor;

                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
            }

			// The style-chosen pair is applied last, only to properties that no role, settings or
			// appearance has filled.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = backColor1;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = backColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
			// The gradient style is filled only when its flag is still requested and no layer has
			// set it.
			if ( ( AppearancePropFlags.BackGradientStyle == 
				( requestedProps & AppearancePropFlags.BackGradientStyle ) )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
				)
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			// Use SystemColors.ControlDark for the border color in high contrast mode.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) 
				&& Utilities.IsHighContrast )
			{
				// The ControlDark border is set only in high-contrast mode; otherwise the border
				// is left to the caller. XOR clears the flag, which was just checked as set.
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps ^= AppearancePropFlags.BorderColor;
			}

            // Clear the font prop cache bit.
            //
            requestedProps &= ~AppearancePropFlags.Cached_Font_Data;
		}

		#endregion // ResolveGroupCaptionAppearance

		#region ResolveGroupAppearanceHelper

		/// <summary>
		/// Builds the settings chain for the group and resolves each appearance id through it. Each
		/// level is null when its owner is missing or has no settings, so a null group leaves only
		/// the ribbon-level settings and the role.
		/// </summary>
		private void ResolveGroupAppearanceHelper( RibbonGroup group,
			RibbonGroupSettings.AppearanceIds[] ids, RoleState[] states, UIRole role,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool includeAppearance )
		{
			RibbonTab tab = null == group ? null : group.Tab;
			ContextualTabGroup contextGroup = null == tab ? null : tab.ContextualTabGroup;
			RibbonGroupSettings groupSettings = null == group || ! group.HasSettings 
				? null : group.Settings;
			RibbonGroupSettings tabSettings = null == tab || ! tab.HasGroupSettings 
				? null : tab.GroupSettings;
			RibbonGroupSettings contextGroupSettings = null == contextGroup || ! contextGroup.HasGroupSettings 
				? null : contextGroup.GroupSettings;
			RibbonGroupSettings ribbonSettings = ! this.HasGroupSettings 
				? null : this.GroupSettings;
			
			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			// Call helper function for each of the ids to resolve the properties.
			//
			for ( int i = 0; i < ids.Length; i++ )
			{
				ResolveGroupAppearanceHelper( ref appearance, ref requestedProps, 
					groupSettings, tabSettings, contextGroupSettings, ribbonSettings,
					ids[i], role, states[i], orderInfo );
			}

			// If includeAppearance is true then resolve style properties from the
            // role and the Appearance objects at each level.
			//
			if ( includeAppearance )
			{
				if ( orderInfo.UseStyleBefore && null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

				if ( orderInfo.UseControlInfo )
				{
                    // Make sure to not retrieve the font size from the appearance. The fonts in ribbons
					// are auto-adjusted based on their container size and we don't want the user to be 
					// messing with that caclulcation. Reason we need to exclude font size prop from being
					// retrieved from the appearance is because if the storage size changes based on
					// the group area height which changes as we change the font size.
					// Save the requestedProps for the property we are clearing first.
					//
					AppearancePropFlags savedFontSizeFlag = requestedProps & AppearancePropFlags.FontSize;
					// Clear it in the requestedProps to avoid retrieving it from the appearance.
					//
					requestedProps &= ~AppearancePropFlags.FontSize;

					if ( null != groupSettings && groupSettings.HasAppearance )
					{
						groupSettings.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					if ( null != tabSettings && tabSettings.HasAppearance )
					{
						tabSettings.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					// Also check for the contextGroupSettings being null. If the tab is contextual then 
					// its contextualgroup should be set. However when a contextual tab is removed but the
					// tab still exists in the tabs collection, the contextual group is set to null.
					//
					if ( null != contextGroupSettings && contextGroupSettings.HasAppearance )
					{
						contextGroupSettings.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					// Restore the font size prop value.
					//
					requestedProps |= savedFontSizeFlag;

					// Ribbon-level settings come last, so nearer levels win for any property they
					// set.
					if ( null != ribbonSettings && ribbonSettings.HasAppearance  )
					{
						ribbonSettings.Appearance.MergeData( ref appearance, ref requestedProps );
					}
				}

				if ( orderInfo.UseStyleAfter && null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}
		}

		/// <summary>
		/// Resolves a single appearance id and role state from the UI role and the four settings
		/// levels. Passing a null level skips it.
		/// </summary>
		private static void ResolveGroupAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			RibbonGroupSettings groupSettings, RibbonGroupSettings tabSettings,
			RibbonGroupSettings tabGroupSettings, RibbonGroupSettings ribbonSettings, 
			RibbonGroupSettings.AppearanceIds appearanceId, UIRole role,			
			RoleState state, ResolutionOrderInfo order )
		{
            // When a state other than Normal is being resolved, exclude the
            // AppearancePropFlags.IncludeNormalState flag so that the normal state isn't
            // resolved along with it. The Normal state is resolved on its own.
            // 
            bool isNormalState = RoleState.Normal == state;
            // For example, resolving HotTracked with IncludeNormalState requested saves that flag,
            // removes it while the role and settings are consulted, and ORs it back at the end.
            // For Normal the saved value is 0, so requestedProps is left as it was.
            AppearancePropFlags savedIncludesNormal = isNormalState 
                ? (AppearancePropFlags)0
                : ( requestedProps & AppearancePropFlags.IncludeNormalState );
            requestedProps &= ~savedIncludesNormal;

			// Resolve appearance from the ui role first.
			//
			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			// Settings are merged from nearest to farthest: group, tab, contextual tab group,
			// ribbon. Each merge is expected to take only the flags still requested, so the
			// nearest level that sets a property wins.
			if ( order.UseControlInfo )
			{
                // Make sure to not retrieve the font size from the appearance. The fonts in ribbons
                // are auto-adjusted based on their container size and we don't want the user to be 
                // messing with that caclulcation. Reason we need to exclude font size prop from being
                // retrieved from the appearance is because if the storage size changes based on
                // the group area height which changes as we change the font size.
                // Save the requestedProps for the property we are clearing first.
                //
                AppearancePropFlags savedFontSizeFlag = requestedProps & AppearancePropFlags.FontSize;
                // Clear it in the requestedProps to avoid retrieving it from the appearance.
                //
                requestedProps &= ~AppearancePropFlags.FontSize;

				if ( null != groupSettings )
					groupSettings.MergeAppearance( appearanceId, ref appearance, ref requestedProps );

				if ( null != tabSettings )
					tabSettings.MergeAppearance( appearanceId, ref appearance, ref requestedProps );

				if ( null != tabGroupSettings )
					tabGroupSettings.MergeAppearance( appearanceId, ref appearance, ref requestedProps );

                // Restore the font size prop value.
                //
                requestedProps |= savedFontSizeFlag;

				// FontSize was restored just before this, so only the ribbon-level settings may
				// supply it for this id.
				if ( null != ribbonSettings )
					ribbonSettings.MergeAppearance( appearanceId, ref appearance, ref requestedProps );
			}

            // The role is consulted again after the settings when the order asks for style after
            // control info. It then fills only what the settings left unresolved.
            if ( order.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appearance, ref requestedProps, state );

			// Restore the saved includeNormal flag.
            // 
            requestedProps |= savedIncludesNormal;
		}

		#endregion // ResolveGroupAppearanceHelper

		#region VerifyAutoCollapseState

		/// <summary>
		/// Re-runs the container-resize logic with the container's current size, which re-evaluates
		/// auto collapse. It does nothing while the ribbon is initializing or when there is no
		/// container.
		/// </summary>
		private void VerifyAutoCollapseState( )
		{
			if ( this.Initializing )
				return;

			if ( null != this.ToolbarsManager.DockWithinContainer )
				this.OnDockWithinContainerResized( this.ToolbarsManager.DockWithinContainer.Size );
		}

		#endregion // VerifyAutoCollapseState

		#region VerifyFormCaption

		/// <summary>
		/// Refreshes the ribbon caption when the container's caption text differs from the last
		/// recorded text. It chooses a full dock area refresh or a caption-only repaint depending
		/// on whether the caption height changed.
		/// </summary>
		private void VerifyFormCaption( )
		{
			string currentTxt = this.lastDockWithinContainerText;
			// The height is read before the metrics are dirtied, so it can be compared with the
			// value read afterwards.
			int height = this.Metrics.CaptionAreaHeight;

			if ( currentTxt != this.DockWithinContainerCaption )
			{
				this.Metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );

				// If the height has changed, we'll need to dirty the element positions and 
				// run through the full process. If not then we can just dirty the ribbon/caption.
				//
				if ( height != this.Metrics.CaptionAreaHeight )
				{
					// A different caption height moves other elements, so the dock area size is
					// recalculated. With the same height, only the caption element needs
					// redrawing.
					this.RefreshDockAreaSize();
				}
				else
				{
					this.DirtyRibbonCaptionElement();
				}
			}
		}

		#endregion // VerifyFormCaption

		#endregion // Internal Properties/Methods

		#region ISerializable Members

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion // ISerializable Members

		#region OnDeserialization

		/// <summary>
		/// Called after the this object has been deserialized.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // OnDeserialization 

		#region OnDispose

		/// <summary>
		/// Called after the obejct has been disposed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If overridden then make sure to call the base ones.
		/// </para>
		/// </remarks>
		protected override void OnDispose( )
		{
            // Sub-objects are disposed only if they exist; the Has checks keep settings that were
            // never used from being touched. base.OnDispose runs last, after all owned objects are
            // released.
            if (null != this.appearances)
                this.appearances.Dispose();

            if (this.HasTabSettings)
                this.TabSettings.Dispose();

            if (this.HasGroupSettings)
                this.GroupSettings.Dispose();

            if (null != this.tabs)
                this.tabs.Dispose();

            if (null != this.contextualTabGroups)
                this.contextualTabGroups.Dispose();

            if (null != this.applicationMenu)
                this.applicationMenu.Dispose();

            if (null != this.quickAccessToolbar)
                this.quickAccessToolbar.Dispose();

            if (null != this.metrics)
                this.metrics.Dispose();

            if (null != this.applicationMenu2010)
                this.applicationMenu2010.Dispose();

			base.OnDispose( );
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
        /// <param name="propChange">Event args</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Notifications arriving after disposal are dropped, so nothing is processed or
			// forwarded on a disposed ribbon.
			if ( this.Disposed )
				return;

			// Call the ProcessPropChange method
			//
			this.ProcessPropChange( propChange );

			// Forward the notification
			//
			PropertyIds propId;

			// The source is matched by reference against the ribbon's own sub-objects to choose
			// the property id under which the change is forwarded.
			if ( propChange.Source == this.tabs )
			{
				propId = PropertyIds.Tabs;
			}
			else if ( propChange.Source == this.applicationMenu )
			{
                // When the application menu's Visible property changes, the form region is
                // updated, but only once the manager is initialized and the container's handle
                // exists.
                if ( null != toolbarsManager && toolbarsManager.Initialized 
                    && null != toolbarsManager.DockWithinContainer
                    && toolbarsManager.DockWithinContainer.IsHandleCreated
                    && PropertyIds.Visible == (PropertyIds)propChange.PropId )
                    toolbarsManager.UpdateFormRegion( );
                
                propId = PropertyIds.ApplicationMenu;
			}
            else if (propChange.Source == this.applicationMenu2010 )
            {
                propId = PropertyIds.ApplicationMenu2010;
            }
			else if ( propChange.Source == this.quickAccessToolbar )
			{
				propId = PropertyIds.QuickAccessToolbar;
			}
			else if ( propChange.Source == this.tabSettings )
			{
				propId = PropertyIds.TabSettings;
			}
			else if ( propChange.Source == this.groupSettings )
			{
				propId = PropertyIds.GroupSettings;
			}
			else if ( propChange.Source == this.contextualTabGroups )
			{
				propId = PropertyIds.ContextualTabGroups;
			}
			else if ( propChange.Source == this.tabItemToolbar )
			{
				propId = PropertyIds.TabItemToolbar;
			}
			else if ( propChange.Source == this.appearances )
			{
				// Changes from the appearances collection are forwarded under the property id they
				// carry, with their Trigger as the nested change, which drops one level of
				// wrapping.
				propId = (PropertyIds)propChange.PropId;
				propChange = propChange.Trigger;
			}
			else
			{
				// An unrecognized source asserts in debug builds and is still forwarded, with -1
				// as the property id.
				Debug.Assert( false, "Unknown source" );
				propId = (PropertyIds)( -1 );
			}

			this.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged 

		#region ToString

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return String.Empty;
		}

		#endregion // ToString 

        #region IDeserializationCallback.OnDeserialization

        /// <summary>
        /// Re-attaches the ribbon's change handler to each deserialized sub-object that exists, so
        /// their property changes reach OnSubObjectPropChanged again.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( this.contextualTabGroups != null )
				this.contextualTabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.applicationMenu != null )
				this.applicationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.applicationMenu2010 != null )
                this.applicationMenu2010.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.quickAccessToolbar != null )
				this.quickAccessToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.groupSettings != null )
				this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.tabs != null )
				this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tabSettings )
				this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.appearances != null )
			{
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// The appearances collection is also initialized with the ribbon's appearance
				// property ids after deserialization.
				this.appearances.Initialize( null, Ribbon.AppearanceManagerPropIds );
			}

			if ( this.tabItemToolbar != null )
				this.tabItemToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The virtual OnDeserialization hook runs last, after every handler is attached, so
			// overrides see fully wired sub-objects.
			this.OnDeserialization( sender );
		}

		#endregion // IDeserializationCallback.OnDeserialization
    }
}
