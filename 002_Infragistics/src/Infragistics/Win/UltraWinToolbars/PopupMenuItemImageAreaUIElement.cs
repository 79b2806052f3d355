/*
 * Draws the image column of a popup menu item. When the owning item is active or pressed it paints
 * its own back color; otherwise it uses the base painting. It finds the owning menu item and
 * toolbars manager by walking up to the nearest PopupMenuItemUIElement ancestor. During layout it
 * rebuilds its single child: a CheckMarkUIElement when the item shows its state as a checkmark and
 * is pressed, or else an ImageUIElement for the item's resolved image. Either child is reused from
 * the previous layout when possible, then sized to the menu agent's image size and centered.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;

	/// <summary>
	/// PopupMenuItemImageAreaUIElement.
	/// </summary>
	public class PopupMenuItemImageAreaUIElement : UIElement
	{
		#region Constructor
		
		/// <summary>
		/// public constructor
		/// </summary>
		/// <param name="parent"></param>
		public PopupMenuItemImageAreaUIElement( UIElement parent ) 
			: base( parent )
		{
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
				// No border is drawn around the image area, so any raised or inset look comes from
				// the child image element's border set during layout.
				return UIElementBorderStyle.None;
			}
		}
		#endregion // BorderStyle

		#region DrawBackColor
		
		/// <summary>
		/// DrawBackColor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{			
			// Only active or pressed items get the custom fill below; every other state falls
			// through to the base element's painting.
			if ( this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed )
			{
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor
					| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;

				if ( this.MenuItem.DrawAsPressed )
				{
					appearance.BackHatchStyle = BackHatchStyle.Percent50;
					appearance.BackColor2 = Color.White;
					appearance.BackGradientStyle = GradientStyle.None;

					// For a pressed item, the hatch, BackColor2 and gradient style are set above
					// and their flags cleared, so the resolve call leaves them alone; of the
					// requested flags only BackColor is still resolved from the item.
					requestedProps &= ~(AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColor2 
						| AppearancePropFlags.BackGradientStyle);
				}

				this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, false );

				// The fill is grown by one pixel on every side, so a 16x16 area at (4,4) becomes
				// 18x18 at (3,3); the parent's inner rectangle is passed along with it.
				Rectangle rect = this.Rect;
				rect.Inflate( 1, 1 );

				drawParams.DrawBackColor( ref appearance, 
					this.Parent.RectInsideBorders, rect, true );
			}			
			else
				base.DrawBackColor ( ref drawParams );
		}
		#endregion // DrawBackColor

		#region InitAppearance
		
		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The appearance comes from the owning menu item, with the same false argument that
			// DrawBackColor passes.
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, false );
		}
		#endregion // InitAppearance

		#region MenuItem
		/// <summary>
		/// Retrieves the MenuItem object owning this element
		/// </summary>
		internal MenuItemBase MenuItem
		{
			get
			{
				// This returns null when there is no PopupMenuItemUIElement ancestor; the members
				// of this class use the result without a null check, so the element is expected to
				// sit under one.
				PopupMenuItemUIElement popupMenuItemElem = this.GetAncestor( 
					typeof( PopupMenuItemUIElement ) ) as PopupMenuItemUIElement;

				if ( null != popupMenuItemElem )
					return popupMenuItemElem.MenuItem;

				return null;
			}
		}
		#endregion // MenuItem

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupMenuItemUIElement popupMenuItemElem = this.GetAncestor( 
					typeof( PopupMenuItemUIElement ) ) as PopupMenuItemUIElement;

				if ( null != popupMenuItemElem )
					return popupMenuItemElem.ToolbarsManager;

				return null;
			}
		}

		#endregion // ToolbarsManager
	
		#region PositionChildElements
		
		/// <summary>
		/// PositionChildElements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are captured before the collection is dropped, so a matching check
			// mark or image element can be pulled out and reused instead of rebuilt.
			UIElementsCollection oldChildElements = this.ChildElements;
			// Clear up the child element collection so that it can be rebuilt.
			//
			this.childElementsCollection = null;

			// This is computed once per layout; while the add/remove check column is shown, the
			// one-pixel enlargement and the soft raised or inset borders are skipped.
			bool shouldShowAddRemoveCheckColumn = this.MenuItem.MenuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem );

			if ( this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed )
			{
				CheckMarkUIElement checkMarkElement = (CheckMarkUIElement)
					UIElement.ExtractExistingElement( oldChildElements, typeof( CheckMarkUIElement ), true );
				if ( null == checkMarkElement )
					checkMarkElement = 
						new CheckMarkUIElement( this, this.ToolbarsManager );

				checkMarkElement.Initialize( this.MenuItem.DrawAsActive );

				Rectangle checkRect = this.RectInsideBorders;
				checkRect.Height = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem ).Height;
				checkRect.Width = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem ).Width;
				// Centering uses integer division: an inner area 25 wide at X=2 with a 16-wide
				// image gives X = 2 + (25-16)/2 = 6.
				checkRect.X += ( this.RectInsideBorders.Width - checkRect.Width ) / 2;
				checkRect.Y += ( this.RectInsideBorders.Height - checkRect.Height ) / 2;

				// DrawAsPressed is already true in this branch, so the rectangle grows by one
				// pixel per side whenever the add/remove column is not shown.
				if ( ( this.MenuItem.DrawAsActive && ! shouldShowAddRemoveCheckColumn )
					|| ( this.MenuItem.DrawAsPressed && ! shouldShowAddRemoveCheckColumn ) )
					checkRect.Inflate( 1, 1 );

				checkMarkElement.Rect = checkRect;

				this.ChildElements.Add( checkMarkElement );						
			}
			else if ( ! this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DisplayImage )
			{
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps= AppearancePropFlags.ImageHAlign 
					| AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;
			
				// The image and its alignment are resolved with DrawAsActive, so an active item
				// can resolve a different image than an idle one.
				this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, 
					this.MenuItem.DrawAsActive );

				if ( null != appearance.Image )
				{
					// Nothing is added unless both the appearance image and the image fetched
					// through the item's ImageList are non-null; in that case the area stays
					// empty.
					Image image = appearance.GetImage( this.MenuItem.ImageList );
					if ( null != image )
					{
						ImageUIElement imageElement = (ImageUIElement)
							UIElement.ExtractExistingElement( oldChildElements, typeof( ImageUIElement ), true );
						if ( null == imageElement )
							imageElement = new ImageUIElement( this, image );
						else
							imageElement.Image = image;

						// Pressed takes priority over active: pressed gives an inset border,
						// active a raised one, and all other cases, including a shown add/remove
						// column, get none.
						if ( this.MenuItem.DrawAsPressed && ! shouldShowAddRemoveCheckColumn )
							imageElement.BorderStyle = UIElementBorderStyle.InsetSoft;
						else if ( this.MenuItem.DrawAsActive && ! shouldShowAddRemoveCheckColumn )
							imageElement.BorderStyle = UIElementBorderStyle.RaisedSoft;
						else
							imageElement.BorderStyle = UIElementBorderStyle.None;

						// Scaling is decided by comparing the actual image size with the base size
						// the menu agent reports for this item.
						imageElement.Scaled = this.ToolbarsManager.ShouldScaleImage( image.Size,
							this.MenuItem.MenuAgent.GetImageBaseSize( this.MenuItem ) );

						// Color remapping.
						//
						if ( null != this.MenuItem.Tool )
							imageElement.ColorMaps = this.MenuItem.Tool.GetColorRemapTable( appearance.Image, false, false );

						Rectangle imageRect = this.RectInsideBorders;
						imageRect.Height = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem ).Height;
						imageRect.Width = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem ).Width;
						imageRect.X += ( this.RectInsideBorders.Width - imageRect.Width ) / 2;
						imageRect.Y += ( this.RectInsideBorders.Height - imageRect.Height ) / 2;

						if ( ( this.MenuItem.DrawAsActive && ! shouldShowAddRemoveCheckColumn )
							|| ( this.MenuItem.DrawAsPressed && ! shouldShowAddRemoveCheckColumn ) )
							imageRect.Inflate( 1, 1 );
						// Center the image...
						//
						imageElement.CenterImage = true;
						imageElement.Rect = imageRect;
						
						this.ChildElements.Add( imageElement );						
					}
				}
			}
		} 
		#endregion // PositionChildElements
	}
}
