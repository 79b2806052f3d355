// Stand-in for the absent part of the controls library: the element of a ribbon tab's header.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a ribbon tab's header; laid out plainly.</summary>
	public class RibbonTabItemUIElement : UIElement
	{
		internal RibbonTabItemUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The tab whose header the element shows: its context.</summary>
		internal Infragistics.Win.UltraWinTabs.ITabItem TabItem
		{
			get { return this.GetContext(typeof(RibbonTab)) as RibbonTab; }
		}
	}
}
