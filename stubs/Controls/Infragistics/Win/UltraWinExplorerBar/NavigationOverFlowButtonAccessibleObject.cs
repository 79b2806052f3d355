// Stand-in for the absent part of the controls library: the accessible object of a group's button in the navigation pane's overflow area.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Makes the accessible object of a group's button in the navigation pane's overflow area.</summary>
	internal class NavigationOverFlowButtonAccessibleObject
	{
		private readonly UltraExplorerBarGroup owner;
		private AccessibleObject accessibleObject;

		public NavigationOverFlowButtonAccessibleObject(UltraExplorerBarGroup owner)
		{
			this.owner = owner;
		}

		public AccessibleObject AccessibleObject
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = new PartAccessibleObject(delegate { return this.owner.Text; }, AccessibleRole.PushButton, delegate { return this.owner.Selected ? AccessibleStates.Selected : AccessibleStates.None; });
				return this.accessibleObject;
			}
		}
	}
}
