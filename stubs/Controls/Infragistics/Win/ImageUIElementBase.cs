// Stand-in for the absent part of the controls library: the base of the elements that show an image.
namespace Infragistics.Win
{
	/// <summary>The base of the elements that show an image (image, arrow).</summary>
	public abstract class ImageUIElementBase : UIElement
	{
		protected ImageUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}
