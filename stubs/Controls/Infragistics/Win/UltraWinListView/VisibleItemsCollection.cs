// Stand-in for the absent part of the controls library: the list view's visible items, in order.
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The visible items of a list view in the order of its items; rebuilt when it is dirty.</summary>
	internal class VisibleItemsCollection
	{
		private readonly UltraListView listView;
		private readonly ArrayList list = new ArrayList();
		private bool isDirty = true;

		internal VisibleItemsCollection(UltraListView listView)
		{
			this.listView = listView;
		}

		internal bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		public int Count
		{
			get
			{
				this.VerifyCollection();
				return this.list.Count;
			}
		}

		public UltraListViewItem this[int index]
		{
			get
			{
				this.VerifyCollection();
				return (UltraListViewItem)this.list[index];
			}
		}

		public int IndexOf(UltraListViewItem item)
		{
			this.VerifyCollection();
			return this.list.IndexOf(item);
		}

		/// <summary>Rebuilds the list from the items when it is dirty and numbers the visible items.</summary>
		internal void VerifyCollection()
		{
			if (!this.isDirty)
				return;
			this.isDirty = false;
			this.list.Clear();
			foreach (UltraListViewItem item in this.GetItems())
			{
				if (item.Visible)
				{
					item.SetVisibleIndex(this.list.Count);
					this.list.Add(item);
				}
				else
					item.SetVisibleIndex(-1);
			}
		}

		/// <summary>The items the collection is built from.</summary>
		protected virtual IEnumerable GetItems()
		{
			return this.listView.Items;
		}
	}
}
