// Stand-in for the absent part of the controls library: the base of the list view's collections of items in one state (checked, selected).
using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The items of a list view that are in one state, in the order of the items. A derived
	/// collection rebuilds <see cref="List"/> in <see cref="VerifyCollection"/> when it is
	/// <see cref="IsDirty"/>; every read verifies it first.
	/// </summary>
	public abstract class UltraListViewStateSpecificItemsCollectionBase : SubObjectBase
	{
		private readonly UltraListView listView;
		private readonly ArrayList list = new ArrayList();
		private bool isDirty = true;

		protected UltraListViewStateSpecificItemsCollectionBase(UltraListView listView)
		{
			this.listView = listView;
		}

		/// <summary>The control whose items these are.</summary>
		public UltraListView ListView
		{
			get { return this.listView; }
		}

		/// <summary>Whether the list must be rebuilt before it is read.</summary>
		protected internal bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		/// <summary>The items (not verified).</summary>
		protected ArrayList List
		{
			get { return this.list; }
		}

		/// <summary>Rebuilds the list when it is dirty.</summary>
		protected internal abstract void VerifyCollection();

		public int Count
		{
			get
			{
				this.VerifyCollection();
				return this.list.Count;
			}
		}

		public bool Contains(UltraListViewItem item)
		{
			this.VerifyCollection();
			return this.list.Contains(item);
		}

		/// <summary>The items, in an array.</summary>
		public UltraListViewItem[] All
		{
			get
			{
				this.VerifyCollection();
				return (UltraListViewItem[])this.list.ToArray(typeof(UltraListViewItem));
			}
		}
	}
}
