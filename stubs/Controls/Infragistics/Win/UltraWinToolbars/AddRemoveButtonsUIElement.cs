// Stand-in for the absent part of the controls library: the element of the add-or-remove-buttons item of the quick-customize menu.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The "add or remove buttons" item of the quick-customize menu (plain).</summary>
	public class AddRemoveButtonsUIElement : PopupMenuItemUIElement
	{
		internal AddRemoveButtonsUIElement( UIElement parent, AddRemoveButtonsMenuItem menuItem ) : base( parent, menuItem )
		{
		}
	}
}
