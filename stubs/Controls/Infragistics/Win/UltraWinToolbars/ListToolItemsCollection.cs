// Stand-in for the absent part of the controls library: the items of a list tool, found by key and index.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The items of a <see cref="ListTool"/>; a key is used once.</summary>
	[Serializable]
	public class ListToolItemsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		[NonSerialized]
		private ListTool listTool;
		// Items read back, added once the list tool is known (their keys are read by then).
		[NonSerialized]
		private System.Collections.Generic.List<ListToolItem> deserializedItems;

		internal ListToolItemsCollection( ListTool listTool )
		{
			this.listTool = listTool;
		}

		protected ListToolItemsCollection( SerializationInfo info, StreamingContext context )
		{
			this.deserializedItems = new System.Collections.Generic.List<ListToolItem>( );
			foreach ( SerializationEntry entry in info )
			{
				ListToolItem item = Utils.DeserializeProperty( entry, typeof( ListToolItem ), null ) as ListToolItem;
				if ( null != item )
					this.deserializedItems.Add( item );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( System.Globalization.CultureInfo.InvariantCulture ), this[ i ] );
		}

		/// <summary>Gives a read-back collection its list tool and its items their collection.</summary>
		internal void InitializeListTool( ListTool listTool )
		{
			this.listTool = listTool;
			if ( null != this.deserializedItems )
			{
				System.Collections.Generic.List<ListToolItem> items = this.deserializedItems;
				this.deserializedItems = null;
				foreach ( ListToolItem item in items )
					this.Add( item );
			}
		}

		internal ListTool ListTool
		{
			get { return this.listTool; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.listTool ? this.listTool.ToolbarsManager : null; }
		}

		public ListToolItem this[ int index ]
		{
			get { return (ListToolItem)this.GetItem( index ); }
		}

		/// <summary>Adds the item; a second item with the key is refused.</summary>
		public ListToolItem Add( ListToolItem item )
		{
			this.InternalAdd( item );
			item.Initialize( this );
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.Add );
			return item;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.PassOnPropChange( propChange );
		}
	}
}
