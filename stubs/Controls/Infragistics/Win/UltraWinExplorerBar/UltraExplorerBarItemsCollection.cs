// Stand-in for the absent part of the controls library: the items of an explorer bar group.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The items of an <see cref="UltraExplorerBarGroup"/>, found by index or key (keys are
	/// compared without case; a second item with the same non-empty key is refused). Adding and
	/// removing raise the explorer bar's ItemAdding/ItemAdded and ItemRemoving/ItemRemoved events;
	/// an item's property changes are passed on to the group.
	/// </summary>
	[Serializable]
	public class UltraExplorerBarItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private UltraExplorerBarGroup group;
		[NonSerialized]
		private SerializationInfo serializationInfo;

		public UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		/// <summary>Reads the items back from serialization data.</summary>
		protected UltraExplorerBarItemsCollection(SerializationInfo info, StreamingContext context)
		{
			// The elements are taken in once the whole graph is read (the XML layout refers forward).
			this.serializationInfo = info;
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			SerializationInfo info = this.serializationInfo;
			if (info == null)
				return;
			this.serializationInfo = null;
			int count = info.GetInt32("Count");
			for (int i = 0; i < count; i++)
			{
				UltraExplorerBarItem item = (UltraExplorerBarItem)info.GetValue("Item" + i, typeof(UltraExplorerBarItem));
				this.InternalAdd(item);
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Count", this.Count);
			for (int i = 0; i < this.Count; i++)
				info.AddValue("Item" + i, this[i], typeof(UltraExplorerBarItem));
		}

		/// <summary>The group that owns the collection.</summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		public UltraExplorerBarItem this[int index]
		{
			get { return (UltraExplorerBarItem)this.GetItem(index); }
		}

		/// <summary>The item with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		public UltraExplorerBarItem this[string key]
		{
			get { return (UltraExplorerBarItem)this.GetItem(key); }
		}

		/// <summary>Attaches the collection and its items (read back from serialization data) to the group.</summary>
		internal void Initialize(UltraExplorerBarGroup group)
		{
			this.group = group;
			for (int i = 0; i < this.Count; i++)
				this[i].InitializeOwner(this);
		}

		/// <summary>Adds a new item with no key.</summary>
		public UltraExplorerBarItem Add()
		{
			return this.Add(new UltraExplorerBarItem());
		}

		public UltraExplorerBarItem Add(string key)
		{
			return this.Add(new UltraExplorerBarItem(key));
		}

		public UltraExplorerBarItem Add(string key, string text)
		{
			UltraExplorerBarItem item = new UltraExplorerBarItem(key);
			item.Text = text;
			return this.Add(item);
		}

		/// <summary>Adds the item at the end; returns null when an ItemAdding handler cancelled.</summary>
		public UltraExplorerBarItem Add(UltraExplorerBarItem item)
		{
			return this.Insert(this.Count, item);
		}

		/// <summary>Inserts the item at the index; returns null when an ItemAdding handler cancelled.</summary>
		public UltraExplorerBarItem Insert(int index, UltraExplorerBarItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (index < 0 || index > this.Count)
				throw new ArgumentOutOfRangeException("index");
			if (this.Contains(item))
				throw new ArgumentException("The item is in the collection already.", "item");
			if (item.Group != null && item.Group != this.group)
				throw new ArgumentException("The item belongs to another group.", "item");
			this.ValidateKey(item.Key, null);

			UltraExplorerBar explorerBar = this.RaisingExplorerBar;
			if (explorerBar != null)
			{
				CancelableItemEventArgs adding = new CancelableItemEventArgs(item);
				explorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdding, adding);
				if (adding.Cancel)
					return null;
			}

			if (index == this.Count)
				this.InternalAdd(item);
			else
				this.InternalInsert(index, item);
			item.InitializeOwner(this);
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.Items);

			if (explorerBar != null)
				explorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdded, new ItemEventArgs(item));
			return item;
		}

		/// <summary>Removes the item; does nothing when an ItemRemoving handler cancelled.</summary>
		public void Remove(UltraExplorerBarItem item)
		{
			if (item == null || !this.Contains(item))
				return;

			UltraExplorerBar explorerBar = this.RaisingExplorerBar;
			if (explorerBar != null)
			{
				CancelableItemEventArgs removing = new CancelableItemEventArgs(item);
				explorerBar.FireEvent(UltraExplorerBarEventIds.ItemRemoving, removing);
				if (removing.Cancel)
					return;
			}

			this.Detach(item);
			this.InternalRemove(item);
			this.NotifyPropChange(PropertyIds.Items);

			if (explorerBar != null)
				explorerBar.FireEvent(UltraExplorerBarEventIds.ItemRemoved, new ItemEventArgs(item));
		}

		/// <summary>The explorer bar whose events adding and removing raise (none while it loads).</summary>
		private UltraExplorerBar RaisingExplorerBar
		{
			get
			{
				UltraExplorerBar explorerBar = this.group != null ? this.group.ExplorerBar : null;
				return explorerBar != null && !explorerBar.IsInitializing ? explorerBar : null;
			}
		}

		private void Detach(UltraExplorerBarItem item)
		{
			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			UltraExplorerBar explorerBar = this.group != null ? this.group.ExplorerBar : null;
			if (explorerBar != null && explorerBar.ActiveItem == item)
				explorerBar.ActiveItem = null;
			item.InitializeOwner(null);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Items, propChange);
		}
	}
}
