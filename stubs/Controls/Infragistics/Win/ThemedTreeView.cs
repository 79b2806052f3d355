// Stand-in for the absent part of the controls library: drawing of tree-view parts with the system theme.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Draws tree-view parts with the system theme; the stand-in draws none.</summary>
	public class ThemedTreeView
	{
		/// <summary>Draws the background; returns false (no theme is drawn, so the element draws itself plainly).</summary>
		public bool DrawBackground(bool enabled, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
		{
			return false;
		}
	}
}
