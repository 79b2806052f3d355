/*
 * Draws one system caption button (minimize, restore, maximize, context help or close) in a
 * ribbon's caption area and forwards what happens to it to the Ribbon passed in at construction.
 * The SystemButtonId picks the ribbon calls, the image, the themed glyph and the styling role, and
 * it is also handed out as the element's context. Appearance is resolved in a fixed order: the
 * styling role for the id, then the Office 2007 or Office 2010 defaults for the current button
 * style on properties not yet set, and then the base class. Painting uses the window theme when
 * the manager's form border style is Themed. Otherwise it draws the back color, a glow on hover or
 * press, and the manager's image centered with magenta remapped.
 */
using System; 
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;

using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Design;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.ComponentModel;
using System.Security.Permissions;
using XPThemes = Infragistics.Win.XPThemes;
using ThemedWindow = Infragistics.Win.ThemedWindow;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a caption button.
	/// </summary>
	public class RibbonCaptionButtonUIElement : ButtonUIElementBase
	{
		#region Private Variables

		/// <summary>
		/// Identifies which caption button this is. It is passed to every ribbon call, to the image
		/// and themed-glyph lookups and to the role switch, and GetContext returns it as an int.
		/// </summary>
		private SystemButtonId id;

		/// <summary>
		/// Ribbon that owns the caption. Clicks, enablement, tooltips and the button style come
		/// from it, and several members fall back to base behavior when it is null.
		/// </summary>
		private Ribbon			ribbon;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// The id is also stored as the element's PrimaryContext, so context lookups through the
		/// base class can find it.
		/// </summary>
		internal RibbonCaptionButtonUIElement( RibbonCaptionAreaUIElement parent, Ribbon ribbon, SystemButtonId id ) : base( parent )
		{
			this.ribbon = ribbon;
			this.id		= id;
			this.PrimaryContext = id;            
		}

		#endregion Constructor

		#region Private/Internal Properties

		/// <summary>
		/// Border style derived from the current ButtonStyle through the ribbon metrics. ClipSelf
		/// and Region both use it, so the button's shape follows the style.
		/// </summary>
		private UIElementBorderStyle BorderStyleRegion
		{
			get
			{
                return Ribbon.RibbonMetrics.GetBorderStyleRegion( this.ButtonStyle );
			}
		}

		#endregion Private/Internal Properties

		#region Base Overrides

		#region ButtonClick
		/// <summary>
		/// Returns true whether or not a ribbon is attached. Only the id is forwarded, so the
		/// ribbon decides what the button does.
		/// </summary>
		protected override bool ButtonClick()
		{
			if ( this.ribbon != null )
				this.ribbon.OnFormCaptionButtonClicked( this.id );

			return true;
		}
		#endregion ButtonClick

		#region ButtonStyle
		/// <summary>
		/// Uses the ribbon metrics' FormCaptionButtonStyle so every caption button shares one
		/// style. Without a ribbon it falls back to the base style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				if ( this.ribbon == null )
					return base.ButtonStyle;

				return this.ribbon.Metrics.FormCaptionButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region ClipSelf
		/// <summary>
		/// Clips drawing only when the style's border region is rounded. Square styles draw
		/// unclipped.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
                return DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion);
			}
		}
		#endregion ClipSelf

		#region DrawBackColor

		/// <summary>
		/// The glow is drawn after the base back color so it overlays it. High contrast and the
		/// Office 2010 style get only the base fill, because that style's colors come from
		/// InitAppearance.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);

			// Do not paint for high contrast mode. 
			if ( Utilities.IsHighContrast )
				return;

			if ( this.ButtonStyle == UIElementButtonStyle.Office2010Button )
				return;

			// Color.Empty marks "no glow". Pressed is checked before hover, so a pressed button
			// under the mouse gets the pressed glow, and a button that is neither draws nothing
			// extra.
			Color glowColor = Color.Empty;
			if ( this.IsMouseDown )
				glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
			else if ( this.IsMouseOver )
				glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;

			if ( glowColor.IsEmpty )
				return;

			DrawUtility.DrawGlowGradient( this.Rect, GlowOrientation.Bottom,
				drawParams.Graphics, glowColor, ToolBase.OuterGlowColor, 50, 0, 100 );
		}

		#endregion // DrawBackColor

		#region DrawImage
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			// The image comes from the toolbars manager. If the control element's UltraControl is
			// not an UltraToolbarsManager, no image is drawn.
			UltraToolbarsManager manager = drawParams.ControlElement.UltraControl as UltraToolbarsManager;

			if ( manager != null )
			{
				Image image = manager.GetCaptionButtonImage( this.id, 
					false // visible not used
					);
				if ( image != null )
				{
					ImageAttributes attrs = new ImageAttributes();

					try
					{
						// One-entry remap table that turns magenta pixels of the glyph into black.
						// For a Scenic-style ribbon in high contrast they become the resolved
						// ForeColor instead, so the glyph follows the high-contrast foreground.
						ColorMap[] colorMap = new ColorMap[1];
						colorMap[0] = new ColorMap();
						colorMap[0].OldColor = Color.Magenta;

						if (this.ribbon != null && this.ribbon.Style == RibbonStyle.Scenic && Utilities.IsHighContrast)
							colorMap[0].NewColor = drawParams.AppearanceData.ForeColor;
						else
							colorMap[0].NewColor = Color.Black;

						attrs.SetRemapTable(colorMap);						

						Rectangle rect = this.RectInsideButtonBorders;

						Size imageSize = image.Size;

						// Centers the image inside the border rectangle using integer division.
						// For example, rect X=10, Width=20 and image width 10 give X = 10 +
						// (20-10)/2 = 15. An odd difference such as 21-10=11 rounds down to 5,
						// leaving the extra pixel on the right.
						Rectangle rectImage = new Rectangle(
							rect.X + ( rect.Width - imageSize.Width ) / 2,
							rect.Y + ( rect.Height - imageSize.Height ) / 2,                            
							imageSize.Width,
							imageSize.Height );

						// While the Inactive bit is clear the image is drawn as is. Otherwise a
						// disabled copy is built with the same remap attributes and drawn instead.
						if ( ( this.ButtonState & UIElementButtonState.Inactive ) == 0 )
						{
							drawParams.DrawImage( image, rectImage, true, attrs );
						}
						else
						{
							// The disabled copy is created on every paint and disposed right after
							// drawing, so nothing is cached between paints.
							Image disabledImage = Infragistics.Win.DrawUtility.CreateDisabledImage( image, Color.Transparent, attrs );

							try
							{
								drawParams.DrawImage( disabledImage, rectImage, true, attrs );
							}
							finally
							{
                                if (disabledImage != null)
                                    disabledImage.Dispose();
							}
						}
					}
					finally
					{
                        // ImageAttributes is disposed in the outer finally, which covers both the
                        // normal and the disabled drawing paths.
                        if (attrs != null)
                            attrs.Dispose();
					}
				}
			}
		}
		#endregion DrawImage

		#region DrawTheme

		/// <summary>
		/// Theme painting applies only when a manager exists and its current form border style is
		/// Themed. Otherwise the base handles it. Returning true tells the caller the button was
		/// drawn by the theme.
		/// </summary>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.ribbon;
            UltraToolbarsManager manager = ribbon.ToolbarsManager;

			if ( manager == null )
				return base.DrawTheme(ref drawParams);

            if (manager.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Themed)
				return base.DrawTheme(ref drawParams);

			// Maps the system button id to the themed window's button type, so the theme supplies
			// the right glyph.
			ThemedWindow.SystemButtonType buttonType = Ribbon.RibbonMetrics.GetThemedWindowSystemButtonType( 
				id );

			Rectangle rect = this.Rect;
			// Always passed as false. The button's state reaches the theme through ButtonState.
			bool isPressed = false;

			// DrawCaptionAsActive chooses between the active and inactive caption look, so the
			// buttons match the caption's activation state.
			XPThemes.Window.DrawButton( buttonType,
				this.ButtonState, isPressed,
				ref drawParams, rect, drawParams.InvalidRect, this.ribbon.DrawCaptionAsActive );

			return true;
		}

		#endregion DrawTheme

		#region Enabled

		public override bool Enabled
		{
			get
			{
				// The ribbon can veto enablement per button id. Because the setter only writes the
				// base value, setting Enabled to true cannot override a ribbon that reports the
				// button disabled.
				if ( this.ribbon != null && this.ribbon.IsFormCaptionButtonEnabled( this.id ) == false )
					return false;

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion Enabled

		#region GetContext
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// IsAssignableFrom(typeof(int)) is true for int and also for object, ValueType and
			// interfaces that int implements. So a request for any of these types returns the
			// boxed id instead of going to the base lookup.
			if (type != null && type.IsAssignableFrom(typeof(int)))
				return (int)this.id;

			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion GetContext

		#region InitAppearance

		/// <summary>
		/// Each step resolves only the flags still requested and removes them as it goes. The
		/// role's state pass runs first, then the role's Normal pass, then the style defaults
		/// below, and finally base.InitAppearance for whatever remains.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
            // Resolve a role in case the user set the appearance and/or style via a role.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this.ribbon.ToolbarsManager );

            Infragistics.Win.AppStyling.UIRole styleProvider = this.UIRole;

            // Get the toolbars manager
            UltraToolbarsManager manager = this.ribbon != null ? this.ribbon.ToolbarsManager : null;

            // In the StandardWithRibbon display style the ThemedElementAlpha flag is toggled with
            // XOR. When it was requested, this drops it, so later steps do not resolve it.
            if ( manager != null && manager.CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon )
                requestedProps ^= AppearancePropFlags.ThemedElementAlpha;

            bool isPressed = this.IsMouseDown;
            bool isHotTracking = this.IsMouseOver;

            // Only one state pass runs. Pressed wins over hot tracked, and both run before Normal.
            // Every role pass is skipped unless the resolution order uses styles before or after
            // the control's own appearance.
            if ( null != styleProvider )
            {
                if ( isPressed )
                {
                    if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
                        styleProvider.ResolveAppearance( ref appearanceData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );
                }
                else if ( isHotTracking )
                {
                    if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
                        styleProvider.ResolveAppearance( ref appearanceData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
                }

                if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
                    styleProvider.ResolveAppearance( ref appearanceData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
            }

            // Office 2007 defaults: pressed and hot-tracked states use the 2007 color table, and
            // the resting state is transparent. Each property is written only if it was requested
            // and not already set, and its flag is then cleared.
            if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    if (isPressed)
                        appearanceData.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
                    else if (isHotTracking)
                        appearanceData.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
                    else
                        appearanceData.BackColor = Color.Transparent;


                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    if (isPressed)
                        appearanceData.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
                    else if (isHotTracking)
                        appearanceData.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
                    else
                        appearanceData.BackColor2 = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // Pressed and hover share the GlassTop50Bright gradient and differ only in
                    // color. At rest no gradient is applied.
                    if (isPressed || isHotTracking)
                        appearanceData.BackGradientStyle = GradientStyle.GlassTop50Bright;
                    else
                        appearanceData.BackGradientStyle = GradientStyle.None;
                
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    if (isPressed)
                        appearanceData.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
                    else if (isHotTracking)
                        appearanceData.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
                    else
                        appearanceData.BorderColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    if (this.IsMouseDown)
                        appearanceData.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
                    else if (isHotTracking)
                        appearanceData.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
                    else
                        appearanceData.BorderColor2 = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor3DBase) > 0 && 
                    !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                {
                    if (this.IsMouseDown)
                        appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
                    else if (isHotTracking)
                        appearanceData.BorderColor3DBase  = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
                    else
                        appearanceData.BorderColor3DBase  = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }

                // Handle themed drawing
                if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                {
                    appearanceData.ThemedElementAlpha = Alpha.Transparent;
                    requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                }
            }
            else if ( this.ButtonStyle == UIElementButtonStyle.Office2010Button )
            {
                // Handle background color
                if ( (requestedProps & AppearancePropFlags.BackColor ) > 0
                    && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    // Office 2010 defaults: the close button uses fixed RGB values, and the other
                    // buttons use the 2010 color table. Pressed is checked before hover, and the
                    // resting state is transparent.
                    if ( isPressed )
                        appearanceData.BackColor = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 242, 119, 118 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
                    else if ( isHotTracking )
                        appearanceData.BackColor = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 255, 132, 130 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
                    else
                        appearanceData.BackColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // Handle background color 2
                if ( (requestedProps & AppearancePropFlags.BackColor2 ) > 0
                    && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
                {
                    if ( isPressed )
                    {
                        Color backColor2 = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 218, 97, 99 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;

                        appearanceData.BackColor2 = backColor2;
                    }
                    else if ( isHotTracking )
                        appearanceData.BackColor2 = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 227, 97, 98 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
                    else
                        appearanceData.BackColor2 = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                // Handle gradient style
                if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 
                    && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                {
                    // The gradient shape itself tells the states apart: circular when pressed,
                    // vertical on hover, none at rest.
                    if ( isPressed )
                        appearanceData.BackGradientStyle = GradientStyle.Circular;
                    else if ( isHotTracking )
                        appearanceData.BackGradientStyle = GradientStyle.Vertical;
                    else
                        appearanceData.BackGradientStyle = GradientStyle.None;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // Handle border color
                if ( (requestedProps & AppearancePropFlags.BorderColor ) > 0
                    && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                {
                    if ( isPressed )
                        appearanceData.BorderColor = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 155, 61, 61 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
                    else if ( isHotTracking )
                        appearanceData.BorderColor = ( this.id == SystemButtonId.Close ) 
                            ? Color.FromArgb( 155, 61, 61 )
                            : Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
                    else
                        appearanceData.BorderColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                // Handle border color 2
                if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0
                    && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
                {
                    // In this style BorderColor2 is transparent in every state.
                    appearanceData.BorderColor2 = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }

                // Handle themed drawing
                if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
                {
                    appearanceData.ThemedElementAlpha = Alpha.Transparent;
                    requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                }
            }

            // Runs last so the base only sees the properties the role and style defaults left
            // unresolved.
            base.InitAppearance(ref appearanceData, ref requestedProps);
		}

		#endregion InitAppearance

		#endregion Base Overrides

		#region INonClientUIElement Members

		/// <summary>
		/// Reports the point as client area, not caption. The window therefore does not handle the
		/// button as part of the caption, and mouse input reaches this element.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override int GetNonClientHitTestCode(Point point)
		{
			// HTCLIENT
			return 1;
		}

		#endregion

		#region OnMouseHover
		/// <summary>
		/// Handles the UIElement's OnMouseHover.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// This call is reached only because WantsMouseHoverNotification returns true. The
			// ribbon picks the tooltip text from the id.
			if (this.ribbon != null)
				this.ribbon.DisplayFormCaptionToolTip(this.id);

			base.OnMouseHover();
		}
		#endregion OnMouseHover

		#region OnMouseLeave

		protected internal override void OnMouseLeave()
		{
			// Hides the manager's tooltip when the mouse leaves, closing what OnMouseHover opened.
			if (this.ribbon != null && this.ribbon.ToolbarsManager != null)
				this.ribbon.ToolbarsManager.HideToolTip();

			base.OnMouseLeave();
		}
		#endregion OnMouseLeave

		#region Region
		public override Region Region
		{
			get
			{   
				// A new Region is built on every get from the current Rect and border style, with
				// all four corners shaped.
				return DrawUtility.CreateBorderRegion( this.Rect, this.BorderStyleRegion, Corners.All );
			}
		}
		#endregion Region

		#region UIRole
		/// <summary>
		/// Gets the <see cref="UIRole"/> associated with this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">The UIRole object encapsulates the functionalities related to border, backcolor, forecolor 
		/// and other appearance, borderstyle, font etc...of an element or group of elements.</para>
		/// </remarks>
		/// <seealso cref="UIRole"/>
		/// <seealso cref="UIElement.UIRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Each button id has its own styling role. Close and any id not listed here share
				// the close-button role.
				switch (id)
				{
					case SystemButtonId.Minimize:
						return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMinimizeButton );
					case SystemButtonId.Restore:
						return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionRestoreButton );
					case SystemButtonId.Maximize:
						return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMaximizeButton );
					case SystemButtonId.ContextHelp:
						return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionContextHelpButton );
					case SystemButtonId.Close:
					default:
						return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionCloseButton );
				}
			}
		}
		#endregion // UIRole

		#region WantsMouseHoverNotification
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Always true, which lets OnMouseHover fire and show the caption tooltip.
				return true;
			}
		}
		#endregion WantsMouseHoverNotification
	}
}
