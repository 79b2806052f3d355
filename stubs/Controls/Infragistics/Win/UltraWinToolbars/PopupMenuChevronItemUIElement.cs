// Stand-in for the absent part of the controls library: the chevron that expands a menu to its items not used recently.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The chevron at the end of a shortened menu (plain).</summary>
	public class PopupMenuChevronItemUIElement : PopupMenuSpecialItemUIElement
	{
		internal PopupMenuChevronItemUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
