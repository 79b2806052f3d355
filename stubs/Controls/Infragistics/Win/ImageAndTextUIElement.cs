// Stand-in for the absent part of the controls library: an element that shows an image and a text.
namespace Infragistics.Win
{
	/// <summary>An element that shows an image and the text of its provider (drawing is plain).</summary>
	public class ImageAndTextUIElement : UIElement
	{
		private IUIElementImageAndTextProvider provider;
		private ImageUIElement imageElement;

		public ImageAndTextUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(parent)
		{
			this.provider = provider;
		}

		/// <summary>Sets the provider again when the element is reused.</summary>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			this.provider = provider;
		}

		/// <summary>The provider's text ("" when none).</summary>
		public string Text
		{
			get { return this.provider == null || this.provider.Text == null ? string.Empty : this.provider.Text; }
		}

		/// <summary>The element that shows the image (made on first use).</summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, null);
				return this.imageElement;
			}
		}
	}
}
