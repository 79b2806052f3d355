// Stand-in for the absent part of the controls library: the line drawn between the tabs and the tab page.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The line drawn between the tabs and the tab page (drawing is plain).</summary>
	public class TabLineUIElement : UIElement
	{
		private TabManager tabManager;

		public TabLineUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
			this.tabManager = tabManager;
		}

		/// <summary>Points the element at the tab manager again when it is reused.</summary>
		public void Reset(TabManager tabManager)
		{
			this.tabManager = tabManager;
		}
	}
}
