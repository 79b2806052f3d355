// Stand-in for the absent part of the controls library: the dimensions of the items of a grid-bag layout.
using System.Collections.Generic;

namespace Infragistics.Win.Layout
{
	/// <summary>The dimensions of the visible items of a grid-bag layout, found by item.</summary>
	public class GridBagLayoutItemDimensionsCollection
	{
		private readonly Dictionary<ILayoutItem, GridBagLayoutItemDimensions> dimensions = new Dictionary<ILayoutItem, GridBagLayoutItemDimensions>();

		public GridBagLayoutItemDimensions this[ILayoutItem item]
		{
			get { return this.dimensions[item]; }
		}

		public bool Exists(ILayoutItem item)
		{
			return item != null && this.dimensions.ContainsKey(item);
		}

		internal void Add(ILayoutItem item, GridBagLayoutItemDimensions dims)
		{
			this.dimensions[item] = dims;
		}
	}
}
