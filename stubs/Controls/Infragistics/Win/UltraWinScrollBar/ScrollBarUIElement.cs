// Stand-in for the absent part of the controls library: the element that shows a scroll bar inside a control.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The element that shows a scroll bar inside a control, drawn plainly as a track with a
	/// thumb. A left click before the thumb pages back, after it pages forward.
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo scrollBarInfo;

		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollBarInfo) : base(parent)
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		/// <summary>Shows the scroll bar of <paramref name="scrollBarInfo"/> from now on (none when null).</summary>
		public void Reset(ScrollBarInfo scrollBarInfo)
		{
			this.scrollBarInfo = scrollBarInfo;
			this.Invalidate();
		}

		public Orientation Orientation
		{
			get { return this.scrollBarInfo == null ? Orientation.Vertical : this.scrollBarInfo.Orientation; }
		}

		private Rectangle ThumbRect
		{
			get
			{
				Rectangle rect = this.Rect;
				ScrollBarInfo info = this.scrollBarInfo;
				bool vertical = this.Orientation == Orientation.Vertical;
				int track = vertical ? rect.Height : rect.Width;
				int range = info.Maximum - info.Minimum + info.LargeChange;
				int thumb = range <= 0 ? track : System.Math.Max(8, track * info.LargeChange / range);
				int offset = range <= info.LargeChange ? 0 : (track - thumb) * (info.Value - info.Minimum) / (range - info.LargeChange);
				return vertical ? new Rectangle(rect.X, rect.Y + offset, rect.Width, thumb) : new Rectangle(rect.X + offset, rect.Y, thumb, rect.Height);
			}
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Graphics == null || this.scrollBarInfo == null || this.Rect.Width <= 0 || this.Rect.Height <= 0)
				return;
			drawParams.Graphics.FillRectangle(SystemBrushes.ScrollBar, this.Rect);
			ControlPaint.DrawButton(drawParams.Graphics, this.ThumbRect, this.scrollBarInfo.Enabled ? ButtonState.Normal : ButtonState.Inactive);
		}

		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			ScrollBarInfo info = this.scrollBarInfo;
			if (info == null || e.Button != MouseButtons.Left)
				return false;
			Rectangle thumb = this.ThumbRect;
			bool before = this.Orientation == Orientation.Vertical ? e.Y < thumb.Top : e.X < thumb.Left;
			bool after = this.Orientation == Orientation.Vertical ? e.Y >= thumb.Bottom : e.X >= thumb.Right;
			if (before)
				info.PerformScroll(ScrollEventType.LargeDecrement, info.Value - info.LargeChange);
			else if (after)
				info.PerformScroll(ScrollEventType.LargeIncrement, info.Value + info.LargeChange);
			this.Invalidate();
			return true;
		}
	}
}
