// Stand-in for the absent part of the controls library: the accessible object of the header of the navigation pane's current group.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Makes the accessible object of the header of the navigation pane's current group.</summary>
	internal class NavigationPaneHeaderAccessibleObject
	{
		private readonly UltraExplorerBarGroup owner;
		private AccessibleObject accessibleObject;

		public NavigationPaneHeaderAccessibleObject(UltraExplorerBarGroup owner)
		{
			this.owner = owner;
		}

		public AccessibleObject AccessibleObject
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = new PartAccessibleObject(delegate { return this.owner.Text; }, AccessibleRole.ColumnHeader, delegate { return this.owner.Selected ? AccessibleStates.Selected : AccessibleStates.None; });
				return this.accessibleObject;
			}
		}
	}
}
