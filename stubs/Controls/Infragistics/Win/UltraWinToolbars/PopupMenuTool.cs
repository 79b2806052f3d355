// Stand-in for the absent part of the controls library: the popup menu tool with its own tool instances.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that drops a menu of tools down. The root tool keeps the menu's tools; its instances
	/// on toolbars and other menus show the root tool's tools.
	/// </summary>
	[Serializable]
	public class PopupMenuTool : TearawayToolBase, ISerializable, IToolsCollectionOwner
	{
		private ToolsCollection tools;
		private MenuSettings settings;

		public PopupMenuTool( string key ) : base( key )
		{
		}

		protected PopupMenuTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof( ToolsCollection ), null );
						break;
					case "Settings":
						this.settings = (MenuSettings)Utils.DeserializeProperty( entry, typeof( MenuSettings ), null );
						break;
				}
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			if ( this.IsRootTool && null != this.tools && this.tools.Count > 0 )
				Utils.SerializeProperty( info, "Tools", this.tools );
			if ( null != this.settings && this.settings.ShouldSerialize( ) )
				Utils.SerializeProperty( info, "Settings", this.settings );
		}

		/// <summary>The menu's tools: an instance shows the tools of its root tool.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolsCollection Tools
		{
			get
			{
				PopupMenuTool root = this.SharedProps.RootTool as PopupMenuTool;
				if ( null != root && root != this )
					return root.Tools;

				if ( null == this.tools )
				{
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.tools;
			}
		}

		/// <summary>The menu's own settings (the manager's menu settings apply where these are at their defaults).</summary>
		public MenuSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new MenuSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.settings;
			}
		}

		internal MenuSettingsResolved SettingsResolved
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return new MenuSettingsResolved( this.settings, null != manager ? manager.MenuSettings : null );
			}
		}

		internal bool IsReplacedByMdiChildMenu
		{
			get { return false; }
		}

		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );
			if ( null != this.tools && null == this.tools.CollectionOwner )
			{
				this.tools.Initialize( this );
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal override MenuAgentBase CreateMenuAgent( )
		{
			return new PopupMenuAgent( this );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupMenuTool clone = new PopupMenuTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			PopupMenuTool source = sourceTool as PopupMenuTool;
			if ( null != source && !cloneNewInstance && null != source.tools )
			{
				foreach ( ToolBase tool in source.tools )
					this.Tools.InsertToolHelper( -1, tool.Clone( true ), false );
			}
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( PopupToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ButtonMenu; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton ); }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return null; }
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.tools )
				this.NotifyPropChange( PropertyIds.Tools, propChange );
			else if ( propChange.Source == this.settings )
				this.NotifyPropChange( PropertyIds.Settings, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}

		#region IToolsCollectionOwner

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ToolbarsManager; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		/// <summary>A menu may show a tool more than once (separate instances).</summary>
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Always;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		/// <summary>A menu may not hold itself.</summary>
		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return null != tool && !tool.IsSameLogicalTool( this );
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		#endregion IToolsCollectionOwner

		internal bool HasToolsCollectionBeenCreated
		{
			get { return null != this.tools; }
		}

		/// <summary>Points the menu's tools at the shared props of their root tools (after a load).</summary>
		internal void HookupToolsSharedProps( )
		{
			if ( null == this.tools )
				return;
			foreach ( ToolBase tool in this.tools )
				tool.HookupSharedProps( );
		}

		/// <summary>Whether the menu can show in the popup style (menus of tools in a ribbon group cannot show as toolbars).</summary>
		internal bool AllowPopupStyle( PopupStyle popupStyle )
		{
			return popupStyle != PopupStyle.Toolbar || !this.OwnerIsRibbonGroup;
		}

		internal bool GetDrawAsActiveHelper( bool checkOpen )
		{
			return this.DrawAsActive || ( checkOpen && this.IsOpen );
		}

		/// <summary>The control that hosts the menu's control-container tools (none: menus show as plain drop-downs).</summary>
		internal Control ControlContainerHost
		{
			get { return null; }
		}
	}
}
