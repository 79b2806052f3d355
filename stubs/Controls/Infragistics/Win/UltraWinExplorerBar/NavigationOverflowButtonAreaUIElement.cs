// Stand-in for the absent part of the controls library: the navigation pane's overflow button area.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The navigation pane's overflow area: a button for each group whose header does not fit in
	/// the header area, and the quick customize button at the right.
	/// </summary>
	public class NavigationOverflowButtonAreaUIElement : UIElement
	{
		public NavigationOverflowButtonAreaUIElement(UIElement parent) : base(parent)
		{
		}

		private UltraExplorerBar ExplorerBar
		{
			get { return this.Control as UltraExplorerBar; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar != null)
				explorerBar.ResolveNavigationOverflowButtonAreaAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null)
				return;
			Rectangle rect = this.RectInsideBorders;

			foreach (UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups)
			{
				Rectangle buttonRect = group.VirtualRectNavigationOverflowButtonArea;
				if (buttonRect == Rectangle.Empty)
					continue;
				NavigationOverflowButtonUIElement button = UIElement.ExtractExistingElement(oldElements, typeof(NavigationOverflowButtonUIElement), true) as NavigationOverflowButtonUIElement;
				if (button == null)
					button = new NavigationOverflowButtonUIElement(this, group);
				else
					button.PrimaryContext = group;
				buttonRect.Offset(rect.Left, rect.Top);
				buttonRect.Height = rect.Height;
				button.Rect = buttonRect;
				this.ChildElements.Add(button);
			}

			NavigationOverflowQuickCustomizeButtonUIElement quickCustomize = UIElement.ExtractExistingElement(oldElements, typeof(NavigationOverflowQuickCustomizeButtonUIElement), true) as NavigationOverflowQuickCustomizeButtonUIElement;
			if (quickCustomize == null)
				quickCustomize = new NavigationOverflowQuickCustomizeButtonUIElement(this);
			int width = explorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth;
			quickCustomize.Rect = new Rectangle(rect.Right - width, rect.Top, width, rect.Height);
			this.ChildElements.Add(quickCustomize);
		}
	}
}
