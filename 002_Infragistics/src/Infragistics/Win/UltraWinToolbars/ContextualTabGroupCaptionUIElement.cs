namespace Infragistics.Win.UltraWinToolbars
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Windows.Forms;
   using Infragistics.Win.AppStyling;

	/// <summary>
	/// The ui element that's responsible for displaying the caption of a contextual tab group.
	/// </summary>
	public class ContextualTabGroupCaptionUIElement : ImageAndTextUIElementEx, IElementSupportsGlass
	{
		#region Member Vars

		// We need the tab group so we can query for the style.
		// 
		private ContextualTabGroup tabGroup = null;

		/// <summary>
		/// Holds the button of the last mouse down so OnMouseUp acts only on a left press that is
		/// also released with the left button; it is reset to None after every mouse up.
		/// </summary>
		private MouseButtons lastButtonDown;

		#endregion // Member Vars

		#region Constructor

		/// <summary>
		/// Internal, so only the ribbon caption area creates these; Initialize must be called
		/// before the tab group dependent members do anything beyond their null checks.
		/// </summary>
		internal ContextualTabGroupCaptionUIElement( RibbonCaptionAreaUIElement parent ) : base (parent) 
		{ 
			DrawsBackColor = true;
			DrawsImageBackground = true;

			// Tracking the rendered characters and text area lets OnMouseHover ask whether the
			// caption is truncated and show a tooltip only then.
			this.TextElement.TrackCharactersRendered = true;
			this.TextElement.TrackTextArea = true;
		}

		#endregion // Constructor

		#region IElementSupportsGlass Members

		bool IElementSupportsGlass.ShouldDrawTextWithGlow 
		{
			// The drawing in the Fluent style is already glowing, so the text that's drawn
			// over those glowing back colors is only glowed where the style requires it.
			// 
			get 
			{ 
				if ( null == this.tabGroup || null == this.tabGroup.Ribbon )
					return false;

				// Fluent always glows and Scenic and Office2010 never do; any other style defers
				// to the ribbon's DrawCaptionTextWithGlow setting.
				switch ( this.tabGroup.Ribbon.Style )
				{
					case RibbonStyle.Fluent:
						return true;
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
						return false;
					default:
						return this.tabGroup.Ribbon.DrawCaptionTextWithGlow;
				}
			}
		}

		bool IElementSupportsGlass.SupportsGlass
		{
			get
			{
				// Unlike the other members this one does not check tabGroup or its Ribbon for
				// null, so it relies on Initialize having run with a group that has a ribbon.
				Ribbon ribbon = this.tabGroup.Ribbon;

				// Design mode never supports glass.
				// 
				if ( ribbon.IsDesignMode )
					return false;

				return ribbon.IsOnGlassArea;
			}
		}

		#endregion // IElementSupportsGlass Members

		#region Public Properties

		#region TabGroup

			/// <summary>
			/// Returns the associated contextual tab group.
			/// </summary>
		public ContextualTabGroup TabGroup
		{
			get
			{
				return this.tabGroup;
			}
		}

		#endregion // TabGroup

		#endregion // Public Properties

		#region Public Methods

		#region Initialize
		internal void Initialize( ContextualTabGroup tabGroup )
		{
			this.tabGroup = tabGroup;

			// The tab group becomes the primary context so hit testing and lookups on this element
			// resolve to the group.
			this.PrimaryContext = tabGroup;
		}
		#endregion // Initialize

		#endregion // Public Methods

		#region Base class overrides

		#region AutoInvalidate
		protected override bool AutoInvalidate
		{
			get
			{				
				// Returning false keeps the base class from invalidating this element
				// automatically when its state changes.
				return false;
			}
		}
		#endregion // AutoInvalidate

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// In the Scenic style the caption gets a solid border, clipping and a region
				// rounded at the top, so BorderStyle, ClipSelf, DrawBorders and Region all test
				// the same condition.
				if ( null != this.tabGroup && null != this.tabGroup.Ribbon && RibbonStyle.Scenic == this.tabGroup.Ribbon.Style )
					return UIElementBorderStyle.Solid;

				return base.BorderStyle;
			}
		}

		#endregion // BorderStyle

		#region ClipSelf

		protected override bool ClipSelf
		{
			get
			{
				if ( null != this.tabGroup && null != this.tabGroup.Ribbon && RibbonStyle.Scenic == this.tabGroup.Ribbon.Style )
					return true;

				return base.ClipSelf;
			}
		}

		#endregion // ClipSelf

		#region DrawBackColor

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The Office2010 toolbar style with a vertical gradient and no high contrast skips the
			// back color entirely; only the Scenic glow below may still be drawn.
			if ( ! ( GradientStyle.Vertical == drawParams.AppearanceData.BackGradientStyle
				&& this.tabGroup.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 
				&& !Utilities.IsHighContrast ) )
			{
				if ( GradientStyle.Vertical == drawParams.AppearanceData.BackGradientStyle
					&& this.tabGroup.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007
					&& !Utilities.IsHighContrast )
				{
					Rectangle gradientRect = drawParams.Element.Rect;
					Color colorLeft = drawParams.AppearanceData.BackColor;
					Color colorRight = drawParams.AppearanceData.BackColor2;

					// An empty BackColor2 would make the gradient end in black, so transparent is
					// used in its place.
					if (colorRight.IsEmpty) colorRight = Color.Transparent;

					// The brush rectangle is one pixel larger on each side than the filled area,
					// so the gradient ends fall outside the painted pixels; it is shrunk back
					// before filling.
					gradientRect.Inflate(1, 1);

					// colorRight is the start color, so the gradient runs from BackColor2 at the
					// top to BackColor at the bottom.
					using ( LinearGradientBrush gradientBrush = new LinearGradientBrush(
						gradientRect,
						colorRight, 
						colorLeft, 
						LinearGradientMode.Vertical
						) )
					{
						gradientRect.Inflate(-1, -1);

						Blend blend = new Blend(4);
						// The blend stays near BackColor2 for most of the height, 10% of the way
						// at 40% height and 40% at 80%, then reaches BackColor only in the last
						// fifth.
						blend.Factors = new float[] { .0f, .1f, .4f, 1.0f };
						blend.Positions = new float[] { .0f, .4f, .8f, 1.0f };

						gradientBrush.Blend = blend;

						drawParams.Graphics.FillRectangle(gradientBrush, gradientRect);
					}
				}
				else
				{
					base.DrawBackColor( ref drawParams );
				}
			}

			if ( null != this.tabGroup && null != this.tabGroup.Ribbon && RibbonStyle.Scenic == this.tabGroup.Ribbon.Style )
			{
				Rectangle rect = this.Rect;
				// The glow is skipped for elements one pixel wide or less.
				if ( rect.Width > 1 )
				{
					// Draw a white rectangle behind the caption text.
					// 
					DrawUtility.DrawGlowGradient( this.Rect, GlowOrientation.Bottom, drawParams.Graphics, 
						Color.White, Color.Transparent, 40, 20, 100 );
				}
			}
		}

		#endregion // DrawBackColor

		#region DrawBorders

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( null != this.tabGroup && null != this.tabGroup.Ribbon && RibbonStyle.Scenic == this.tabGroup.Ribbon.Style )
				drawParams.DrawBorders(
					UIElementBorderStyle.Rounded1,
					this.BorderSides,
					Corners.Top,
					drawParams.AppearanceData.BorderColor,
					drawParams.AppearanceData.BorderColor3DBase,
					this.Rect,
					drawParams.InvalidRect
				);
			else if ( Utilities.IsHighContrast && GradientStyle.None == drawParams.AppearanceData.BackGradientStyle )
			{
				// Draw the borders in high contrast mode as well.
				// 
				Graphics g = drawParams.Graphics;
				Rectangle rect = drawParams.Element.Rect;

				// The lines are inset one pixel from the left and right edges; the second top line
				// is drawn two pixels below the first.
				Point p1 = new Point( rect.Left + 1, rect.Top );
				Point p2 = new Point( rect.Right - 1, rect.Top );
				Point p3 = new Point( rect.Left + 1, rect.Bottom );
				Point p4 = new Point( rect.Right - 1, rect.Bottom );
				Color borderColor = drawParams.AppearanceData.BorderColor;
				Pen thickPen = drawParams.GetPen( DrawCache.PenType.Thick, borderColor );
				Pen thinPen = drawParams.GetPen( DrawCache.PenType.Solid, borderColor );

				// Top border.
				g.DrawLine( thinPen, p1, p2 );
				g.DrawLine( thickPen, new Point( p1.X, p1.Y + 2 ), new Point( p2.X, p2.Y + 2 ) );

				// Side and bottom borders.
				g.DrawLine( thickPen, p3, p1 );
				g.DrawLine( thickPen, p2, p4 );
				g.DrawLine( thickPen, p3, p4 );
			}
			else
				base.DrawBorders( ref drawParams );
		}

		#endregion // DrawBorders

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// The group's caption appearance is resolved first so its values take precedence over
			// the base defaults.
			if ( null != this.tabGroup )
				this.tabGroup.ResolveCaptionAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region GetNonClientHitTestCode

		/// <summary>
		/// Returns the hit test code that corresponds for this UIElement for mouse coordinates in client coordinates.
		/// </summary>
		/// <param name="point">Specifies the current mouse cursor position relative to the top-left corner of the associated <see cref="UIElement"/>.</param>
		/// <returns>Returns the hit test code for this UIElement, which is HTCLIENT so the element receives the mouse messages itself.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode(Point point)
		{
			// HTCLIENT makes the form treat the caption as client area so this element gets the
			// mouse messages rather than the window's caption handling.
			return 1;//HTCLIENT
		}

		#endregion // GetNonClientHitTestCode

		#region OnAfterDraw

		// Draws the selection rectangle in the customization mode.
		//
		/// <summary>
		/// Overrode OnAfterDraw.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			ControlUIElementBase controlUIElement = drawParams.ControlElement;

			UltraToolbarsManager manager = null != controlUIElement
				? controlUIElement.UltraControl as UltraToolbarsManager
				: null;

			if ( null != manager )
			{
				// The selection rectangle is drawn only while customizing and only when the
				// customize dialog has this element's group selected.
				if ( manager.Customizing && null != manager.CustomizeDialog && manager.CustomizeDialog.SelectedObject == this.tabGroup )
				{
					manager.DrawToolSelectionRect( System.Drawing.Rectangle.Inflate( this.Rect, -1, -1 ), ref drawParams );
				}
			}

			base.OnAfterDraw( ref drawParams );
		}

		#endregion // OnAfterDraw

		#region OnDoubleClick

		// We need to override this since we need to respond to double-clicks of the tab group's 
		// caption area.
		//
		/// <summary>
		/// Called when an element is double clicked.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Call the ribbon's OnFormCaptionButtonClicked when the caption area is double clicked.
			// 
			if ( !adjustableArea )
			{
				Ribbon ribbon = this.tabGroup.Ribbon;
				if ( null != ribbon                     &&
					null != ribbon.ToolbarsManager     && 
					ribbon.ToolbarsManager.IsFormRounded )
				{
					// Double-clicking the caption toggles the form: a maximized form is restored,
					// otherwise it is maximized. This only happens for a rounded form.
					if ( FormWindowState.Maximized == ribbon.ToolbarsManager.CurrentFormWindowState )
						ribbon.OnFormCaptionButtonClicked( SystemButtonId.Restore );
					else
						ribbon.OnFormCaptionButtonClicked( SystemButtonId.Maximize );
				}
			}
			
			base.OnDoubleClick( adjustableArea );
		}

		#endregion // OnDoubleClick

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse is hovered over this element.
		/// </summary>
		protected internal override void OnMouseHover( )
		{
			// Check whether the text is fully visible and if it is, don't show the tooltip.
			// 
			if ( !this.TextElement.IsTextFullyVisible )
			{
				UltraToolbarsManager toolbarsManager = null != this.tabGroup ? this.tabGroup.ToolbarsManager : null;
				if ( null != toolbarsManager )
					toolbarsManager.DisplayToolTip( this.Text );
			}

			base.OnMouseHover();
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		// Overrode OnMouseLeave and added code to hide the tooltip.
		// 
		/// <summary>
		/// Called when the mouse is over this element and passivates.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			// toolbarsManager is checked for null here, as in OnMouseHover.
			UltraToolbarsManager toolbarsManager = null != this.tabGroup ? this.tabGroup.ToolbarsManager : null;
			
			// Always call HideToolTip otherwise if the mouse left while the tooltip is being displayed
			// it will never hide.
			// 
			if ( null != toolbarsManager )
				toolbarsManager.HideToolTip( );

			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#region OnMouseDown
		/// <summary>
		/// Called when a mouse down was registered on this element.
		/// </summary>
		/// <param name="e">The mouse event args.</param>
		/// <param name="adjustableArea">If true then the mouse cursor is in the adjustable area.</param>
		/// <param name="captureMouseForElement">If not null then the <see cref="UIElement"/> should be allowed to continue receiving mouse messages, even though the cursor is not over this element.</param>
		/// <returns>Returns true if further processing should be aborted.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, 
			bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Every button is recorded, so a right press followed by a left release does not
			// select a tab.
			this.lastButtonDown = e.Button;

			// Capture mouse on the caption element so the caption area can be double clicked
			// to restore/maximize the form.
			//
			if ( MouseButtons.Left == e.Button && ! adjustableArea )
			{
				// Capturing the mouse keeps the following mouse up and double click on this
				// element even if the cursor moves off it.
				captureMouseForElement = this;

				// If we return true from here then the base implementation won't receive mouse message
				// so the double click won't be registered. So return false.
				//
				return false;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		} 
		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released while this element has mouse capture.
		/// </summary>
		/// <param name="e">The mouse event args.</param>
		/// <returns>Returns true if further processing should be aborted.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left
				&& MouseButtons.Left == lastButtonDown
				&& null != tabGroup )
			{
				Rectangle rect = this.Rect;

				// The tab is selected only when the button is released inside the caption, so
				// dragging off cancels the click.
				if ( rect.Contains( e.X, e.Y ) )
				{
					Ribbon ribbon = this.tabGroup.Ribbon;
					// Nothing changes if the selected tab already belongs to this group.
					if ( null != ribbon
						&& ( null == ribbon.SelectedTab
								|| tabGroup != ribbon.SelectedTab.ContextualTabGroup ) )
					{
						RibbonTab firstTab = tabGroup.GetFirstTab( true );
						if ( null != firstTab )
						{
							// The ribbon is expanded before the group's first tab is selected, and
							// only when such a tab exists.
							ribbon.IsMinimized = false;
							ribbon.SelectedTab = firstTab;
						}
					}
				}
			}

			this.lastButtonDown = MouseButtons.None;

			return base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region PositionChildElements

		// Overrode PositionChildElements and added code to sync the text, image with that of
		// the associated appearance.
		// 
		/// <summary>
		/// Called when the <see cref="UIElement.RectInsideBorders"/> has changed.
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( null != this.tabGroup )
			{
				Ribbon ribbon = this.tabGroup.Ribbon;

				// Just initialize appearance to its defaults.
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				// The resolved appearance supplies the alignments and image used below.
				this.InitAppearance( ref appearance, ref flags );

				// Initialize the text and image alignments.
				this.Text = tabGroup.Caption;
				this.UseTextPlacement = false;
				this.TextHAlign = appearance.TextHAlign;
				this.TextVAlign = appearance.TextVAlign;
				this.ImageHAlign = appearance.ImageHAlign;
				this.ImageVAlign = appearance.ImageVAlign;

				// Ten pixels of horizontal padding on each side, none vertically.
				this.Padding = new Size( 10, 0 );

				if ( null != ribbon )
				{
					// The image needs the ribbon's image list, so it is set only when the group
					// has a ribbon.
					this.Image = appearance.GetImage( ribbon.ImageList );

					// Use the same image size as the ribbon.
					// 
					this.ScaledImageSize = ribbon.ImageSize;
					this.ScaleImage = ScaleImage.OnlyWhenNeeded;
				}
			}

			base.PositionChildElements();
		}

		#endregion // PositionChildElements

		#region Region

		// This is to support rounded ribbon.
		// 
		/// <summary>
		/// Returns region to clip this UIElement and all its child elements to.
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( null != this.tabGroup && null != this.tabGroup.Ribbon && RibbonStyle.Scenic == this.tabGroup.Ribbon.Style )
					return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, Corners.Top );

				return base.Region;
			}
		}

		#endregion Region

		#region UIRole (AppStyling)

		/// <summary>
		/// Role that's associated with this UIElement.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( null == this.tabGroup )
					return null;

				return this.tabGroup.UIRole;
			}
		}

		#endregion // UIRole (AppStyling)

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if this UIElement responds to mouse hover events such as OnMouseHover.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Hover notifications are requested only after Initialize, because the tooltip
				// needs the group's toolbars manager.
				return null != this.tabGroup;
			}
		}

		#endregion // WantsMouseHoverNotification

		#endregion // Base class overrides
	}
}
