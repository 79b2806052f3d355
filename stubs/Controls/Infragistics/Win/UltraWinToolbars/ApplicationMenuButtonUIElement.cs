// Stand-in for the absent part of the controls library: the ribbon's round file menu button.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The ribbon's round file menu button; laid out plainly.</summary>
	public class ApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase
	{
		internal ApplicationMenuButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>Draws the button into another element's drawing (the menu's copy of the button).</summary>
		internal void DrawElement(ref UIElementDrawParams drawParams)
		{
			this.Draw(drawParams.Graphics, drawParams.InvalidRect);
		}
	}
}
