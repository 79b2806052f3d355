// Stand-in for the absent part of the controls library: the tool that edits a value picked from a value list.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A combo box on a toolbar or menu.</summary>
	[Serializable]
	public class ComboBoxTool : TextEditorToolBase, ISerializable
	{
		public ComboBoxTool( string key ) : base( key )
		{
		}

		protected ComboBoxTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ComboBoxTool clone = new ComboBoxTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ComboBox; }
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

		public override UIRole UIRoleForEditArea
		{
			get { return null; }
		}

		private ValueList valueList;
		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		private VerticalDisplayStyle verticalDisplayStyle = VerticalDisplayStyle.Default;

		/// <summary>The tool's value (shared by its instances).</summary>
		public object Value
		{
			get { return this.EditValue; }
			set
			{
				if ( !object.Equals( this.EditValue, value ) )
				{
					this.EditValue = value;
					this.NotifyPropChange( PropertyIds.Value );
					UltraToolbarsManager manager = this.ToolbarsManager;
					if ( null != manager )
						manager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( this ) );
				}
			}
		}

		/// <summary>The values the user picks from.</summary>
		public ValueList ValueList
		{
			get
			{
				if ( null == this.valueList )
					this.valueList = new ValueList( );
				return this.valueList;
			}
			set
			{
				if ( this.valueList != value )
				{
					this.valueList = value;
					this.NotifyPropChange( PropertyIds.ValueList );
				}
			}
		}

		public DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set
			{
				if ( this.dropDownStyle != value )
				{
					this.dropDownStyle = value;
					this.NotifyPropChange( PropertyIds.DropDownStyle );
				}
			}
		}

		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get { return this.verticalDisplayStyle; }
			set
			{
				if ( this.verticalDisplayStyle != value )
				{
					this.verticalDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.VerticalDisplayStyle );
				}
			}
		}

		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			ComboBoxTool source = sourceTool as ComboBoxTool;
			if ( null != source )
			{
				this.valueList = source.valueList;
				this.dropDownStyle = source.dropDownStyle;
				this.verticalDisplayStyle = source.verticalDisplayStyle;
			}
		}
	}
}
