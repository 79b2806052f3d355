// Stand-in for the absent part of the controls library: a button element that shows an image and a text.
namespace Infragistics.Win
{
	/// <summary>A button element that shows an image and a text, pushing or toggling (drawing is plain).</summary>
	public class ImageAndTextButtonUIElement : ButtonUIElementBase
	{
		public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType) : base(parent)
		{
			this.ButtonType = buttonType;
		}

		/// <summary>Whether the image is drawn with a shadow when hot-tracked (no: the stand-in draws images plainly).</summary>
		protected virtual bool IsShadowImageSupported
		{
			get { return false; }
		}
	}
}
