// Stand-in for the absent part of the controls library: finds where a list view item stands in the view.
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>Finds where an item stands in the list view's item area (one item per line of the List and Details views).</summary>
	internal class ItemNavigator
	{
		private readonly UltraListViewItem item;

		internal ItemNavigator(UltraListViewItem item)
		{
			this.item = item;
		}

		/// <summary>The item's place in the item area.</summary>
		public Point Location
		{
			get
			{
				UltraListView listView = this.item.Control;
				int index = this.item.VisibleIndex;
				if (listView == null || index < 0)
					return Point.Empty;
				return new Point(0, index * listView.ItemMetrics.ItemHeightList);
			}
		}
	}
}
