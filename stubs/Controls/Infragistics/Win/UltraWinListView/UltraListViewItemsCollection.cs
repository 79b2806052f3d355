// Stand-in for the absent part of the controls library: the items of a list view, found by index and key, kept in sort order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The items of a list view, found by index and key (a second item with the same non-empty key
	/// is refused). While a column sorts, the items are kept in its order.
	/// </summary>
	[Serializable]
	public class UltraListViewItemsCollection : KeyedSubObjectsCollectionBase, IEnumerable
	{
		[NonSerialized]
		private UltraListView control;
		[NonSerialized]
		private bool sortDirty;
		[NonSerialized]
		private int sortedVersion = 1;

		internal UltraListViewItemsCollection(UltraListView control)
		{
			this.control = control;
		}

		/// <summary>The control the items belong to.</summary>
		public UltraListView Control
		{
			get { return this.control; }
		}

		public UltraListViewItem this[int index]
		{
			get
			{
				this.VerifySort();
				return (UltraListViewItem)this.List[index];
			}
		}

		public UltraListViewItem this[string key]
		{
			get
			{
				this.VerifySort();
				return (UltraListViewItem)this.GetItem(key);
			}
		}

		/// <summary>Changes each time the order of the items changes.</summary>
		internal int SortedVersion
		{
			get { return this.sortedVersion; }
		}

		/// <summary>Adds a new item with the key and value and returns it.</summary>
		public UltraListViewItem Add(string key, object value)
		{
			UltraListViewItem item = new UltraListViewItem(this, key, value);
			this.Add(item);
			return item;
		}

		/// <summary>Adds the item and returns its index.</summary>
		public int Add(UltraListViewItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (item.ItemsCollection != null && item.ItemsCollection != this)
				throw new ArgumentException("The item belongs to another list view.", "item");
			this.InternalAdd(item);
			return this.List.Count - 1;
		}

		public void Remove(UltraListViewItem item)
		{
			if (item == null || !this.Contains(item))
				return;
			this.InternalRemove(item);
		}

		public void Clear()
		{
			this.InternalClear();
		}

		public new int IndexOf(SubObjectBase item)
		{
			this.VerifySort();
			return base.IndexOf(item);
		}

		public new IEnumerator GetEnumerator()
		{
			this.VerifySort();
			return ((IEnumerable<SubObjectBase>)this.List.ToArray()).GetEnumerator();
		}

		protected override object[] CreateArray()
		{
			this.VerifySort();
			return new UltraListViewItem[this.Count];
		}

		protected override void InternalAdd(SubObjectBase item)
		{
			UltraListViewItem listItem = (UltraListViewItem)item;
			base.InternalAdd(item);
			this.OnItemAdded(listItem);
		}

		protected override void InternalInsert(int index, SubObjectBase item)
		{
			UltraListViewItem listItem = (UltraListViewItem)item;
			base.InternalInsert(index, item);
			this.OnItemAdded(listItem);
		}

		private void OnItemAdded(UltraListViewItem item)
		{
			item.InitCollection(this);
			item.InitializeSubItems();
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.sortDirty = true;
			if (this.control != null)
			{
				this.control.CheckedItems.IsDirty = true;
				this.control.OnItemsChanged();
			}
		}

		protected override void InternalRemove(SubObjectBase item)
		{
			UltraListViewItem listItem = (UltraListViewItem)item;
			listItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			listItem.OnRemoved();
			base.InternalRemove(item);
			this.BumpSortedVersion();
			if (this.control != null)
				this.control.OnItemsChanged();
		}

		protected override void InternalClear()
		{
			foreach (UltraListViewItem item in this.List.ToArray())
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				item.OnRemoved();
			}
			base.InternalClear();
			this.BumpSortedVersion();
			if (this.control != null)
				this.control.OnItemsChanged();
		}

		/// <summary>Refuses the item's new key when another item has it.</summary>
		internal void RegisterKey(string newKey, string oldKey, UltraListViewItem item)
		{
			if (string.Equals(newKey, oldKey, StringComparison.OrdinalIgnoreCase))
				return;
			try
			{
				this.ValidateKey(newKey, item);
			}
			catch (ArgumentException)
			{
				item.Key = oldKey;
				throw;
			}
		}

		/// <summary>Marks the order as stale (an item's value changed).</summary>
		internal void DirtySort()
		{
			this.sortDirty = true;
		}

		/// <summary>Sorts the items by the control's sort column when the order is stale (stable: equal items keep their order).</summary>
		internal void VerifySort()
		{
			if (!this.sortDirty)
				return;
			this.sortDirty = false;
			UltraListViewColumnBase sortColumn = this.control == null ? null : this.control.SortColumn;
			if (sortColumn == null || sortColumn.Sorting == Sorting.None || this.List.Count < 2)
				return;
			IComparer comparer = new DefaultItemsCollectionSortComparer(this.control);
			SubObjectBase[] sorted = this.List.OrderBy(item => item, Comparer<object>.Create(comparer.Compare)).ToArray();
			for (int i = 0; i < sorted.Length; i++)
				this.List[i] = sorted[i];
			this.BumpSortedVersion();
		}

		private void BumpSortedVersion()
		{
			this.sortedVersion = this.sortedVersion == int.MaxValue ? 1 : this.sortedVersion + 1;
		}

		/// <summary>Compares two values that are not <see cref="IComparable"/>: null first, then by their text.</summary>
		internal static int DefaultCompare(object x, object y)
		{
			if (x == null || x is DBNull)
				return y == null || y is DBNull ? 0 : -1;
			if (y == null || y is DBNull)
				return 1;
			return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.sortDirty = true;
			this.PassOnPropChange(propChange);
		}
	}
}
