// Stand-in for the absent part of the controls library: a button element that shows an image and a text.
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win
{
	/// <summary>A button element that shows an image and a text, pushing or toggling (drawing is plain).</summary>
	public class ImageAndTextButtonUIElement : ButtonUIElementBase
	{
		public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType) : base(parent)
		{
			this.ButtonType = buttonType;
		}

		private ImageAndTextUIElementEx imageAndTextElement;

		/// <summary>The button's text.</summary>
		public string Text { get; set; }

		/// <summary>The button's image (an Image or an index into the image list).</summary>
		public object Image { get; set; }

		/// <summary>The room left around the image.</summary>
		public Size ImagePadding { get; set; }

		/// <summary>Whether the image is scaled to <see cref="ScaledImageSize"/>.</summary>
		public ScaleImage ScaleImage { get; set; }

		public Size ScaledImageSize { get; set; }

		/// <summary>Whether the image is drawn with a shadow (plain: it is not).</summary>
		public bool ShadowImage { get; set; }

		/// <summary>Whether room is kept for an image shadow.</summary>
		public bool ReserveShadowSpace { get; set; }

		/// <summary>Whether the text may wrap.</summary>
		public bool MultiLine { get; set; }

		/// <summary>The look of the button set by its owner.</summary>
		public UIElementButtonStyle Style { get; set; }

		/// <summary>Where the text stands to the image, when <see cref="UseTextPlacement"/> is set.</summary>
		public TextPlacement TextPlacement { get; set; }

		public bool UseTextPlacement { get; set; }

		/// <summary>Whether the content is laid out for a vertical toolbar.</summary>
		public bool Vertical { get; set; }

		public HotkeyPrefix HotkeyPrefix { get; set; }

		/// <summary>The child element that shows the image and the text.</summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElementEx(this);
				return this.imageAndTextElement;
			}
		}

		/// <summary>Whether the image is drawn with a shadow when hot-tracked (no: the stand-in draws images plainly).</summary>
		protected virtual bool IsShadowImageSupported
		{
			get { return false; }
		}
	}
}
