// Stand-in for the absent part of the controls library: the tool that hosts a control on a toolbar.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool that shows a control of the form on a toolbar.</summary>
	[Serializable]
	public class ControlContainerTool : ToolBase, ISerializable
	{
		public ControlContainerTool( string key ) : base( key )
		{
		}

		protected ControlContainerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ControlContainerTool clone = new ControlContainerTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ControlContainerUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.Client; }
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

		/// <summary>The control the tool hosts (kept by the root tool; its instances share it).</summary>
		public override Control Control
		{
			get
			{
				ControlContainerTool root = this.SharedProps.RootTool as ControlContainerTool;
				return null != root && root != this ? root.Control : this.control;
			}
			set
			{
				ControlContainerTool root = this.SharedProps.RootTool as ControlContainerTool;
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

		/// <summary>Whether the tool's control is kept when the layout is saved (the tool hosts one).</summary>
		internal static bool ShouldSerializeControlReference( ToolBase tool )
		{
			return null != tool.Control;
		}

		public override bool IsControlContainer
		{
			get { return true; }
		}

		protected internal override bool CanSetToolWidth
		{
			get { return true; }
		}
	}
}
