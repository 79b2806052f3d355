// Stand-in for the absent part of the controls library: the element of a group (its header and item area).
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The element of an <see cref="UltraExplorerBarGroup"/>: its header on top (when the header is
	/// visible) and, when the group shows its items, the item area below it. In the navigation
	/// pane's header area only the header shows.
	/// </summary>
	public class GroupUIElement : UIElement
	{
		public GroupUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent)
		{
			this.InitializeElement(group);
		}

		/// <summary>Makes the element show the group.</summary>
		internal void InitializeElement(UltraExplorerBarGroup group)
		{
			this.PrimaryContext = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return (UltraExplorerBarGroup)this.PrimaryContext; }
		}

		public UltraExplorerBar ExplorerBar
		{
			get { return this.Group.ExplorerBar; }
		}

		/// <summary>Whether the point is on the part of the group that takes drops (its header, or the whole group when <paramref name="includeItemArea"/>).</summary>
		internal bool IsPointInDropArea(bool includeItemArea, Point point)
		{
			if (!this.Rect.Contains(point))
				return false;
			if (includeItemArea)
				return true;
			UIElement header = this.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));
			return header != null && header.Rect.Contains(point);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBarGroup group = this.Group;
			group.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, false, group.Active, group.Selected, group.IsDisplayingLargeHeaderImages, false);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraExplorerBarGroup group = this.Group;
			UltraExplorerBar explorerBar = group.ExplorerBar;
			if (explorerBar == null)
				return;
			Rectangle rect = this.RectInsideBorders;
			bool headerOnly = this.Parent is NavigationGroupHeaderAreaUIElement;

			int headerHeight = Rectangle.Intersect(rect, new Rectangle(rect.X, rect.Y, rect.Width, group.HeaderHeight)).Height;
			if (headerOnly)
				headerHeight = rect.Height;
			if (headerHeight > 0)
			{
				UltraExplorerBarGroupHeaderUIElement header = UIElement.ExtractExistingElement(oldElements, typeof(UltraExplorerBarGroupHeaderUIElement), true) as UltraExplorerBarGroupHeaderUIElement;
				if (header == null)
					header = new UltraExplorerBarGroupHeaderUIElement(this);
				header.InitializeElement(group);
				header.Rect = new Rectangle(rect.X, rect.Y, rect.Width, headerHeight);
				this.ChildElements.Add(header);
			}

			if (headerOnly || !group.ExpandedResolved)
				return;

			Rectangle itemRect = new Rectangle(rect.X, rect.Y + headerHeight, rect.Width, rect.Height - headerHeight);
			if (itemRect.Height <= 0)
				return;
			group.ItemAreaHeight = itemRect.Height;
			ItemAreaOuterUIElement itemArea = UIElement.ExtractExistingElement(oldElements, typeof(ItemAreaOuterUIElement), true) as ItemAreaOuterUIElement;
			if (itemArea == null)
				itemArea = new ItemAreaOuterUIElement(this);
			itemArea.Rect = itemRect;
			this.ChildElements.Add(itemArea);
		}
	}
}
