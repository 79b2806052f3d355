/*
 * Draws one scroll button of a popup menu and drives menu scrolling from mouse hover. The scroll
 * direction is set at construction or through InitializeElement. It picks the arrow's orientation
 * and placement as well as the UIRole. Two flags, hot-tracked and mouse-down, are toggled by the
 * mouse overrides and read by InitAppearance to choose normal, hot-tracked or pressed colors for
 * the Office2007, ScenicRibbon and Office2010 styles. Entering the element starts or redirects the
 * menu agent's scrolling toward this button's direction, and leaving sets the agent's direction
 * back to none. GetImageElement builds the arrow child, reusing one from the previous children.
 */
using Infragistics.Win.AppStyling;
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// PopupMenuScrollItemUIElement.
	/// </summary>
	public class PopupMenuScrollItemUIElement : PopupMenuSpecialItemUIElement
	{		
		#region Private Variables

		/// <summary>
		/// Any value other than ScrollUp produces a down arrow placed at the bottom, but UIRole
		/// only returns a role for ScrollUp and ScrollDown.
		/// </summary>
		private ScrollDirection scrollDirection;
		/// <summary>
		/// This flag is true between OnMouseEnter and OnMouseLeave and selects the hot-tracked
		/// colors.
		/// </summary>
		private bool isHotTracked;
		/// <summary>
		/// This flag is set in OnMouseDown and cleared in OnMouseUp. It is read only inside the
		/// hot-tracked branches for ScenicRibbon and Office2010, so Office2007 has no separate
		/// pressed colors.
		/// </summary>
		private bool isMouseDown;

		#endregion // Private Variables

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="scrollDirection"></param>
		internal PopupMenuScrollItemUIElement( UIElement parent, 
			ScrollDirection scrollDirection ) : base( parent )
		{
			this.scrollDirection = scrollDirection;
		}
		#endregion // Constructor
		
		#region BorderStyle
		
		/// <summary>
		/// BorderStyle
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The three Office-like styles get a rounded border; any other style, or having no
				// manager, uses the base border style.
				if ( null != this.ToolbarsManager )
				{
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
							return UIElementBorderStyle.Rounded1;
					}
				}

				return base.BorderStyle;
			}
		}
		#endregion // BorderStyle

		#region DrawIconArea

		internal override bool DrawIconArea
		{
			get
			{
				// The menu's icon-area background is not drawn behind scroll items.
				return false;
			}
		}
		#endregion // DrawIconArea

        #region UIRole

		/// <summary>
		/// Returns the appropriate UIRole for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManager;

				if ( null != tbMgr )
				{
					// With no manager, or a direction other than up or down, no role is returned.
					if ( this.scrollDirection == ScrollDirection.ScrollUp )
						return StyleUtils.GetRole( tbMgr, StyleUtils.Role.MenuScrollButtonUp );
					else if ( this.scrollDirection == ScrollDirection.ScrollDown )
						return StyleUtils.GetRole( tbMgr, StyleUtils.Role.MenuScrollButtonDown );
				}
			
				return null;
			}
		}
		#endregion // UIRole

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get
			{
				// Under Office2007 the element always reports itself as active, whatever the mouse
				// state; every other style reports inactive.
				if ( null != this.ToolbarsManager
					&& ToolbarStyle.Office2007 == this.ToolbarsManager.StyleResolved )
				{
					return true;
				}

				return false;
			}
		}
		#endregion // DrawAsActive

		#region InitAppearance
		
		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager tbMgr = this.ToolbarsManager;
			if ( null != tbMgr )
			{
				ToolbarStyle style = tbMgr.StyleResolved;

				switch ( style )
				{
					case ToolbarStyle.Office2007:
					{
						// In Office2007 the hot-tracked state puts the dark color first with a
						// GlassTop50Bright gradient. The normal state runs from light to dark with
						// a vertical gradient. Each flag is cleared once it is filled, so later
						// resolution leaves it alone.
						if ( this.isHotTracked )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
							}
							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
							}
							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							}
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}
							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}
							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								appearance.BackGradientStyle = GradientStyle.Vertical;
							}
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}
					}
						break;

                    case ToolbarStyle.ScenicRibbon:
					{
						if ( this.isHotTracked )
						{
							// The pressed colors are only reachable while the element is
							// hot-tracked. A button held down after the pointer has left it uses
							// the normal colors.
							if ( this.isMouseDown )
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}
								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}
								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientDark;
							}
							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientLight;
							}
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// For ScenicRibbon the gradient style is the same in every state, so it is
						// set once after the state branches.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
						}
					}
						break;

					case ToolbarStyle.Office2010:
					{
						if ( this.isHotTracked )
						{
							if ( this.isMouseDown )
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}
								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor;
									appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}
								if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2;
									appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}
								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor;
									appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor;
								appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}
							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2;
								appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor;
								appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// Office2010 uses a vertical gradient in every state, set after the
						// state-specific colors.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
					}
						break;
				}
			}

			// The base class is skipped once every requested flag has been filled. For example, a
			// BackColor plus ForeColor request under Office2007 fills BackColor here, leaves
			// ForeColor set, and so still reaches the base call.
			if ( requestedProps == 0 )
				return;

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region OnMouseDown
		
		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.isMouseDown = true;
			// The pressed flag is set before the base handler runs.
			return base.OnMouseDown ( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

		#region OnMouseEnter
		
		/// <summary>
		/// OnMouseEnter
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.isHotTracked = true;
			// Invalidating makes the next paint use the hot-tracked colors just enabled.
			this.Invalidate( );
			// After the base handler, a menu agent that reports no scroll direction for this
			// element is told to start scrolling. Otherwise only its direction is changed.
			base.OnMouseEnter();

			// If the scrolling has already been initiated, then set the scroll direction.
			//
			if ( ScrollDirection.ScrollNone == this.MenuAgent.GetScrollDirection( this ) )
				this.MenuAgent.StartScroll( this.scrollDirection, this );
			else
				this.MenuAgent.SetScrollDirection( this.scrollDirection, this );
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		
		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.isHotTracked = false;
			// Repainting drops the hot-tracked look as soon as the pointer leaves.
			this.Invalidate( );
			base.OnMouseLeave();

			// Setting the direction to ScrollNone means a later OnMouseEnter goes through
			// StartScroll again.
			this.MenuAgent.SetScrollDirection( ScrollDirection.ScrollNone, this );
		}
		#endregion // OnMouseLeave

		#region OnMouseUp
		
		/// <summary>
		/// OnMouseUp
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// The pressed flag is cleared before the base handler runs.
			this.isMouseDown = false;
			return base.OnMouseUp ( e );
		}
		#endregion // OnMouseUp

		#region GetImageElement
		
		/// <summary>
		/// GetImageElement
		/// </summary>
		/// <param name="oldElements"></param>
		/// <param name="rectParent"></param>
		/// <returns></returns>
		protected internal override ImageUIElementBase GetImageElement( 
			UIElementsCollection oldElements, Rectangle rectParent )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor
				| AppearancePropFlags.ForeColor;

			this.InitAppearance( ref appearance, ref requestedProps );

			ArrowUIElement.ArrowOrientation orientation;
			// Every direction other than ScrollUp gets a down-pointing arrow.
			if ( this.scrollDirection == ScrollDirection.ScrollUp )
				orientation = ArrowUIElement.ArrowOrientation.Up;
			else
				orientation = ArrowUIElement.ArrowOrientation.Down;

			// An arrow from the previous children is reused and re-initialized; otherwise a new
			// medium arrow is created.
			ArrowUIElement arrowElement = (ArrowUIElement)
				UIElement.ExtractExistingElement ( oldElements, typeof( ArrowUIElement ), true );
			if ( null == arrowElement )
				arrowElement = new ArrowUIElement( this, this.ToolbarsManager, 
					orientation, ArrowUIElement.ArrowSize.Medium );
			else
				arrowElement.Initialize( orientation, ArrowUIElement.ArrowSize.Medium );
			
			// The arrow's image size drives the whole placement below.
			Image image = arrowElement.Image;

			Rectangle arrowRect = rectParent;

			// Center the arrow image.
			//
			arrowRect.X += ( arrowRect.Width - image.Size.Width ) / 2;
			// The arrow is centered horizontally: a parent 100 wide at X=0 with an image 7 wide
			// gives X = 46 and a width of 7.
			arrowRect.Width = image.Size.Width;

			// Position the image at the appropriate location based on the 
			// scroll direction.
			//
			if ( this.scrollDirection == ScrollDirection.ScrollUp )
			{
				// For the up button the arrow is centered within a 12-pixel band at the top: an
				// image 4 high moves down by (12-4)/2 = 4 pixels.
				arrowRect.Y += ( 12 - image.Size.Height ) / 2;
				arrowRect.Height = image.Size.Height;					
			}
			else
			{
				// For the down button the same band is mirrored at the bottom. With Bottom = 100
				// and an image 4 high, Y = 100 - 4 - 4 = 92, and the height of 8 reaches the
				// parent's bottom edge.
				arrowRect.Y = rectParent.Bottom - image.Size.Height - 
					( 12 - image.Size.Height ) / 2;
				arrowRect.Height = rectParent.Bottom - arrowRect.Y;
			}

			arrowElement.Rect = arrowRect;
			// The arrow is returned with its rectangle already set.
			return arrowElement;
		}
		#endregion // GetImageElement		

		#region InitializeElement

		/// <summary>
		/// Initializes the element state.
		/// </summary>
		/// <param name="scrollDirection"></param>
		internal void InitializeElement( ScrollDirection scrollDirection )
		{
			// Only the direction changes here; the hot-tracked and pressed flags keep their
			// current values.
			this.scrollDirection = scrollDirection;
		}
		#endregion // InitializeElement
	}
}
