// Stand-in for the absent part of the controls library: an element that shows an image and a text, placed and aligned.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>An element that shows an image and a text, placed and aligned (drawing is plain).</summary>
	public class ImageAndTextUIElementEx : UIElement
	{
		private ImageUIElement imageElement;
		private TextUIElement textElement;

		public ImageAndTextUIElementEx(UIElement parent) : base(parent)
		{
		}

		public string Text { get; set; }

		public object Image { get; set; }

		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		public HAlign ImageHAlign { get; set; }

		public VAlign ImageVAlign { get; set; }

		/// <summary>Whether the element is laid out vertically.</summary>
		public bool Vertical { get; set; }

		/// <summary>Whether the alignments are turned with the element when it is vertical.</summary>
		public bool TranslateAlignments { get; set; }

		/// <summary>Where the text goes relative to the image.</summary>
		public TextPlacement TextPlacement { get; set; }

		/// <summary>The element that shows the image (made on first use).</summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, this.Image);
				return this.imageElement;
			}
		}

		/// <summary>Whether <see cref="TextPlacement"/> places the text (else the alignments do).</summary>
		public bool UseTextPlacement { get; set; }

		/// <summary>The room left inside the element around its content.</summary>
		public Size Padding { get; set; }

		/// <summary>Whether the image is scaled to <see cref="ScaledImageSize"/>.</summary>
		public ScaleImage ScaleImage { get; set; }

		public Size ScaledImageSize { get; set; }

		/// <summary>Whether the element fills its back colour (set by derived elements).</summary>
		protected bool DrawsBackColor { get; set; }

		/// <summary>Whether the element draws its appearance's background image (set by derived elements).</summary>
		protected bool DrawsImageBackground { get; set; }

		/// <summary>The element that shows the text (made on first use).</summary>
		public TextUIElement TextElement
		{
			get
			{
				if (this.textElement == null)
					this.textElement = new TextUIElement(this, this.Text);
				return this.textElement;
			}
		}

		/// <summary>Whether a change of the element repaints it at once (yes).</summary>
		protected virtual bool AutoInvalidate
		{
			get { return true; }
		}
	}
}
