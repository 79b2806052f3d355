// Stand-in for the absent part of the controls library: a ribbon layout item that holds other layout items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A ribbon layout item that holds other layout items. The plain layout puts the items side by
	/// side in equal parts of the container's rectangle; keyboard navigation moves through them in
	/// that order.
	/// </summary>
	internal abstract class RibbonContainerLayoutItem : RibbonLayoutItemBase
	{
		private List<RibbonLayoutItemBase> items;

		/// <summary>The items of the container, built again after InvalidateLayoutItems.</summary>
		internal IList<RibbonLayoutItemBase> Items
		{
			get
			{
				if (this.items == null)
				{
					this.items = new List<RibbonLayoutItemBase>();
					this.CreateItems(this.items);
				}

				return this.items;
			}
		}

		protected abstract void CreateItems(List<RibbonLayoutItemBase> items);

		internal void InvalidateLayoutItems()
		{
			this.items = null;
		}

		internal void InvalidateLayout()
		{
			this.InvalidateLayout(false);
		}

		internal void InvalidateLayout(bool invalidateItems)
		{
			if (invalidateItems)
				this.InvalidateLayoutItems();
		}

		/// <summary>Gives each item an equal part of the container's last position, left to right.</summary>
		internal void CalculateItemPositions()
		{
			IList<RibbonLayoutItemBase> items = this.Items;
			if (items.Count == 0)
				return;

			Rectangle rect = this.LastPosition;
			int width = rect.Width / items.Count;
			for (int i = 0; i < items.Count; i++)
			{
				items[i].LastPosition = new Rectangle(rect.X + i * width, rect.Y, width, rect.Height);

				RibbonContainerLayoutItem container = items[i] as RibbonContainerLayoutItem;
				if (container != null)
					container.CalculateItemPositions();
			}
		}

		/// <summary>Lays the items out in the element's rectangle; the plain stand-in adds no child elements.</summary>
		internal void LayoutContainer(Rectangle rect, UIElement element, ArrayList oldElements)
		{
			this.LastPosition = rect;
			this.CalculateItemPositions();
		}

		internal RibbonToolLayoutItem FindToolLayoutItem(ToolBase tool)
		{
			foreach (RibbonToolLayoutItem item in this.GetToolItems())
			{
				if (item.Tool == tool)
					return item;
			}

			return null;
		}

		/// <summary>The tool items of the container and of the containers in it, in layout order.</summary>
		internal List<RibbonToolLayoutItem> GetToolItems()
		{
			List<RibbonToolLayoutItem> result = new List<RibbonToolLayoutItem>();
			foreach (RibbonLayoutItemBase item in this.Items)
			{
				if (item is RibbonToolLayoutItem)
					result.Add((RibbonToolLayoutItem)item);
				else if (item is RibbonContainerLayoutItem)
					result.AddRange(((RibbonContainerLayoutItem)item).GetToolItems());
			}

			return result;
		}

		/// <summary>
		/// The tool item on the given side of an item: the next one to the right or below, the
		/// previous one to the left or above; the first or last when no item is given.
		/// </summary>
		internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem item, RibbonLayoutItemDirection direction, bool enabledOnly, bool wrap)
		{
			List<RibbonToolLayoutItem> tools = this.GetToolItems();
			if (enabledOnly)
				tools.RemoveAll(delegate(RibbonToolLayoutItem t) { return !t.Tool.EnabledResolved; });

			return (RibbonToolLayoutItem)Step(tools.ConvertAll<RibbonLayoutItemBase>(delegate(RibbonToolLayoutItem t) { return t; }), item, IsForward(direction), wrap);
		}

		/// <summary>The tool item whose last position is nearest the given rectangle horizontally.</summary>
		internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem item, Rectangle position, RibbonLayoutItemDirection direction, bool enabledOnly)
		{
			RibbonToolLayoutItem closest = null;
			int closestDistance = int.MaxValue;
			foreach (RibbonToolLayoutItem tool in this.GetToolItems())
			{
				if (tool == item || (enabledOnly && !tool.Tool.EnabledResolved))
					continue;

				int distance = Math.Abs((tool.LastPosition.Left + tool.LastPosition.Right) / 2 - (position.Left + position.Right) / 2);
				if (distance < closestDistance)
				{
					closest = tool;
					closestDistance = distance;
				}
			}

			return closest;
		}

		/// <summary>The item of the given type next to an item on the given side.</summary>
		internal RibbonLayoutItemBase FindClosestLayoutItem(RibbonLayoutItemBase item, Type itemType, RibbonLayoutItemDirection direction, bool nested, bool wrap)
		{
			List<RibbonLayoutItemBase> candidates = new List<RibbonLayoutItemBase>();
			foreach (RibbonLayoutItemBase candidate in this.Items)
			{
				if (itemType.IsInstanceOfType(candidate))
					candidates.Add(candidate);
			}

			return Step(candidates, item, IsForward(direction), wrap);
		}

		private static bool IsForward(RibbonLayoutItemDirection direction)
		{
			return direction == RibbonLayoutItemDirection.Right || direction == RibbonLayoutItemDirection.Below;
		}

		private static RibbonLayoutItemBase Step(List<RibbonLayoutItemBase> items, RibbonLayoutItemBase item, bool forward, bool wrap)
		{
			if (items.Count == 0)
				return null;

			int index = item == null ? -1 : items.IndexOf(item);
			if (index < 0)
				return forward ? items[0] : items[items.Count - 1];

			index += forward ? 1 : -1;
			if (index < 0 || index >= items.Count)
			{
				if (!wrap)
					return null;

				index = forward ? 0 : items.Count - 1;
			}

			return items[index];
		}

		/// <summary>Whether two rectangles overlap along the given orientation only.</summary>
		internal static bool RectangleIntersectsWith(Rectangle rect1, Rectangle rect2, Orientation orientation)
		{
			if (orientation == Orientation.Horizontal)
				return rect1.Left < rect2.Right && rect2.Left < rect1.Right;

			return rect1.Top < rect2.Bottom && rect2.Top < rect1.Bottom;
		}
	}
}
