// Stand-in for the absent part of the controls library: the scroll positions of the list view's item area.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The scroll bars of the list view's item area and the scroll position they give.</summary>
	internal class UltraListViewScrollManager
	{
		/// <summary>What asked for a scroll.</summary>
		internal enum ScrollSource
		{
			MousePan
		}

		private readonly UltraListView listView;
		private readonly ScrollBarInfo hScrollBarInfo;
		private readonly ScrollBarInfo vScrollBarInfo;

		internal UltraListViewScrollManager(UltraListView listView)
		{
			this.listView = listView;
			this.hScrollBarInfo = new ScrollBarInfo(listView, Orientation.Horizontal, listView.Appearances);
			this.vScrollBarInfo = new ScrollBarInfo(listView, Orientation.Vertical, listView.Appearances);
		}

		/// <summary>Whether the scroll ranges must be set again from the item area.</summary>
		public bool IsDirty { get; set; }

		public ScrollBarInfo HScrollBarInfo
		{
			get
			{
				this.VerifyRanges();
				return this.hScrollBarInfo;
			}
		}

		public ScrollBarInfo VScrollBarInfo
		{
			get
			{
				this.VerifyRanges();
				return this.vScrollBarInfo;
			}
		}

		public Point ScrollPosition
		{
			get { return new Point(this.hScrollBarInfo.Value, this.vScrollBarInfo.Value); }
		}

		/// <summary>Scrolls by a small or large step.</summary>
		public void Scroll(Orientation orientation, ScrollEventType type, ScrollSource source)
		{
			ScrollBarInfo info = orientation == Orientation.Horizontal ? this.HScrollBarInfo : this.VScrollBarInfo;
			int value = info.Value;
			switch (type)
			{
				case ScrollEventType.SmallDecrement: value -= info.SmallChange; break;
				case ScrollEventType.SmallIncrement: value += info.SmallChange; break;
				case ScrollEventType.LargeDecrement: value -= info.LargeChange; break;
				case ScrollEventType.LargeIncrement: value += info.LargeChange; break;
			}
			info.Value = System.Math.Max(info.Minimum, System.Math.Min(value, info.MaximumDragValue));
		}

		private void VerifyRanges()
		{
			if (!this.IsDirty)
				return;
			this.IsDirty = false;
			Size container = this.listView.Metrics.ItemContainerSize;
			Size viewable = this.listView.Metrics.ItemViewableAreaSize;
			this.hScrollBarInfo.Initialize(0, System.Math.Max(container.Width - 1, 0), this.listView.ScrollbarSmallChangeHorizontal, System.Math.Max(viewable.Width, 1));
			this.vScrollBarInfo.Initialize(0, System.Math.Max(container.Height - 1, 0), this.listView.ScrollbarSmallChangeVertical, System.Math.Max(viewable.Height, 1));
		}
	}
}
