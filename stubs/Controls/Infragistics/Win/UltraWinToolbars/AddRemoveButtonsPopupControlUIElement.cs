// Stand-in for the absent part of the controls library: the main element of the add-or-remove-buttons popup.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The main element of the add-or-remove-buttons popup (plain).</summary>
	internal class AddRemoveButtonsPopupControlUIElement : ControlUIElementBase
	{
		internal AddRemoveButtonsPopupControlUIElement( AddRemoveButtonsPopupControl control ) : base( control, control )
		{
		}
	}
}
