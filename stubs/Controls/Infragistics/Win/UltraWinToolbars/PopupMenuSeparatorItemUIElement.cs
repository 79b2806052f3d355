// Stand-in for the absent part of the controls library: the separator line before a popup menu item that begins a group.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The separator before a menu item that begins a group (plain).</summary>
	public class PopupMenuSeparatorItemUIElement : UIElement
	{
		private MenuItemBase menuItem;

		internal PopupMenuSeparatorItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			this.menuItem = menuItem;
		}


		internal void Initialize( MenuItemBase menuItem )
		{
			this.menuItem = menuItem;
		}
	}
}
