// Stand-in for the absent part of the controls library: the button that scrolls a gallery preview up.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The button that scrolls a gallery preview up; laid out plainly.</summary>
	public class GalleryPreviewScrollUpButtonUIElement : UIElement
	{
		internal GalleryPreviewScrollUpButtonUIElement(GalleryPreviewButtonAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
