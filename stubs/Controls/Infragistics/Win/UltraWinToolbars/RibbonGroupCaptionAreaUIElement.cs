// Stand-in for the absent part of the controls library: the caption area of a ribbon group.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The caption area of a ribbon group; laid out plainly.</summary>
	public class RibbonGroupCaptionAreaUIElement : UIElement
	{
		internal RibbonGroupCaptionAreaUIElement(UIElement parent)
			: base(parent)
		{
		}
	}
}
