// Stand-in for the absent part of the controls library: a menu item that can show an image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
	/// <summary>A menu item that can show an image (kept; the plain menu shows the text only).</summary>
	public class IGMenuItem : MenuItem
	{
		public IGMenuItem(string text) : base(text)
		{
		}

		public IGMenuItem(string text, EventHandler onClick) : base(text, onClick)
		{
		}

		public Image Image { get; set; }
	}
}
