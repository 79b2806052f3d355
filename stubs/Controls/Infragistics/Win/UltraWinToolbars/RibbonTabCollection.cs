// Stand-in for the absent part of the controls library: the tabs of the ribbon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The tabs of the ribbon, found by index or key; a key is unique in the collection.
	/// </summary>
	[Serializable]
	public class RibbonTabCollection : KeyedSubObjectsCollectionBase, IList, ISerializable, IDeserializationCallback
	{
		#region Private Vars

		private Ribbon ribbon;
		private int initialCapacity = 5;

		[NonSerialized]
		private List<RibbonTab> visibleTabs;

		#endregion Private Vars

		#region Constructors

		internal RibbonTabCollection(Ribbon ribbon)
		{
			this.ribbon = ribbon;
		}

		protected RibbonTabCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Value is RibbonTab)
				{
					RibbonTab tab = (RibbonTab)Utils.DeserializeProperty(entry, typeof(RibbonTab), null);
					if (tab != null)
						this.List.Add(tab);
				}
				else if (entry.Name == "Count")
					this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
				else if (entry.Name == TagSerializationName)
					this.DeserializeTag(entry);
			}
		}

		#endregion Constructors

		#region Base Class Overrides

		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		protected override object[] CreateArray()
		{
			return new RibbonTab[this.Count];
		}

		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		protected override void OnDispose()
		{
			this.DisposeCollectionItems();
			base.OnDispose();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is RibbonTab)
			{
				this.NotifyPropChange(PropertyIds.RibbonTab, propChange);
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}

		protected internal override bool PreventSerialization
		{
			get { return this.Count == 0; }
		}

		#endregion Base Class Overrides

		#region Properties

		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		public RibbonTab this[int index]
		{
			get { return (RibbonTab)this.GetItem(index); }
		}

		public RibbonTab this[string key]
		{
			get { return (RibbonTab)this.GetItem(key); }
		}

		/// <summary>
		/// The tabs whose VisibleResolved is true, in collection order.
		/// </summary>
		internal IList VisibleTabs
		{
			get
			{
				if (this.visibleTabs == null)
				{
					this.visibleTabs = new List<RibbonTab>();
					foreach (RibbonTab tab in this)
					{
						if (tab.VisibleResolved)
							this.visibleTabs.Add(tab);
					}
				}

				return this.visibleTabs;
			}
		}

		internal int VisibleTabsCount
		{
			get { return this.VisibleTabs.Count; }
		}

		#endregion Properties

		#region Methods

		public RibbonTab Add(string key)
		{
			return this.Add(key, null);
		}

		public RibbonTab Add(string key, string caption)
		{
			RibbonTab tab = new RibbonTab(key, caption);
			this.InternalAdd(tab, false);
			return tab;
		}

		public int Add(RibbonTab tab)
		{
			return this.InternalAdd(tab, false);
		}

		public void Insert(int index, RibbonTab tab)
		{
			this.InsertHelper(index, tab, false);
		}

		internal int InternalAdd(RibbonTab tab, bool allowMdiMergeKey)
		{
			int index = this.Count;
			this.InsertHelper(index, tab, allowMdiMergeKey);
			return index;
		}

		private void InsertHelper(int index, RibbonTab tab, bool allowMdiMergeKey)
		{
			if (tab == null)
				throw new ArgumentNullException("tab");

			if (!allowMdiMergeKey && tab.Key != null && tab.Key.StartsWith(RibbonTab.MDI_MERGE_RIBBONTAB_PREFIX_KEY))
				throw new ArgumentException(SR.GetString("RibbonTabKeyReserved"));

			if (tab.Ribbon != null)
				throw new ArgumentException(SR.GetString("ItemBelongsToDifferentToolbarsManager", "RibbonTab"));

			this.ValidateKey(tab.Key, null);

			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.List.Insert(index, tab);
			((IKeyedSubObject)tab).OnAddedToCollection(this);
			this.OnCollectionChanged();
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
			tab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemoveAt(index);

			if (tab.ContextualTabGroup != null && tab.ContextualTabGroup.Tabs.IndexOf(tab) >= 0)
				tab.ContextualTabGroup.Tabs.Remove(tab);

			this.OnCollectionChanged();

			if (this.ribbon != null)
				this.ribbon.VerifySelectedTab();
		}

		public void Clear()
		{
			if (this.Count == 0)
				return;

			foreach (RibbonTab tab in this)
				tab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.OnCollectionChanged();

			if (this.ribbon != null)
				this.ribbon.VerifySelectedTab();
		}

		/// <summary>
		/// Moves a tab before or after another tab of the collection.
		/// </summary>
		internal void RepositionTab(RibbonTab tab, RibbonTab relativeTab, RelativePosition relativePosition)
		{
			if (tab == null || relativeTab == null || tab == relativeTab)
				return;

			if (this.IndexOf(tab) < 0 || this.IndexOf(relativeTab) < 0)
				return;

			this.List.Remove(tab);
			int index = this.IndexOf(relativeTab);
			if (relativePosition == RelativePosition.After)
				index++;

			this.List.Insert(index, tab);
			this.OnCollectionChanged();
		}

		internal void Sort(IComparer comparer)
		{
			RibbonTab[] tabs = (RibbonTab[])this.All;
			Array.Sort(tabs, comparer);

			this.List.Clear();
			foreach (RibbonTab tab in tabs)
				this.List.Add(tab);

			this.OnCollectionChanged();
		}

		internal void DirtyVisibleTabs()
		{
			this.visibleTabs = null;
		}

		internal void Initialize(Ribbon ribbon)
		{
			this.ribbon = ribbon;

			foreach (RibbonTab tab in this)
				tab.Initialize();

			this.DirtyVisibleTabs();
		}

		private void OnCollectionChanged()
		{
			this.DirtyVisibleTabs();
			this.NotifyPropChange(PropertyIds.Tabs);
		}

		#endregion Methods

		#region IList

		int IList.Add(object value)
		{
			return this.Add(ToTab(value));
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, ToTab(value));
		}

		void IList.Remove(object value)
		{
			this.Remove(ToTab(value));
		}

		bool IList.Contains(object value)
		{
			return this.Contains(value);
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { throw new NotSupportedException(); }
		}

		private static RibbonTab ToTab(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			RibbonTab tab = value as RibbonTab;
			if (tab == null)
				throw new ArgumentException(SR.GetString("InvalidArgumentType", "value", "RibbonTab"));

			return tab;
		}

		#endregion IList

		#region ISerializable

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (RibbonTab tab in this)
			{
				tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)tab).OnAddedToCollection(this);
			}
		}

		#endregion ISerializable
	}
}
