/*
 * Draws and lays out one scroll button of a ribbon pager area. That area must be its parent,
 * because several members cast parentElement to RibbonPagerAreaUIElement. A click is passed
 * straight to the pager's ProcessScrollButtonClick. Details that depend on direction come from the
 * pager: the arrow orientation from GetArrowOrientation, and the corners, region and clipping from
 * its BorderStyleRegion and GetButtonCorners. The button style comes from the ribbon's metrics.
 * InitAppearance then picks pressed, hot-tracked or normal colors from the color table for that
 * style, after any app-style role values have been applied.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Scroll button used for scrolling the ribbon. Supports scroll arrows and Office2007 styling.
	/// </summary>
	public class RibbonPagerButtonUIElement : ScrollButtonUIElement
	{
		/// <summary>
		/// Created lazily with a left arrow and re-initialized to the pager's direction on every
		/// layout.
		/// </summary>
		private ArrowUIElement arrowElement;

		/// <summary>
		/// Returns true after passing the scroll to the pager, which decides the new position.
		/// </summary>
		protected override Boolean ButtonClick()
		{
			((RibbonPagerAreaUIElement)this.parentElement).ProcessScrollButtonClick(this);
			return true;
		}

		/// <summary>
		/// Starts as a Left button; the pager calls Initialize to set the real direction from its
		/// orientation.
		/// </summary>
		internal RibbonPagerButtonUIElement( RibbonPagerAreaUIElement parent )
			: base( parent, ScrollButton.Left, RibbonPagerAreaUIElement.RepeatScrollDelay, RibbonPagerAreaUIElement.InitialScrollDelay ) { }

					#region ButtonStyle

		/// <summary>
		/// Returns the style of the scroll button (read-only)
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				// Falls back to the base style when no Ribbon is found in the element's context.
				return ribbon != null
					? ribbon.Metrics.PagerButtonStyle
					: base.ButtonStyle;
			}
		}
					#endregion // ButtonStyle

					#region ArrowElement

		private ArrowUIElement ArrowElement
		{
			get
			{
				if ( this.arrowElement == null )
				{
					UltraToolbarsManager ultraToolbars = this.ToolbarsManager;

					// ToolbarsManager is null here when no Ribbon is in context, and it is passed
					// on as it is.
					this.arrowElement = new ArrowUIElement( this, ultraToolbars, ArrowUIElement.ArrowOrientation.Left, ArrowUIElement.ArrowSize.Small );
				}

				return this.arrowElement;
			}
		}
					#endregion // ArrowElement

					#region Ribbon/ToolbarsManager

		private Ribbon Ribbon
		{
			// Found through the element context; null when the element tree has no Ribbon.
			get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
		}

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return ribbon != null
					? ribbon.ToolbarsManager
					: null;
			}
		}
					#endregion // Ribbon/ToolbarsManager

					#region PagerArea

		private RibbonPagerAreaUIElement PagerArea
		{
			// The cast throws InvalidCastException if the parent is not a pager area.
			get { return (RibbonPagerAreaUIElement)this.parentElement; }
		} 
					#endregion // PagerArea

		#region DrawBorders

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Only the Office2007 ribbon style draws its own border; other styles use the base
			// drawing.
			if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton)
			{
				AppearanceData appData = drawParams.AppearanceData;

				UIElementBorderStyle borderStyle = this.PagerArea.BorderStyleRegion;
				Corners corners = this.PagerArea.GetButtonCorners(this);

				Border3DSide border3DSide = Border3DSide.All;
				LinearGradientBrush brush = null;
				Pen borderPen = null;
				// Created before the try block but still disposed in finally, as are the brush and
				// pen if they were made.
				Pen borderPen3DBase = new Pen( appData.BorderColor3DBase );

				try
				{
					// The border color fades vertically from BorderColor to BorderColor2 across
					// the button rect. The same gradient pen fills both outer pen arguments, and
					// the 3D base pen fills both inner ones.
					brush = new LinearGradientBrush( this.Rect, appData.BorderColor, appData.BorderColor2, LinearGradientMode.Vertical );
					borderPen = new Pen( brush );

					drawParams.DrawBorders( 
						borderStyle,
						border3DSide,
						corners,
						borderPen, borderPen,
						borderPen3DBase, borderPen3DBase,
						this.Rect,
						drawParams.InvalidRect );
				}
				finally
				{
					if ( brush != null )
						brush.Dispose();

					if (borderPen != null)
						borderPen.Dispose();

					if (borderPen3DBase != null)
						borderPen3DBase.Dispose();
				}

				return ;
			}

			base.DrawBorders( ref drawParams );
		}
		#endregion //DrawBorders

					#region DrawForeground

		/// <summary>
		/// Left empty; the arrow is drawn by the ArrowUIElement child added in
		/// PositionChildElements.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		} 

					#endregion // DrawForeground

					#region InitAppearance

		protected override void InitAppearance(
			ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps)
		{
			// The mouse state is read once, so every property below picks its value from the same
			// state.
			bool isMouseDown = this.IsMouseDown;
			bool isMouseOver = this.IsMouseOver;

			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			UIRole role = this.UIRole;
			// Role states are resolved in the order pressed, hot-tracked, normal, and only when
			// the resolution order uses styles before or after the control's own settings.
			if ( null != role )
			{
				if ( isMouseDown )
				{
					if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Pressed ); 
				}

				if ( isMouseOver )
				{
					if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked ); 
				}

				if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
					role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal ); 
			}

			// Each case sets a property only if it is still requested and not yet set, then clears
			// its request flag so base.InitAppearance does not overwrite it. Colors follow the
			// mouse: pressed wins over hot-tracked, which wins over normal.
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor
						&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonPressedGradientDark;
						else if ( isMouseOver )
							appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientDark;
						else
							appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( isMouseDown)
							appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonPressedGradientLight;
						else if ( isMouseOver)
							appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientLight;
						else
							appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle
						 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						// Office2007 pager buttons use a glass gradient.
						appearanceData.BackGradientStyle = GradientStyle.GlassTop20Bright;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor
						 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						if ( isMouseDown)
							appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonPressedBorderColor;
						else if ( isMouseOver)
							appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor;
						else
							appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2
						 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						if ( isMouseDown)
							appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonPressedBorderColor2;
						else if ( isMouseOver)
							appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor2;
						else
							appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonBorderColor2;

						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase
						 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
					{
						if ( isMouseDown)
							appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonPressedBorderInner;
						else if ( isMouseOver)
							appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderInner;
						else
							appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonBorderInner;

						requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
					}
					break;
				}
				// The Scenic style fills the back colors, the gradient style and BorderColor;
				// BorderColor2 and BorderColor3DBase are left to the base.
				case UIElementButtonStyle.ScenicRibbonButton:
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientDark;
						else if ( isMouseOver )
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientDark;
						else
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientLight;
						else if ( isMouseOver )
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientLight;
						else
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.GlassTop37Bright;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						if ( isMouseDown )
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonPressedBorderColor;
						else if ( isMouseOver )
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedBorderColor;
						else
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				// The Office2010 style uses a vertical bump gradient. Its pressed and hot-tracked
				// states take the light color as BackColor and the dark color as BackColor2, the
				// reverse of the normal state.
				case UIElementButtonStyle.Office2010ToolbarButton:
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonPressedGradientLight;
						else if ( isMouseOver )
							appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonHotTrackedGradientLight;
						else
							appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonPressedGradientDark;
						else if ( isMouseOver )
							appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonHotTrackedGradientDark;
						else
							appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.VerticalBump;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						if ( isMouseDown )
							appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonPressedBorderColor;
						else if ( isMouseOver )
							appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonHotTrackedBorderColor;
						else
							appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor
						 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						if ( isMouseDown )
							appearanceData.BorderColor2 = Office2010ColorTable.Colors.PagerButtonPressedBorderColor;
						else if ( isMouseOver )
							appearanceData.BorderColor2 = Office2010ColorTable.Colors.PagerButtonHotTrackedBorderColor;
					
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				default:
					break;
			}

			// The base fills in any properties that are still requested.
			base.InitAppearance( ref appearanceData, ref requestedProps );
			// If themed alpha is still requested after the base, it is set to transparent and the
			// flag is cleared; XOR clears it here because the check has just proved the flag is
			// set.
			if ( ( ulong ) AppearancePropFlags.ThemedElementAlpha == ( ( ulong ) requestedProps & ( ulong ) AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
			}
		}

					#endregion // InitAppearance

					#region PositionChildElements

		/// <summary>
		/// Centers the arrow image in the button. Example: a 15x60 button and a 7x4 image give an
		/// offset of (15-7)/2=4 across and (60-4)/2=28 down from the button's top-left corner.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.Rect;

			Rectangle arrowRect = new Rectangle( Point.Empty, this.ArrowElement.Image.Size );
			arrowRect.Offset( 
				rect.Left + (rect.Width - arrowRect.Width) / 2,
				rect.Top + (rect.Height - arrowRect.Height) / 2 );

			// The orientation is refreshed on every layout, so the arrow follows orientation
			// changes made after it was created.
			this.ArrowElement.Initialize( this.PagerArea.GetArrowOrientation( this ), ArrowUIElement.ArrowSize.Small );
			this.ArrowElement.Rect = arrowRect;

			this.ChildElements.Add( this.ArrowElement );
		}
					#endregion // PositionChildElements

					#region Region

		/// <summary>
		/// Returns the region of the Ribbon pager button.
		/// </summary>
		public override Region Region
		{
			// The shape follows the pager's border style, with rounded corners only at the pager's
			// outer end, as given by GetButtonCorners.
			get { return DrawUtility.CreateBorderRegion( this.Rect, this.PagerArea.BorderStyleRegion, this.PagerArea.GetButtonCorners( this ) ); }
		}
					#endregion // Region

					#region ClipSelf

		protected override bool ClipSelf
		{
			get
			{
				// Since we are drawing borders ourselves, we have to return ClipSelfs = true
				// to prevent the imaging from drawing over the borders.
				return DrawUtility.IsRoundedBorderStyle( this.PagerArea.BorderStyleRegion );
			}
		}
				#endregion // ClipSelf

					#region UIRole

		/// <summary>
		/// Returns the role corresponding to this UI element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// With no toolbars manager there is no app-style role, so InitAppearance skips
				// role resolution.
				UltraToolbarsManager tbm = this.ToolbarsManager;

				if (tbm == null)
					return null;

				ArrowUIElement.ArrowOrientation arrowOrientation = this.PagerArea.GetArrowOrientation(this);
				switch( arrowOrientation )
				{
					// Up and down buttons get no role and fall through to null.
					case ArrowUIElement.ArrowOrientation.Down:
					case ArrowUIElement.ArrowOrientation.Up:
						break;
					case ArrowUIElement.ArrowOrientation.Right:
						return StyleUtils.GetRole( tbm, StyleUtils.Role.RibbonPagerButtonRight );
					case ArrowUIElement.ArrowOrientation.Left:
						return StyleUtils.GetRole( tbm, StyleUtils.Role.RibbonPagerButtonLeft );
				}

				return null;
			}
		}
		#endregion // UIRole

	}
}
