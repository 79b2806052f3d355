// Stand-in for the absent part of the controls library: the groups of an explorer bar.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The groups of an <see cref="UltraExplorerBar"/>, found by index or key (keys are compared
	/// without case; a second group with the same non-empty key is refused). Adding and removing
	/// raise the explorer bar's GroupAdding/GroupAdded and GroupRemoving/GroupRemoved events; a
	/// group's property changes are passed on to the explorer bar as changes of its groups.
	/// </summary>
	[Serializable]
	public class UltraExplorerBarGroupsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private UltraExplorerBar explorerBar;
		[NonSerialized]
		private SerializationInfo serializationInfo;

		public UltraExplorerBarGroupsCollection(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>Reads the groups back from serialization data; <see cref="Initialize"/> attaches them to their explorer bar.</summary>
		protected UltraExplorerBarGroupsCollection(SerializationInfo info, StreamingContext context)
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
				UltraExplorerBarGroup group = (UltraExplorerBarGroup)info.GetValue("Group" + i, typeof(UltraExplorerBarGroup));
				this.InternalAdd(group);
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Count", this.Count);
			for (int i = 0; i < this.Count; i++)
				info.AddValue("Group" + i, this[i], typeof(UltraExplorerBarGroup));
		}

		/// <summary>The explorer bar that owns the collection.</summary>
		public UltraExplorerBar ExplorerBar
		{
			get { return this.explorerBar; }
		}

		public UltraExplorerBarGroup this[int index]
		{
			get { return (UltraExplorerBarGroup)this.GetItem(index); }
		}

		/// <summary>The group with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		public UltraExplorerBarGroup this[string key]
		{
			get { return (UltraExplorerBarGroup)this.GetItem(key); }
		}

		/// <summary>Attaches the collection and its groups (read back from serialization data) to the explorer bar.</summary>
		internal void Initialize(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
			for (int i = 0; i < this.Count; i++)
				this[i].InitializeOwner(this);
		}

		/// <summary>Adds a new group with no key.</summary>
		public UltraExplorerBarGroup Add()
		{
			return this.Add(new UltraExplorerBarGroup());
		}

		public UltraExplorerBarGroup Add(string key)
		{
			return this.Add(new UltraExplorerBarGroup(key));
		}

		public UltraExplorerBarGroup Add(string key, string text)
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);
			group.Text = text;
			return this.Add(group);
		}

		/// <summary>Adds the group at the end; returns null when a GroupAdding handler cancelled.</summary>
		public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
		{
			return this.Insert(this.Count, group);
		}

		/// <summary>Inserts the group at the index; returns null when a GroupAdding handler cancelled.</summary>
		public UltraExplorerBarGroup Insert(int index, UltraExplorerBarGroup group)
		{
			if (group == null)
				throw new ArgumentNullException("group");
			if (index < 0 || index > this.Count)
				throw new ArgumentOutOfRangeException("index");
			if (this.Contains(group))
				throw new ArgumentException("The group is in the collection already.", "group");
			this.ValidateKey(group.Key, null);

			bool raiseEvents = this.RaiseEvents;
			if (raiseEvents)
			{
				CancelableGroupEventArgs adding = new CancelableGroupEventArgs(group);
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.GroupAdding, adding);
				if (adding.Cancel)
					return null;
			}

			if (index == this.Count)
				this.InternalAdd(group);
			else
				this.InternalInsert(index, group);
			group.InitializeOwner(this);
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.Groups);

			if (raiseEvents)
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.GroupAdded, new GroupEventArgs(group));
			return group;
		}

		/// <summary>Removes the group; does nothing when a GroupRemoving handler cancelled.</summary>
		public void Remove(UltraExplorerBarGroup group)
		{
			if (group == null || !this.Contains(group))
				return;

			bool raiseEvents = this.RaiseEvents;
			if (raiseEvents)
			{
				CancelableGroupEventArgs removing = new CancelableGroupEventArgs(group);
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.GroupRemoving, removing);
				if (removing.Cancel)
					return;
			}

			this.Detach(group);
			this.InternalRemove(group);
			this.NotifyPropChange(PropertyIds.Groups);

			if (raiseEvents)
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.GroupRemoved, new GroupEventArgs(group));
		}

		/// <summary>Removes every group (no events).</summary>
		public void Clear()
		{
			for (int i = 0; i < this.Count; i++)
				this.Detach(this[i]);
			this.InternalClear();
			this.NotifyPropChange(PropertyIds.Groups);
		}

		/// <summary>Makes every group measure its header again.</summary>
		internal void DirtyCachedHeaderHeights()
		{
			for (int i = 0; i < this.Count; i++)
				this[i].DirtyCachedHeaderHeight();
		}

		/// <summary>Whether adding and removing raise the explorer bar's events (not while it loads).</summary>
		private bool RaiseEvents
		{
			get { return this.explorerBar != null && !this.explorerBar.IsInitializing; }
		}

		private void Detach(UltraExplorerBarGroup group)
		{
			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			if (this.explorerBar != null)
			{
				if (this.explorerBar.ActiveItem != null && this.explorerBar.ActiveItem.Group == group)
					this.explorerBar.ActiveItem = null;
				if (this.explorerBar.ActiveGroup == group)
					this.explorerBar.ActiveGroup = null;
			}
			group.InitializeOwner(null);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Groups, propChange);
		}
	}
}
