using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement that represents the separator area of an item.
	/// </summary>
	public partial class SeparatorUIElement : ItemUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="SeparatorUIElement"/> instance.
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="item">The item the element is associated with</param>
		public SeparatorUIElement( ItemAreaInnerUIElement parent, UltraExplorerBarItem item ) : base ( parent, item )
		{	
			// Initialize our managed elements
			//
			this.InitializeElement( item );
		}
		
		// Line padding.
		//
		private static readonly int LINE_PADDING = 2;


		/// <summary>
		/// Overridden. Draws the separator.
		/// </summary>
		/// <param name="drawParams">The draw params</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}


		/// <summary>
		/// Overridden. Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> associated with this element.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Pen colorPen    = null;
			AppearancePropFlags propFlags = AppearancePropFlags.ForeColor;
			// A new AppearanceData holds only the fore color requested through propFlags, so the
			// separator color comes from the item's resolution alone.
			AppearanceData seperatorColor = new AppearanceData( );

			// Initialize the appearance
			this.InitAppearance ( ref seperatorColor, ref propFlags );

			// Use a pen to draw a line.
			//
			colorPen = Utilities.CreatePen( seperatorColor.ForeColor );

			// Lines are drawn through the centre of the rect, inset by linePadding at the ends;
			// for a 20 pixel tall horizontal separator at Top 0 the line runs at y = 10.
			Point p1, p2;
			
			// Get the settings
			//
			bool isVertical = SeparatorStyle.Vertical == this.Item.SettingsResolved.SeparatorStyle;
            // Make sure separator lines in office2003 don't wander off the edge of the 
            // explorer bar. So use the line padding only for office2000.
            //
			int linePadding = this.Item.ExplorerBar.IsViewStyleOffice2003 ? 0 : LINE_PADDING;

			// Draw the colored line first
			//
			if ( isVertical )
			{
				p1 = new Point( this.Rect.Left + this.Rect.Width / 2, this.Rect.Top + linePadding );
				p2 = new Point( this.Rect.Left + this.Rect.Width / 2, this.Rect.Bottom - linePadding );
			}
			else
			{
				p1 = new Point( this.Rect.Left + linePadding, this.Rect.Top + this.Rect.Height / 2 );
				// The right end uses Right - 1 rather than the padding, so the dark line reaches
				// the right edge while the light line below stops short of it.
				p2 = new Point( this.Rect.Right - 1, this.Rect.Top + this.Rect.Height / 2 );
			}

			drawParams.Graphics.DrawLine( colorPen, p1, p2 );

			// Pens from Utilities.CreatePen are disposed here once drawing is done.
			colorPen.Dispose( );


			// If we're in office 2000 or office 2003 view style then we need to
			// draw the light line as well.
			//
			if ( this.Item.ExplorerBar.IsViewStyleOffice2000 || this.Item.ExplorerBar.IsViewStyleOffice2003 )
			{
				// Only when the underlying control does not use flat mode should
				// we draw the light line below. UseFlatModeResolved is used so that
				// UseFlatMode doesn't get set on the monitor appearance.
				//
				UltraControlBase ultraControlBase = this.Control as UltraControlBase;
				// Flat mode draws a single line; the raised look needs the second line one pixel
				// right or below.
				if ( null != ultraControlBase && ! ultraControlBase.UseFlatModeResolved )
				{
					// White line. In new office 2003 we draw the white line in place of the grey line.
					//
					// Create the pen.
					Pen lightPen = Utilities.CreatePen( 
						this.Item.ExplorerBar.IsViewStyleOffice2003 ? seperatorColor.ForeColor : SystemColors.ControlLightLight );

					if ( isVertical )
					{
						// The +1 offset puts the light line directly beside the dark one to give
						// an etched look.
						p1 = new Point( this.Rect.Left + this.Rect.Width / 2 + 1, this.Rect.Top + linePadding );
						p2 = new Point( this.Rect.Left + this.Rect.Width / 2 + 1, this.Rect.Bottom - linePadding );
					}
					else
					{
						p1 = new Point( this.Rect.Left + linePadding, this.Rect.Top + this.Rect.Height / 2 + 1 );
                        p2 = new Point( this.Rect.Right - linePadding, this.Rect.Top + this.Rect.Height / 2 + 1 );
					}

					// Draw the light line.
					drawParams.Graphics.DrawLine( lightPen, p1, p2 );

					// Dispose the pen.
					lightPen.Dispose( );
				}
			}
		}

		/// <summary>
		/// Overridden. Initializes the appearance of the separator.
		/// </summary>
		/// <param name="appearance">An instance of <see cref="AppearanceData"/> to be populated with the resolved appearance properties as determined by this <see cref="UIElement"/>. Note: This AppearanceData contains existing values, therefore this AppearanceData might have to call Reset() as necessary before taking any action.</param>
		/// <param name="requestedProps">An enum that lists the props for which resolution has been requested. This is an out parameter. Implementors should set the appropriate flag to denote the property that they "resolved". In addition, it flags the properties for which the resolution hasn't been requested as indicated by the "passed" in <paramref name="requestedProps"/> value.</param>
		protected override void InitAppearance (ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Use the item's resolved appearance
			//
			if ( null != this.Item && null != this.Item.ExplorerBar )
			{
				// The separator resolves as a plain item (not editing, hot-tracked, active or
				// checked) so its color does not change with item state.
				this.Item.ResolveAppearance( ref appearance, ref requestedProps, false,
					false, false, false, this.Item.IsDisplayingLargeImages );
            }            
        }
	}
}
