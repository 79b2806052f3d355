// Stand-in for the absent part of the controls library: the edges of a background image kept unstretched.
using System;

namespace Infragistics.Win
{
	/// <summary>The edges of a stretched background image that keep their size.</summary>
	[Serializable]
	public class ImageBackgroundStretchMargins
	{
		/// <summary>Nothing reads the margins (no background image is drawn), so none is kept.</summary>
		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
		}
	}
}
