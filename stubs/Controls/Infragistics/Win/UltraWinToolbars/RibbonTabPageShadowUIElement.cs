// Stand-in for the absent part of the controls library: the shadow under a ribbon tab page.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The shadow under a ribbon tab page; laid out plainly.</summary>
	public class RibbonTabPageShadowUIElement : UIElement
	{
		internal RibbonTabPageShadowUIElement(RibbonTabAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
