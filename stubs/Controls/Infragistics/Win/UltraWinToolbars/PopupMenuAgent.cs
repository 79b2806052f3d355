// Stand-in for the absent part of the controls library: the agent of a popup menu tool (one item per visible tool).
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Builds one menu item per visible tool of the popup menu.</summary>
	internal class PopupMenuAgent : PopupToolAgentBase
	{
		internal PopupMenuAgent( PopupMenuTool popupMenu ) : base( popupMenu )
		{
		}

		protected internal override void ReInitialize( )
		{
			base.ReInitialize( );
			PopupMenuTool menu = this.PopupTool as PopupMenuTool;
			if ( null == menu )
				return;
			foreach ( ToolBase tool in menu.Tools )
			{
				if ( tool.VisibleResolved && tool.IsVisibleOnMenus )
				{
					MenuItemBase item = new ToolMenuItem( tool );
					item.MenuAgent = this;
					this.MenuItems.Add( item );
				}
			}
		}

		protected internal override PopupControlBase GetPopupControl( )
		{
			return new PopupMenuControl( this );
		}

		protected internal override void BeforeDropDown( ref bool cancel )
		{
			this.ReInitialize( );
		}

		/// <summary>The menu item of a tool.</summary>
		private class ToolMenuItem : MenuItemBase
		{
			private readonly ToolBase tool;

			internal ToolMenuItem( ToolBase tool )
			{
				this.tool = tool;
			}

			protected internal override ToolBase Tool
			{
				get { return this.tool; }
			}
		}
	}
}
