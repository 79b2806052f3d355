// Stand-in for the absent part of the controls library: the element that holds the rows of a tab manager's tabs.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The element that holds the rows of a tab manager's tabs (drawing is plain).</summary>
	public class TabGroupUIElement : UIElement
	{
		private readonly TabManager tabManager;

		public TabGroupUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
			this.tabManager = tabManager;
		}

		/// <summary>The tab manager whose tabs the element shows.</summary>
		public TabManager TabManager
		{
			get { return this.tabManager; }
		}

		/// <summary>Makes the element of one row of tabs.</summary>
		protected virtual TabRowUIElement CreateTabRowUIElement()
		{
			return new TabRowUIElement(this);
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			TabRowUIElement row = this.CreateTabRowUIElement();
			row.Rect = this.RectInsideBorders;
			this.ChildElements.Add(row);
		}
	}
}
