// Stand-in for the absent part of the controls library: the element of a ribbon group on its tab page.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a ribbon group on its tab page; laid out plainly.</summary>
	public class RibbonGroupUIElement : UIElement
	{
		internal RibbonGroupUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The group the element shows: its context.</summary>
		internal RibbonGroup Group
		{
			get { return this.GetContext(typeof(RibbonGroup)) as RibbonGroup; }
		}
	}
}
