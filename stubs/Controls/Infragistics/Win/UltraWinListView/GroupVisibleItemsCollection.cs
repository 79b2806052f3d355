// Stand-in for the absent part of the controls library: the visible items of a list view group (none: groups are not shown).
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The visible items of a group; the stand-in groups hold no items.</summary>
	internal class GroupVisibleItemsCollection : VisibleItemsCollection
	{
		internal GroupVisibleItemsCollection(UltraListViewGroup group) : base(null)
		{
		}

		protected override IEnumerable GetItems()
		{
			return new UltraListViewItem[0];
		}
	}
}
