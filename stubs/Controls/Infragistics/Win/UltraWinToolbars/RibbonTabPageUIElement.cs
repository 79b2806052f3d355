// Stand-in for the absent part of the controls library: the element of the selected ribbon tab's page.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of the selected ribbon tab's page; laid out plainly.</summary>
	public class RibbonTabPageUIElement : UIElement
	{
		internal RibbonTabPageUIElement(RibbonTabAreaUIElement parent)
			: base(parent)
		{
		}

		private RibbonTab tab;

		/// <summary>Shows the page of the given tab.</summary>
		internal void Initialize(RibbonTab tab)
		{
			if (tab == this.tab)
				return;

			this.tab = tab;
			this.DirtyChildElements();
		}

		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if (this.tab != null && type != null && type.IsInstanceOfType(this.tab))
				return this.tab;

			return base.GetContext(type, checkParentElementContexts);
		}
	}
}
