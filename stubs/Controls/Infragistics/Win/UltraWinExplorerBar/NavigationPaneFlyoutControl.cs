// Stand-in for the absent part of the controls library: the flyout that shows the selected group beside the collapsed navigation pane.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The flyout beside the collapsed navigation pane: it shows the explorer bar's selected group
	/// (header and items) through the group's element, and finds groups and items by point.
	/// </summary>
	internal class NavigationPaneFlyoutControl : Control, IItemContainer
	{
		private readonly UltraExplorerBar explorerBar;
		private readonly FlyoutUIElement element;

		public NavigationPaneFlyoutControl(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
			this.element = new FlyoutUIElement(this, explorerBar);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>The flyout's main element.</summary>
		public UIElement FlyoutElement
		{
			get { return this.element; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.element.Rect = this.ClientRectangle;
			this.element.Draw(e.Graphics, e.ClipRectangle);
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			this.element.DirtyChildElements(true);
		}

		public UltraExplorerBarGroup GroupFromPoint(Point point)
		{
			for (UIElement hit = this.element.ElementFromPoint(point); hit != null; hit = hit.Parent)
			{
				GroupUIElement group = hit as GroupUIElement;
				if (group != null)
					return group.Group;
			}
			return null;
		}

		public UltraExplorerBarItem ItemFromPoint(Point point)
		{
			for (UIElement hit = this.element.ElementFromPoint(point); hit != null; hit = hit.Parent)
			{
				ItemUIElementBase item = hit as ItemUIElementBase;
				if (item != null)
					return item.Item;
			}
			return null;
		}

		/// <summary>The flyout's main element: the selected group's element over the whole flyout.</summary>
		private class FlyoutUIElement : ControlUIElementBase
		{
			private readonly UltraExplorerBar explorerBar;

			public FlyoutUIElement(NavigationPaneFlyoutControl flyout, UltraExplorerBar explorerBar) : base(flyout, explorerBar)
			{
				this.explorerBar = explorerBar;
			}

			protected override void PositionChildElements()
			{
				UIElementsCollection oldElements = this.ChildElements;
				this.childElementsCollection = null;
				UltraExplorerBarGroup group = this.explorerBar.SelectedGroup;
				if (group == null)
					return;
				GroupUIElement groupElement = UIElement.ExtractExistingElement(oldElements, typeof(GroupUIElement), true) as GroupUIElement;
				if (groupElement == null)
					groupElement = new GroupUIElement(this, group);
				else
					groupElement.InitializeElement(group);
				groupElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add(groupElement);
			}
		}
	}
}
