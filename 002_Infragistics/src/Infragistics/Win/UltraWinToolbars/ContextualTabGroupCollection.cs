namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling.Runtime;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

	/// <summary>
	/// A collection of <see cref="ContextualTabGroup"/> objects.
	/// </summary>
    [Serializable, Editor("Infragistics.Win.UltraWinToolbars.ContextualTabGroupCollectionEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class ContextualTabGroupCollection 
		: 
		KeyedSubObjectsCollectionBase,
		IList,
		ISerializable,
		IDeserializationCallback
	{
		#region Private Vars

		private Ribbon ribbon = null;

		/// <summary>
		/// Set while the collection editor changes the groups; while it is true, removing a group
		/// leaves its tabs on the ribbon.
		/// </summary>
		private bool isInCollectionEditorChange = false;

		/// <summary>
		/// Starts at two and is raised to the serialized Count during deserialization, never
		/// lowered.
		/// </summary>
		private int initialCapacity = 2;

		// Keep a count of the visible tab groups.
		// 
		private int visibleTabGroupsCount = -1;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		internal ContextualTabGroupCollection( Ribbon ribbon ) 
		{
			this.Initialize( ribbon );
		}

		#endregion Constructor

		#region Base Class Overrides

		#region AllowEmptyKeys

		/// <summary>
		/// Specifies whether the empty string can be used as key. Returns true if the empty string can be used as key; otherwise false.
		/// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                return false;
            }
        }

		#endregion AllowEmptyKeys

        #region CreateArray

		/// <summary>
		/// Creates a new array that is used during serialization to serialize this collection to resource file.
		/// </summary>
		/// <returns>Returns a typed array of <see cref="ContextualTabGroup"/>.</returns>
        protected override object[] CreateArray()
        {
            // A typed array makes resource serialization write ContextualTabGroup elements rather
            // than objects.
            return new ContextualTabGroup[this.Count];
        }

        #endregion CreateArray

        #region InitialCapacity

        /// <summary>
        /// Specifies the initial capacity that this collection should have when its deserialized.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return this.initialCapacity;
            }
        }

        #endregion InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Indicates whether this collection is read-only. Returns false.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion IsReadOnly

        #region OnDispose

        /// <summary>
        /// Overrides the OnDispose method.
        /// </summary>
        protected override void OnDispose()
        {
			this.DisposeCollectionItems( );

            base.OnDispose();
        }

		#endregion OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
        /// overriden to bubble the sub object's prop change notificaiton
        /// </summary>
        /// <param name="propChange">The notification that was received from the item in the collection</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange ) 
        {
			// Changes from member groups are reported to listeners as a ContextualTabGroup change,
			// not forwarded through the base handler.
			if ( propChange.Source is ContextualTabGroup )
			{
				this.NotifyPropChange( PropertyIds.ContextualTabGroup, propChange );				
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region PreventSerialization

		/// <summary>
		/// Internal property that when true prevents the collection from being serialized when it doesn't have any items.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override bool PreventSerialization
        {
            get
            {
                // An empty collection is not serialized.
                return 0 == this.Count;
            }
        }

		#endregion PreventSerialization

		#endregion Base Class Overrides

		#region Properties
		
		#region Public Properties

		#region Ribbon
		/// <summary>
		/// Returns the associated ribbon.
		/// </summary>
		public Ribbon Ribbon
		{
			get
			{
				return this.ribbon;
			}
		}
		#endregion Ribbon

		#region Indexer

		/// <summary>
		/// Returns a <see cref="ContextualTabGroup"/> object at the specified index. 
		/// </summary>
		/// <param name="index">Specifies the index of the <see cref="ContextualTabGroup"/> element to retrieve.</param>
		public ContextualTabGroup this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as ContextualTabGroup;
			}
		}

		/// <summary>
		/// Returns a <see cref="ContextualTabGroup"/> object with specified key from the collection.
		/// </summary>
		/// <param name="key">Key of the <see cref="ContextualTabGroup"/> to access. The key string comparison is case-insensitive.</param>
		/// <returns>Returns a <see cref="ContextualTabGroup"/> object with specified key from the collection.</returns>
		public ContextualTabGroup this[ string key ]
		{
			get
			{
				return this.GetItem( key ) as ContextualTabGroup;
			}
		}

		internal bool IsInCollectionEditorChange
		{
			get
			{
				return this.isInCollectionEditorChange;
			}
			set
			{
				this.isInCollectionEditorChange = value;
			}
		}

		#endregion Indexer

		#region VisibleTabGroupsCount

		internal int VisibleTabGroupsCount
		{
			get
			{
				// The count is recomputed only while marked stale; DirtyVisibleTabGroups marks it
				// stale.
				if ( this.visibleTabGroupsCount < 0 )
					this.CalcVisibleTabGroupCount( );

				return this.visibleTabGroupsCount;
			}
		} 

		#endregion // VisibleTabGroupsCount

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds <see cref="ContextualTabGroup"/> to the end of the collection.
		/// </summary>
		/// <param name="group">The ContextualTabGroup object to add.</param>
		/// <returns>
		/// Returns the index at which the specified group was added. 
		/// </returns>
		public int Add( ContextualTabGroup group )
		{
			// Add by group rejects reserved merge keys and validates the key inside
			// AddGroupHelper.
			return this.InternalAdd( group, false );
		}

		/// <summary>
		/// Adds <see cref="ContextualTabGroup"/> to the end of the 
		/// collection using the specified key and returns it.
		/// </summary>
		/// <param name="key">Key of the <see cref="ContextualTabGroup"/> to add to this collection. A key must be specified and it must be unique for this collection.</param>
		/// <returns>Returns the <see cref="ContextualTabGroup"/> newly added to this collection.</returns>
		public ContextualTabGroup Add( string key )
		{
			// Keys are validated here, so AddGroupHelper is told not to validate again.
			this.ValidateKey( key, null );
			
			ValidateKeyInternal( key );

			ContextualTabGroup group = new ContextualTabGroup( key );
			this.AddGroupHelper( group, this.Count, true, false );
			return group;
		}

		/// <summary>
		/// Adds a range of <see cref="ContextualTabGroup"/> to the end of the collection.
		/// </summary>
		/// <param name="groups">An array or <see cref="ContextualTabGroup"/> to add.</param>
		public void AddRange( ContextualTabGroup[] groups )
		{
			if ( groups == null )
				throw new ArgumentNullException( "groups" );

			for ( int i = 0; i < groups.Length; i++ )
			{
				ContextualTabGroup group = groups[i];
				ValidateKeyInternal( group.Key );
				// Each group is added without a notification; a single change notification follows
				// the loop. A failure partway through leaves the earlier groups added.
				this.AddGroupHelper( group, this.Count, false, true );
			}

			this.NotifyPropChange( PropertyIds.ContextualTabGroup );
		}

		/// <summary>
		/// Every insertion passes through here: the manager check and visibility dirtying, hooking
		/// the change handler, the list insert, then telling the group its collection, in that
		/// order.
		/// </summary>
		internal int AddGroupHelper( ContextualTabGroup group, int index, bool notify, 
			bool validateKey )
		{
			if ( group == null)
				throw new ArgumentNullException("group");

			if ( validateKey )
				this.ValidateKey( group.Key, null );

			OnInserting( group );

			// attach the collection to the item being added.
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// add it to the list
			this.List.Insert( index, group );

			((IKeyedSubObject)group).OnAddedToCollection( this );

			if ( notify )
				this.NotifyPropChange( PropertyIds.ContextualTabGroup );

			return index;
		}

		#endregion Add

		#region CalcVisibleTabGroupCount

		private void CalcVisibleTabGroupCount( )
		{
			int count = 0;
			for ( int i = 0, c = this.Count; i < c; i++ )
			{
				// Use resolved visible property to take the group's visible not set yet state
				// into account.
				//
				if ( this[i].VisibleResolved )
					count++;
			}

			this.visibleTabGroupsCount = count;
		} 
		#endregion // CalcVisibleTabGroupCount

		#region Clear

		/// <summary>
		/// Removes all <see cref="ContextualTabGroup"/> from the collection.
		/// </summary>
		public void Clear( )
		{
			if ( this.Count > 0 )
			{
				// The groups are copied before clearing so their handlers can be unhooked and
				// OnRemoved called for each after the list is empty.
				ContextualTabGroup[] tabGroups = this.All as ContextualTabGroup[];
				for ( int i = 0; i < tabGroups.Length; i++ )
				{
					tabGroups[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.InternalClear( );

				for ( int i = 0; i < tabGroups.Length; i++ )
				{
					this.OnRemoved( tabGroups[i] );
				}

				// Clear notifies with the RibbonTab id, whereas the other changes use
				// ContextualTabGroup.
				this.NotifyPropChange( PropertyIds.RibbonTab );
			}
		}

		#endregion Clear

		#region DirtyVisibleTabGroups

		internal void DirtyVisibleTabGroups( )
		{
			this.visibleTabGroupsCount = -1;
			// Besides resetting the cached count, the ribbon's metrics are dirtied so the layout
			// of the contextual group captions is recomputed; this requires ribbon to be set.
			this.ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.ContextualTabGroupVisibility );
		}

		#endregion // DirtyVisibleTabGroups

		#region GetObjectData
		/// <summary>
		/// Retreives data from Serialization Info to serialize in a designer file
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
        }
		#endregion // GetObjectData

		#region Initialize

		internal void Initialize( Ribbon ribbon )
		{
			this.ribbon = ribbon;

			// If we are here due to deserialization, then the contextual tabs enumeration will be 
			// non-empty which means we need to initialize them.
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].Initialize( );
			}

			this.DirtyVisibleTabGroups( );
		}

		#endregion // Initialize

		#region InternalAdd

		internal int InternalAdd( ContextualTabGroup group, bool allowMdiTabReservedKeyName )
		{
			// Only callers passing true may use keys with the reserved merge prefix.
			if ( ! allowMdiTabReservedKeyName )
				ValidateKeyInternal( group.Key );

			return this.AddGroupHelper( group, this.Count, true, true );
		}

		#endregion // InternalAdd

		#region OnDeserialization
		/// <summary>
		/// Called when deserialization of the current object is finished and allows the current object to finish initialization of itself w/ respect to the other deserialized objects it may be associated with.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion // OnDeserialization

		#region OnInserting

		/// <summary>
		/// Called when a <see cref="ContextualTabGroup"/> is added to the collection.
		/// </summary>
		/// <param name="group"><see cref="ContextualTabGroup"/> being added.</param>
		internal virtual void OnInserting( ContextualTabGroup group )
		{
			// A group that already belongs to another toolbars manager is rejected; one with no
			// manager is accepted.
			if ( null != group.ToolbarsManager && 
				group.ToolbarsManager != this.Ribbon.ToolbarsManager )
			{
				throw new ArgumentException( Shared.SR.GetString( "ItemBelongsToDifferentToolbarsManager", "ContextualTabGroup" ) );
			}

			this.DirtyVisibleTabGroups( );
		}

		#endregion // OnInserting

		#region OnRemoved

		/// <summary>
		/// Called after a <see cref="ContextualTabGroup"/> has been removed from the collection.
		/// </summary>
		/// <param name="group"><see cref="ContextualTabGroup"/> being removed.</param>
		internal virtual void OnRemoved( ContextualTabGroup group )
		{
			this.DirtyVisibleTabGroups( );

            Ribbon ribbon = this.Ribbon;
            if ( null != ribbon )
			{
				this.DirtyVisibleTabGroups( );

				// The associated tabs are only removed when the change doesn't come from
				// the collection editor.
				// 
				if ( ! this.isInCollectionEditorChange )
				{
					// The tabs are removed from the end backwards because each removal shrinks
					// group.Tabs.
					for ( int i = group.Tabs.Count - 1; i >= 0; i-- )
					{
						Ribbon.RemoveTabFromContextualTabGroup( group.Tabs[i] );
					}

					// The ribbon re-checks its selected tab, since it may have been one of the
					// removed tabs.
					this.ribbon.VerifySelectedTab( );
				}
			}
		}

		#endregion // OnRemoved

		#region Remove

		/// <summary>
		/// Removes the element with the specified id from the collection.
		/// </summary>
		/// <param name="key">Key of the <see cref="ContextualTabGroup"/> to remove from the collection. Note that key string comparison is case-insensitive.</param>
		public void Remove( string key )
		{
			int index = this.IndexOf( key );
			// IndexOf is not checked, so an unknown key passes its result straight to RemoveAt.
			this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the specified <see cref="ContextualTabGroup"/> from the collection.
		/// </summary>
		/// <param name="group"><see cref="ContextualTabGroup"/> to remove from the collection.</param>
		public void Remove( ContextualTabGroup group )
		{
			int index = this.IndexOf( group );
			this.RemoveAt( index );
		}

		/// <summary>
		/// Remove <see cref="ContextualTabGroup"/> at the specified index.
		/// </summary>
		/// <param name="index">Index at which the <see cref="ContextualTabGroup"/> should be removed.</param>
		public void RemoveAt( int index )
		{
			// The handler is unhooked before removal and OnRemoved runs after it, matching the
			// order used by Clear.
			ContextualTabGroup tabGroup = this[ index ];
			tabGroup.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemoveAt( index );
			OnRemoved( tabGroup );

			this.NotifyPropChange( PropertyIds.ContextualTabGroup );
		}

		#endregion Remove

		#region Insert

		/// <summary>
		/// Adds a <see cref="ContextualTabGroup"/> to the collection at the specified index. Note that the already specified key will be used.
		/// </summary>
		/// <param name="index">The index at which to add the <see cref="ContextualTabGroup"/> to the collection.</param>
		/// <param name="group">The <see cref="ContextualTabGroup"/> to insert in the collection.</param>
		public void Insert( int index, ContextualTabGroup group )
		{
			if( null == group ) 
				throw new ArgumentNullException( "group" );

			ValidateKeyInternal( group.Key );
			this.AddGroupHelper( group, index, true, true );
		}

		/// <summary>
		/// Inserts a new <see cref="ContextualTabGroup"/> using the specified key and adds it to the collection.
		/// </summary>
		/// <param name="index">The index at which to add the <see cref="ContextualTabGroup"/> to the collection.</param>
		/// <param name="key">The key for the new <see cref="ContextualTabGroup"/>.</param>
		/// <returns>Returns the newly created <see cref="ContextualTabGroup"/>.</returns>
		public ContextualTabGroup Insert( int index, string key )
		{
			this.ValidateKey( key, null );
			
			ValidateKeyInternal( key );
			
			ContextualTabGroup newGroup = new ContextualTabGroup( key );
			this.AddGroupHelper( newGroup, index, true, false );
			return newGroup;
		}

		/// <summary>
		/// Adds a range of <see cref="ContextualTabGroup"/> objects to the collection starting at the specified index.
		/// </summary>
		/// <param name="index">Index at which to insert the <see cref="ContextualTabGroup"/> objects.</param>
		/// <param name="groups">The <see cref="ContextualTabGroup"/> objects to insert into the collection.</param>
		public void InsertRange( int index, ContextualTabGroup[] groups )
		{
			if ( groups == null )
				throw new ArgumentNullException( "groups" );

			for ( int i = 0; i < groups.Length; i++ )
			{
				ContextualTabGroup group = groups[i];
				ValidateKeyInternal( group.Key );
				// Groups are inserted at consecutive positions from index, so they keep their
				// array order.
				this.AddGroupHelper( group, index + i, false, true );
			}

            this.NotifyPropChange( PropertyIds.ContextualTabGroup );
		}

		#endregion Insert

		#endregion Public Methods

		#region Internal Methods

		#region ValidateKeyInternal
		private static void ValidateKeyInternal( string key )
		{
			// The key names that start with "_mdichild.merge.contextualtabgroup.key_" are reserved.
			// 
			if ( null != key && key.StartsWith( "_mdichild.merge.contextualtabgroup.key_" ) )
				throw new ArgumentException( Shared.SR.GetString("ContextualTabGroupKeyReserved" ) );
		}
		#endregion // ValidateKeyInternal

		#endregion Internal Methods

		#region IList Members
        // IList is implemented explicitly so that only typed ContextualTabGroup objects
        // can be added to or removed from the collection through it.
        // 
        #region IList.Add

        int IList.Add( object value )
        {
            // Appending is an insert at the current Count, so the returned index is that Count.
            int index = this.Count;
            ((IList)this).Insert( index, value );
            return index;
        }

        void IList.Insert( int index, object value )
        {
            if ( null == value )
                throw new ArgumentNullException( "value" );

            ContextualTabGroup ctg = value as ContextualTabGroup;
            if ( null == ctg )
                throw new ArgumentException( Shared.SR.GetString( "InvalidArgumentType", "value", "ContextualTabGroup" ) );

            this.Insert( index, ctg );
        }

        #endregion // IList.Add

        #region IList.IsFixedSize
        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }
        #endregion // IList.IsFixedSize

        #region IList.Remove
        void IList.Remove( object value )
        {
            if ( null == value )
                throw new ArgumentNullException( "value" );

            ContextualTabGroup ctg = value as ContextualTabGroup;
            if ( null == ctg )
                throw new ArgumentException( Shared.SR.GetString( "InvalidArgumentType", "value", "ContextualTabGroup" ) );

            this.Remove( ctg );
        }
        #endregion // IList.Remove

        #region IList[] (Item)
        object IList.this[int index]
        {
            get
            {
                return this.GetItem( index );
            }
            set
            {
                // Replacing an item by index is not supported.
                throw new System.NotSupportedException( ); 
            }
        }
        #endregion // IList[] (Item)

        #region IList.Contains
		bool IList.Contains( object param0 )
		{
			return ((DisposableObjectCollectionBase)this).Contains(param0);
		} 
        #endregion // IList.Contains

        #endregion // IList Members


		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
            // Count is written first so the deserializing constructor can size the list; each
            // group is stored under its index as the name.
            Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

            for ( int i = 0; i < this.Count; i++ )
            {
                Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[ i ] );
            }

            if ( this.ShouldSerializeTag() )
                this.SerializeTag( info );

            // Call the GetObjectData method, that can be overridden in the derived classes
            this.GetObjectData( info, context );
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Reattach the event handlers for all the elements deserialized.
			//
			foreach( ContextualTabGroup group in this )
			{
				// Event handlers are not serialized, so each deserialized group has its handler
				// reattached and is told its collection again.
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)group).OnAddedToCollection( this );
			}

			// Call the overridable method
			this.OnDeserialization( sender );
		}

		#endregion IDeserializationCallback Members

		#endregion Methods

		#region ISerializable Constructor

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ContextualTabGroupCollection( SerializationInfo info, StreamingContext context )
        {
            SerializationInfoEnumerator serializationEnumerator = info.GetEnumerator( );
            while ( serializationEnumerator.MoveNext( ) )
            {
                SerializationEntry entry = serializationEnumerator.Current;

                // Entries are matched by value type rather than by name, so groups are added in
                // the order the entries are enumerated.
                if ( entry.Value is ContextualTabGroup )
                {
                    ContextualTabGroup groupItem = (ContextualTabGroup)Shared.Serialization.Utils.DeserializeProperty( 
                        entry, typeof( ContextualTabGroup ), null );

                    if ( null != groupItem )
                        this.List.Add( groupItem );
                }
                else if ( null != entry.Name )
                {
					if ( entry.Name == "Count" )
						initialCapacity = Math.Max( this.initialCapacity, (int)Shared.Serialization.Utils.DeserializeProperty( entry, this.initialCapacity.GetType( ), this.initialCapacity ) );
					else if ( entry.Name == TagSerializationName )
						this.DeserializeTag( entry );
                }
            }
        }

		#endregion ISerializable Constructor
	}

    /// <summary>
    /// Non inherited contextual tab groups.
    /// </summary>
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public class NonInheritedContextualTabGroups : ICollection, IEnumerable
    {
        /// <summary>
        /// This is a filtered view over the collection; it holds no items of its own and reads the
        /// underlying collection on every call.
        /// </summary>
        private ContextualTabGroupCollection contextualTabGroups;

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="contextualTabGroups"></param>
        public NonInheritedContextualTabGroups( ContextualTabGroupCollection contextualTabGroups )
        {
            this.contextualTabGroups = contextualTabGroups;
        }

        #endregion // Constructor

        #region IEnumerable Members

        /// <summary>
        /// Copies items to an array.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo( System.Array array, int index )
        {
            for ( int i = 0, count = this.contextualTabGroups.Count; i < count; i++ )
            {
                ContextualTabGroup ctg = this.contextualTabGroups[ i ];
                // Only non-inherited groups are copied, packed from index onward with no gaps.
                if ( ! ctg.Inherited )
                    array.SetValue( ctg, index++ );
            }
        }

        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                for ( int i = 0, c = this.contextualTabGroups.Count; i < c; i++ )
                {
                    if ( ! this.contextualTabGroups[ i ].Inherited )
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Returns true if all items in the collection are thread-safe.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return this.contextualTabGroups.IsSynchronized;
            }
        }

        /// <summary>
        /// Returns an object that can be used for thread synchronization.
        /// </summary>
		public object SyncRoot
        {
            get
            {
                return this.contextualTabGroups.SyncRoot;
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to enumerate the non-inherited contextual tab groups.
        /// </summary>
		/// <returns></returns>
        public IEnumerator GetEnumerator( )
        {
            return new NonInheritedContextualTabGroupEnumerator( this );
        }

        #endregion // IEnumerable Members

        #region AddRange

        /// <summary>
        /// Adds an array of ContextualTabGroup objects to the collection.
        /// </summary>
        /// <param name="contextualTabGroups">The array of contextual tab group to add to the collection.</param>
        public void AddRange( ContextualTabGroup[] contextualTabGroups )
        {
            this.contextualTabGroups.AddRange( contextualTabGroups );
        } 

        #endregion // AddRange

        #region Clear

        /// <summary>
        /// Removes all the non-inherited objects from the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">Clear() goes thru all the contextual tab groups in the collection
        /// and removes all the groups for which Inherited returns false.</p>
        /// </remarks>
        public void Clear( )
        {
            // Removing from the end backwards keeps the indexes of the groups still to be checked
            // valid.
            for ( int i = this.contextualTabGroups.Count - 1; i >= 0; i-- )
            {
                if ( ! this.contextualTabGroups[ i ].Inherited )
                    this.contextualTabGroups.RemoveAt( i );
            }
        } 

        #endregion // Clear

        #region Indexer

        /// <summary>
        /// Indexer method.
        /// </summary>
        public ContextualTabGroup this[ int index ]
        {
            get
            {
                // Finds the index-th non-inherited group by scanning from the start, so each
                // lookup is linear in the size of the collection.
                for ( int i = 0, c = this.contextualTabGroups.Count; i < c; i++ )
                {
                    ContextualTabGroup ctg = this.contextualTabGroups[ i ];
                    if ( ! ctg.Inherited )
                    {
                        if ( index == 0 )
                            return ctg;

                        index--;
                    }
                }

				// An index past the last non-inherited group yields null rather than an exception.
				return null;
            }
        }

        #endregion // Indexer

        #region NonInheritedContextualTabGroupEnumerator

        private class NonInheritedContextualTabGroupEnumerator : IEnumerator
		{
            private NonInheritedContextualTabGroups collection = null;
            private int currentIndex = -1;

            public NonInheritedContextualTabGroupEnumerator( NonInheritedContextualTabGroups collection )
            {
                this.collection = collection;
            }

			public object Current
			{
				get
                {
                    if ( -1 == this.currentIndex )
                        return null;

                    // Each Current walks the collection again through the view's indexer, so
                    // enumerating all n items costs O(n squared).
                    return this.collection[ this.currentIndex ];
                }
			}

			public bool MoveNext( )
			{
                // Move to the next valid index.
                // 
                if ( this.currentIndex < this.collection.Count - 1 )
                {
                    this.currentIndex++;
                    return true;
                }

				return false;
			}

			public void Reset( )
            {
                this.currentIndex = -1;
            }
		} 

		#endregion // NonInheritedContextualTabGroupEnumerator
	}
}
