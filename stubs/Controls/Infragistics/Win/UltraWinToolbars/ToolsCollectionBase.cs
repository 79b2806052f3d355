// Stand-in for the absent part of the controls library: the base of the tools collections (found by key and index).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An ordered collection of tools, found by index or key. The owner decides whether a key may
	/// appear twice, whether an added tool is replaced by a new instance of it and whether callers
	/// may change the collection.
	/// </summary>
	[Serializable]
	public abstract class ToolsCollectionBase : KeyedSubObjectsCollectionBase, ISerializable
	{
		[NonSerialized]
		private IToolsCollectionOwner owner;
		[NonSerialized]
		private int version;
		[NonSerialized]
		private List<ToolBase> unCustomizedTools;
		// Tools read back by the deserialization constructor, added once the owner is known.
		[NonSerialized]
		private List<ToolBase> deserializedTools;

		internal ToolsCollectionBase( IToolsCollectionOwner owner )
		{
			this.owner = owner;
		}

		/// <summary>Reads the tools back; they join the collection in <see cref="HookUpTools"/>.</summary>
		protected ToolsCollectionBase( SerializationInfo info, StreamingContext context )
		{
			this.deserializedTools = new List<ToolBase>( );
			foreach ( SerializationEntry entry in info )
			{
				ToolBase tool = Utils.DeserializeProperty( entry, typeof( ToolBase ), null ) as ToolBase;
				if ( tool != null )
					this.deserializedTools.Add( tool );
			}
		}

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( System.Globalization.CultureInfo.InvariantCulture ), this[ i ] );
		}

		#region Owner

		/// <summary>The owning object (manager, toolbar, popup menu, ribbon group, shared props …).</summary>
		public object Owner
		{
			get { return null != this.owner ? this.owner.Object : null; }
		}

		internal IToolsCollectionOwner CollectionOwner
		{
			get { return this.owner; }
		}

		/// <summary>Gives the collection its owner (a read-back one) and adds the tools read back.</summary>
		internal void Initialize( IToolsCollectionOwner owner )
		{
			this.owner = owner;
			this.HookUpTools( );
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.owner ? this.owner.ToolbarsManager : null; }
		}

		internal bool OwnerIsToolbarsManager
		{
			get { return this.Owner is UltraToolbarsManager; }
		}

		internal bool OwnerIsPopupMenu
		{
			get { return this.Owner is PopupMenuTool; }
		}

		internal bool OwnerIsToolbar
		{
			get { return this.Owner is UltraToolbarBase; }
		}

		#endregion Owner

		#region Rules

		public override bool AllowDuplicateKeys
		{
			get { return null != this.owner && this.owner.AllowDuplicateKeysInCollection( this ) == AllowDuplicates.Always; }
		}

		public override bool AllowEmptyKeys
		{
			get { return null == this.owner || this.owner.AllowEmptyKeysInCollection( this ); }
		}

		public override bool IsReadOnly
		{
			get { return null != this.owner && this.owner.CollectionIsReadOnly( this ); }
		}

		private void VerifyNotReadOnly( )
		{
			if ( this.IsReadOnly )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_113" ) );
		}

		#endregion Rules

		#region Indexers

		public ToolBase this[ int index ]
		{
			get { return (ToolBase)this.GetItem( index ); }
		}

		public ToolBase this[ string key ]
		{
			get { return (ToolBase)this.GetItem( key ); }
		}

		#endregion Indexers

		/// <summary>Bumped on every change of the collection's content.</summary>
		internal int Version
		{
			get { return this.version; }
		}

		internal void BumpVersion( )
		{
			this.version++;
		}

		#region Add, Insert

		/// <summary>
		/// Puts the tool at the index (-1: at the end). When the owner asks for it, a new instance of
		/// the tool (sharing its <see cref="ToolBase.SharedProps"/>) is added in its place. Returns
		/// the tool that joined the collection.
		/// </summary>
		internal ToolBase InsertToolHelper( int index, ToolBase tool, bool checkReadOnly )
		{
			if ( null == tool )
				throw new ArgumentNullException( "tool" );
			if ( checkReadOnly )
				this.VerifyNotReadOnly( );
			if ( null != this.owner && !this.owner.CanAddTool( tool, this ) )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_64" ), "tool" );

			// A tool that another collection holds already (e.g. the manager's root tool) joins as
			// a new instance of it; a new tool object (as designer code adds) joins itself.
			ToolBase toAdd = tool;
			if ( null != this.owner && this.owner.CloneToolsWhenAddedToCollection( this ) && null != tool.ParentCollection )
				toAdd = tool.Clone( true );

			if ( index < 0 || index > this.Count )
				this.InternalAdd( toAdd );
			else
				this.InternalInsert( index, toAdd );

			this.OnToolAdded( toAdd );
			return toAdd;
		}

		private void OnToolAdded( ToolBase tool )
		{
			tool.Initialize( this );
			tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Every tool placed in a collection is an instance of its logical tool; the shared
			// props keep the list of them.
			if ( !( this.Owner is SharedProps ) )
				tool.SharedProps.ToolInstances.AddInstance( tool );

			if ( null != this.owner )
				this.owner.OnToolAddedToCollection( tool, this );

			this.BumpVersion( );
			this.NotifyPropChange( PropertyIds.Tools );
		}

		/// <summary>Adds an instance of the root tool with the key (from the manager's tools).</summary>
		internal ToolBase AddToolHelper( string key, int index )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_64" ) );

			ToolBase rootTool = manager.Tools[ key ];
			return this.InsertToolHelper( index, rootTool.Clone( true ), true );
		}

		/// <summary>Records an instance in a shared props' list (special tools without a key are not listed).</summary>
		internal void AddInstance( ToolBase tool )
		{
			if ( string.IsNullOrEmpty( tool.Key ) || this.Contains( tool ) )
				return;
			this.InternalAdd( tool );
		}

		#endregion Add, Insert

		#region Remove

		/// <summary>Removes the tool; a tool that is not in the collection is ignored.</summary>
		public void Remove( ToolBase tool )
		{
			this.RemoveHelper( tool, true );
		}

		public void RemoveAt( int index )
		{
			this.RemoveHelper( this[ index ], true );
		}

		internal void RemoveHelper( ToolBase tool, bool checkReadOnly )
		{
			if ( null == tool || !this.Contains( tool ) )
				return;
			if ( checkReadOnly )
				this.VerifyNotReadOnly( );

			if ( null != this.owner )
				this.owner.OnBeforeToolRemovedFromCollection( tool, this );

			// A root tool leaves with its instances on the toolbars and menus.
			if ( this.OwnerIsToolbarsManager )
			{
				foreach ( ToolBase instance in tool.SharedProps.ToolInstances.CloneIntoList( ) )
				{
					if ( instance != tool && null != instance.ParentCollection && instance.SharedProps == tool.SharedProps )
						instance.ParentCollection.RemoveHelper( instance, false );
				}
			}

			tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( tool );

			if ( !( this.Owner is SharedProps ) )
				tool.SharedProps.ToolInstances.RemoveInstance( tool );

			if ( null != this.owner )
				this.owner.OnToolRemovedFromCollection( tool, this );

			this.BumpVersion( );
			this.NotifyPropChange( PropertyIds.Tools );
		}

		internal void RemoveInstance( ToolBase tool )
		{
			if ( this.Contains( tool ) )
				this.InternalRemove( tool );
		}

		/// <summary>Removes every tool.</summary>
		public void Clear( )
		{
			this.VerifyNotReadOnly( );
			this.ClearInternal( );
		}

		internal void ClearInternal( )
		{
			ToolBase[] tools = this.CloneIntoList( ).ToArray( );
			for ( int i = tools.Length - 1; i >= 0; i-- )
				this.RemoveHelper( tools[ i ], false );
		}

		#endregion Remove

		#region Lists

		internal List<ToolBase> CloneIntoList( )
		{
			List<ToolBase> list = new List<ToolBase>( this.Count );
			foreach ( ToolBase tool in this )
				list.Add( tool );
			return list;
		}

		public void CopyTo( Array array, int index )
		{
			foreach ( ToolBase tool in this )
				array.SetValue( tool, index++ );
		}

		protected override object[] CreateArray( )
		{
			return new ToolBase[ this.Count ];
		}

		internal IKeyTipProvider[] GetKeyTipProviders( )
		{
			List<IKeyTipProvider> providers = new List<IKeyTipProvider>( );
			foreach ( ToolBase tool in this )
			{
				if ( tool.VisibleResolved )
					providers.AddRange( tool.GetKeyTipProviders( ) );
			}
			return providers.ToArray( );
		}

		internal bool ContainsVisibleTools( bool onMenu )
		{
			foreach ( ToolBase tool in this )
			{
				if ( tool.VisibleResolved && ( onMenu ? tool.IsVisibleOnMenus : tool.IsVisibleOnToolbars ) )
					return true;
			}
			return false;
		}

		/// <summary>The tool whose resolved shortcut is the key with the modifiers (null when none).</summary>
		internal ToolBase GetToolWithShortcut( int keyCode, Keys modifierKeys )
		{
			Shortcut wanted = (Shortcut)( (Keys)keyCode | modifierKeys );
			foreach ( ToolBase tool in this )
			{
				if ( tool.ShortcutResolved == wanted && tool.EnabledResolved )
					return tool;
				PopupMenuTool menu = tool as PopupMenuTool;
				if ( null != menu && menu.IsRootTool == false )
				{
					ToolBase inner = menu.Tools.GetToolWithShortcut( keyCode, modifierKeys );
					if ( null != inner )
						return inner;
				}
			}
			return null;
		}

		/// <summary>The next tool after <paramref name="startingTool"/> (the first when null), wrapping when asked.</summary>
		internal ToolBase GetNextTool( ToolBase startingTool, bool forward, bool wrap, bool includeDisabled, bool includeHidden )
		{
			int count = this.Count;
			if ( count == 0 )
				return null;
			int start = null == startingTool ? ( forward ? -1 : count ) : this.IndexOf( startingTool );
			for ( int step = 1; step <= count; step++ )
			{
				int i = forward ? start + step : start - step;
				if ( i < 0 || i >= count )
				{
					if ( !wrap )
						return null;
					i = ( i + count ) % count;
				}
				ToolBase tool = this[ i ];
				if ( ( includeDisabled || tool.EnabledResolved ) && ( includeHidden || tool.VisibleResolved ) )
					return tool;
			}
			return null;
		}

		#endregion Lists

		#region Customization and merge

		/// <summary>The tools as they were before the user customized the collection (null when not cached).</summary>
		internal List<ToolBase> UnCustomizedTools
		{
			get { return this.unCustomizedTools; }
		}

		internal void VerifyUncustomizedToolsCached( bool recache )
		{
			if ( null == this.unCustomizedTools || recache )
				this.unCustomizedTools = this.CloneIntoList( );
		}

		internal bool IsKeyInUnCustomizedList( string key )
		{
			if ( null == this.unCustomizedTools )
				return false;
			foreach ( ToolBase tool in this.unCustomizedTools )
			{
				if ( string.Equals( tool.Key, key, StringComparison.OrdinalIgnoreCase ) )
					return true;
			}
			return false;
		}

		/// <summary>Puts the tools back as they were before the user customized the collection.</summary>
		internal void ResetCustomizations( )
		{
			if ( null == this.unCustomizedTools )
				return;
			List<ToolBase> original = this.unCustomizedTools;
			this.unCustomizedTools = null;
			this.ClearInternal( );
			foreach ( ToolBase tool in original )
				this.InsertToolHelper( -1, tool, false );
		}

		internal void CacheMdiMergeToolsPositionsAndOccurrences( List<ToolBase> tools, bool cacheIndex )
		{
		}

		internal void MergeMdiChildTools( ToolsCollectionBase childTools )
		{
		}

		internal void DisconnectMergedTools( )
		{
		}

		/// <summary>Adds the tools read back by the deserialization constructor.</summary>
		internal void HookUpTools( )
		{
			if ( null == this.deserializedTools )
				return;
			List<ToolBase> tools = this.deserializedTools;
			this.deserializedTools = null;
			foreach ( ToolBase tool in tools )
			{
				this.InternalAdd( tool );
				this.OnToolAdded( tool );
			}
		}

		#endregion Customization and merge

		// A tool's notice goes on as a change of the collection, so that the owner knows it by its source.
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Tools, propChange );
		}
	}
}
