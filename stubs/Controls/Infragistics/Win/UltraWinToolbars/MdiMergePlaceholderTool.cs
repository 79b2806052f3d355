// Stand-in for the absent part of the controls library: the placeholder that marks where the tools of an MDI child merge.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A placeholder for the tools an MDI child merges into this place.</summary>
	[Serializable]
	public class MdiMergePlaceholderTool : ToolBase, ISerializable
	{
		public MdiMergePlaceholderTool( string key ) : base( key )
		{
		}

		protected MdiMergePlaceholderTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			MdiMergePlaceholderTool clone = new MdiMergePlaceholderTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.Separator; }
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
	}
}
