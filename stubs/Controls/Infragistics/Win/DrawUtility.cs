// Stand-in for the absent part of the controls library: drawing and alignment helpers.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIElementDrawing.UIElementBorderStyles;

namespace Infragistics.Win
{
	/// <summary>Drawing and alignment helpers (drawing is plain: solid colours).</summary>
	public static partial class DrawUtility
	{
		/// <summary>Moves <paramref name="rect"/> horizontally inside <paramref name="area"/> by the alignment (Default: left).</summary>
		/// <summary>Whether text is drawn with GDI+ rather than GDI (yes: the stand-in measures and draws with GDI+).</summary>
		public static bool UseGDIPlusTextRendering
		{
			get { return true; }
		}

		/// <summary>A graphics object to measure with for the control (release it with <see cref="ReleaseCachedGraphics"/>).</summary>
		public static Graphics GetCachedGraphics(Control control)
		{
			return control != null && control.IsHandleCreated ? control.CreateGraphics() : Graphics.FromImage(new Bitmap(1, 1));
		}

		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (graphics != null)
				graphics.Dispose();
		}

		/// <summary>A new image of the size with the source rectangle of the image drawn scaled into it.</summary>
		public static Image CreateScaledImage(Image image, Size size, Rectangle sourceRect)
		{
			Bitmap scaled = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(scaled))
				g.DrawImage(image, new Rectangle(Point.Empty, size), sourceRect, GraphicsUnit.Pixel);
			return scaled;
		}

		/// <summary>A new, greyed copy of the image (the caller disposes it; the transparent colour and attributes are not applied).</summary>
		public static Image CreateDisabledImage(Image image, Color transparentColor, System.Drawing.Imaging.ImageAttributes attributes)
		{
			return ToolStripRenderer.CreateDisabledImage(image);
		}

		/// <summary>Starts a run of measurements that may share a graphics object (the stand-in makes one per call).</summary>
		public static void BeginGraphicsCaching()
		{
		}

		public static void EndGraphicsCaching()
		{
		}

		/// <summary>The size of the text in the font.</summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font)
		{
			return graphics.MeasureString(text ?? string.Empty, font);
		}

		/// <summary>The size of the text in the font, wrapped to the width.</summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width)
		{
			return graphics.MeasureString(text ?? string.Empty, font, width);
		}

		/// <summary>The size of the text in the font.</summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text ?? string.Empty, font);
		}

		/// <summary>The size of the text in the font, wrapped to the width.</summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text ?? string.Empty, font, width);
		}

		/// <summary>The colour mixed from two colours by their weights.</summary>
		public static Color CombineRgbColors(Color color1, decimal weight1, Color color2, decimal weight2)
		{
			decimal total = weight1 + weight2;
			if (total == 0)
				return color1;
			Func<int, int, int> mix = (a, b) => (int)Math.Round((a * weight1 + b * weight2) / total);
			return Color.FromArgb(mix(color1.A, color2.A), mix(color1.R, color2.R), mix(color1.G, color2.G), mix(color1.B, color2.B));
		}

		/// <summary>A much lighter shade of the colour.</summary>
		public static Color LightLight(Color color)
		{
			return ControlPaint.LightLight(color);
		}

		/// <summary>Whether the border style has rounded corners.</summary>
		public static bool IsRoundedBorderStyle(UIElementBorderStyle borderStyle)
		{
			switch (borderStyle)
			{
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded2:
				case UIElementBorderStyle.Rounded3:
				case UIElementBorderStyle.Rounded4:
					return true;
				default:
					return false;
			}
		}

		/// <summary>The region of the rectangle (the stand-in draws corners square).</summary>
		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle borderStyle)
		{
			return CreateBorderRegion(rect, borderStyle, Corners.None);
		}

		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle borderStyle, Corners roundedCorners)
		{
			return new Region(rect);
		}

		/// <summary>The widths of the border style's borders on all sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle)
		{
			return CalculateBorderWidths(borderStyle, Border3DSide.All);
		}

		/// <summary>The widths of the border style's borders on the given sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			int width = BorderWidths.GetWidth(borderStyle);
			return new UIElementBorderWidths(
				(sides & Border3DSide.Left) != 0 ? width : 0,
				(sides & Border3DSide.Top) != 0 ? width : 0,
				(sides & Border3DSide.Right) != 0 ? width : 0,
				(sides & Border3DSide.Bottom) != 0 ? width : 0);
		}

		/// <summary>The widths of a button's borders in the style (one pixel a side; none for no border).</summary>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState)
		{
			return CalculateButtonBorderWidths(buttonStyle, buttonState, Border3DSide.All, null, true);
		}

		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, UIElement element, bool includeFocusRect)
		{
			return CalculateBorderWidths(buttonStyle == UIElementButtonStyle.Borderless ? UIElementBorderStyle.None : UIElementBorderStyle.Solid, sides);
		}

		/// <summary>The options the component's text is drawn and measured with (the defaults).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags(System.ComponentModel.IComponent component)
		{
			return GdiDrawStringFlags.None;
		}

		public static void AdjustHAlign(HAlign align, ref Rectangle rect, Rectangle area)
		{
			switch (align)
			{
				case HAlign.Center:
					rect.X = area.X + (area.Width - rect.Width) / 2;
					break;
				case HAlign.Right:
					rect.X = area.Right - rect.Width;
					break;
				default:
					rect.X = area.X;
					break;
			}
		}

		/// <summary>Moves <paramref name="rect"/> vertically inside <paramref name="area"/> by the alignment (Default: top).</summary>
		public static void AdjustVAlign(VAlign align, ref Rectangle rect, Rectangle area)
		{
			switch (align)
			{
				case VAlign.Middle:
					rect.Y = area.Y + (area.Height - rect.Height) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = area.Bottom - rect.Height;
					break;
				default:
					rect.Y = area.Y;
					break;
			}
		}

		/// <summary>The options the element's text is drawn and measured with (the defaults).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags(UIElement element)
		{
			return GdiDrawStringFlags.None;
		}

		/// <summary>Fills the rectangle with the back colour, for a control (the gradient, hatch and alpha blending are not drawn).</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode)
		{
			DrawBackColor(null, graphics, ref appearance, rect, invalidRect, enabled);
		}

		/// <summary>Draws the background image into the element's rectangle (stretched; the origin and clip are not applied).</summary>
		public static void DrawImageBackground(Graphics graphics, ref AppearanceData appearance, AlphaBlendMode alphaBlendMode, Rectangle invalidRect, UIElement element, Region clipRegion)
		{
			Image image = appearance.GetImageBackground(element == null || element.Enabled);
			if (graphics == null || image == null || element == null)
				return;
			graphics.DrawImage(image, element.Rect);
		}

		/// <summary>Fills the rectangle with the back colour (the gradient and hatch are not drawn).</summary>
		public static void DrawBackColor(UIElement element, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
			Color color = appearance.GetBackColor(enabled);
			if (graphics == null || color.IsEmpty)
				return;
			using (Brush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, Rectangle.Intersect(rect, invalidRect));
		}
	}
}
