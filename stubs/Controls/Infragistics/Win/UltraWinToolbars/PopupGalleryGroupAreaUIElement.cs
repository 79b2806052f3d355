// Stand-in for the absent part of the controls library: the area of the groups in a dropped-down gallery.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The area of the groups in a dropped-down gallery; laid out plainly.</summary>
	public class PopupGalleryGroupAreaUIElement : UIElement
	{
		internal PopupGalleryGroupAreaUIElement(UIElement parent)
			: base(parent)
		{
		}

		private int scrollPosition;

		/// <summary>Scrolls the groups by the given number of pixels; the plain area only keeps the position.</summary>
		internal void Scroll(int delta)
		{
			this.scrollPosition = System.Math.Max(0, this.scrollPosition + delta);
			this.DirtyChildElements();
		}
	}
}
