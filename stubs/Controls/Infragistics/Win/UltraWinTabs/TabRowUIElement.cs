// Stand-in for the absent part of the controls library: the element of one row of tabs.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The element of one row of tabs (drawing is plain).</summary>
	public class TabRowUIElement : UIElement
	{
		public TabRowUIElement(TabGroupUIElement parent) : base(parent)
		{
		}
	}
}
