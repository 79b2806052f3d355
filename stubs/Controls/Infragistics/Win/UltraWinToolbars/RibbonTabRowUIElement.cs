// Stand-in for the absent part of the controls library: the row of ribbon tab headers.
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The row of ribbon tab headers; laid out plainly.</summary>
	public class RibbonTabRowUIElement : TabRowUIElement
	{
		internal RibbonTabRowUIElement(RibbonTabItemAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
