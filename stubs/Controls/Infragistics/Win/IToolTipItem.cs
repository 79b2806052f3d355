// Stand-in for the absent part of the controls library: an object that supplies the tool tip of a UI element.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>An object that supplies the tool tip of a UI element.</summary>
	public interface IToolTipItem
	{
		/// <summary>Fills in and returns the tool tip shown for the element at the mouse position.</summary>
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo);
	}
}
