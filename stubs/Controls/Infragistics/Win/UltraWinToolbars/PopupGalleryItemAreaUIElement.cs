// Stand-in for the absent part of the controls library: the area of the items in a dropped-down gallery.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The area of the items in a dropped-down gallery; laid out plainly.</summary>
	public class PopupGalleryItemAreaUIElement : UIElement
	{
		internal PopupGalleryItemAreaUIElement(UIElement parent)
			: base(parent)
		{
		}
	}
}
