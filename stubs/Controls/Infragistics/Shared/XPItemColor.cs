// Stand-in for the absent part of the controls library: the highlight and menu colors of its XP look (plain system colors here).
using System;
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>The colors of the XP look; plain system colors stand in for the drawn ones.</summary>
	internal static class XPItemColor
	{
		public static Color HighlightMouseOver { get { return SystemColors.GradientInactiveCaption; } }

		public static Color HighlightMouseDown { get { return SystemColors.GradientActiveCaption; } }

		public static Color HighlightStateToolPressed { get { return SystemColors.GradientActiveCaption; } }

		public static Color HighlightBorder { get { return SystemColors.Highlight; } }

		public static Color ToolBar { get { return SystemColors.Control; } }

		public static Color MenuIconArea { get { return SystemColors.Control; } }

		public static Color MenuDroppedBackColor { get { return SystemColors.Menu; } }

		public static Color MenuDroppedBorder { get { return SystemColors.ControlDark; } }

		/// <summary>The color of a hue (0-360), saturation (0-1) and lightness (0-1).</summary>
		public static Color ColorFromHLS(float hue, float saturation, float lightness)
		{
			float chroma = (1f - Math.Abs(2f * lightness - 1f)) * saturation;
			float h = (hue % 360f) / 60f;
			float x = chroma * (1f - Math.Abs(h % 2f - 1f));
			float r = 0f, g = 0f, b = 0f;
			if (h < 1f) { r = chroma; g = x; }
			else if (h < 2f) { r = x; g = chroma; }
			else if (h < 3f) { g = chroma; b = x; }
			else if (h < 4f) { g = x; b = chroma; }
			else if (h < 5f) { r = x; b = chroma; }
			else { r = chroma; b = x; }
			float m = lightness - chroma / 2f;
			return Color.FromArgb(ToByte(r + m), ToByte(g + m), ToByte(b + m));
		}

		private static int ToByte(float value)
		{
			return Math.Max(0, Math.Min(255, (int)Math.Round(value * 255f)));
		}
	}
}
