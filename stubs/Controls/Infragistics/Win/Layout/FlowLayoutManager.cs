// Stand-in for the absent part of the controls library: the flow layout manager.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Places the visible items at their preferred sizes in lines: left to right (or top to
	/// bottom when <see cref="Vertical"/>), starting a new line where the next item would pass the
	/// container's edge when <see cref="WrapItems"/> is set. Items in a line are
	/// <see cref="HorizontalGap"/> apart, lines <see cref="VerticalGap"/> apart (the gaps swap roles
	/// in a vertical flow). Each line is aligned along the flow by the flow's alignment, the block
	/// of lines across it by the other; items of a line share its top (left when vertical).
	/// </summary>
	public class FlowLayoutManager : LayoutManagerBase
	{
		private bool vertical;
		private int horizontalGap = 5;
		private int verticalGap = 5;
		private FlowLayoutAlignment alignment = FlowLayoutAlignment.Center;
		private bool wrapItems = true;
		private DefaultableFlowLayoutAlignment horizontalAlignment = DefaultableFlowLayoutAlignment.Default;
		private DefaultableFlowLayoutAlignment verticalAlignment = DefaultableFlowLayoutAlignment.Default;

		public bool Vertical
		{
			get { return this.vertical; }
			set { this.vertical = value; }
		}

		public int HorizontalGap
		{
			get { return this.horizontalGap; }
			set { this.horizontalGap = value; }
		}

		public int VerticalGap
		{
			get { return this.verticalGap; }
			set { this.verticalGap = value; }
		}

		/// <summary>The alignment along the flow that a Default alignment stands for.</summary>
		public FlowLayoutAlignment Alignment
		{
			get { return this.alignment; }
			set { this.alignment = value; }
		}

		public bool WrapItems
		{
			get { return this.wrapItems; }
			set { this.wrapItems = value; }
		}

		public DefaultableFlowLayoutAlignment HorizontalAlignment
		{
			get { return this.horizontalAlignment; }
			set { this.horizontalAlignment = value; }
		}

		public DefaultableFlowLayoutAlignment VerticalAlignment
		{
			get { return this.verticalAlignment; }
			set { this.verticalAlignment = value; }
		}

		/// <summary>The horizontal alignment in use: as set, else <see cref="Alignment"/> in a horizontal flow and Near in a vertical one.</summary>
		public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved
		{
			get { return this.Resolve(this.horizontalAlignment, !this.vertical); }
		}

		/// <summary>The vertical alignment in use: as set, else <see cref="Alignment"/> in a vertical flow and Near in a horizontal one.</summary>
		public DefaultableFlowLayoutAlignment VerticalAlignmentResolved
		{
			get { return this.Resolve(this.verticalAlignment, this.vertical); }
		}

		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			Rectangle area = container.GetBounds(containerContext);
			List<List<ILayoutItem>> lines = this.BuildLines(this.vertical ? area.Height : area.Width);
			int flowGap = this.vertical ? this.verticalGap : this.horizontalGap;
			int lineGap = this.vertical ? this.horizontalGap : this.verticalGap;
			DefaultableFlowLayoutAlignment flowAlign = this.vertical ? this.VerticalAlignmentResolved : this.HorizontalAlignmentResolved;
			DefaultableFlowLayoutAlignment crossAlign = this.vertical ? this.HorizontalAlignmentResolved : this.VerticalAlignmentResolved;
			int flowExtent = this.vertical ? area.Height : area.Width;
			int crossExtent = this.vertical ? area.Width : area.Height;

			int blockExtent = 0;
			foreach (List<ILayoutItem> line in lines)
				blockExtent += this.CrossSize(line);
			blockExtent += Math.Max(0, lines.Count - 1) * lineGap;

			int cross = Offset(crossAlign, crossExtent - blockExtent);
			foreach (List<ILayoutItem> line in lines)
			{
				int flow = Offset(flowAlign, flowExtent - this.FlowSize(line, flowGap));
				foreach (ILayoutItem item in line)
				{
					Size size = item.PreferredSize;
					Rectangle bounds = this.vertical
						? new Rectangle(area.X + cross, area.Y + flow, size.Width, size.Height)
						: new Rectangle(area.X + flow, area.Y + cross, size.Width, size.Height);
					container.PositionItem(item, bounds, containerContext);
					flow += (this.vertical ? size.Height : size.Width) + flowGap;
				}
				cross += this.CrossSize(line) + lineGap;
			}
		}

		public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			return this.CalculatePreferredSize(container, containerContext, int.MaxValue);
		}

		/// <summary>The size the lines need when a line may be at most <paramref name="maximumExtent"/> long.</summary>
		public Size CalculatePreferredSize(ILayoutContainer container, object containerContext, int maximumExtent)
		{
			List<List<ILayoutItem>> lines = this.BuildLines(maximumExtent);
			int flowGap = this.vertical ? this.verticalGap : this.horizontalGap;
			int lineGap = this.vertical ? this.horizontalGap : this.verticalGap;
			int flow = 0;
			int cross = 0;
			foreach (List<ILayoutItem> line in lines)
			{
				flow = Math.Max(flow, this.FlowSize(line, flowGap));
				cross += this.CrossSize(line);
			}
			cross += Math.Max(0, lines.Count - 1) * lineGap;
			return this.vertical ? new Size(cross, flow) : new Size(flow, cross);
		}

		private DefaultableFlowLayoutAlignment Resolve(DefaultableFlowLayoutAlignment value, bool alongFlow)
		{
			if (value != DefaultableFlowLayoutAlignment.Default)
				return value;
			if (!alongFlow)
				return DefaultableFlowLayoutAlignment.Near;
			switch (this.alignment)
			{
				case FlowLayoutAlignment.Near:
					return DefaultableFlowLayoutAlignment.Near;
				case FlowLayoutAlignment.Far:
					return DefaultableFlowLayoutAlignment.Far;
				default:
					return DefaultableFlowLayoutAlignment.Center;
			}
		}

		private static int Offset(DefaultableFlowLayoutAlignment align, int free)
		{
			switch (align)
			{
				case DefaultableFlowLayoutAlignment.Center:
					return Math.Max(0, free / 2);
				case DefaultableFlowLayoutAlignment.Far:
					return Math.Max(0, free);
				default:
					return 0;
			}
		}

		private List<List<ILayoutItem>> BuildLines(int maximumExtent)
		{
			int flowGap = this.vertical ? this.verticalGap : this.horizontalGap;
			List<List<ILayoutItem>> lines = new List<List<ILayoutItem>>();
			List<ILayoutItem> current = null;
			int used = 0;
			foreach (ILayoutItem item in this.LayoutItems)
			{
				if (!item.IsVisible)
					continue;
				int extent = this.vertical ? item.PreferredSize.Height : item.PreferredSize.Width;
				bool fits = current != null && (!this.wrapItems || (long)used + flowGap + extent <= maximumExtent);
				if (!fits)
				{
					current = new List<ILayoutItem>();
					lines.Add(current);
					used = extent;
				}
				else
				{
					used += flowGap + extent;
				}
				current.Add(item);
			}
			return lines;
		}

		private int FlowSize(List<ILayoutItem> line, int flowGap)
		{
			int size = 0;
			foreach (ILayoutItem item in line)
				size += this.vertical ? item.PreferredSize.Height : item.PreferredSize.Width;
			return size + Math.Max(0, line.Count - 1) * flowGap;
		}

		private int CrossSize(List<ILayoutItem> line)
		{
			int size = 0;
			foreach (ILayoutItem item in line)
				size = Math.Max(size, this.vertical ? item.PreferredSize.Width : item.PreferredSize.Height);
			return size;
		}
	}
}
