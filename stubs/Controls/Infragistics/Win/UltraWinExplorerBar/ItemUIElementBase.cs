// Stand-in for the absent part of the controls library: the base of the elements of items (items and separators).
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The base of the elements that show an item (an item or a separator).</summary>
	public abstract class ItemUIElementBase : UIElement
	{
		protected ItemUIElementBase(UIElement parent, UltraExplorerBarItem item) : base(parent)
		{
			this.InitializeElement(item);
		}

		/// <summary>Makes the element show the item (the parts made for another item are made again).</summary>
		internal void InitializeElement(UltraExplorerBarItem item)
		{
			if (this.PrimaryContext != item)
			{
				this.childElementsCollection = null;
				this.DirtyChildElements(false);
			}
			this.PrimaryContext = item;
		}

		public UltraExplorerBarItem Item
		{
			get { return (UltraExplorerBarItem)this.PrimaryContext; }
		}

		public UltraExplorerBar ExplorerBar
		{
			get { return this.Item.ExplorerBar; }
		}

		/// <summary>The part of the element that shows (its rectangle within its parent's).</summary>
		internal Rectangle ClipRect
		{
			get { return this.Parent != null ? Rectangle.Intersect(this.Rect, this.Parent.Rect) : this.Rect; }
		}

		/// <summary>Whether a drop at the point lands on the item: anywhere on its rectangle, or only on the part that shows.</summary>
		internal bool IsPointInDropArea(bool includeWholeItem, Point point)
		{
			return includeWholeItem ? this.Rect.Contains(point) : this.ClipRect.Contains(point);
		}
	}
}
