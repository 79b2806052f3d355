// Stand-in for the absent part of the controls library: the grid-bag layout manager.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Places items in the cells of a grid. Each item's <see cref="IGridBagConstraint"/> (its
	/// constraint in <see cref="LayoutManagerBase.LayoutItems"/>, or the item itself) gives its cell,
	/// span, weights, fill, anchor and insets. A column is as wide as the widest item that lies in
	/// it alone (spanning items widen their columns evenly where they need more); the width left
	/// over is shared by the columns in proportion to their weights (a column's weight is the
	/// largest weight of its items), or evenly when no column has weight and
	/// <see cref="ExpandToFitWidth"/> is set. Width that is missing is taken from the columns the
	/// same way when <see cref="ExpandToFitWidth"/> is set, never below their minimum widths. Rows
	/// likewise. The grid starts at the top left of the container.
	/// </summary>
	public class GridBagLayoutManager : LayoutManagerBase
	{
		private bool expandToFitWidth;
		private bool expandToFitHeight;

		/// <summary>Whether the columns are stretched or shrunk to the container's width when no column has weight.</summary>
		public bool ExpandToFitWidth
		{
			get { return this.expandToFitWidth; }
			set { this.expandToFitWidth = value; }
		}

		/// <summary>Whether the rows are stretched or shrunk to the container's height when no row has weight.</summary>
		public bool ExpandToFitHeight
		{
			get { return this.expandToFitHeight; }
			set { this.expandToFitHeight = value; }
		}

		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			GridBagLayoutItemDimensionsCollection dims = this.GetLayoutItemDimensions(container, containerContext);
			foreach (ILayoutItem item in this.LayoutItems)
			{
				if (!dims.Exists(item))
					continue;
				IGridBagConstraint constraint = this.GetConstraint(item);
				container.PositionItem(item, PlaceInCell(item, constraint, dims[item].Bounds), containerContext);
			}
		}

		public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			Grid grid = this.BuildGrid();
			return new Size(Sum(grid.ColumnWidths), Sum(grid.RowHeights));
		}

		/// <summary>The cell and bounds that each visible item gets in the container.</summary>
		public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(ILayoutContainer container, object containerContext)
		{
			Grid grid = this.BuildGrid();
			Rectangle area = container.GetBounds(containerContext);
			Fit(grid.ColumnWidths, grid.ColumnMinWidths, grid.ColumnWeights, area.Width, this.expandToFitWidth);
			Fit(grid.RowHeights, grid.RowMinHeights, grid.RowWeights, area.Height, this.expandToFitHeight);

			GridBagLayoutItemDimensionsCollection result = new GridBagLayoutItemDimensionsCollection();
			foreach (Cell cell in grid.Cells)
			{
				int x = area.X + Sum(grid.ColumnWidths, 0, cell.X);
				int y = area.Y + Sum(grid.RowHeights, 0, cell.Y);
				int width = Sum(grid.ColumnWidths, cell.X, cell.X + cell.SpanX);
				int height = Sum(grid.RowHeights, cell.Y, cell.Y + cell.SpanY);
				Insets insets = cell.Constraint.Insets;
				Rectangle bounds = new Rectangle(x + insets.Left, y + insets.Top,
					Math.Max(0, width - insets.Left - insets.Right), Math.Max(0, height - insets.Top - insets.Bottom));
				result.Add(cell.Item, new GridBagLayoutItemDimensions(cell.X, cell.Y, cell.SpanX, cell.SpanY, bounds));
			}
			return result;
		}

		private IGridBagConstraint GetConstraint(ILayoutItem item)
		{
			IGridBagConstraint constraint = this.LayoutItems.GetConstraint(item) as IGridBagConstraint;
			if (constraint == null)
				constraint = item as IGridBagConstraint;
			return constraint ?? new GridBagConstraint();
		}

		/// <summary>The item's rectangle in its cell bounds: filled or at its preferred size, placed by its anchor.</summary>
		private static Rectangle PlaceInCell(ILayoutItem item, IGridBagConstraint constraint, Rectangle cell)
		{
			Size preferred = item.PreferredSize;
			bool fillX = constraint.Fill == GridBagFill.Horizontal || constraint.Fill == GridBagFill.Both;
			bool fillY = constraint.Fill == GridBagFill.Vertical || constraint.Fill == GridBagFill.Both;
			int width = fillX ? cell.Width : Math.Min(preferred.Width, cell.Width);
			int height = fillY ? cell.Height : Math.Min(preferred.Height, cell.Height);

			int x;
			switch (constraint.Anchor)
			{
				case AnchorType.Left:
				case AnchorType.TopLeft:
				case AnchorType.BottomLeft:
					x = cell.X;
					break;
				case AnchorType.Right:
				case AnchorType.TopRight:
				case AnchorType.BottomRight:
					x = cell.Right - width;
					break;
				default:
					x = cell.X + (cell.Width - width) / 2;
					break;
			}

			int y;
			switch (constraint.Anchor)
			{
				case AnchorType.Top:
				case AnchorType.TopLeft:
				case AnchorType.TopRight:
					y = cell.Y;
					break;
				case AnchorType.Bottom:
				case AnchorType.BottomLeft:
				case AnchorType.BottomRight:
					y = cell.Bottom - height;
					break;
				default:
					y = cell.Y + (cell.Height - height) / 2;
					break;
			}
			return new Rectangle(x, y, width, height);
		}

		private sealed class Cell
		{
			public ILayoutItem Item;
			public IGridBagConstraint Constraint;
			public int X;
			public int Y;
			public int SpanX;
			public int SpanY;
		}

		private sealed class Grid
		{
			public readonly List<Cell> Cells = new List<Cell>();
			public int[] ColumnWidths;
			public int[] ColumnMinWidths;
			public float[] ColumnWeights;
			public int[] RowHeights;
			public int[] RowMinHeights;
			public float[] RowWeights;
		}

		/// <summary>Resolves the cells of the visible items and measures the columns and rows.</summary>
		private Grid BuildGrid()
		{
			Grid grid = new Grid();
			int lastRight = 0;
			int lastY = 0;
			int columns = 0;
			int rows = 0;
			foreach (ILayoutItem item in this.LayoutItems)
			{
				if (!item.IsVisible)
					continue;
				IGridBagConstraint constraint = this.GetConstraint(item);
				Cell cell = new Cell();
				cell.Item = item;
				cell.Constraint = constraint;
				cell.X = constraint.OriginX == GridBagConstraint.Relative ? lastRight : constraint.OriginX;
				cell.Y = constraint.OriginY == GridBagConstraint.Relative ? lastY : constraint.OriginY;
				cell.SpanX = Math.Max(1, constraint.SpanX);
				cell.SpanY = Math.Max(1, constraint.SpanY);
				lastRight = cell.X + cell.SpanX;
				lastY = cell.Y;
				columns = Math.Max(columns, cell.X + cell.SpanX);
				rows = Math.Max(rows, cell.Y + cell.SpanY);
				grid.Cells.Add(cell);
			}

			grid.ColumnWidths = new int[columns];
			grid.ColumnMinWidths = new int[columns];
			grid.ColumnWeights = new float[columns];
			grid.RowHeights = new int[rows];
			grid.RowMinHeights = new int[rows];
			grid.RowWeights = new float[rows];

			// Single-span items first, then spanning items widen their columns evenly.
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (Cell cell in grid.Cells)
				{
					Insets insets = cell.Constraint.Insets;
					int extraX = insets.Left + insets.Right;
					int extraY = insets.Top + insets.Bottom;
					if ((cell.SpanX == 1) == (pass == 0))
					{
						Grow(grid.ColumnWidths, cell.X, cell.SpanX, cell.Item.PreferredSize.Width + extraX);
						Grow(grid.ColumnMinWidths, cell.X, cell.SpanX, cell.Item.MinimumSize.Width + extraX);
						ShareWeight(grid.ColumnWeights, cell.X, cell.SpanX, cell.Constraint.WeightX);
					}
					if ((cell.SpanY == 1) == (pass == 0))
					{
						Grow(grid.RowHeights, cell.Y, cell.SpanY, cell.Item.PreferredSize.Height + extraY);
						Grow(grid.RowMinHeights, cell.Y, cell.SpanY, cell.Item.MinimumSize.Height + extraY);
						ShareWeight(grid.RowWeights, cell.Y, cell.SpanY, cell.Constraint.WeightY);
					}
				}
			}
			for (int i = 0; i < columns; i++)
				grid.ColumnMinWidths[i] = Math.Min(grid.ColumnMinWidths[i], grid.ColumnWidths[i]);
			for (int i = 0; i < rows; i++)
				grid.RowMinHeights[i] = Math.Min(grid.RowMinHeights[i], grid.RowHeights[i]);
			return grid;
		}

		/// <summary>Widens the spanned tracks evenly until together they reach <paramref name="needed"/>.</summary>
		private static void Grow(int[] sizes, int start, int span, int needed)
		{
			int missing = needed - Sum(sizes, start, start + span);
			for (int i = 0; missing > 0 && i < span; i++)
			{
				int share = missing / (span - i);
				sizes[start + i] += share;
				missing -= share;
			}
		}

		/// <summary>Gives a single track the larger weight; a spanning item adds its weight evenly where its tracks have none.</summary>
		private static void ShareWeight(float[] weights, int start, int span, float weight)
		{
			if (span == 1)
			{
				weights[start] = Math.Max(weights[start], weight);
				return;
			}
			float existing = 0;
			for (int i = start; i < start + span; i++)
				existing += weights[i];
			if (existing >= weight)
				return;
			float add = (weight - existing) / span;
			for (int i = start; i < start + span; i++)
				weights[i] += add;
		}

		/// <summary>Shares the difference between the available and the preferred total among the tracks.</summary>
		private static void Fit(int[] sizes, int[] minSizes, float[] weights, int available, bool expandToFit)
		{
			int difference = available - Sum(sizes);
			if (difference == 0 || sizes.Length == 0)
				return;
			float totalWeight = 0;
			foreach (float w in weights)
				totalWeight += w;
			bool useWeights = totalWeight > 0;
			if (!useWeights && !expandToFit)
				return;
			if (difference < 0 && !expandToFit)
				return;

			// Tracks that reach their minimum leave the sharing; repeat until all is shared.
			bool[] fixedTrack = new bool[sizes.Length];
			while (difference != 0)
			{
				float shareTotal = 0;
				int open = 0;
				for (int i = 0; i < sizes.Length; i++)
				{
					if (fixedTrack[i] || (useWeights && weights[i] <= 0))
						continue;
					shareTotal += useWeights ? weights[i] : 1;
					open++;
				}
				if (open == 0)
					break;

				int handed = 0;
				int lastOpen = -1;
				bool hitMinimum = false;
				for (int i = 0; i < sizes.Length; i++)
				{
					if (fixedTrack[i] || (useWeights && weights[i] <= 0))
						continue;
					int share = (int)(difference * ((useWeights ? weights[i] : 1) / shareTotal));
					if (sizes[i] + share < minSizes[i])
					{
						share = minSizes[i] - sizes[i];
						fixedTrack[i] = true;
						hitMinimum = true;
					}
					sizes[i] += share;
					handed += share;
					lastOpen = fixedTrack[i] ? lastOpen : i;
				}
				difference -= handed;
				if (!hitMinimum)
				{
					// The rounding rest goes to the last track that shares.
					if (lastOpen >= 0 && sizes[lastOpen] + difference >= minSizes[lastOpen])
					{
						sizes[lastOpen] += difference;
						difference = 0;
					}
					break;
				}
			}
		}

		private static int Sum(int[] values)
		{
			return Sum(values, 0, values.Length);
		}

		private static int Sum(int[] values, int start, int end)
		{
			int sum = 0;
			for (int i = start; i < end; i++)
				sum += values[i];
			return sum;
		}
	}
}
