// Stand-in for the absent part of the controls library: the tool that drops a control of the form down.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A popup tool that drops a control down.</summary>
	[Serializable]
	public class PopupControlContainerTool : PopupControlContainerToolBase, ISerializable
	{
		public PopupControlContainerTool( string key ) : base( key )
		{
		}

		protected PopupControlContainerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupControlContainerTool clone = new PopupControlContainerTool( this.Key );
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

		private Control control;

		/// <summary>The control the tool drops down (kept by the root tool; its instances share it).</summary>
		public override Control Control
		{
			get
			{
				PopupControlContainerTool root = this.SharedProps.RootTool as PopupControlContainerTool;
				return null != root && root != this ? root.Control : this.control;
			}
			set
			{
				PopupControlContainerTool root = this.SharedProps.RootTool as PopupControlContainerTool;
				if ( null != root && root != this )
				{
					root.Control = value;
					return;
				}
				if ( this.control != value )
				{
					this.control = value;
					this.NotifyPropChange( PropertyIds.Control );
				}
			}
		}

		/// <summary>Whether the tool's control takes the whole content area of the backstage (it does not).</summary>
		internal bool ResizeControlToBackstageContentArea( System.Drawing.Rectangle availableArea )
		{
			return false;
		}
	}
}
