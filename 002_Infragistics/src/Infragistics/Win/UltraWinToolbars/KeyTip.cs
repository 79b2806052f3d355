/*
 * A KeyTip pairs an IKeyTipProvider with an upper-cased letter value and works out where and how
 * that tip is drawn. Rect measures Value in the resolved key tip font, pads it, and anchors it at
 * the provider's Location according to its Alignment. Region and UIElement are built lazily from
 * that rectangle. IsVisible filters tips by provider visibility, by a prefix match against the
 * manager's CurrentKeyTipValue, and by whether the rectangle overlaps each ancestor control's
 * client area. ResetCachedRect and Dispose drop the cached region, and Dispose also drops the UI
 * element; ResolveKeyTipAppearance supplies the fixed look, with colors depending on whether the
 * manager has MSColors.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    [DebuggerDisplay( "{ToString()}" )]
	internal class KeyTip : IDisposable
	{
        #region Private Vars

		/// <summary>
		/// Owner of this tip; it supplies the toolbars manager and the prefix typed so far that
		/// IsVisible compares against.
		/// </summary>
		private KeyTipManager			keyTipManager;

		/// <summary>
		/// Cached screen rectangle; when empty, the next Rect read recomputes it.
		/// </summary>
		private Rectangle				rect;
		/// <summary>
		/// Padded text size, measured once on the first Rect read; ResetCachedRect leaves it, so a
		/// reset recomputes only the position.
		/// </summary>
		private Size					size;
		/// <summary>
		/// Rounded region built from Rect on demand; this object disposes it.
		/// </summary>
		private Region					region;

		private IKeyTipProvider			provider;

		private KeyTipUIElement			uiElement;
		/// <summary>
		/// Always held upper-cased in the current culture by the Value setter.
		/// </summary>
		private string					value;

		#endregion Private Vars

		#region Constructor

		public KeyTip( KeyTipManager keyTipManager, IKeyTipProvider provider )
		{
			this.keyTipManager = keyTipManager;

			this.provider = provider;
		}

		#endregion Constructor	

		#region Override Methods

		public override string ToString()
		{
			// Used by the DebuggerDisplay attribute; it reads provider.Caption and IsVisible, so
			// it needs a non-null provider.
			return String.Format( "Value = {0}, Provider = {1}, Visible = {2}", this.value, this.provider.Caption, this.IsVisible );
		}

		#endregion Override Methods	
	
		#region Methods

		#region Public

		#region Dispose

		/// <summary>
		/// Disposes and nulls the region and the UI element; a second call finds both null and does
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if ( this.region != null )
			{
				this.region.Dispose();
				this.region = null;
			}

			if ( this.uiElement != null )
			{
				this.uiElement.Dispose();
				this.uiElement = null;
			}
		}

		#endregion Dispose
	
		#region ResetCachedRect

		/// <summary>
		/// Forces Rect and Region to be rebuilt from the provider's current Location on next
		/// access, for example after SetForm moves the element to a form.
		/// </summary>
		internal void ResetCachedRect()
		{
			this.rect = Rectangle.Empty;

			if ( this.region != null )
			{
				this.region.Dispose();
				this.region = null;
			}
		}

		#endregion ResetCachedRect
	
		#endregion Public

		#region Private

		#region GetKeyTipHeight

		/// <summary>
		/// Only FontData is requested, and ResolveKeyTipAppearance handles no font flag, so appData
		/// keeps its default font and the isEnabled argument has no effect here. Measuring "Wy"
		/// gives the height of a full line of text, and the added 2 matches the padding Rect adds
		/// to each tip.
		/// </summary>
		internal static int GetKeyTipHeight( UltraToolbarsManager toolbarsManager )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			
			KeyTip.ResolveKeyTipAppearance( ref appData, ref flags, false, toolbarsManager );

			Size measuredSize = toolbarsManager.MeasureString( ref appData, null, "Wy" );

			return measuredSize.Height + 2;
		}

		#endregion GetKeyTipHeight

		#region GetRect

		/// <summary>
		/// Turns an anchor point into a rectangle, where the alignment names the point of the
		/// rectangle placed at location. Example: location (100, 50), size (20, 16), MiddleCenter
		/// gives X = 100 - 10 = 90 and Y = 50 - 8 = 42, so (90, 42, 20, 16); BottomRight gives (80,
		/// 34).
		/// </summary>
		private static Rectangle GetRect( Point location, Size size, ContentAlignment alignment )
		{
			Point result = new Point();

			switch ( alignment )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:

					result.X = location.X;
					break;

				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:

					result.X = location.X - ( size.Width / 2 );
					break;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:

					result.X = location.X - size.Width;
					break;
			}

			switch ( alignment )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:

					result.Y = location.Y;
					break;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:

					result.Y = location.Y - ( size.Height / 2 );
					break;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:

					result.Y = location.Y - size.Height;
					break;
			}

			return new Rectangle( result, size );
		}

		#endregion GetRect

		#region ResolveKeyTipAppearance

		/// <summary>
		/// Sets only the properties whose flags are requested and clears each flag it resolves, so
		/// that callers running later, such as base InitAppearance, skip them. Disabled tips get
		/// alpha 128 and enabled tips 255; text is left aligned, untrimmed and vertically centered.
		/// </summary>
		internal static void ResolveKeyTipAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEnabled, UltraToolbarsManager toolbarsManager )
		{
			#region Resolve AlphaLevel

			if ( 0 != ( requestedProps & AppearancePropFlags.AlphaLevel ) )
			{
				// reset the flag
				requestedProps &= ~AppearancePropFlags.AlphaLevel;

                appearance.AlphaLevel = (short)( isEnabled ? 255 : 128 );
			}

			#endregion // Resolve AlphaLevel

			#region Resolve TextHAlign

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				// reset the flag
				requestedProps &= ~AppearancePropFlags.TextHAlign;

                appearance.TextHAlign = HAlign.Left;
            }

			#endregion // Resolve TextHAlign

			#region Resolve TextTrimming

			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) )
			{
				// reset the flag
				requestedProps &= ~AppearancePropFlags.TextTrimming;
				appearance.TextTrimming = TextTrimming.None;
			}

			#endregion // Resolve TextTrimming

			#region Resolve TextVAlign

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				// reset the flag
				requestedProps &= ~AppearancePropFlags.TextVAlign;
				appearance.TextVAlign = VAlign.Middle;
			}

			#endregion // Resolve TextVAlign

            // no custom color
            if (toolbarsManager.MSColors == null)
            {
                #region Resolve BackColor

                // Without MSColors the system tooltip colors are used, and the BackColor2 and
                // BackGradientStyle flags are left set for later resolvers.
                if (0 != (requestedProps & AppearancePropFlags.BackColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BackColor;
                        appearance.BackColor = SystemColors.Info;
                }

                #endregion // Resolve BackColor

                #region Resolve BorderColor

                if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                        appearance.BorderColor = SystemColors.InfoText;
                }

                #endregion // Resolve BorderColor

                #region Resolve ForeColor

                if (0 != (requestedProps & AppearancePropFlags.ForeColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                        appearance.ForeColor = SystemColors.InfoText;
                }

                #endregion // Resolve ForeColor
            }
            else
            // with custom color
            {
                #region Resolve BackColor

                // With MSColors the tip is a vertical gradient from ToolTipGradientLight to
                // ToolTipGradientDark, with the MSColors tooltip border and text colors.
                if (0 != (requestedProps & AppearancePropFlags.BackColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BackColor;
                    appearance.BackColor = toolbarsManager.MSColors.ToolTipGradientLight;
                }

                #endregion // Resolve BackColor

                #region Resolve BackColor2

                if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BackColor2;

                    appearance.BackColor2 = toolbarsManager.MSColors.ToolTipGradientDark;
                }

                #endregion // Resolve BackColor2

                #region Resolve BackGradientStyle

                if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;

                    appearance.BackGradientStyle = GradientStyle.Vertical;
                }

                #endregion // Resolve BackGradientStyle

                #region Resolve BorderColor

                if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                    appearance.BorderColor = toolbarsManager.MSColors.ToolTipBorder;
                }

                #endregion // Resolve BorderColor

                #region Resolve ForeColor

                if (0 != (requestedProps & AppearancePropFlags.ForeColor))
                {
                    // reset the flag
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                    appearance.ForeColor = toolbarsManager.MSColors.ToolTipForecolor;
                }

                #endregion // Resolve ForeColor
            }
        }


        #endregion ResolveKeyTipAppearance

		#endregion

		#endregion Methods

		#region Properties

		#region IsVisible

		/// <summary>
		/// Checks run from cheapest to costliest: provider visibility, a null value, the typed
		/// prefix, and last the geometry walk that forces Rect to be computed.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				if ( !this.provider.IsVisible )
					return false;

				if ( this.Value == null )
					return false;

				// Example: with "F" typed, a tip valued "FA" stays visible while one valued "H" is
				// hidden.
				if ( !this.Value.StartsWith( this.keyTipManager.CurrentKeyTipValue ) )
					return false;

				// If we still didn't return false, let's do the client rect check
				Control ctrl = this.provider.OwningControl;

				// Walks from the owning control through each parent found by Utilities.GetParent;
				// the tip is hidden as soon as its rectangle misses one of their client areas in
				// screen coordinates. If the owning control has no handle yet, the walk is skipped
				// and the tip counts as visible.
				if ( ctrl != null && ctrl.IsHandleCreated )
				{
					while ( ctrl != null )
					{
						Rectangle controlScreenRect = ctrl.RectangleToScreen( ctrl.ClientRectangle );

						if ( !controlScreenRect.IntersectsWith( this.Rect ) )
							return false;

						ctrl = Utilities.GetParent( ctrl );
					}
				}

				return true;
			}
		}

		#endregion IsVisible

		#region Provider

		public IKeyTipProvider Provider
		{
			get
			{
				return this.provider;
			}
		}

		#endregion Provider

		#region Rect

		/// <summary>
		/// Measurement and positioning are cached separately: size survives ResetCachedRect, while
		/// the rectangle is rebuilt from the provider's Location and Alignment.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				if ( this.rect.IsEmpty )
				{
					if ( this.size.IsEmpty )
					{
						AppearanceData appData = new AppearanceData();
						AppearancePropFlags flags = AppearancePropFlags.FontData;
					
						KeyTip.ResolveKeyTipAppearance( ref appData, ref flags, this.Provider.IsEnabled, this.ToolbarsManager );

						this.size = this.ToolbarsManager.MeasureString(
							ref appData,
							null,
							this.Value );

						// The width is at least that of "O", so a narrow value such as "I" still
						// yields a tip of usable width; then 2 pixels of padding go on each
						// dimension.
						this.size.Width = Math.Max( this.size.Width, this.ToolbarsManager.MeasureString( ref appData, null, "O" ).Width );

						this.size.Width += 2;
						this.size.Height += 2;
					}

					this.rect = KeyTip.GetRect( this.Provider.Location, this.size, this.Provider.Alignment );
				}

				return this.rect;
			}
		}

		#endregion Rect	
	
		#region Region

		public Region Region
		{
			get
			{
				if ( this.region == null )
				{
					// Uses the same Rounded1 style that KeyTipUIElement reports as its
					// BorderStyle, so the region follows the drawn border.
					this.region = DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1 );
				}

				return this.region;
			}
		}	
	
		#endregion Region

		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.keyTipManager.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager	
	
		#region UIElement

		public KeyTipUIElement UIElement
		{
			get
			{
				if ( this.uiElement == null )
				{
					// Created on first access and kept until Dispose; it is linked to a form later
					// through SetForm.
					this.uiElement = new KeyTipUIElement( this );
				}

				return this.uiElement;
			}
		}	
	
		#endregion UIElement

		#region Value

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
                // The comparison ignores case, so a value that differs only in case is not stored
                // again; otherwise the new value is upper-cased. Example: "fa" is stored as "FA",
                // and setting "Fa" afterwards changes nothing.
                if ( String.Compare( this.value, value, true, CultureInfo.CurrentCulture ) != 0 )
				    this.value = value.ToUpper( CultureInfo.CurrentCulture );
			}
		} 
		
		#endregion Value

		#endregion Properties
	}
}
