// Stand-in for the absent part of the controls library: the groups of a ribbon tab.
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The groups of a ribbon tab, found by index or key; a key is unique in the collection.
	/// </summary>
	[Serializable]
	public class RibbonGroupCollection : KeyedSubObjectsCollectionBase, IList, ISerializable, IDeserializationCallback
	{
		#region Private Vars

		private RibbonTab tab;
		private int initialCapacity = 5;

		#endregion Private Vars

		#region Constructors

		internal RibbonGroupCollection(RibbonTab tab)
		{
			this.tab = tab;
		}

		protected RibbonGroupCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Value is RibbonGroup)
				{
					RibbonGroup group = (RibbonGroup)Utils.DeserializeProperty(entry, typeof(RibbonGroup), null);
					if (group != null)
						this.List.Add(group);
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
			return new RibbonGroup[this.Count];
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
			if (propChange.Source is RibbonGroup)
			{
				this.NotifyPropChange(PropertyIds.RibbonGroup, propChange);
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

		/// <summary>The tab the groups belong to.</summary>
		public RibbonTab Tab
		{
			get { return this.tab; }
		}

		public RibbonGroup this[int index]
		{
			get { return (RibbonGroup)this.GetItem(index); }
		}

		public RibbonGroup this[string key]
		{
			get { return (RibbonGroup)this.GetItem(key); }
		}

		#endregion Properties

		#region Methods

		public RibbonGroup Add(string key)
		{
			return this.Add(key, key);
		}

		public RibbonGroup Add(string key, string caption)
		{
			RibbonGroup group = new RibbonGroup(key, caption);
			this.Insert(this.Count, group);
			return group;
		}

		public int Add(RibbonGroup group)
		{
			int index = this.Count;
			this.Insert(index, group);
			return index;
		}

		public void Insert(int index, RibbonGroup group)
		{
			this.InsertHelper(index, group);
		}

		private void InsertHelper(int index, RibbonGroup group)
		{
			if (group == null)
				throw new ArgumentNullException("group");

			if (group.Tab != null)
				throw new ArgumentException(SR.GetString("ItemBelongsToDifferentToolbarsManager", "RibbonGroup"));

			this.ValidateKey(group.Key, null);

			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.List.Insert(index, group);
			((IKeyedSubObject)group).OnAddedToCollection(this);
			this.NotifyPropChange(PropertyIds.Groups);
		}

		public void Remove(RibbonGroup group)
		{
			int index = this.IndexOf(group);
			if (index >= 0)
				this.RemoveAt(index);
		}

		public void RemoveAt(int index)
		{
			RibbonGroup group = this[index];
			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemoveAt(index);
			this.NotifyPropChange(PropertyIds.Groups);
		}

		public void Clear()
		{
			if (this.Count == 0)
				return;

			foreach (RibbonGroup group in this)
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.NotifyPropChange(PropertyIds.Groups);
		}

		internal void Sort(IComparer comparer)
		{
			RibbonGroup[] groups = (RibbonGroup[])this.All;
			Array.Sort(groups, comparer);

			this.List.Clear();
			foreach (RibbonGroup group in groups)
				this.List.Add(group);

			this.NotifyPropChange(PropertyIds.Groups);
		}

		internal void Initialize(RibbonTab tab)
		{
			this.tab = tab;

			foreach (RibbonGroup group in this)
				group.Initialize();
		}

		#endregion Methods

		#region IList

		int IList.Add(object value)
		{
			return this.Add(ToGroup(value));
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, ToGroup(value));
		}

		void IList.Remove(object value)
		{
			this.Remove(ToGroup(value));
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

		private static RibbonGroup ToGroup(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			RibbonGroup group = value as RibbonGroup;
			if (group == null)
				throw new ArgumentException(SR.GetString("InvalidArgumentType", "value", "RibbonGroup"));

			return group;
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
			foreach (RibbonGroup group in this)
			{
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)group).OnAddedToCollection(this);
			}
		}

		#endregion ISerializable
	}
}
