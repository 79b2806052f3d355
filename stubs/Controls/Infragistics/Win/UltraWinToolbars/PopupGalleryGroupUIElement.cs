// Stand-in for the absent part of the controls library: the element of one group in a dropped-down gallery.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of one group in a dropped-down gallery; laid out plainly.</summary>
	public class PopupGalleryGroupUIElement : UIElement
	{
		internal PopupGalleryGroupUIElement(UIElement parent)
			: base(parent)
		{
		}
	}
}
