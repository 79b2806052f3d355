using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Element placed on one border or corner of a rounded form's status bar; its hit test code
    /// decides which edge it resizes, how it draws and which cursor it shows.
    /// </summary>
    public class UltraStatusBarBorderAreaResizeUIElement : UIElement
    {
        /// <summary>
        /// One of the NativeWindowMethods HT* codes; it is set once in the constructor and every
        /// switch below keys off it.
        /// </summary>
        private int hitTestCode;
        private UltraStatusBar statusBar;

        /// <summary>
        /// Initializes a new <see cref="UltraStatusBarBorderAreaResizeUIElement"/>
        /// </summary>
        /// <param name="parent">UIElement that is the parent of this element in the UIElement tree.</param>
        /// <param name="statusBar">The instance of the UltraStatusBar that this element is associated with</param>
        /// <param name="hitTestCode">The type of the location of the resize element</param>
        internal UltraStatusBarBorderAreaResizeUIElement(UIElement parent, UltraStatusBar statusBar, int hitTestCode) : base(parent)
        {
            this.hitTestCode = hitTestCode;
            this.statusBar = statusBar;
        }

		/// <summary>
		/// Returns true if the specifed point lies in form's rectangle.
		/// </summary>
		/// <param name="point">A <see cref="System.Drawing.Point"/> in client coordinates.</param>
		/// <param name="ignoreClipping">If false, then first checks if the specified point is in the UIElement's ClipRect. If the specifed point is not contained in the UIElement's ClipRect then false is always returned. </param>
		/// <returns>True if the specified point lies in the UIElement's rect, false otherwise</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			// The base check decides first, so a point outside the element or its clip rect is
			// always rejected before the corner trimming runs.
			bool contains = base.Contains( point, ignoreClipping );

			// Only clipped corner elements get the finer test below; edges and unclipped elements
			// keep the base answer.
			if ( ! contains || ! this.ClipSelf )
				return contains;

			Rectangle rect = this.Rect;
			Rectangle inflatedRect = rect;
			// A 2x2 square at the element's origin, moved below to the outer corner pixel so the
			// rounded corner still answers there.
			Rectangle resizeRect = new Rectangle( rect.Location, new Size( 2, 2 ) );

			// Each corner shifts the inner rect 3 pixels toward the form's inside. A point in that
			// shifted area only counts when it falls in the 2x2 corner square, which trims the
			// rounded inner part of the corner.
			switch ( this.hitTestCode )
			{
				case NativeWindowMethods.HTTOPLEFT:
					inflatedRect.Offset( 3, 3 );
					break;
				case NativeWindowMethods.HTTOPRIGHT:
					inflatedRect.Offset( -3, 3 );
					// Offset adds Left - Width, so at Left = 100 the square moves to X = 198; the
					// move grows with the element's position.
					resizeRect.Offset( resizeRect.Left - resizeRect.Width, 0 );
					break;
				case NativeWindowMethods.HTBOTTOMLEFT:
					inflatedRect.Offset( 3, -3 );
					resizeRect.Offset( 0, resizeRect.Top - resizeRect.Height );
					break;
				case NativeWindowMethods.HTBOTTOMRIGHT:
					inflatedRect.Offset( -3, -3 );
					resizeRect.Offset( resizeRect.Left - resizeRect.Width, resizeRect.Top - resizeRect.Height );
					break;
				default:
					return contains;
			}

			// Points outside the shifted rect are on the outer rim of the corner and always hit.
			if ( inflatedRect.Contains( point ) )
				return resizeRect.Contains( point );

			return true;
		}

        /// <summary>
        /// The mouse cursor to show whan the mouse is over this element. Returns a resize cursor if this element can resize the container.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                UltraStatusBar statusBar = this.StatusBar;

                // A resize cursor is shown only on a rounded form whose container can be resized;
                // otherwise the base cursor applies.
                if ( statusBar != null && statusBar.IsFormRounded && statusBar.CanResizeContainer() )
                {
                    switch ( this.hitTestCode )
                    {
                        case NativeWindowMethods.HTLEFT:
                        case NativeWindowMethods.HTRIGHT:
                            return System.Windows.Forms.Cursors.SizeWE;
                        case NativeWindowMethods.HTTOP:
                        case NativeWindowMethods.HTTOPLEFT:
                        case NativeWindowMethods.HTTOPRIGHT:
                            // Top edges and top corners fall through to the base cursor, since the
                            // status bar resizes only downward and sideways.
                            break;
                        case NativeWindowMethods.HTBOTTOM:
                            return System.Windows.Forms.Cursors.SizeNS;
                        case NativeWindowMethods.HTBOTTOMLEFT:
                            return System.Windows.Forms.Cursors.SizeNESW;
                        case NativeWindowMethods.HTBOTTOMRIGHT:
                            return System.Windows.Forms.Cursors.SizeNWSE;
                    }
                }

                return base.Cursor;
            }
        }

        /// <summary>
        /// Gets or sets the sides of the element's rect on which borders will be drawn. It does not make a whole lot of 
        /// sense to set Border3DSide.All unless you have set the the rect exactly to RectInsideBorders.
        /// <seealso cref="System.Windows.Forms.Border3DSide"/>
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
				// Raised borders are drawn per side only for the non-themed frame; other styles
				// use the base sides.
				if ( this.statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed )
				{
					switch ( this.hitTestCode )
					{
						case NativeWindowMethods.HTLEFT:
							return System.Windows.Forms.Border3DSide.Left;
						case NativeWindowMethods.HTRIGHT:
							return System.Windows.Forms.Border3DSide.Right;
						case NativeWindowMethods.HTTOP:
							return System.Windows.Forms.Border3DSide.Top;
						case NativeWindowMethods.HTTOPLEFT:
							return System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top;
						case NativeWindowMethods.HTTOPRIGHT:
							return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right;
						case NativeWindowMethods.HTBOTTOM:
							return System.Windows.Forms.Border3DSide.Bottom;
						case NativeWindowMethods.HTBOTTOMLEFT:
							return System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Bottom;
						case NativeWindowMethods.HTBOTTOMRIGHT:
							// This returns Top | Right for the bottom right corner, not the sides
							// the other corners would suggest; change it only together with how
							// that corner is drawn.
							return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right;
					}
				}

                return base.BorderSides;
            }
            set
            {
                base.BorderSides = value;
            }
        }

        /// <summary>
        /// Gets or sets the border style to use for the element's borders. Returns raised for the resize form border elements
        /// that need to be there in case of non themed form display style.
        /// <seealso cref="UIElementBorderStyle"/>
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Pairs with BorderSides: the non-themed frame draws raised borders on those
                // sides.
                if (this.statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed)
                    return UIElementBorderStyle.Raised;

                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

		/// <summary>
		/// Draws the elements border using one of the many border styles specified in 
		/// the element's resolved appearance BorderStyle property. 
		/// </summary>
		/// <param name="drawParams">The parameter block that contains the information needed to draw the element.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Borders are drawn only when a toolbars manager is present, and only for the rounded
            // display styles below.
            if (this.statusBar.ToolbarsManager == null)
                return;

			FormDisplayStyle formDispStyle = this.statusBar.ToolbarsManager.FormDisplayStyle;
			
			if ( formDispStyle != FormDisplayStyle.RoundedSizable
				&& formDispStyle != FormDisplayStyle.RoundedFixed )
					return;

			// Styles other than Office2007 fall back to the standard border drawing.
			if ( Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2007 != this.statusBar.ToolbarFormBorderStyle )
			{
                base.DrawBorders(ref drawParams);
                return;
			}

			// Custom drawing for the Office2007 style that colors the borders with the colors specified
			// by the BorderColor and the BorderColor2 in the Appearance.
            Rectangle r = this.Rect;
			// Corners get two antialiased arcs; edges get two one-pixel lines.
			bool cornerIsCorner = this.IsCorner;

			AppearanceData appData = drawParams.AppearanceData;
			Graphics g = drawParams.Graphics;

			if ( cornerIsCorner )
			{
				using ( Pen pen = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor ) ) )
				using ( Pen pen2 = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor2 ) ) )
				{
					// Arc diameter in pixels; the inner arc is 2 smaller and offset by 1, so it
					// nests one pixel inside the outer arc.
					int cornerArcSize = 8;
					float startAngle = 0f, sweepAngle = 0f;

					Rectangle arcRect = r, arcRect2 = r;
					arcRect.Width = arcRect.Height = cornerArcSize;
					arcRect2.Width = arcRect2.Height = cornerArcSize - 2;

					SmoothingMode prevSmoothingMode = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;

					// Only the bottom corners are drawn. Any other corner restores the smoothing
					// mode before returning, so the shared Graphics is left unchanged.
					switch ( this.hitTestCode )
					{
						case NativeWindowMethods.HTBOTTOMLEFT :
							startAngle = 90f;
							sweepAngle = 90f;							
							arcRect.X = r.Left;
							// Placing the arc 9 pixels up from Bottom keeps the 8 pixel arc wholly
							// inside the element.
							arcRect.Y = r.Bottom - ( cornerArcSize + 1 );
							break;
						case NativeWindowMethods.HTBOTTOMRIGHT :
							startAngle = 0f;
							sweepAngle = 90f;		
							arcRect.X = r.Right - ( cornerArcSize + 1 );
							arcRect.Y = r.Bottom - ( cornerArcSize + 1 );
							break;
						default:
							g.SmoothingMode = prevSmoothingMode;
							return;
					}

					arcRect2.X = arcRect.X + 1;
					arcRect2.Y = arcRect.Y + 1;

					// The inner arc is drawn first, so the outer BorderColor arc is drawn on top
					// where they overlap.
					g.DrawArc( pen2, arcRect2, startAngle, sweepAngle );
					g.DrawArc( pen, arcRect, startAngle, sweepAngle );

					g.SmoothingMode = prevSmoothingMode;
				}
				return;
			}

			// Edges: the outer line uses BorderColor, then r is narrowed to the next inner pixel
			// line, which is filled with BorderColor2.
			using ( Brush brush = drawParams.CreateSolidBrush( appData.BorderColor ) )
			{
				switch (this.hitTestCode)
				{
					case NativeWindowMethods.HTLEFT:
						g.FillRectangle(brush, new Rectangle(r.Left, r.Top, 1, r.Height));
						r.X += 1;
						r.Width = 1;
						break;
					case NativeWindowMethods.HTRIGHT:
						g.FillRectangle(brush, new Rectangle(r.Right - 1, r.Top, 1, r.Height));
						// Moves r to Right - 2, the column just inside the outer line drawn above.
						r.Offset(r.Width - 2, 0);
						r.Width = 1;
						break;
					case NativeWindowMethods.HTBOTTOM:
						g.FillRectangle(brush, new Rectangle(r.Left, r.Bottom - 1, r.Width, 1));
						r.Offset(0, r.Height - 2);
						r.Height = 1;
						break;
				}

				// Any other hit code leaves r as the whole element rect, so the whole element is
				// filled with BorderColor2.
				using ( Brush brush2 = drawParams.CreateSolidBrush( appData.BorderColor2 ) )
					g.FillRectangle( brush2, r );
			}
        }
        
		/// <summary>
		/// Draws the theme for this element.
		/// <seealso cref="UIElement.HasThemeRepresentation"/>
		/// <seealso cref="UIElement.DrawThemeBackground"/>
		/// <seealso cref="UIElement.GetTheme"/>
		/// </summary>
		/// <param name="drawParams">The parameter block that contains the information needed to draw the element.</param>
		/// <returns>True if this element's theme was drawn otherwise returns false.</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            IToolbarsManager manager = this.statusBar.ToolbarsManager;

            // if no control or its not on a toolbarsmanager then
            // return control doesn't override
            if (manager == null)
                return base.DrawTheme(ref drawParams);

			// Only draw for themed style.
			//
			if ( manager.ToolbarFormBorderStyle != ToolbarFormBorderStyle.Themed )
                return  base.DrawTheme(ref drawParams);

			// The frame part follows the window's active state so the themed border matches the
			// caption.
			bool active = manager.IsFormActive;
            Rectangle r = this.Rect;

			ThemedWindow.FramePart border = ThemedWindow.FramePart.Left;
			switch ( this.hitTestCode )
			{
				case NativeWindowMethods.HTLEFT :
					border = ThemedWindow.FramePart.Left;
					break;
				case NativeWindowMethods.HTRIGHT :
					border = ThemedWindow.FramePart.Right;
					break;
				case NativeWindowMethods.HTTOPLEFT :
				case NativeWindowMethods.HTTOP :
				case NativeWindowMethods.HTTOPRIGHT :
				case NativeWindowMethods.HTBOTTOMLEFT :
				case NativeWindowMethods.HTBOTTOMRIGHT :
					// Corners and top edges report themselves as drawn without painting anything,
					// which suppresses the default theme for them.
					return true;
				case NativeWindowMethods.HTBOTTOM :
					border = ThemedWindow.FramePart.Bottom;
					break;
			}

            // Only the left, right and bottom edges reach here.
            XPThemes.Window.DrawWindowFrame( false, border, active, ref drawParams, r, drawParams.InvalidRect );
            return true;
        }

		/// <summary>
		/// Returns the non-client hit test code of this element when the point lies in it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(System.Drawing.Point point)
		{
			UltraStatusBar statBar = this.StatusBar;

			// Outside a rounded form the element is passed through as client area, so Windows
			// never treats it as a resize border.
			if ((statBar != null && statBar.IsFormRounded) && this.Contains(point))
				return hitTestCode;

			return NativeWindowMethods.HTCLIENT;
		}

		/// <summary>
		/// Initializes appearance for the element. Makes the element's appearance transparent 
		/// since the resize form border is drawn in the status bars element's draw backcolor.
		/// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // the goal here is to leave the background the same - ie.
            // transparent so that the area showing thru is the statusbar's
            // element - however, we still need the element to draw the
            // border - so make it transparent and set the border style
            appearance.BackColorAlpha = Alpha.Transparent;
            // Background and image are transparent so the status bar's own back color shows
            // through; only the border is painted.
            appearance.ImageAlpha = Alpha.Transparent;

            // remove requested flags
            requestedProps ^= AppearancePropFlags.BackColorAlpha;
            requestedProps ^= AppearancePropFlags.ThemedElementAlpha;

            // borders only exist for toolbars managers
            if (this.statusBar.ToolbarsManager != null)
                this.statusBar.ToolbarsManager.ResolveFormBorderAppearance(ref appearance, ref requestedProps);
            else
                appearance.BorderAlpha = Alpha.Transparent;
        }

		/// <summary>
		/// Called when an instance of this element is the recepient of the mouse down action, such as the user pressing 
		/// a mouse button while the mouse cursor is over the element. This is a general notification to antecedent as well
		/// as subsequent elements. This method allows the element to forward it on to arbitrary elements if necessary. 
		/// </summary>
		/// <param name="e">Mouse event arguments</param>
		/// <param name="adjustableArea">A value indicating whether the element is in an adjustable area which can contain elements that have AdjustableArea set</param>
		/// <param name="captureMouseForElement">By default, this parameter contains a null reference. Set it to a reference to an instance of an element that will capture the mouse. Any subsequent mouse action not just from the mouse cursor, but from the keyboard and other devices, is reported to the element that captures the mouse until the element that captured the mouse sets this parameter to null. You would generally capture the mouse during a drag operation. </param>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement) 
        {
			// A resize started here consumes the mouse down, so the base handling does not run.
			if ( ResizeForm( e ) )
				return true;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

		private bool IsCorner
		{
			get
			{
				switch ( this.hitTestCode )
				{
					case NativeWindowMethods.HTBOTTOMLEFT :
					case NativeWindowMethods.HTBOTTOMRIGHT :
					case NativeWindowMethods.HTTOPLEFT :
					case NativeWindowMethods.HTTOPRIGHT :
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets the <see cref="StatusBar"/> that this element is assoicated with.
		/// </summary>
		internal UltraStatusBar StatusBar
		{
			get { return this.Control as UltraStatusBar; }
		}

        /// <summary>
        /// Builds the one-pixel inner line beside each edge.
        /// </summary>
        private Rectangle AdjustRectInner( Rectangle rect )
        {
            switch ( this.hitTestCode )
            {
                case NativeWindowMethods.HTLEFT :
                    return new Rectangle( rect.X + 1, rect.Y, 1, rect.Height );
                case NativeWindowMethods.HTRIGHT :
                    return new Rectangle( rect.Left - 1, rect.Y, 1, rect.Height );
                case NativeWindowMethods.HTBOTTOM :
                    return new Rectangle( rect.X, rect.Top - 1, rect.Width, 1 );
            }

            return rect;
        }
		
        /// <summary>
        /// Hands left-button presses to the system resize loop for the parent container, returning
        /// true when that call returns zero.
        /// </summary>
        private bool ResizeForm( MouseEventArgs e )
        {
            // We only resize forms with left mouse button
            if ( ( e.Button & MouseButtons.Left ) == 0 )
                return false;

            UltraStatusBar ultraStatusBar = this.StatusBar;
            if ( null == ultraStatusBar )
                return false;

			// Use CanResizeContainer method. See that method for what conditions the container can be resized.
			//
			if ( !ultraStatusBar.CanResizeContainer( ) )
                return false;

            // Capture is released first; otherwise the control would keep the mouse and the system
            // resize would not get it.
            Control pContainerControl = Control.Parent;
            // We should release captured mouse
            Control.Capture = false;

			// Change cursor
			System.Windows.Forms.Cursor.Current = this.Cursor;

            IntPtr n = NativeWindowMethods.StartContainerResize(pContainerControl, this.hitTestCode);
			return n == IntPtr.Zero;
		}
    }
}
