// Stand-in for the absent part of the controls library: the popup control of a toolbar's quick-customize menu.
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The popup that shows the quick-customize menu (plain).</summary>
	internal sealed class QuickCustomizePopupControl : PopupControlBase
	{
		private ControlUIElementBase mainElement;

		private QuickCustomizePopupControl( QuickCustomizeAgentBase agent ) : base( agent )
		{
		}

		internal static QuickCustomizePopupControl Create( QuickCustomizeAgentBase agent )
		{
			return new QuickCustomizePopupControl( agent );
		}

		protected internal override ControlUIElementBase GetControlUIElement( )
		{
			if ( null == this.mainElement )
				this.mainElement = new PlainControlUIElement( this );
			return this.mainElement;
		}

		/// <summary>The plain main element of the popup.</summary>
		private sealed class PlainControlUIElement : ControlUIElementBase
		{
			internal PlainControlUIElement( QuickCustomizePopupControl control ) : base( control, control )
			{
			}
		}
	}
}
