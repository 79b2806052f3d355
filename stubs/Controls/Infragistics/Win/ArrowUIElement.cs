// Stand-in for the absent part of the controls library: an element that shows an arrow glyph.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that shows an arrow of a direction and size. The stand-in draws plainly: its
	/// image is a blank placeholder of the arrow's size, so that the callers lay it out.
	/// </summary>
	public class ArrowUIElement : ImageUIElementBase
	{
		/// <summary>The direction the arrow points in.</summary>
		public enum ArrowOrientation
		{
			Up,
			Down,
			Left,
			Right,
		}

		/// <summary>The size of the arrow.</summary>
		public enum ArrowSize
		{
			Small,
			Medium,
			ExtraLarge,
		}

		private static readonly Dictionary<KeyValuePair<ArrowOrientation, ArrowSize>, Image> images = new Dictionary<KeyValuePair<ArrowOrientation, ArrowSize>, Image>();

		private ArrowOrientation orientation;
		private ArrowSize size;

		/// <summary>Makes the arrow element of the component that shows it.</summary>
		public ArrowUIElement(UIElement parent, UltraComponentControlManagerBase owner, ArrowOrientation orientation, ArrowSize size) : base(parent)
		{
			this.Initialize(orientation, size);
		}

		/// <summary>Sets the direction and size (when the element is reused).</summary>
		public void Initialize(ArrowOrientation orientation, ArrowSize size)
		{
			this.orientation = orientation;
			this.size = size;
		}

		/// <summary>The arrow's image: a blank placeholder, wider than high for up and down arrows.</summary>
		public Image Image
		{
			get
			{
				KeyValuePair<ArrowOrientation, ArrowSize> key = new KeyValuePair<ArrowOrientation, ArrowSize>(this.orientation, this.size);
				lock (images)
				{
					Image image;
					if (!images.TryGetValue(key, out image))
					{
						int length = this.size == ArrowSize.Small ? 5 : this.size == ArrowSize.Medium ? 7 : 9;
						int depth = (length + 1) / 2;
						bool vertical = this.orientation == ArrowOrientation.Up || this.orientation == ArrowOrientation.Down;
						image = vertical ? new Bitmap(length, depth) : new Bitmap(depth, length);
						images.Add(key, image);
					}
					return image;
				}
			}
		}
	}
}
