// Stand-in for the absent part of the controls library: the button that drops down a gallery from its preview.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The button that drops down a gallery from its preview; laid out plainly.</summary>
	public class GalleryPreviewDropDownButtonUIElement : UIElement
	{
		internal GalleryPreviewDropDownButtonUIElement(GalleryPreviewButtonAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
