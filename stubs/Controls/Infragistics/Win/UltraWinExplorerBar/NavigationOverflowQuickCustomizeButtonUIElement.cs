// Stand-in for the absent part of the controls library: the quick customize button of the navigation pane's overflow area.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The quick customize button at the right of the navigation pane's overflow area: a click shows the quick customize menu. Drawing is plain.</summary>
	public class NavigationOverflowQuickCustomizeButtonUIElement : ButtonUIElementBase
	{
		public NavigationOverflowQuickCustomizeButtonUIElement(UIElement parent) : base(parent)
		{
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBar explorerBar = this.Control as UltraExplorerBar;
			if (explorerBar != null)
				explorerBar.ResolveNavigationOverflowQuickCustomizeButtonAppearance(ref appearance, ref requestedProps, this.IsMouseOver);
		}

		protected override bool ButtonClick()
		{
			UltraExplorerBar explorerBar = this.Control as UltraExplorerBar;
			if (explorerBar == null)
				return false;
			explorerBar.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
			return true;
		}
	}
}
