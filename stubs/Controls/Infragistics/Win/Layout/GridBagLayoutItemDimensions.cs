// Stand-in for the absent part of the controls library: the cell and bounds given to one item by a grid-bag layout.
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>The cell (origin and span, resolved) and the bounds inside its insets given to one item.</summary>
	public class GridBagLayoutItemDimensions
	{
		private readonly int originX;
		private readonly int originY;
		private readonly int spanX;
		private readonly int spanY;
		private readonly Rectangle bounds;

		public GridBagLayoutItemDimensions(int originX, int originY, int spanX, int spanY, Rectangle bounds)
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;
			this.bounds = bounds;
		}

		public int OriginX
		{
			get { return this.originX; }
		}

		public int OriginY
		{
			get { return this.originY; }
		}

		public int SpanX
		{
			get { return this.spanX; }
		}

		public int SpanY
		{
			get { return this.spanY; }
		}

		/// <summary>The item's cell less its insets.</summary>
		public Rectangle Bounds
		{
			get { return this.bounds; }
		}
	}
}
