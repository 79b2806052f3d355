// Stand-in for the absent part of the controls library: what an element draws with.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The graphics, resolved appearance and invalid area an element draws with. Drawing through
	/// the stand-in is plain: solid fills only.
	/// </summary>
	public struct UIElementDrawParams
	{
		/// <summary>The resolved appearance of the element being drawn.</summary>
		public AppearanceData AppearanceData;

		private Graphics graphics;
		private Rectangle invalidRect;
		private UIElement element;

		public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect, AppearanceData appearanceData)
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.AppearanceData = appearanceData;
		}

		/// <summary>The check box and option button glyphs of the Office 2007 and scenic ribbon view styles (none: plain glyphs are drawn).</summary>
		public static GlyphInfoBase Office2007CheckBoxGlyphInfo
		{
			get { return null; }
		}

		public static GlyphInfoBase Office2007RadioButtonGlyphInfo
		{
			get { return null; }
		}

		public static GlyphInfoBase ScenicRibbonCheckBoxGlyphInfo
		{
			get { return null; }
		}

		public static GlyphInfoBase ScenicRibbonRadioButtonGlyphInfo
		{
			get { return null; }
		}

		/// <summary>The size of a glyph (13 x 13 pixels, the size of a standard check box).</summary>
		public static Size GetGlyphSize(GlyphType glyphType, Graphics graphics, GlyphInfoBase glyphInfo, UIElement element)
		{
			return new Size(13, 13);
		}

		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		public Rectangle InvalidRect
		{
			get { return this.invalidRect; }
		}

		public UIElement Element
		{
			get { return this.element; }
		}

		/// <summary>The main element of the control the element is drawn in (null when there is no element).</summary>
		public ControlUIElementBase ControlElement
		{
			get { return this.element == null ? null : this.element.ControlElement; }
		}

		/// <summary>Fills the rectangle with the resolved back colour of the element.</summary>
		public void DrawBackColor(Rectangle rect)
		{
			this.DrawBackColor(ref this.AppearanceData, rect, this.invalidRect, this.element == null || this.element.Enabled, null);
		}

		/// <summary>Fills the rectangle with the back colour of the appearance.</summary>
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
			this.DrawBackColor(ref appearance, rect, invalidRect, enabled, null);
		}

		/// <summary>How the element is alpha blended (the stand-in never blends).</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return AlphaBlendMode.Disabled; }
		}

		/// <summary>The colour as drawn (the stand-in applies no alpha blending).</summary>
		public Color GetAlphaBlendColor(Color color)
		{
			return color;
		}

		/// <summary>A cached pen of the kind and colour (the caller must not dispose it).</summary>
		public Pen GetPen(DrawCache.PenType penType, Color color)
		{
			return DrawCache.GetPen(penType, color);
		}

		public Brush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		/// <summary>Fills the rectangle with the back colour (the blend is not applied).</summary>
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend)
		{
			if (this.graphics == null || !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				return;
			Color color = appearance.GetBackColor(enabled);
			if (color.IsEmpty || color == Color.Transparent)
				return;
			using (Brush brush = new SolidBrush(color))
				this.graphics.FillRectangle(brush, Rectangle.Intersect(rect, invalidRect));
		}

		/// <summary>The opacity (0-255) of the drawing pass (opaque: the stand-in draws in one pass).</summary>
		public int DrawPhaseAlphaLevel
		{
			get { return 255; }
		}

		/// <summary>Draws the image into the rectangle (scaled to it, or at its own size at the rectangle's corner).</summary>
		public void DrawImage(Image image, Rectangle rect, bool scaled, ImageAttributes attributes)
		{
			if (this.graphics == null || image == null)
				return;
			Rectangle target = scaled ? rect : new Rectangle(rect.Location, image.Size);
			if (attributes == null)
				this.graphics.DrawImage(image, target);
			else
				this.graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
		}

		/// <summary>Draws the element's borders (plainly: a one-pixel frame in the border colour, when the element has a border style).</summary>
		public void DrawBorders()
		{
			if (this.graphics == null || this.element == null || this.element.BorderStyle == UIElementBorderStyle.None)
				return;
			Color color = this.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ? this.AppearanceData.BorderColor : SystemColors.ControlDark;
			Rectangle rect = this.element.Rect;
			using (Pen pen = new Pen(color))
				this.graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		/// <summary>Draws the element's borders in the style on the sides (plainly: a one-pixel frame).</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			if (this.element != null)
				this.DrawBorders(borderStyle, sides, Corners.None, this.AppearanceData.BorderColor, this.AppearanceData.BorderColor3DBase, this.element.Rect, this.invalidRect);
		}

		/// <summary>Draws borders in the style and colour around the rectangle (plainly: a one-pixel frame, no rounded corners).</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle invalidRect)
		{
			if (this.graphics == null || borderStyle == UIElementBorderStyle.None || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (Pen pen = new Pen(borderColor.IsEmpty ? SystemColors.ControlDark : borderColor))
				this.graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		/// <summary>Draws borders with the pens (outer top-left, outer bottom-right, inner top-left, inner bottom-right) around the rectangle (plainly: a one-pixel frame with the first pen).</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Corners roundedCorners, Pen topLeftPen, Pen bottomRightPen, Pen innerTopLeftPen, Pen innerBottomRightPen, Rectangle rect, Rectangle invalidRect)
		{
			if (this.graphics == null || borderStyle == UIElementBorderStyle.None || topLeftPen == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			this.graphics.DrawRectangle(topLeftPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		/// <summary>Draws the source part of the image into the destination rectangle.</summary>
		public void DrawImage(Image image, Rectangle destRect, Rectangle sourceRect, ImageAttributes attributes)
		{
			if (this.graphics == null || image == null)
				return;
			this.graphics.DrawImage(image, destRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, attributes);
		}

		/// <summary>Draws a focus rectangle.</summary>
		public void DrawFocusRectangle(Rectangle rect)
		{
			if (this.graphics != null)
				ControlPaint.DrawFocusRectangle(this.graphics, rect);
		}
	}
}
