// Stand-in for the absent part of the controls library: the colours of the Office 2003 look.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours of the Office 2003 look, read by the controls' appearance defaults. The
	/// stand-in gives plain system colours (no themed palette).
	/// </summary>
	public static class Office2003Colors
	{
		/// <summary>
		/// Each Dark and Light pair here gives ControlDark and ControlLight, so a gradient drawn
		/// from a pair runs between two fixed system shades, while the library's palette follows
		/// the Office 2003 look.
		/// </summary>
		public static Color HighlightMouseDownGradientDark { get { return SystemColors.ControlDark; } }
		public static Color HighlightMouseDownGradientLight { get { return SystemColors.ControlLight; } }
		public static Color HighlightNotPressedGradientDark { get { return SystemColors.ControlDark; } }
		public static Color HighlightNotPressedGradientLight { get { return SystemColors.ControlLight; } }
		public static Color OutlookNavPaneBorder { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneGroupHeaderGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneGroupHeaderGradientLight { get { return SystemColors.ControlLight; } }
		public static Color OutlookNavPaneHotOverflowButtonGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneHotOverflowButtonGradientLight { get { return SystemColors.ControlLight; } }
		public static Color OutlookNavPaneOverflowButtonBackcolor { get { return SystemColors.Control; } }
		public static Color OutlookNavPanePressedOverflowButtonGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPanePressedOverflowButtonGradientLight { get { return SystemColors.ControlLight; } }
		public static Color OutlookNavPaneSelectedOverflowButtonGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneSelectedOverflowButtonGradientLight { get { return SystemColors.ControlLight; } }
		public static Color OutlookNavPaneSplitterGradientDark { get { return SystemColors.ControlDark; } }
		public static Color OutlookNavPaneSplitterGradientLight { get { return SystemColors.ControlLight; } }
		public static Color PopupMenuBorder { get { return SystemColors.ControlDark; } }
	}
}
