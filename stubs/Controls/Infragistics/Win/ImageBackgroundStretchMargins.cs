// Stand-in for the absent part of the controls library: the edges of a background image kept unstretched.
using System;

namespace Infragistics.Win
{
	/// <summary>The edges of a stretched background image that keep their size.</summary>
	[Serializable]
	public class ImageBackgroundStretchMargins
	{
		private readonly int left;
		private readonly int top;
		private readonly int right;
		private readonly int bottom;

		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left
		{
			get { return this.left; }
		}

		public int Top
		{
			get { return this.top; }
		}

		public int Right
		{
			get { return this.right; }
		}

		public int Bottom
		{
			get { return this.bottom; }
		}
	}
}
