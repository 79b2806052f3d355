// Stand-in for the absent part of the controls library: the widths of an element's four borders.
namespace Infragistics.Win
{
	/// <summary>The widths of an element's four borders.</summary>
	public struct UIElementBorderWidths
	{
		private int left;
		private int top;
		private int right;
		private readonly int bottom;

		public UIElementBorderWidths(int left, int top, int right, int bottom)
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
		}
	}
}
