// Stand-in for the absent part of the controls library: the space kept free on the four sides of a rectangle.
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The space kept free on the four sides of a rectangle. The values given at construction are
	/// the defaults (<see cref="Reset"/>, <see cref="ShouldSerialize"/>); a change is told to the
	/// listeners of <see cref="SubObjectBase.SubObjectPropChanged"/>.
	/// </summary>
	[Serializable]
	public class Margins : SubObjectBase, ICloneable
	{
		private int left;
		private int top;
		private int right;
		private int bottom;
		private readonly int[] defaults;
		private bool forceSerialization;

		public Margins(int left, int top, int right, int bottom) : this(left, top, right, bottom, false)
		{
		}

		public Margins(int left, int top, int right, int bottom, bool forceSerialization)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
			this.defaults = new int[] { left, top, right, bottom };
			this.forceSerialization = forceSerialization;
		}

		/// <summary>Whether the margins are written even when they are the defaults.</summary>
		public bool ForceSerialization
		{
			get { return this.forceSerialization; }
			set { this.forceSerialization = value; }
		}

		public override bool ShouldSerialize()
		{
			return this.forceSerialization || this.left != this.defaults[0] || this.top != this.defaults[1]
				|| this.right != this.defaults[2] || this.bottom != this.defaults[3];
		}

		public override void Reset()
		{
			this.left = this.defaults[0];
			this.top = this.defaults[1];
			this.right = this.defaults[2];
			this.bottom = this.defaults[3];
			this.NotifyPropChange("Reset");
		}

		public int Left
		{
			get { return this.left; }
			set
			{
				if (value == this.left)
					return;
				this.left = value;
				this.NotifyPropChange("Left");
			}
		}

		public int Top
		{
			get { return this.top; }
			set
			{
				if (value == this.top)
					return;
				this.top = value;
				this.NotifyPropChange("Top");
			}
		}

		public int Right
		{
			get { return this.right; }
			set
			{
				if (value == this.right)
					return;
				this.right = value;
				this.NotifyPropChange("Right");
			}
		}

		public int Bottom
		{
			get { return this.bottom; }
			set
			{
				if (value == this.bottom)
					return;
				this.bottom = value;
				this.NotifyPropChange("Bottom");
			}
		}

		/// <summary>The rectangle with the margins taken off its sides (never narrower or lower than 0).</summary>
		public static Rectangle operator -(Rectangle rect, Margins margins)
		{
			if (margins == null)
				return rect;
			return new Rectangle(rect.X + margins.left, rect.Y + margins.top,
				Math.Max(0, rect.Width - margins.left - margins.right),
				Math.Max(0, rect.Height - margins.top - margins.bottom));
		}

		public object Clone()
		{
			return new Margins(this.left, this.top, this.right, this.bottom, this.forceSerialization);
		}
	}
}
