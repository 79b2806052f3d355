// Stand-in for the absent part of the controls library: finds the layout item that a grid UI element shows.
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	internal static class LayoutUtility
	{
		// The item of the layout manager that is the element's column or header context; else the
		// item passed in when the manager holds it.
		internal static ILayoutItem GetAssociatedLayoutItem(LayoutManagerBase layoutManager, UIElement element, ILayoutItem layoutItem)
		{
			foreach (ILayoutItem item in layoutManager.LayoutItems)
			{
				if (item == element.GetContext(item.GetType()))
					return item;
			}
			return layoutItem != null && layoutManager.LayoutItems.Contains(layoutItem) ? layoutItem : null;
		}
	}
}
