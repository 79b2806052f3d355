// Stand-in for the absent part of the controls library: the event of the mouse moving to another pixel of the image editor.
using System;

namespace Infragistics.Win.UltraImageEditor
{
	public delegate void MouseVirtualPositionChangedEventHandler(object sender, MouseVirtualPositionChangedEventArgs e);

	/// <summary>The pixel of the image under the mouse (<see cref="IsInBitmap"/> false when it is off the image).</summary>
	public class MouseVirtualPositionChangedEventArgs : EventArgs
	{
		private readonly int x;
		private readonly int y;
		private readonly bool isInBitmap;

		public MouseVirtualPositionChangedEventArgs(int x, int y, bool isInBitmap)
		{
			this.x = x;
			this.y = y;
			this.isInBitmap = isInBitmap;
		}

		public int X
		{
			get { return this.x; }
		}

		public int Y
		{
			get { return this.y; }
		}

		public bool IsInBitmap
		{
			get { return this.isInBitmap; }
		}
	}
}
