// Stand-in for the absent part of the controls library: the element of the ribbon's caption area.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of the ribbon's caption area; laid out plainly.</summary>
	public class RibbonCaptionAreaUIElement : UIElement
	{
		internal RibbonCaptionAreaUIElement(RibbonAreaUIElement parent)
			: base(parent)
		{
		}

		/// <summary>The caption area with the captions of the contextual tab groups, as last laid out.</summary>
		internal System.Drawing.Rectangle captionAreaRectIncludingContextualTabGroups;
	}
}
