// Stand-in for the absent part of the controls library: the popup control that shows a popup menu's items.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The popup of a popup menu (plain).</summary>
	internal sealed class PopupMenuControl : PopupControlBase
	{
		private ControlUIElementBase mainElement;

		internal PopupMenuControl( PopupMenuAgent agent ) : base( agent )
		{
		}

		protected internal override ControlUIElementBase GetControlUIElement( )
		{
			if ( null == this.mainElement )
				this.mainElement = new MenuControlUIElement( this );
			return this.mainElement;
		}

		/// <summary>The plain main element of the popup.</summary>
		private sealed class MenuControlUIElement : ControlUIElementBase
		{
			internal MenuControlUIElement( PopupMenuControl control ) : base( control, control )
			{
			}
		}
	}
}
