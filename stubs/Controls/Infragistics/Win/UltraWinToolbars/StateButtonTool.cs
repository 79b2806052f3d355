// Stand-in for the absent part of the controls library: the button tool with a checked state (alone or in an option set).
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A button that stays checked or unchecked; a click toggles it and raises the manager's
	/// ToolClick. All instances of the tool share the state. In an option set at most one tool is
	/// checked.
	/// </summary>
	[Serializable]
	public class StateButtonTool : ButtonTool, ISerializable
	{
		private bool isChecked;
		private string optionSetKey = string.Empty;
		private StateButtonMenuDisplayStyle menuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
		private StateButtonToolbarDisplayStyle toolbarDisplayStyle = StateButtonToolbarDisplayStyle.Button;

		public StateButtonTool( string key ) : base( key )
		{
		}

		public StateButtonTool( string key, string optionSetKey ) : base( key )
		{
			this.optionSetKey = optionSetKey ?? string.Empty;
		}

		protected StateButtonTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Checked":
						this.isChecked = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "OptionSetKey":
						this.optionSetKey = (string)Utils.DeserializeProperty( entry, typeof( string ), string.Empty );
						break;
					case "MenuDisplayStyle":
						this.menuDisplayStyle = (StateButtonMenuDisplayStyle)Utils.DeserializeProperty( entry, typeof( StateButtonMenuDisplayStyle ), this.menuDisplayStyle );
						break;
					case "ToolbarDisplayStyle":
						this.toolbarDisplayStyle = (StateButtonToolbarDisplayStyle)Utils.DeserializeProperty( entry, typeof( StateButtonToolbarDisplayStyle ), this.toolbarDisplayStyle );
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
			if ( this.isChecked )
				Utils.SerializeProperty( info, "Checked", true );
			if ( this.optionSetKey.Length > 0 )
				Utils.SerializeProperty( info, "OptionSetKey", this.optionSetKey );
			if ( this.menuDisplayStyle != StateButtonMenuDisplayStyle.DisplayToolImage )
				Utils.SerializeProperty( info, "MenuDisplayStyle", this.menuDisplayStyle );
			if ( this.toolbarDisplayStyle != StateButtonToolbarDisplayStyle.Button )
				Utils.SerializeProperty( info, "ToolbarDisplayStyle", this.toolbarDisplayStyle );
		}

		/// <summary>The tool that keeps the state all instances share (the root tool).</summary>
		private StateButtonTool StateOwner
		{
			get
			{
				StateButtonTool root = this.SharedProps.RootTool as StateButtonTool;
				return null != root ? root : this;
			}
		}

		/// <summary>Whether the tool is checked (shared by its instances).</summary>
		[LocalizedDescriptionAttribute2( "LD_StateButtonTool_P_Checked" )]
		public bool Checked
		{
			get { return this.StateOwner.isChecked; }
			set
			{
				StateButtonTool owner = this.StateOwner;
				if ( owner.isChecked == value )
					return;

				OptionSet optionSet = this.OptionSet;
				if ( !value && null != optionSet && !optionSet.AllowAllUp )
					return;

				owner.isChecked = value;
				if ( value && null != optionSet )
					optionSet.UncheckOthers( owner );

				owner.NotifyPropChange( PropertyIds.Checked );
			}
		}

		/// <summary>Sets the state without the option set's rules (for the option set itself).</summary>
		internal void InternalSetChecked( bool value )
		{
			StateButtonTool owner = this.StateOwner;
			if ( owner.isChecked != value )
			{
				owner.isChecked = value;
				owner.NotifyPropChange( PropertyIds.Checked );
			}
		}

		public bool ShouldSerializeChecked( )
		{
			return this.isChecked;
		}

		public void ResetChecked( )
		{
			this.InternalSetChecked( false );
		}

		/// <summary>The key of the option set the tool belongs to ("" when none).</summary>
		public string OptionSetKey
		{
			get { return this.StateOwner.optionSetKey; }
			set
			{
				StateButtonTool owner = this.StateOwner;
				value = value ?? string.Empty;
				if ( owner.optionSetKey != value )
				{
					owner.optionSetKey = value;
					owner.NotifyPropChange( PropertyIds.OptionSetKey );
				}
			}
		}

		/// <summary>The manager's option set with <see cref="OptionSetKey"/> (null when none).</summary>
		public OptionSet OptionSet
		{
			get
			{
				string key = this.OptionSetKey;
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( key.Length == 0 || null == manager || !manager.OptionSets.Exists( key ) )
					return null;
				return manager.OptionSets[ key ];
			}
		}

		public StateButtonMenuDisplayStyle MenuDisplayStyle
		{
			get { return this.StateOwner.menuDisplayStyle; }
			set
			{
				StateButtonTool owner = this.StateOwner;
				if ( owner.menuDisplayStyle != value )
				{
					owner.menuDisplayStyle = value;
					owner.NotifyPropChange( PropertyIds.MenuDisplayStyle );
				}
			}
		}

		public StateButtonToolbarDisplayStyle ToolbarDisplayStyle
		{
			get { return this.StateOwner.toolbarDisplayStyle; }
			set
			{
				StateButtonTool owner = this.StateOwner;
				if ( owner.toolbarDisplayStyle != value )
				{
					owner.toolbarDisplayStyle = value;
					owner.NotifyPropChange( PropertyIds.ToolbarDisplayStyle );
				}
			}
		}

		/// <summary>A click toggles the state, then raises ToolClick.</summary>
		protected internal override void OnToolClick( )
		{
			this.Checked = !this.Checked;
			base.OnToolClick( );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			StateButtonTool clone = new StateButtonTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			StateButtonTool source = sourceTool as StateButtonTool;
			if ( null != source && !cloneNewInstance )
			{
				this.isChecked = source.isChecked;
				this.optionSetKey = source.optionSetKey;
				this.menuDisplayStyle = source.menuDisplayStyle;
				this.toolbarDisplayStyle = source.toolbarDisplayStyle;
			}
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.CheckButton; }
		}

		/// <summary>The size of the check glyph the tool shows on a toolbar.</summary>
		internal System.Drawing.Size GlyphSize
		{
			get { return new System.Drawing.Size( 13, 13 ); }
		}
	}
}
