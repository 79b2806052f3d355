// Stand-in for the absent part of the controls library: the element of an item of a popup menu.
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a popup menu's item (plain: it keeps the item; a click raises the item's click).</summary>
	public class PopupMenuItemUIElement : UIElement
	{
		private MenuItemBase menuItem;

		internal PopupMenuItemUIElement( UIElement parent, object menuItemContext ) : base( parent )
		{
			this.menuItem = menuItemContext as MenuItemBase;
		}

		internal MenuItemBase MenuItem
		{
			get { return this.menuItem; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.menuItem ? this.menuItem.ToolbarsManager : null; }
		}

		public override bool Enabled
		{
			get { return null == this.menuItem || this.menuItem.Enabled; }
		}

		/// <summary>The rectangle of the item's image (the element's left square).</summary>
		internal Rectangle GetImageRect( )
		{
			Rectangle rect = this.Rect;
			return new Rectangle( rect.X, rect.Y, rect.Height, rect.Height );
		}

		protected internal override void OnClick( )
		{
			if ( null != this.menuItem && this.menuItem.Enabled )
				this.menuItem.OnClick( );
		}

		/// <summary>Points a reused element at the item.</summary>
		internal void InitializeElement( MenuItemBase menuItem, UIElement parentElement )
		{
			this.menuItem = menuItem;
		}
	}
}
