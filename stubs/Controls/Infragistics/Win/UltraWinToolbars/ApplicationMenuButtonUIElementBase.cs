// Stand-in for the absent part of the controls library: the base of the ribbon's file menu buttons.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The base of the ribbon's file menu buttons; laid out plainly.</summary>
	public class ApplicationMenuButtonUIElementBase : UIElement
	{
		internal ApplicationMenuButtonUIElementBase(UIElement parent)
			: base(parent)
		{
		}
	}
}
