// Stand-in for the absent part of the controls library: a palette of colours of an application style.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.AppStyling
{
	/// <summary>An ordered palette of colours.</summary>
	public class IgPalette
	{
		private readonly List<Color> colors = new List<Color>();

		public IgPalette(IEnumerable<Color> colors)
		{
			this.colors.AddRange(colors);
		}

		public int Count
		{
			get { return this.colors.Count; }
		}

		public Color this[int index]
		{
			get { return this.colors[index]; }
		}
	}
}
