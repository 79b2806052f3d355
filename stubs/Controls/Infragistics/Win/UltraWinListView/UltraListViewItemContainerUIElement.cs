// Stand-in for the absent part of the controls library: the element of the list view's item area (the plain view shows the items in a WinForms list view).
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The element of the list view's item area; the items are shown by the plain WinForms list view, so it has no item elements.</summary>
	public class UltraListViewItemContainerUIElement : UIElement
	{
		internal UltraListViewItemContainerUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Redraws the elements of the items; true when the container must lay out again (never: it has no item elements).</summary>
		internal bool DirtyAssociatedItemElements(UltraListViewItem[] items, bool invalidate)
		{
			if (invalidate)
				this.Invalidate();
			return false;
		}
	}
}
