// Stand-in for the absent part of the controls library: the base of the menu agents that drop down ribbon parts.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The base of the menu agents that drop down ribbon parts (a minimized ribbon's tab page, a
	/// collapsed group); it keeps the ribbon item that has the keyboard focus in the drop-down.
	/// </summary>
	internal abstract class RibbonMenuAgentBase : MenuAgentBase
	{
		private RibbonItem itemWithFocus;

		protected RibbonMenuAgentBase(UltraToolbarsManager toolbarsManager)
			: base(toolbarsManager)
		{
		}

		/// <summary>The ribbon item that has the keyboard focus in the drop-down, or null.</summary>
		internal RibbonItem ItemWithFocus
		{
			get { return this.itemWithFocus; }
			set { this.itemWithFocus = value; }
		}

		/// <summary>
		/// Drops the part down. Where it spans two monitors, the plain stand-in leaves it where the
		/// exclusion rectangle puts it.
		/// </summary>
		internal void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autoCloseDropdown, SplitMonitorAction splitMonitorAction)
		{
			this.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autoCloseDropdown);
		}

		/// <summary>The focus item goes when the drop-down closes.</summary>
		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			this.itemWithFocus = null;
			base.OnPopupClosed(sender, e);
		}
	}
}
