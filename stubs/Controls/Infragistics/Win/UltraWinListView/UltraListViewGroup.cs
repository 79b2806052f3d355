// Stand-in for the absent part of the controls library: a group of list view items (the plain view shows no groups).
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A group of list view items. The stand-in control has no groups collection, so a group
	/// belongs to no control and shows no items.
	/// </summary>
	[Serializable]
	public class UltraListViewGroup : KeyedSubObjectBase
	{
		[NonSerialized]
		private GroupVisibleItemsCollection visibleItems;

		/// <summary>The control the group belongs to (none: the stand-in control keeps no groups).</summary>
		public UltraListView Control
		{
			get { return null; }
		}

		/// <summary>The group's visible items.</summary>
		internal GroupVisibleItemsCollection VisibleItems
		{
			get
			{
				if (this.visibleItems == null)
					this.visibleItems = new GroupVisibleItemsCollection(this);
				return this.visibleItems;
			}
		}

		/// <summary>Marks the group's item list as stale.</summary>
		internal void DirtyItemsCollectionVersionNumber()
		{
			this.VisibleItems.IsDirty = true;
		}
	}
}
