// Stand-in for the absent part of the controls library: the area of the quick access toolbar below the ribbon.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The area of the quick access toolbar below the ribbon; laid out plainly.</summary>
	public class QatBottomAreaUIElement : UIElement
	{
		internal QatBottomAreaUIElement(RibbonAreaUIElement parent)
			: base(parent)
		{
		}
	}
}
