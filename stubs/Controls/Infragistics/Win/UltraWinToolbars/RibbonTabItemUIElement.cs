// Stand-in for the absent part of the controls library: the element of a ribbon tab's header.
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a ribbon tab's header; laid out plainly.</summary>
	public class RibbonTabItemUIElement : TabItemUIElement
	{
		internal RibbonTabItemUIElement(UIElement parent, ITabItem tabItem)
			: base(parent, tabItem)
		{
		}
	}
}
