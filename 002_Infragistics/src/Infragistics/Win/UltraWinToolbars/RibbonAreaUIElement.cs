using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement class that represents the Ribbon.
	/// </summary>
    [Infragistics.Win.Utilities.InternalUseOnly]
	public class RibbonAreaUIElement : UIElement
	{
		#region Private Members

		private UltraToolbarsDockArea dockArea = null;
		private RibbonTabAreaUIElement tabAreaElement = null;

		private RibbonCaptionAreaUIElement captionAreaElement = null;

		private ApplicationMenuButtonUIElement fileMenuElement = null;

		private QatBottomAreaUIElement qatAreaElement;

		#endregion // Private Members

		#region Constructor
		//
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent UIElement for the new ribbon area element.</param>
		internal RibbonAreaUIElement( UltraToolbarsDockAreaUIElement parent )
			: base( parent )
		{
			this.dockArea = parent.Control as UltraToolbarsDockArea;
		} 
		#endregion // Constructor

		#region Private/Internal Methods

		private RibbonCaptionAreaUIElement CaptionAreaElement
		{
			get
			{
				if ( null == this.captionAreaElement )
					this.captionAreaElement = new RibbonCaptionAreaUIElement( this );

				return this.captionAreaElement;
			}
		}

		private ApplicationMenuButtonUIElement ApplicationMenuElement
		{
			get
			{
				if ( null == this.fileMenuElement )
					this.fileMenuElement = new ApplicationMenuButtonUIElement( this );

				return this.fileMenuElement;
			}
		}

        private QatBottomAreaUIElement QatAreaElement
        {
            get
            {
                if (null == this.qatAreaElement)
                    this.qatAreaElement = new QatBottomAreaUIElement(this);

                return this.qatAreaElement;
            }
        }

		internal Ribbon Ribbon
		{
			get
			{
				if ( null == this.dockArea.ToolbarsManager )
					return null;
				

				return this.dockArea.ToolbarsManager.Ribbon;
			}
		} 
		#endregion //Private/Internal Methods
		
		#region RibbonTabAreaElement

		private RibbonTabAreaUIElement TabAreaElement
		{
			get
			{
				if ( null == this.tabAreaElement )
					this.tabAreaElement = new RibbonTabAreaUIElement( this, this.Ribbon );

				return this.tabAreaElement;
			}
		}
		#endregion //RibbonTabAreaElement

		#region Base Overrides

		
		#region DrawBackColor

		/// <summary>
		/// Draws the background for the element
        /// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> structure that provides information about the drawing operation</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Returns true when the glass region has already been painted clipped to glass. Only
			// the gradient pass below is skipped in that case; the alternate fill and the
			// contextual tab overlays are still drawn.
			bool alreadyDrawnClippedToGlass = ToolbarsManagerUtilities.DrawRegionedAreaForGlass(this.dockArea, this, ref drawParams);

			Ribbon ribbon = this.Ribbon;
			if ( null != ribbon && ToolbarStyle.Office2010 == ribbon.ToolbarsManager.StyleResolved && ! Utilities.IsHighContrast )
			{
				// The glass rect can be empty, for example when glass is not in use, so every fill
				// below checks its width and height first.
				Rectangle bkgdRect = this.dockArea.CalculateGlassRect( );

				if ( ! alreadyDrawnClippedToGlass && bkgdRect.Width > 0 && bkgdRect.Height > 0 )
				{
					// Apply gradient to the glass area.
					AppearanceData tabAreaAppData = new AppearanceData( );
					AppearancePropFlags tabAreaProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2
						| AppearancePropFlags.BackGradientStyle;

					this.Ribbon.ResolveCaptionAreaAppearance( ref tabAreaAppData, ref tabAreaProps );

					// Only a vertical gradient gets the custom glass fill. Any other gradient
					// style falls back to the normal background drawing.
					if ( GradientStyle.Vertical == tabAreaAppData.BackGradientStyle )
					{
						// First fill with BackColor2
						using ( Brush solidBrush = new SolidBrush( tabAreaAppData.BackColor2 ) )
							drawParams.Graphics.FillRectangle( solidBrush, this.Rect );
							
						using ( LinearGradientBrush brush = new LinearGradientBrush( bkgdRect, tabAreaAppData.BackColor, tabAreaAppData.BackColor2, LinearGradientMode.Vertical ) )
							drawParams.Graphics.FillRectangle( brush, bkgdRect );
					}
					else
						base.DrawBackColor( ref drawParams );
				}
				else
				{
					Graphics graphics = drawParams.Graphics;

					if ( bkgdRect.Width > 0 && bkgdRect.Height > 0 )
					{
						Color c1 = Color.Transparent;
						// The gradient fades from transparent to white, or to black when the color
						// scheme is Black.
						Color c2 = Office2010ColorTable.ColorSchemeResolved != Office2010ColorScheme.Black ? Color.White : Color.Black;
						// When the tab area is hidden, the end color is drawn at half alpha (128
						// of 255) so the fade is softer.
						if ( !this.Ribbon.IsTabAreaVisible )
							c2 = Color.FromArgb( 128, c2 );

						using ( LinearGradientBrush brush = new LinearGradientBrush( bkgdRect, c1, c2, 
							LinearGradientMode.Vertical ) )
						{
							drawParams.Graphics.FillRectangle( brush, bkgdRect );
						}
					}
				}

				// Paint an overlay for each contextual tab group on top of the background. This
				// runs whichever background branch was taken above.
				foreach ( ContextualTabGroup group in ribbon.ContextualTabGroups )
				{
					AppearanceData tabAreaAppData = new AppearanceData( );
					AppearancePropFlags tabAreaProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2
						| AppearancePropFlags.BackGradientStyle;

					group.ResolveCaptionAppearance( ref tabAreaAppData, ref tabAreaProps );
					// Groups without a vertical caption gradient, and groups that have no UI
					// element yet, get no overlay.
					if ( GradientStyle.Vertical == tabAreaAppData.BackGradientStyle && null != group.UIElement )
					{
						// Rectangle of the contextual tab.
						//
						Rectangle r1 = group.UIElement.RectInsideBorders;
						Rectangle r2 = this.RectInsideBorders;
						// Vertical distance from the group's top to this element's top, plus one.
						// For example, a group at Y=30 inside an area at Y=0 gives 0 - 30 + 1 =
						// -29, which moves the strips up into this element's coordinates.
						int offset = r2.Y - r1.Y + 1;

						// The contextual tab rect below is that of the tool group and doesn't include
						// the padding. Need to take the padding into account or else the glass color
						// piece of the contextual tab on the top gets painted over incorrectly.
						// 
						if ( FormWindowState.Maximized == this.Ribbon.ToolbarsManager.FormWindowState )
						{
							// Used only when the form is maximized. The padding moves the top down
							// and shrinks the height by the same amount, so the bottom edge stays
							// where it was.
							int padding = this.Ribbon.Metrics.CaptionAreaPaddingTopResolved;
							r1.Y += padding;
							r1.Height -= padding;
						}

						// Solid topline color of the contextual tab.
						//
						Rectangle r = r1;
						// Top line strip: ContextualTabGroup.TopLineHeight tall. X moves by 2 and
						// the width drops by 5, then Inflate(-1, 0) takes 1 more from each side. A
						// 100 px wide group gives a strip at X+3 that is 93 px wide.
						r.Y += offset;
						r.Height = ContextualTabGroup.TopLineHeight;
						r.X += 2;
						r.Width -= 5;
						r.Inflate( -1, 0 );
						using ( SolidBrush brush = new SolidBrush( tabAreaAppData.BackColor ) )
							drawParams.Graphics.FillRectangle( brush, r );

						// Gradient color of the contextual tab.
						//
						r = r1;

						// To extend the gradinent column fill a few more pixels down.
						//
						r.Height += ribbon.Metrics.TabItemAreaElementHeight;

						// The gradient starts just under the top line. The height shrinks by h - 1
						// rather than h, so the column keeps one extra pixel at the bottom.
						int h = offset + ContextualTabGroup.TopLineHeight;
						r.Y += h;
						r.Height -= h - 1;
						// Inset 3 on the left and 7 overall, which leaves it 2 px narrower than
						// the top line strip.
						r.X += 3;
						r.Width -= 7;

						// The top color is a half-alpha (128) copy of BackColor, darkened very
						// slightly.
						Color top = Color.FromArgb( 128, ControlPaint.Dark( tabAreaAppData.BackColor, 0.01f ) );
						Color bottom = tabAreaAppData.BackColor2;
						// An unset BackColor2 would otherwise give an empty color for the gradient
						// end, so it is replaced with Transparent.
						if ( bottom.IsEmpty )
							bottom = Color.Transparent;

						// LinearGradientBrush cannot be built on an empty rectangle, which is why
						// width and height are checked first.
						if ( r.Width > 0 && r.Height > 0 )
						{
							using ( LinearGradientBrush brush = new LinearGradientBrush( r, top, bottom, LinearGradientMode.Vertical ) )
							{																
								// With this blend the color reaches 70% of the way to the bottom
								// color at the halfway point, so most of the fade happens in the
								// upper half.
								Blend blend = new Blend( 3 );
								blend.Positions = new float[] { 0, .5f, 1 };
								blend.Factors = new float[] { 0, .7f, 1 };
								brush.Blend = blend;

								drawParams.Graphics.FillRectangle( brush, r );
							}
						}

						// Two vertical borders of the contextual tab.
						//
						Rectangle border = r;
						// The borders start back at the top line, so they span the top line as
						// well as the gradient column. Inflate(1, 0) puts them one pixel outside
						// the column on each side.
						border.Y -= ContextualTabGroup.TopLineHeight;
						border.Height += ContextualTabGroup.TopLineHeight;
						border.Inflate( 1, 0 );

						// Darker vertical lines of the contextual tab.
						//
						top = Color.FromArgb( 128, ControlPaint.Dark( tabAreaAppData.BackColor, .2f ) );
						bottom = Color.Transparent;
						if ( border.Width > 0 && border.Height > 0 )
						{
							using ( LinearGradientBrush brush = new LinearGradientBrush( border, top, bottom, LinearGradientMode.Vertical ) )
							{																
								Blend blend = new Blend( 3 );
								// The factor is only 0.1 at 70% of the height, so the dark lines
								// stay strong for most of their length and then fade out near the
								// bottom.
								blend.Positions = new float[] { 0, .7f, 1 };
								blend.Factors = new float[] { 0, .1f, 1 };
								brush.Blend = blend;

								using ( Pen pen = new Pen( brush ) )
								{
									Point p1 = new Point( border.X, border.Top );
									Point p2 = new Point( border.X, border.Bottom );
									drawParams.Graphics.DrawLine( pen, p1, p2 );
									
									// Right - 1 is the last pixel column inside the rect, which
									// keeps the right line inside the border rect.
									p1 = new Point( border.Right - 1, border.Top );
									p2 = new Point( border.Right - 1, border.Bottom );
									drawParams.Graphics.DrawLine( pen, p1, p2 );
								}
							}
						}

						// Widen by one more pixel on each side so the white lines sit just outside
						// the dark lines.
						border.Inflate( 1, 0 );

						// Lighter vertical lines of the contextual tab.
						//
						top = Color.White;
						bottom = Color.Transparent;
						if ( border.Width > 0 && border.Height > 0 )
						{
							using ( LinearGradientBrush brush = new LinearGradientBrush( border, top, bottom, LinearGradientMode.Vertical ) )
							{								
								using ( Pen pen = new Pen( brush ) )
								{
									Point p1 = new Point( border.X, border.Top );
									Point p2 = new Point( border.X, border.Bottom );
									drawParams.Graphics.DrawLine( pen, p1, p2 );
									
									p1 = new Point( border.Right - 1, border.Top );
									p2 = new Point( border.Right - 1, border.Bottom );
									drawParams.Graphics.DrawLine( pen, p1, p2 );
								}
							}
						}
					}
				}
			}
			else if ( ! alreadyDrawnClippedToGlass )
				base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor

		#region GetContext

		/// <summary>
		/// Gets a context associated with this element. Called (along with the other GetContext methods) when a descendant element does not have a valid reference to a given context (such as an instance of an <b>IAppearanceContainer</b> or <b>ISelectionStrategy</b>.)
		/// </summary>
		/// <param name="type">Type of context being requested which implements the desired object.</param>
		/// <param name="checkParentElementContexts">If true then check if any of the parent elements has the context it inherited and return that. Otherwise return only if the element's context is either <b>of the exact type specified</b> or implements <b>the interface specified</b>.</param>
		/// <returns>The object if it is available, otherwise null.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Any request the Ribbon type can satisfy, including its base types and interfaces,
			// gets the ribbon, which may be null.
			if ( null != type && type.IsAssignableFrom( typeof( Ribbon ) ) )
				return this.Ribbon;

			return base.GetContext( type, checkParentElementContexts );
		}
		#endregion GetContext

		#region InitAppearance

		/// <summary>
		/// Called when the UIElement needs to get its initial appearance. Derived classes override to modify the appearance.
		/// </summary>
		/// <param name="appearance">The appearance data which should be filled with the element's resolved appearance information. Base implementation doesn't do anything with the params.</param>
		/// <param name="requestedProps">Flags representing the AppearanceData properties being requested. Base implementation doesn't do anything with this param.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if ( null != ribbon )
				ribbon.ResolveRibbonAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );

			// Clears a fixed set of flags from requestedProps after both the ribbon and the base
			// have resolved, so callers see those properties as already handled for this element.
			requestedProps &= ~( (AppearancePropFlags)0x3E00008L );
		}

		#endregion //InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down is in this element.
		/// </summary>
        /// <param name="e">The event arguments</param>
        /// <param name="adjustableArea">Indicates whether the mouse down was in an area adjacent to a splittable element where the mouse cursor could change for resizing.</param>
        /// <param name="captureMouseForElement">Since not all UIElement derived classes have friend access to the <see cref="UIElement.CaptureMouseForElement"/> property they can set this parameter.</param>
		/// <returns>True to prevent further mouse down processing by the caller.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A left button press ends any tool edit in progress before normal mouse handling
			// runs.
			if ( ( e.Button & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left
				&& null != this.dockArea && null != this.dockArea.ToolbarsManager )
			{
				dockArea.ToolbarsManager.ExitEditMode( );
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion // OnMouseDown

		#region PositionChildElements

		/// <summary>
		/// Initializes the tabs
		/// </summary>
		protected override void PositionChildElements( )
		{
			Rectangle rect = this.RectInsideBorders;

			// Children are rebuilt on every layout pass, so an element that is not re-added here
			// disappears.
			this.ChildElements.Clear( );

			if ( rect.Height <= 0 && rect.Width <= 0 )
				return;

			Ribbon ribbon = this.Ribbon;
			if ( null == ribbon )
				return;

			Rectangle fileButtonRect = Rectangle.Empty;
			// The application button gets a rect only in Orb style. In every other style
			// fileButtonRect stays empty and the button is never added.
			if ( FileMenuButtonStyle.Orb == ribbon.FileMenuButtonStyleResolved )
			{
				fileButtonRect = new Rectangle( rect.Location, Infragistics.Win.UltraWinToolbars.Ribbon.RibbonMetrics.ApplicationMenuButtonSize );
				// The orb moves down by the same caption top padding that the caption area uses.
				fileButtonRect.Y += ribbon.Metrics.CaptionAreaPaddingTopResolved;
			}

			//Position the caption area at the top
			Rectangle captionRect = rect;
			captionRect.Height = ribbon.Metrics.CaptionAreaHeight;

			// The caption spans the full outer width, borders included, while its height comes
			// from the inner rect.
			captionRect.X = this.Rect.Left;
			captionRect.Width = this.Rect.Width;
			this.CaptionAreaElement.Rect = captionRect;

			// Each band takes its space from the top of rect: first the caption, then the tabs if
			// they are shown, then the QAT spacing. Whatever is left goes to the QAT.
			rect.Y += captionRect.Height;
			rect.Height -= captionRect.Height;

			if ( ribbon.IsTabAreaVisible )
			{
				Rectangle tabAreaRect = rect;
				tabAreaRect.Height = ribbon.Metrics.TabAreaHeight;

				this.TabAreaElement.Rect = tabAreaRect;
				// Initialize runs after the rect is set, so the tab area is laid out within its
				// final bounds.
				this.TabAreaElement.Initialize( ribbon );
				this.ChildElements.Add( this.TabAreaElement );

				// Remove the tabarea from the rect
				rect.Height -= tabAreaRect.Height;
				rect.Y += tabAreaRect.Height;
			}

			// The caption is added after the tab area, and the application button after both.
			this.ChildElements.Add( this.CaptionAreaElement );

			if ( ! fileButtonRect.IsEmpty )
			{
				this.ApplicationMenuElement.Rect = fileButtonRect;
				this.ChildElements.Add( this.ApplicationMenuElement );
			}

            // Have our QAT UIElement rect fill available space since we know QAT is below ribbon
            if (ribbon.IsQatBelowRibbon)
            {
                // Allow space for the element that separates the ribbon and the QAT
                //
                rect.Y += ribbon.Metrics.PreQatBottomAreaSpacing;
                rect.Height -= ribbon.Metrics.PreQatBottomAreaSpacing;

                this.QatAreaElement.Rect = rect;
                this.ChildElements.Add(this.QatAreaElement);
            }
		}

	
		#endregion // PositionChildElements
		
		#region RectInsideBorders

		/// <summary>
		/// Returns Rect inside the border
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;

				// The dock area shrinks the rect to its client area. With no dock area the full
				// Rect is returned.
				if ( null != this.dockArea )
					this.dockArea.AdjustClientRect( ref rect );

				return rect;
			}
		}
		#endregion RectInsideBorders

		#region WantsInputNotification
		
		/// <summary>
		/// Returns true if mouse enter/mouse leave/mouse down/mouse up notification should be sent to the element by calling the DetermineMouseInputCapabilities method. [Overridden from UIElement]
		/// </summary>
		/// <param name="inputType">The specific input type being requested.</param>
		/// <param name="point">Location of the mouse relative to this element.</param>
		/// <returns>False if there is no ribbon or the ribbon prevents notification of the specified input type; otherwise true.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, System.Drawing.Point point )
		{
			// With no ribbon, no mouse notifications are wanted at all.
			if ( null != this.Ribbon )
				return ! this.Ribbon.PreventMouseInputNotification( inputType );
			
			return false;
		}

		#endregion // WantsInputNotification

		#endregion // Base Overrides

		#region UIRole
		/// <summary>
		/// Gets the UIRole for the ribbon area. Derived classes override to provide their own.
		/// </summary>
		public override UIRole UIRole
		{
			get { return null != this.Ribbon ? this.Ribbon.UIRole : null; }
		} 
		#endregion //UIRole

	}
}
