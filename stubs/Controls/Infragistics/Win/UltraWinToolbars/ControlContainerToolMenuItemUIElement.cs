// Stand-in for the absent part of the controls library: the menu item element of a tool that hosts a control.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A menu item that hosts the control of its tool (plain).</summary>
	public class ControlContainerToolMenuItemUIElement : PopupMenuItemUIElement
	{
		internal ControlContainerToolMenuItemUIElement( UIElement parent, object menuItemContext ) : base( parent, menuItemContext )
		{
		}

		/// <summary>Places the hosted control over the item and adds the item's area to the region (plain: nothing to place).</summary>
		internal void PositionContainedControl( ref System.Drawing.Region region )
		{
		}
	}
}
