// Stand-in for the absent part of the controls library: a group of state buttons of which at most one is checked.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The state buttons whose <see cref="StateButtonTool.OptionSetKey"/> is this key: checking one
	/// unchecks the others; with <see cref="AllowAllUp"/> false the checked one stays checked.
	/// </summary>
	[Serializable]
	public class OptionSet : KeyedSubObjectBase, ISerializable
	{
		private bool allowAllUp = true;
		[NonSerialized]
		private OptionSetsCollection collection;

		public OptionSet( string key ) : base( key )
		{
		}

		protected OptionSet( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), string.Empty );
						break;
					case "AllowAllUp":
						this.allowAllUp = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;
					case TagSerializationName:
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Key", this.Key );
			if ( !this.allowAllUp )
				Utils.SerializeProperty( info, "AllowAllUp", false );
			this.SerializeTag( info );
		}

		/// <summary>Whether the checked tool may be unchecked so that none is checked.</summary>
		public bool AllowAllUp
		{
			get { return this.allowAllUp; }
			set
			{
				if ( this.allowAllUp != value )
				{
					this.allowAllUp = value;
					this.NotifyPropChange( PropertyIds.AllowAllUp );
				}
			}
		}

		internal void InitCollection( OptionSetsCollection collection )
		{
			this.collection = collection;
		}

		/// <summary>The checked root tool of the set (null when none).</summary>
		public ToolBase SelectedTool
		{
			get
			{
				UltraToolbarsManager manager = null != this.collection ? this.collection.ToolbarsManager : null;
				if ( null == manager )
					return null;
				foreach ( ToolBase tool in manager.Tools )
				{
					StateButtonTool stateButton = tool as StateButtonTool;
					if ( null != stateButton && stateButton.Checked && this.IsMember( stateButton ) )
						return stateButton;
				}
				return null;
			}
		}

		private bool IsMember( StateButtonTool tool )
		{
			return string.Equals( tool.OptionSetKey, this.Key, StringComparison.OrdinalIgnoreCase );
		}

		/// <summary>Unchecks the set's other tools.</summary>
		internal void UncheckOthers( StateButtonTool checkedTool )
		{
			UltraToolbarsManager manager = null != this.collection ? this.collection.ToolbarsManager : null;
			if ( null == manager )
				return;
			foreach ( ToolBase tool in manager.Tools )
			{
				StateButtonTool stateButton = tool as StateButtonTool;
				if ( null != stateButton && stateButton != checkedTool && this.IsMember( stateButton ) )
					stateButton.InternalSetChecked( false );
			}
		}

		/// <summary>Whether the option set came from an inherited form's manager.</summary>
		internal bool Inherited
		{
			get { return false; }
		}
	}
}
