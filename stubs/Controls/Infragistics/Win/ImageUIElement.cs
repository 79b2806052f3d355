// Stand-in for the absent part of the controls library: an element that shows an image.
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>An element that shows an image (drawing is plain).</summary>
	public class ImageUIElement : UIElement
	{
		private object image;

		public ImageUIElement(UIElement parent, object image) : base(parent)
		{
			this.image = image;
		}

		public object Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		/// <summary>Whether the image is drawn at the element's size.</summary>
		/// <summary>Whether the image is centred in the element (kept; the stand-in draws plainly).</summary>
		public bool CenterImage { get; set; }

		public bool Scaled { get; set; }

		/// <summary>Whether the image is drawn with a shadow (drawing is plain: no shadow).</summary>
		public bool Shadowed { get; set; }

		/// <summary>Whether room for a shadow is kept around the image.</summary>
		public bool ReserveShadowSpace { get; set; }

		/// <summary>The rectangle the image is drawn in (the element's rectangle inside its borders).</summary>
		public System.Drawing.Rectangle ImageRect
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>The colour maps applied to the image when it is drawn.</summary>
		public ColorMap[] ColorMaps { get; set; }
	}
}
