// Stand-in for the absent part of the controls library: drawing and alignment helpers.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Drawing and alignment helpers (drawing is plain: solid colours).</summary>
	public static class DrawUtility
	{
		/// <summary>Moves <paramref name="rect"/> horizontally inside <paramref name="area"/> by the alignment (Default: left).</summary>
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
