// Stand-in for the absent part of the controls library: the element of one tab item.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The element of one tab item; the item is its context (drawing is plain).</summary>
	public class TabItemUIElement : UIElement
	{
		public TabItemUIElement(UIElement parent, ITabItem tabItem) : base(parent)
		{
			this.PrimaryContext = tabItem;
		}

		/// <summary>The tab item the element shows.</summary>
		public ITabItem TabItem
		{
			get { return this.PrimaryContext as ITabItem; }
		}
	}
}
