// Stand-in for the absent part of the controls library: the base of a popup menu's special items (scroll buttons, chevron).
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A popup menu item that is not a tool (plain).</summary>
	public abstract class PopupMenuSpecialItemUIElement : UIElement
	{
		protected PopupMenuSpecialItemUIElement( UIElement parent ) : base( parent )
		{
		}

		internal MenuAgentBase MenuAgent
		{
			get
			{
				MenuItemAreaUIElement area = this.GetAncestor( typeof( MenuItemAreaUIElement ) ) as MenuItemAreaUIElement;
				return null != area ? area.MenuAgent : null;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				MenuAgentBase agent = this.MenuAgent;
				return null != agent ? agent.ToolbarsManager : null;
			}
		}

		internal virtual bool DrawIconArea
		{
			get { return true; }
		}

		protected internal virtual bool DrawAsActive
		{
			get { return false; }
		}

		/// <summary>The element of the item's image (none by default).</summary>
		protected internal virtual ImageUIElementBase GetImageElement( UIElementsCollection oldElements, Rectangle rectParent )
		{
			return null;
		}
	}
}
