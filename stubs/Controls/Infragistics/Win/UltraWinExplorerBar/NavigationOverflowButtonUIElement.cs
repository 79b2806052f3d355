// Stand-in for the absent part of the controls library: a group's button in the navigation pane's overflow area.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>A group's button in the navigation pane's overflow area: a click selects the group. Drawing is plain (the group's image, if any).</summary>
	public class NavigationOverflowButtonUIElement : ButtonUIElementBase
	{
		public NavigationOverflowButtonUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent)
		{
			this.PrimaryContext = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return (UltraExplorerBarGroup)this.PrimaryContext; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBarGroup group = this.Group;
			UltraExplorerBar explorerBar = group.ExplorerBar;
			if (explorerBar == null)
				return;
			UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearanceHelper(ref appearance, ref requestedProps, group.Settings,
				this.IsMouseOver, group.Active, group.Selected, explorerBar.UseLargeNavigationOverflowButtonImages, explorerBar, group, false);
		}

		protected override bool ButtonClick()
		{
			UltraExplorerBarGroup group = this.Group;
			UltraExplorerBar explorerBar = group.ExplorerBar;
			if (explorerBar == null || !group.EnabledResolved)
				return false;
			explorerBar.SelectedGroup = group;
			return true;
		}
	}
}
