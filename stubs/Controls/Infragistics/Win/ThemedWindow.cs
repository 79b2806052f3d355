// Stand-in for the absent part of the controls library: drawing of window-frame parts with the system theme.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Draws window-frame parts with the system theme; the stand-in draws none.</summary>
	public class ThemedWindow
	{
		/// <summary>The caption buttons of a window.</summary>
		public enum SystemButtonType
		{
			Close,
			Minimize,
			Maximize,
			Restore,
			Help,
		}

		public enum FramePart
		{
			Left,
			Right,
			Bottom,
		}

		/// <summary>Draws a caption button; returns false (no theme is drawn, so the element draws itself plainly).</summary>
		public bool DrawButton(SystemButtonType buttonType, UIElementButtonState buttonState, bool pressed, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, bool active)
		{
			return false;
		}

		/// <summary>The theme's colour (the stand-in has no theme: the system colour of the same name).</summary>
		public Color GetThemeSystemColor(SystemColor color)
		{
			return color == SystemColor.ActiveCaptionText ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
		}

		/// <summary>Draws the frame part; returns false (no theme is drawn).</summary>
		public bool DrawWindowFrame(bool toolWindow, FramePart part, bool active, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
		{
			return false;
		}
	}
}
