// Stand-in for the absent part of the controls library: the space kept free on the four sides of a rectangle.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The space kept free on the four sides of a rectangle.</summary>
	[Serializable]
	public class Margins : ICloneable
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		public Margins(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left
		{
			get { return this.left; }
			set { this.left = value; }
		}

		public int Top
		{
			get { return this.top; }
			set { this.top = value; }
		}

		public int Right
		{
			get { return this.right; }
			set { this.right = value; }
		}

		public int Bottom
		{
			get { return this.bottom; }
			set { this.bottom = value; }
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
			return new Margins(this.left, this.top, this.right, this.bottom);
		}
	}
}
