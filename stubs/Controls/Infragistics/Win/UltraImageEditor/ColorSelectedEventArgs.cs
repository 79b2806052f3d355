// Stand-in for the absent part of the controls library: the event of a colour picked for one of the drawing colours.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);

	/// <summary>A colour picked for the drawing colour <see cref="Type"/>.</summary>
	public class ColorSelectedEventArgs : EventArgs
	{
		private readonly Color color;
		private readonly ImageEditColorType type;

		public ColorSelectedEventArgs(Color color, ImageEditColorType type)
		{
			this.color = color;
			this.type = type;
		}

		public Color Color
		{
			get { return this.color; }
		}

		public ImageEditColorType Type
		{
			get { return this.type; }
		}
	}
}
