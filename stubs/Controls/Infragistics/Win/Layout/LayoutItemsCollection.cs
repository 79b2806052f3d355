// Stand-in for the absent part of the controls library: the items of a layout manager with their constraints.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.Layout
{
	/// <summary>The ordered items of a layout manager, each with its constraint (may be null).</summary>
	public class LayoutItemsCollection : IEnumerable
	{
		private readonly List<ILayoutItem> items = new List<ILayoutItem>();
		private readonly Dictionary<ILayoutItem, object> constraints = new Dictionary<ILayoutItem, object>();
		private readonly LayoutManagerBase owner;

		internal LayoutItemsCollection(LayoutManagerBase owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public ILayoutItem this[int index]
		{
			get { return this.items[index]; }
		}

		public bool Contains(ILayoutItem item)
		{
			return item != null && this.constraints.ContainsKey(item);
		}

		/// <summary>Adds the item with its constraint; an item can be added once only.</summary>
		public void Add(ILayoutItem item, object constraint)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (this.Contains(item))
				throw new ArgumentException("The item is in the layout already.", "item");
			this.items.Add(item);
			this.constraints.Add(item, constraint);
			this.owner.InvalidateLayout();
		}

		public void Remove(ILayoutItem item)
		{
			if (!this.Contains(item))
				return;
			this.items.Remove(item);
			this.constraints.Remove(item);
			this.owner.InvalidateLayout();
		}

		public void Clear()
		{
			this.items.Clear();
			this.constraints.Clear();
			this.owner.InvalidateLayout();
		}

		/// <summary>The item's constraint (null when it has none).</summary>
		public object GetConstraint(ILayoutItem item)
		{
			object constraint;
			return item != null && this.constraints.TryGetValue(item, out constraint) ? constraint : null;
		}

		public void SetConstraint(ILayoutItem item, object constraint)
		{
			if (!this.Contains(item))
				throw new ArgumentException("The item is not in the layout.", "item");
			this.constraints[item] = constraint;
			this.owner.InvalidateLayout();
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}
}
