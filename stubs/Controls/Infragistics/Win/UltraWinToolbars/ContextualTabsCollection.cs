// Stand-in for the absent part of the controls library: the ribbon tabs that belong to a contextual tab group.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon tabs that belong to a contextual tab group. The tabs themselves belong to the
	/// ribbon's Tabs collection; this one only lists them, and is rebuilt from each tab's
	/// contextual group key when a layout loads.
	/// </summary>
	public class ContextualTabsCollection : SubObjectsCollectionBase
	{
		private ContextualTabGroup group;

		internal ContextualTabsCollection(ContextualTabGroup group)
		{
			this.group = group;
		}

		public RibbonTab this[int index]
		{
			get { return (RibbonTab)this.GetItem(index); }
		}

		/// <summary>
		/// Adds a tab of the ribbon to the group; the tab's ContextualTabGroup then points at it.
		/// </summary>
		public int Add(RibbonTab tab)
		{
			return this.InternalAdd(tab, false);
		}

		internal int InternalAdd(RibbonTab tab, bool isMdiMerge)
		{
			if (tab == null)
				throw new ArgumentNullException("tab");

			int index = this.IndexOf(tab);
			if (index >= 0)
				return index;

			this.List.Add(tab);

			if (!isMdiMerge && tab.ContextualTabGroup != this.group)
				tab.ContextualTabGroup = this.group;

			this.NotifyPropChange(PropertyIds.Tabs);
			return this.Count - 1;
		}

		public void Remove(RibbonTab tab)
		{
			int index = this.IndexOf(tab);
			if (index >= 0)
				this.RemoveAt(index);
		}

		public void RemoveAt(int index)
		{
			RibbonTab tab = this[index];
			this.List.RemoveAt(index);

			if (tab.ContextualTabGroup == this.group)
				tab.ContextualTabGroup = null;

			this.NotifyPropChange(PropertyIds.Tabs);
		}

		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.RemoveAt(i);
		}

		internal void Initialize(ContextualTabGroup group)
		{
			this.group = group;
		}
	}
}
