// Stand-in for the absent part of the controls library: the line drawn between the tabs and the tab page.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The line drawn between the tabs and the tab page (drawing is plain).</summary>
	public class TabLineUIElement : UIElement
	{
		public TabLineUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
		}

		/// <summary>Readies the element for reuse (the plain element keeps nothing of the tab manager).</summary>
		public void Reset(TabManager tabManager)
		{
		}
	}
}
