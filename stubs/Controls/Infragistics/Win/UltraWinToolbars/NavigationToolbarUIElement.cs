// Stand-in for the absent part of the controls library: the element of the navigation toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of the navigation toolbar; laid out plainly.</summary>
	public class NavigationToolbarUIElement : UIElement
	{
		internal NavigationToolbarUIElement(UIElement parent)
			: base(parent)
		{
		}
	}
}
