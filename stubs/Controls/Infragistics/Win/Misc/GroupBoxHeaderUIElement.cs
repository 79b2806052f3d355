// Stand-in for the absent part of the controls library: the element of a group box's caption.
namespace Infragistics.Win.Misc
{
	/// <summary>The element of a group box's caption (drawing is plain).</summary>
	public class GroupBoxHeaderUIElement : UIElement
	{
		public GroupBoxHeaderUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
