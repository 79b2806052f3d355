// Stand-in for the absent part of the controls library: drawing of status-bar parts with the system theme.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Draws status-bar parts with the system theme; the stand-in draws none.</summary>
	public class ThemedStatusBar
	{
		public enum StatusBarItem
		{
			Background,
			GripperPane,
		}

		/// <summary>Draws the part; returns false (no theme is drawn, so the element draws itself plainly).</summary>
		public bool DrawStatusBarItem(StatusBarItem item, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
		{
			return false;
		}
	}
}
