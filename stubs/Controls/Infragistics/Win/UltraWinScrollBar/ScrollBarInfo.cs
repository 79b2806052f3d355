// Stand-in for the absent part of the controls library: the state of a scroll bar that a control draws as one of its elements.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The state of a scroll bar that a control draws as one of its elements (see
	/// <see cref="ScrollBarUIElement"/>): its range, position and steps. Moving the position by the
	/// user raises <see cref="Scroll"/>; every change of <see cref="Value"/> raises
	/// <see cref="ValueChanged"/>.
	/// </summary>
	public class ScrollBarInfo
	{
		private readonly IUltraControl owner;
		private readonly Orientation orientation;
		private readonly AppearancesCollection appearances;
		private int minimum;
		private int maximum = 100;
		private int value;
		private int smallChange = 1;
		private int largeChange = 10;

		public ScrollBarInfo(IUltraControl owner, Orientation orientation, AppearancesCollection appearances)
		{
			this.owner = owner;
			this.orientation = orientation;
			this.appearances = appearances;
			this.Enabled = true;
		}

		/// <summary>Raised when the user moves the scroll position.</summary>
		public event ScrollEventHandler Scroll;

		/// <summary>Raised after <see cref="Value"/> changed.</summary>
		public event EventHandler ValueChanged;

		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		public bool Enabled { get; set; }

		/// <summary>The look of the scroll bar (a default look is made on first use).</summary>
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if (this.scrollBarLook == null)
					this.scrollBarLook = new ScrollBarLook(this.appearances);
				return this.scrollBarLook;
			}
			set { this.scrollBarLook = value; }
		}

		private ScrollBarLook scrollBarLook;

		public ScrollBarViewStyle ViewStyle { get; set; }

		public int Minimum
		{
			get { return this.minimum; }
		}

		public int Maximum
		{
			get { return this.maximum; }
		}

		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = Math.Max(0, value); }
		}

		public int LargeChange
		{
			get { return this.largeChange; }
		}

		/// <summary>The scroll position, kept between <see cref="Minimum"/> and <see cref="Maximum"/>.</summary>
		/// <summary>The largest value the thumb can be dragged to (the maximum less a page).</summary>
		public int MaximumDragValue
		{
			get { return System.Math.Max(this.Minimum, this.Maximum - this.LargeChange + 1); }
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				int clamped = Math.Max(this.minimum, Math.Min(this.maximum, value));
				if (clamped == this.value)
					return;
				this.value = clamped;
				EventHandler handler = this.ValueChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Sets the range and steps; the position is kept within the new range.</summary>
		public void Initialize(int minimum, int maximum, int smallChange, int largeChange)
		{
			this.minimum = minimum;
			this.maximum = Math.Max(minimum, maximum);
			this.smallChange = Math.Max(0, smallChange);
			this.largeChange = Math.Max(0, largeChange);
			this.Value = this.value;
		}

		/// <summary>Moves the position as the user asked: raises <see cref="Scroll"/> and then sets <see cref="Value"/>.</summary>
		internal void PerformScroll(ScrollEventType type, int newValue)
		{
			if (!this.Enabled)
				return;
			int clamped = Math.Max(this.minimum, Math.Min(this.maximum, newValue));
			ScrollEventHandler handler = this.Scroll;
			if (handler != null)
			{
				ScrollEventArgs e = new ScrollEventArgs(type, this.value, clamped, this.orientation == Orientation.Vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll);
				handler(this, e);
				clamped = e.NewValue;
			}
			this.Value = clamped;
		}

		/// <summary>The accessible object of the scroll bar.</summary>
		public AccessibleObject CreateAccessibilityInstance()
		{
			return new ScrollBarAccessibleObject(this);
		}

		private sealed class ScrollBarAccessibleObject : AccessibleObject
		{
			private readonly ScrollBarInfo info;

			public ScrollBarAccessibleObject(ScrollBarInfo info)
			{
				this.info = info;
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.ScrollBar; }
			}

			public override string Value
			{
				get { return this.info.Value.ToString(); }
				set { }
			}
		}
	}
}
