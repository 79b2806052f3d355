// Stand-in for the absent part of the controls library: the design-time placeholder where a new tool is typed in.
using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>The design-time placeholder at the end of a toolbar or menu that takes a new tool.</summary>
	public class NewToolPlaceHolderTool : ToolBase, IProvideToolCustomizeInfo
	{
		private readonly object toolsOwner;

		internal NewToolPlaceHolderTool( object toolsOwner ) : base( string.Empty )
		{
			this.toolsOwner = toolsOwner;
		}

		internal override bool IsSpecialTool
		{
			get { return true; }
		}

		/// <summary>The place a tool dragged onto the placeholder joins.</summary>
		internal IProvideToolCustomizeInfo VirtualTool
		{
			get { return this; }
		}

		object IProvideToolCustomizeInfo.Owner
		{
			get { return this.toolsOwner; }
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			NewToolPlaceHolderTool clone = new NewToolPlaceHolderTool( this.toolsOwner );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.PushButton; }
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
