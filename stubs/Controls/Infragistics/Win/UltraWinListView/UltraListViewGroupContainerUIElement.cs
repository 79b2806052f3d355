// Stand-in for the absent part of the controls library: the element of the list view's group area (groups are not shown by the plain view).
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The element of the list view's group area; the plain view shows no groups, so it has no children.</summary>
	public class UltraListViewGroupContainerUIElement : UIElement
	{
		internal UltraListViewGroupContainerUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
