// Stand-in for the absent part of the controls library: the popup tool that picks a colour.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A popup tool that drops a colour picker down; picking a colour sets SelectedColor and raises ToolClick.</summary>
	[Serializable]
	public class PopupColorPickerTool : PopupControlContainerToolBase, ISerializable
	{
		public PopupColorPickerTool( string key ) : base( key )
		{
		}

		protected PopupColorPickerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupColorPickerTool clone = new PopupColorPickerTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( PopupToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ButtonDropDown; }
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

		private System.Drawing.Color selectedColor = System.Drawing.Color.Empty;

		/// <summary>The picked colour (shared by the tool's instances).</summary>
		public System.Drawing.Color SelectedColor
		{
			get
			{
				PopupColorPickerTool root = this.SharedProps.RootTool as PopupColorPickerTool;
				return null != root && root != this ? root.SelectedColor : this.selectedColor;
			}
			set
			{
				PopupColorPickerTool root = this.SharedProps.RootTool as PopupColorPickerTool;
				if ( null != root && root != this )
				{
					root.SelectedColor = value;
					return;
				}
				if ( this.selectedColor != value )
				{
					this.selectedColor = value;
					this.NotifyPropChange( PropertyIds.SelectedColor );
				}
			}
		}

		private bool showAutomaticColor = true;
		private bool showTransparentColor;

		/// <summary>Whether the picker offers the automatic colour.</summary>
		public bool ShowAutomaticColor
		{
			get { return this.showAutomaticColor; }
			set { this.showAutomaticColor = value; }
		}

		/// <summary>Whether the picker offers the transparent colour.</summary>
		public bool ShowTransparentColor
		{
			get { return this.showTransparentColor; }
			set { this.showTransparentColor = value; }
		}
	}
}
