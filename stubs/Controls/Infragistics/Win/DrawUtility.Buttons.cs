// Stand-in for the absent part of the controls library: DrawUtility's button borders and glows of the Office and Vista looks (plain: nothing is drawn).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class DrawUtility
	{
		/// <summary>Draws a glow from the edge of the rectangle (plain: nothing).</summary>
		public static void DrawGlowGradient(Rectangle rect, GlowOrientation orientation, Graphics graphics, Color glowColor, Color outerColor, int glowPercent, int startPercent, int endPercent)
		{
		}

		/// <summary>Draws the borders of an Office 2007 ribbon button in its state (plain: nothing).</summary>
		public static void DrawOffice2007RibbonButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled, Corners roundedCorners)
		{
		}

		/// <summary>Draws the borders of an Office 2007 ribbon button in the colours (plain: nothing).</summary>
		public static void DrawOffice2007RibbonButtonBorders(ref UIElementDrawParams drawParams, Corners roundedCorners, Color borderColor, Color borderColor2, Color innerBorderColor)
		{
		}

		/// <summary>Draws the borders of an Office 2010 button in its state (plain: nothing).</summary>
		public static void DrawOffice2010ButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled, Corners roundedCorners)
		{
		}

		/// <summary>Draws the borders of a scenic ribbon button in its state (plain: nothing).</summary>
		public static void DrawScenicRibbonButtonBorders(ref UIElementDrawParams drawParams, UIElementButtonState buttonState, Corners roundedCorners)
		{
		}

		/// <summary>Draws the borders of a Windows Vista toolbar button (plain: nothing).</summary>
		public static void DrawWindowsVistaToolbarButtonBorders(ref UIElementDrawParams drawParams, Corners roundedCorners)
		{
		}

		/// <summary>Draws the sheen of a Windows Vista toolbar button (plain: nothing).</summary>
		public static void DrawWindowsVistaToolbarButtonOverlay(ref UIElementDrawParams drawParams, bool enabled, bool isMouseDown, bool isDropDownButton, bool isStateButtonDown, bool isMouseOver)
		{
		}

		/// <summary>Draws a one-pixel border with rounded corners (plain: nothing).</summary>
		public static void DrawRounded1Border(Graphics graphics, Border3DSide sides, Pen pen, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, bool drawInner)
		{
		}
	}
}
