// Stand-in for the absent part of the controls library: the event of the image editor's drawing font changing.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	public delegate void DrawingFontChangedEventHandler(object sender, DrawingFontChangedEventArgs e);

	public class DrawingFontChangedEventArgs : EventArgs
	{
		private readonly Font font;

		public DrawingFontChangedEventArgs(Font font)
		{
			this.font = font;
		}

		/// <summary>The new drawing font.</summary>
		public Font Font
		{
			get { return this.font; }
		}
	}
}
