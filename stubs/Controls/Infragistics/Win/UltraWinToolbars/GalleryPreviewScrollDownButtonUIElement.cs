// Stand-in for the absent part of the controls library: the button that scrolls a gallery preview down.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The button that scrolls a gallery preview down; laid out plainly.</summary>
	public class GalleryPreviewScrollDownButtonUIElement : UIElement
	{
		internal GalleryPreviewScrollDownButtonUIElement(GalleryPreviewButtonAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
