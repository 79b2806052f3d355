// Stand-in for the absent part of the controls library: the sub-items of an item, one per sub-item column.
using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The sub-items of an item, kept at the index of their column; a sub-item is made when its
	/// column is first asked for.
	/// </summary>
	[Serializable]
	public class UltraListViewSubItemsCollection : SubObjectBase
	{
		private readonly ArrayList list = new ArrayList();
		[NonSerialized]
		private UltraListViewItem item;

		internal UltraListViewSubItemsCollection(UltraListViewItem item)
		{
			this.item = item;
		}

		/// <summary>The number of places (the highest column index with a sub-item, plus one).</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The sub-item of the column (made when there is none yet).</summary>
		public UltraListViewSubItem this[UltraListViewSubItemColumn column]
		{
			get
			{
				if (column == null)
					throw new ArgumentNullException("column");
				int index = column.Index;
				if (index < 0)
					throw new ArgumentException("The column belongs to no list view.", "column");
				UltraListViewSubItem subItem = index < this.list.Count ? (UltraListViewSubItem)this.list[index] : null;
				if (subItem == null)
				{
					subItem = new UltraListViewSubItem();
					subItem.Initialize(this.item, column);
					this.AddHelper(subItem, column, true);
				}
				return subItem;
			}
		}

		/// <summary>The sub-item of the column with the key.</summary>
		public UltraListViewSubItem this[string key]
		{
			get
			{
				UltraListView control = this.item == null ? null : this.item.Control;
				if (control == null)
					throw new InvalidOperationException("The item belongs to no list view.");
				return this[control.SubItemColumns[key]];
			}
		}

		/// <summary>Whether the column has a sub-item yet.</summary>
		internal bool HasSubItem(UltraListViewSubItemColumn column)
		{
			int index = column == null ? -1 : column.Index;
			return index >= 0 && index < this.list.Count && this.list[index] != null;
		}

		/// <summary>The sub-items by column index (null where there is none).</summary>
		internal ArrayList GetList()
		{
			return this.list;
		}

		internal SubObjectBase GetItem(int index)
		{
			return (SubObjectBase)this.list[index];
		}

		/// <summary>Puts the sub-item at its column's index.</summary>
		internal void AddHelper(UltraListViewSubItem subItem, UltraListViewSubItemColumn column, bool notify)
		{
			int index = column.Index;
			while (this.list.Count <= index)
				this.list.Add(null);
			UltraListViewSubItem old = (UltraListViewSubItem)this.list[index];
			if (old != null)
				old.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.list[index] = subItem;
			subItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (notify)
				this.NotifyPropChange(PropertyIds.Value);
		}

		/// <summary>Ties the collection and its sub-items to the item after deserialization.</summary>
		internal void InitParentItem(UltraListViewItem item)
		{
			this.item = item;
			UltraListView control = item.Control;
			for (int i = 0; i < this.list.Count; i++)
			{
				UltraListViewSubItem subItem = this.list[i] as UltraListViewSubItem;
				if (subItem == null)
					continue;
				subItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				subItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if (control != null && i < control.SubItemColumns.Count)
					subItem.Initialize(item, control.SubItemColumns[i]);
			}
		}

		public void CopyTo(UltraListViewSubItem[] array, int index)
		{
			this.list.CopyTo(array, index);
		}

		public override bool ShouldSerialize()
		{
			foreach (UltraListViewSubItem subItem in this.list)
			{
				if (subItem != null && subItem.ShouldSerialize())
					return true;
			}
			return false;
		}

		public override void Reset()
		{
			foreach (UltraListViewSubItem subItem in this.list)
			{
				if (subItem != null)
					subItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
			this.list.Clear();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}

		protected override void OnDispose()
		{
			this.Reset();
			base.OnDispose();
		}
	}
}
