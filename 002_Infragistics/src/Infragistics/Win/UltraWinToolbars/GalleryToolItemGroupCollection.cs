using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	
	// The following using will ensure the correct object is found in the event of 
	// ambiguity with the Infragistics.Win.Utilities.Collections namespace entries.
	using KeyedSubObjectsCollectionBase = Infragistics.Shared.KeyedSubObjectsCollectionBase;

	/// <summary>
	/// A strongly-typed collection of <see cref="GalleryToolItemGroup"/> instances.
	/// </summary>
	[Serializable]
	[ListBindable(false)]
    [Editor("Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupCollectionUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class GalleryToolItemGroupCollection : 
		KeyedSubObjectsCollectionBase,
		ISerializable,
		IList,
		IEnumerable<GalleryToolItemGroup>
	{
		#region Private variables

		private PopupGalleryTool owningGallery;
		private List<GalleryToolItemGroup> deserializedGroups;
		private int version;

		private int initialCapacity = 5;

		#endregion Private variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GalleryToolItemGroupCollection"/>.
		/// </summary>
		/// <param name="owner">The owner of this collection</param>
		public GalleryToolItemGroupCollection(PopupGalleryTool owner)
		{
			this.owningGallery = owner;
		}


		/// <summary>
		/// Called by deserialization API to initializes a new <see cref="GalleryToolItemGroupCollection"/>.
		/// </summary>
		/// <param name="info">An object that provides the information necessary to serialize an object.</param>
		/// <param name="context">An object that describes the source and destination of the serialized stream.</param>
		protected GalleryToolItemGroupCollection(SerializationInfo info, StreamingContext context)
		{
			// Entries are read in whatever order the formatter supplies them, so groups, the count
			// and the tag are each matched by type or name rather than by position.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				// Groups are serialized under their index as the name, so they are recognized by
				// value type instead of by name.
				if (entry.Value is GalleryToolItemGroup)
				{
					GalleryToolItemGroup group = (GalleryToolItemGroup)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroup), null);

					if (group != null)
						this.DeserializedGroups.Add(group);
				}
				else
					switch (entry.Name)
					{
						case "Count":
							int count = (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity);

							// Currently we're caching the max of this object's initialCapacity and possible incoming entries, but it may make sense to always cache entry count.
							this.initialCapacity = Math.Max(this.initialCapacity, count);

							// A "Count" entry read after some groups replaces the buffer with a
							// new empty list, dropping the groups already read, so this depends on
							// the formatter yielding "Count" first, as GetObjectData writes it.
							if (count > 0)
								this.deserializedGroups = new List<GalleryToolItemGroup>(count);
							break;

						case TagSerializationName:
							this.DeserializeTag(entry);
							break;
					}
			}
		}

		#endregion Constructor

		#region ISerializable implementation

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is written before the groups so the deserializing constructor can size its
			// buffer before any group arrives.
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			this.SerializeTag(info);
		}

		#endregion ISerializable implementation

		#region Base class overrides

		/// <summary>
		/// Overridden. Indicates if the <b>Key</b> property of items in the 
		/// collection can contain duplicate string values. Always returns
		/// false for this class to ensure that keys are unique within the collection.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Overridden. Indicates whether an instance of the object contained in the 
		/// collection can be added if its <b>Key</b> property is null or an empty string.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Overridden. Gets the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Indicates if the collection can be changed
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Passing true disposes every group instead of only unhooking it, and skips the change
			// notification during disposal.
			this.InternalClear(true);

			base.OnDispose();
		}
		
		/// <summary>
		/// Occurs when a member of the collection fires a notification that one of
		/// its properties has changed.
		/// </summary>
		/// <param name="propChange">Information about the member's property change notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Any change inside a member group bumps the version, so code comparing Version sees
			// nested edits as well as adds and removes.
			this.version++;

			// Raise a notification on behalf of the collection that a member's property has changed.
			this.NotifyPropChange(PropertyIds.Groups, propChange);

			base.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// This is a read only property to determine whether the collection container should be serialized by the VS designer at design time.  This property is called by a 
		/// ShouldSerialize method so higher profile collection containers hold off on serialization until they are in use.  For instance, if you have 1 tab and its name is 
		/// tab1, then you would shut off serialization until the user used the add tab dialog and added a second tab or changed the name of the first tab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override bool PreventSerialization
		{
			// An empty collection is not written by the designer.
			get { return this.Count == 0; }
		}

		#endregion Base class overrides

		#region Adding
		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="group">The item to add</param>
		/// <returns>The 0 based index at which the item was added.</returns>
		/// <exception cref="ArgumentNullException">group is a null reference (<b>Nothing</b> in Visual Basic).</exception>
		public int Add(GalleryToolItemGroup group)
		{
			// Count is captured before the insert so the returned index is where the group landed,
			// e.g. 3 when adding to a collection of three.
			int index = this.Count;

			this.InternalAdd(index, group);

			return index;
		}

		/// <summary>
		/// Creates and adds a new <see cref="GalleryToolItemGroup"/>
		/// </summary>
		/// <param name="key">The key for the new item.</param>
		/// <returns>The new <see cref="GalleryToolItemGroup"/>.</returns>
		public GalleryToolItemGroup Add(string key)
		{
			GalleryToolItemGroup group = new GalleryToolItemGroup(key);
			this.Add(group);
			return group;
		}

		/// <summary>
		/// Adds several items to the collection.
		/// </summary>
		/// <param name="groups">An array containing the items to add to the collection.</param>
		/// <exception cref="ArgumentNullException">groups is a null reference (<b>Nothing</b> in Visual Basic).</exception>
		public void AddRange(GalleryToolItemGroup[] groups)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			// Groups are added one at a time, so a null or already owned group partway through
			// throws after the earlier ones have already been added.
			foreach (GalleryToolItemGroup group in groups)
				this.Add(group);
		}
		#endregion //Adding

		#region Clearing
        /// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			this.InternalClear(false);
		}
		#endregion //Clearing

		#region Inserting
		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which <i>group</i> should be inserted.</param>
		/// <param name="group">The item to insert</param>
		/// <exception cref="ArgumentOutOfRangeException"><i>index</i> is less than 0 or greater than <see cref="DisposableObjectCollectionBase.Count"/>.</exception>
		public void Insert(int index, GalleryToolItemGroup group)
		{
			this.InternalAdd(index, group);
		}

		/// <summary>
		/// Creates and inserts an <see cref="GalleryToolItemGroup"/>
		/// </summary>
		/// <param name="index">The zero-based index at which the new instance should be inserted.</param>
		/// <param name="key">The key for the new item</param>
		/// <returns>The new <see cref="GalleryToolItemGroup"/>.</returns>
		public GalleryToolItemGroup Insert(int index, string key)
		{
			GalleryToolItemGroup group = new GalleryToolItemGroup(key);
			this.Insert(index, group);
			return group;
		}
		#endregion Inserting

		#region Removing

		/// <summary>
		/// Removes this item from the collection.
		/// </summary>
		/// <param name="group">The item to remove</param>
		public void Remove(GalleryToolItemGroup group)
		{
			this.InternalRemove(group);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to remove. Must be between 0 and the number of items in the list.</param>
		public void RemoveAt(int index)
		{
			// The indexer is read first so the removal goes through InternalRemove and unhooks the
			// group's handlers.
			GalleryToolItemGroup group = this[index];
            
            if (group != null)
				this.InternalRemove(group);
		}

		#endregion Removing

		#region Other methods

		/// <summary>
		/// Resets all the properties of the object to their default value.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.Clear();
		}

		/// <summary>
		/// This method is called to determine whether the collection container should be serialized by the VS designer at design time.  This method is used 
		/// so higher profile collection containers hold off on serialization until they are in use.  For instance, if you have 1 tab and its name is 
		/// tab1, then you would shut off serialization until the user used the add tab dialog and added a second tab or changed the name of the first tab.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// A set tag alone is enough to persist the collection, even when it holds no groups.
			if (this.ShouldSerializeTag())
				return true;

			return this.Count > 0;
		}

		#endregion Other methods

		#region Non-public methods

		internal GalleryToolItemGroupCollection Clone(PopupGalleryTool newOwner)
		{
			GalleryToolItemGroupCollection newCollection = new GalleryToolItemGroupCollection(newOwner);

			// Each group is cloned so the new collection owns its own instances; adding the
			// originals would fail the ownership check in InternalAdd.
			foreach (GalleryToolItemGroup group in this)
				newCollection.Add(group.Clone());

			return newCollection;
		}

		/// <summary>
		/// Searches for a group in forward order
		/// </summary>
		/// <param name="mustBeFilteredIn"></param>
		/// <param name="mustHaveItems"></param>
		/// <returns></returns>
		internal GalleryToolItemGroup FindFirstGroup(bool mustBeFilteredIn, bool mustHaveItems)
		{
			return this.FindGroup(0, 1, mustBeFilteredIn, mustHaveItems);
		}

		/// <summary>
		/// Searches for a group in reverse order.
		/// </summary>
		/// <param name="mustBeFilteredIn"></param>
		/// <param name="mustHaveItems"></param>
		/// <returns></returns>
		internal GalleryToolItemGroup FindLastGroup(bool mustBeFilteredIn, bool mustHaveItems)
		{
			// On an empty collection this passes -1 as the start index, which the empty-collection
			// branch in FindGroup turns into a null result.
			return this.FindGroup(this.Count - 1, -1, mustBeFilteredIn, mustHaveItems);
		}

		/// <summary>
		/// Searches for a group in the specified direction.
		/// </summary>
		/// <param name="startIndex">The starting index. Specify 0 when searching forward.
		/// Specify Count-1 when searching in reverse.</param>
		/// <param name="increment">The increment. Specify 1 to search forward. Specify -1
		/// to search in reverse</param>
		/// <param name="mustBeFilteredIn"></param>
		/// <param name="mustHaveItems"></param>
		/// <returns></returns>
		internal GalleryToolItemGroup FindGroup(int startIndex, int increment, bool mustBeFilteredIn, bool mustHaveItems)
		{
			// With a zero increment the loop index would never move and the loop would never end.
			if (increment == 0)
				throw new ArgumentException("The search will never terminate with a zero increment", "increment");

			// With no groups the gallery's default group stands in, but only for a forward search
			// starting at 0, so FindLastGroup on an empty collection always returns null.
			if (this.Count == 0)
			{
				if (this.GalleryTool.DefaultGroup == null)
					return null;

				// The filter requirement is not checked for the default group; only the item count
				// is.
				if (mustHaveItems && 0 == this.GalleryTool.DefaultGroup.Items.Count)
					return null;

				if (startIndex != 0)
					return null;

				return this.GalleryTool.DefaultGroup;
			}

			// The bounds check on both sides lets the same loop run forward or backward and stop
			// at either end.
			for (int i = startIndex; 0 <= i && i < this.Count; i += increment)
			{
				GalleryToolItemGroup group = this[i];

				if (mustBeFilteredIn && false == group.IsFilteredIn)
					continue;

				if (mustHaveItems && group.Items.Count == 0)
					continue;

				return group;
			}

			return null;
		}

		internal void HookupAllSubObjects()
		{
			foreach (GalleryToolItemGroup group in this)
			{
				group.HookupAllSubObjects();
			}
		}

		/// <summary>
		/// Called after deserialization to attach the owner and move the buffered groups into the
		/// collection in their serialized order.
		/// </summary>
		internal void Initialize(PopupGalleryTool galleryTool)
		{
			this.owningGallery = galleryTool;

			foreach (GalleryToolItemGroup group in DeserializedGroups)
				this.InternalAdd(group);
		}

		internal void InternalAdd(int index, GalleryToolItemGroup group)
		{
			if (group == null)
				throw new ArgumentNullException("group");

			// A disposed group or one already owned by another collection is rejected before any
			// state changes.
			group.VerifyNotDisposed();
			group.VerifyNotOwned();

			this.version++;

			// The handler is attached before insertion so a change raised while the group is being
			// inserted or hooked up still reaches this collection.
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Add the newly owned group to the collection.
			this.InternalInsert(index, group);

			// We must invoke this in order to hook up any nested objects.
			group.HookupAllSubObjects();

			// Raise a notification on behalf of the collection that an item has been added.
			this.NotifyPropChange(PropertyIds.Groups);
		}

		internal void InternalClear(bool isDisposing)
		{
			this.version++;
			
			// Handlers are detached from every group before the list is emptied so cleared groups
			// no longer raise change notifications through this collection.
			foreach (GalleryToolItemGroup group in this)
			{
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (isDisposing)
					group.Dispose();
				else
					group.UnhookAllSubObjects();
			}

			this.InternalClear();

			// This will send notifications for this collection, but disposal will prevent this all together so 
			// only do it when not disposing.
			if (!isDisposing)
			{
				// Raise a notification on behalf of the collection that it has been cleared.
				this.NotifyPropChange(PropertyIds.Groups);
			}
		}

		/// <summary>
		/// A null group is ignored here, unlike InternalAdd, which throws for null.
		/// </summary>
		internal void InternalRemove(GalleryToolItemGroup group)
		{
			if (group == null)
				return;

			this.version++;

			// The group is taken out of the list before its handlers are detached and its nested
			// objects unhooked.
			base.InternalRemove(group);

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			group.UnhookAllSubObjects();

			// Raise a notification on behalf of the collection that an item has been removed.
			this.NotifyPropChange(PropertyIds.Groups);
		}
		#endregion //Non-public methods

		#region Properties
		/// <summary>
		/// Gets the member at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to return. Must be between 0 and the number of items in the collection.</param>
		/// <returns>A <see cref="GalleryToolItemGroup"/> that represents the item at the specified index.</returns>
		public GalleryToolItemGroup this[int index]
		{
			get
			{
				return (GalleryToolItemGroup)this.GetItem(index);
			}
		}

		/// <summary>
		/// Returns the member with the specified key
		/// </summary>
		/// <param name="key">String containing the key of the item to return. Key comparison is not case-sensitive.</param>
		/// <returns>A <see cref="GalleryToolItemGroup"/> instance that exists with the key specified.</returns>
		public GalleryToolItemGroup this[string key]
		{
			get
			{
				return (GalleryToolItemGroup)base.GetItem(key);
			}
		}

		/// <summary>
		/// Returns the associated ToolbarsManager instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ToolbarsManager</b> property returns the owning ToolbarsManager instance for the parent gallery.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			// This throws when the collection was created by deserialization and Initialize has
			// not yet set the owner.
			get { return this.owningGallery.ToolbarsManager; }
		}

		internal PopupGalleryTool GalleryTool
		{
			get { return this.owningGallery; }
		}

		internal int Version
		{
			get { return this.version; }
		}

		private List<GalleryToolItemGroup> DeserializedGroups
		{
			get
			{
				// Created lazily with InitialCapacity, which a "Count" entry may already have
				// raised above 5.
				if (this.deserializedGroups == null)
					this.deserializedGroups = new List<GalleryToolItemGroup>(this.InitialCapacity);

				return this.deserializedGroups;
			}
		}
		#endregion Properties

		#region IList Implementation

		#region Private Methods

		int System.Collections.IList.Add(object value)
		{
			if (null == value)
				throw new System.ArgumentNullException("value", "Can't add a null value to a Groups collection");

			GalleryToolItemGroup newItem = value as GalleryToolItemGroup;

			if (newItem == null)
				throw new System.ArgumentException(String.Format("Can't add a '{0}' object to a Groups collection", value.GetType().Name));

			return this.Add(newItem);
		}

		#endregion Private Methods

		/// <summary>
		/// Returns false
		/// </summary>
		bool System.Collections.IList.IsFixedSize
		{
			get { return false; }
		}

		#region IList interface's Remove and Insert methods

		void System.Collections.IList.Insert(int index, object value)
		{
			if (null == value)
				throw new System.ArgumentNullException("value", "Can't insert a null value into a Groups collection");

			GalleryToolItemGroup newItem = value as GalleryToolItemGroup;

			if (newItem == null)
				throw new System.ArgumentException(String.Format("Can't insert a '{0}' object to a Groups collection", value.GetType().Name));

			this.Insert(index, newItem);
		}

		void System.Collections.IList.Remove(object value)
		{
			if (null == value)
				throw new System.ArgumentNullException("Can't remove a null value from a Groups collection");

			GalleryToolItemGroup oldItem = value as GalleryToolItemGroup;

			if (oldItem == null)
				throw new System.ArgumentException(String.Format("Can't remove a '{0}' object from a Groups collection", value.GetType().Name));

			this.Remove(oldItem);
		}

		#endregion IList interface's Remove and Insert methods

		#region IList's Set method

		object IList.this[int index]
		{
			get { return this[index]; }
			// Groups cannot be replaced by index; they must be removed and inserted so ownership
			// and handlers stay consistent.
			set { throw new NotSupportedException("Set not supported in Groups collection"); }
		}

		#endregion IList's Set method

		#endregion IList Implementation

		#region IEnumerable<GalleryToolItemGroup> Members

		IEnumerator<GalleryToolItemGroup> IEnumerable<GalleryToolItemGroup>.GetEnumerator()
		{
			// Count and the indexer are read on every step, so adding or removing groups during
			// enumeration shifts or skips items instead of throwing.
			for (int i = 0; i < this.Count; i++)
				yield return this[i];
		}

		#endregion
	}
}
