// Stand-in for the absent part of the controls library: the selected items of a list view.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The selected items of a list view. Changes to the control's own collection go through the
	/// control, which raises ItemSelectionChanging (cancelable) and ItemSelectionChanged; a copy
	/// handed to an event only holds items.
	/// </summary>
	public class UltraListViewSelectedItemsCollection : UltraListViewStateSpecificItemsCollectionBase
	{
		private readonly bool isMainControlInstance;

		internal UltraListViewSelectedItemsCollection(UltraListView listView, bool isMainControlInstance) : base(listView)
		{
			this.isMainControlInstance = isMainControlInstance;
			this.IsDirty = false;
		}

		/// <summary>Whether this is the control's own collection (not a copy handed to an event).</summary>
		internal bool IsMainControlInstance
		{
			get { return this.isMainControlInstance; }
		}

		/// <summary>Drops the items that have left the control.</summary>
		protected internal override void VerifyCollection()
		{
			if (!this.IsDirty)
				return;
			this.IsDirty = false;
			UltraListViewItemsCollection items = this.ListView.Items;
			for (int i = this.List.Count - 1; i >= 0; i--)
			{
				if (((UltraListViewItem)this.List[i]).ItemsCollection != items)
					this.List.RemoveAt(i);
			}
		}

		/// <summary>Takes the items of <paramref name="source"/>.</summary>
		internal void InitializeFrom(UltraListViewSelectedItemsCollection source)
		{
			this.List.Clear();
			this.List.AddRange(source.All);
		}

		/// <summary>Selects the item (it must belong to the control).</summary>
		public void Add(UltraListViewItem item)
		{
			this.CheckItem(item);
			if (this.Contains(item))
				return;
			if (!this.isMainControlInstance)
			{
				this.List.Add(item);
				return;
			}
			UltraListViewItem[] items = this.All;
			Array.Resize(ref items, items.Length + 1);
			items[items.Length - 1] = item;
			this.ListView.SetSelectedItems(items);
		}

		public void Remove(UltraListViewItem item)
		{
			if (!this.Contains(item))
				return;
			if (!this.isMainControlInstance)
			{
				this.List.Remove(item);
				return;
			}
			ArrayList all = new ArrayList(this.All);
			all.Remove(item);
			this.ListView.SetSelectedItems((UltraListViewItem[])all.ToArray(typeof(UltraListViewItem)));
		}

		public void Clear()
		{
			if (this.Count == 0)
				return;
			if (this.isMainControlInstance)
				this.ListView.SetSelectedItems(new UltraListViewItem[0]);
			else
				this.List.Clear();
		}

		/// <summary>Sets the items without events (the control does it after ItemSelectionChanging).</summary>
		internal void SetItems(UltraListViewItem[] items)
		{
			this.List.Clear();
			this.List.AddRange(items);
		}

		private void CheckItem(UltraListViewItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (item.ItemsCollection != this.ListView.Items)
				throw new ArgumentException("The item belongs to another list view.", "item");
		}
	}
}
