// Stand-in for the absent part of the controls library: the menu item of an item of a list tool.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An item of a <see cref="ListTool"/> on a menu: a click raises ToolClick with the item.</summary>
	internal class ListToolMenuItem : MenuItemBase
	{
		private readonly ListTool listTool;
		private readonly ListToolItem listToolItem;

		internal ListToolMenuItem( ListTool listTool, ListToolItem listToolItem )
		{
			this.listTool = listTool;
			this.listToolItem = listToolItem;
		}

		protected internal override ToolBase Tool
		{
			get { return this.listTool; }
		}

		/// <summary>The element that shows the item (none: menus show as plain drop-downs).</summary>
		internal UIElement UIElement
		{
			get { return null; }
		}

		protected internal override string Text
		{
			get { return this.listToolItem.Text; }
		}

		protected internal override void OnClick( )
		{
			this.listTool.OnListToolItemClick( this.listToolItem );
		}
	}
}
