// Stand-in for the absent part of the controls library: the tool that shows a list of items on a menu.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool that shows its items as menu items; a click on one raises ToolClick with the item.</summary>
	[Serializable]
	public class ListTool : ToolBase, ISerializable
	{
		public ListTool( string key ) : base( key )
		{
		}

		protected ListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "ListToolItems" )
					this.listToolItems = (ListToolItemsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ListToolItemsCollection ), null );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ListTool clone = new ListTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.MenuItem; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return null; }
		}

		private ListToolItemsCollection listToolItems;

		/// <summary>The items of the list (kept by the root tool; its instances show them).</summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
		public ListToolItemsCollection ListToolItems
		{
			get
			{
				ListTool root = this.SharedProps.RootTool as ListTool;
				if ( null != root && root != this )
					return root.ListToolItems;
				if ( null == this.listToolItems )
				{
					this.listToolItems = new ListToolItemsCollection( this );
					this.listToolItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.listToolItems;
			}
		}

		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			if ( null != this.listToolItems && this.listToolItems.Count > 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ListToolItems", this.listToolItems );
		}

		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );
			if ( null != this.listToolItems && null == this.listToolItems.ListTool )
			{
				this.listToolItems.InitializeListTool( this );
				this.listToolItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>A click on an item raises the manager's ToolClick with the item.</summary>
		internal void OnListToolItemClick( ListToolItem item )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null != manager && this.EnabledResolved )
				manager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, item ) );
		}

		/// <summary>The accessible object of an item of the list.</summary>
		public class ListToolItemAccessibleObject : AccessibleObjectWrapper
		{
			private readonly ListTool tool;
			private readonly int itemIndex;

			public ListToolItemAccessibleObject( ListTool tool, int itemIndex )
			{
				this.tool = tool;
				this.itemIndex = itemIndex;
			}

			public ListTool Tool
			{
				get { return this.tool; }
			}

			public int ItemIndex
			{
				get { return this.itemIndex; }
			}

			public override string Name
			{
				get
				{
					ListToolItemsCollection items = this.tool.ListToolItems;
					return this.itemIndex >= 0 && this.itemIndex < items.Count ? items[ this.itemIndex ].Text : string.Empty;
				}
				set { }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.MenuItem; }
			}
		}

		/// <summary>Picks the item as the key tip does: a click with the item.</summary>
		internal void SetSelectedItem( ListToolItem item )
		{
			this.OnListToolItemClick( item );
		}

		/// <summary>Whether the item shows (the list shows while the tool does).</summary>
		internal bool IsDisplayed( ListToolItem item )
		{
			return this.VisibleResolved && null != item;
		}

		/// <summary>Where the key tip of the item shows: at the tool's key tip place.</summary>
		internal System.Drawing.Point GetKeyTipLocation( ListToolItem item )
		{
			System.Drawing.Point location;
			System.Drawing.ContentAlignment alignment;
			this.GetKeyTipLocationInfo( out location, out alignment );
			return location;
		}
	}
}
