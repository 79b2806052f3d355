// Stand-in for the absent part of the controls library: an element that acts as a push button.
namespace Infragistics.Win
{
	/// <summary>An element that acts as a push button (see <see cref="ButtonUIElementBase"/>).</summary>
	public class ButtonUIElement : ButtonUIElementBase
	{
		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
