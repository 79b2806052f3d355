// Stand-in for the absent part of the controls library: the accessible object of the navigation pane's splitter bar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Makes the accessible object of the navigation pane's splitter bar.</summary>
	internal class NavigationSplitterBarAccessibleObject
	{
		private readonly NavigationSplitterBarUIElement owner;
		private AccessibleObject accessibleObject;

		public NavigationSplitterBarAccessibleObject(NavigationSplitterBarUIElement owner)
		{
			this.owner = owner;
		}

		public AccessibleObject AccessibleObject
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = new PartAccessibleObject(delegate { return string.Empty; }, AccessibleRole.Separator, delegate { return this.owner.Enabled ? AccessibleStates.None : AccessibleStates.Unavailable; });
				return this.accessibleObject;
			}
		}
	}
}
