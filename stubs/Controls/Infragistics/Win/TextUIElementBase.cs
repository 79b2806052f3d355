// Stand-in for the absent part of the controls library: the base of the elements that show a text.
namespace Infragistics.Win
{
	/// <summary>The base of the elements that show a text.</summary>
	public abstract class TextUIElementBase : UIElement
	{
		protected TextUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}
