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
		public bool Scaled { get; set; }

		/// <summary>The colour maps applied to the image when it is drawn.</summary>
		public ColorMap[] ColorMaps { get; set; }
	}
}
