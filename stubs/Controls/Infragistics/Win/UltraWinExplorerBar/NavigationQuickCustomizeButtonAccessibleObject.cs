// Stand-in for the absent part of the controls library: the accessible object of the navigation pane's quick customize button.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Makes the accessible object of the navigation pane's quick customize button.</summary>
	internal class NavigationQuickCustomizeButtonAccessibleObject
	{
		private readonly NavigationOverflowQuickCustomizeButtonUIElement owner;
		private AccessibleObject accessibleObject;

		public NavigationQuickCustomizeButtonAccessibleObject(NavigationOverflowQuickCustomizeButtonUIElement owner)
		{
			this.owner = owner;
		}

		public AccessibleObject AccessibleObject
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = new PartAccessibleObject(delegate { return string.Empty; }, AccessibleRole.ButtonDropDown, delegate { return this.owner.Enabled ? AccessibleStates.None : AccessibleStates.Unavailable; });
				return this.accessibleObject;
			}
		}
	}
}
