// Stand-in for the absent part of the controls library: the palette of colours to pick a drawing colour from.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Shows the colours of <see cref="ColorPalette"/> as plain coloured boxes; a click with the left
	/// button picks the fore colour, with the right button the back colour (<see cref="ColorSelected"/>).
	/// </summary>
	public class ColorSelector : FlowLayoutPanel
	{
		private CustomColorCollection colorPalette;
		private int colorBoxWidth = 11;

		/// <summary>Raised when a colour box is clicked.</summary>
		public event ColorSelectedEventHandler ColorSelected;

		/// <summary>The colours shown (null: none).</summary>
		public CustomColorCollection ColorPalette
		{
			get { return this.colorPalette; }
			set
			{
				this.colorPalette = value;
				this.CreateColorBoxes();
			}
		}

		/// <summary>The width and height of a colour box.</summary>
		public int ColorBoxWidth
		{
			get { return this.colorBoxWidth; }
			set
			{
				this.colorBoxWidth = value;
				this.CreateColorBoxes();
			}
		}

		/// <summary>Whether the named system colours are shown too (kept; the stand-in shows the palette only).</summary>
		public bool IncludeKnownColors { get; set; }

		/// <summary>Whether a colour's name shows as a tool tip (kept; the stand-in shows none).</summary>
		public bool ShowToolTips { get; set; }

		/// <summary>Whether the selector takes the focus when clicked.</summary>
		public bool AcceptsFocus
		{
			get { return this.GetStyle(ControlStyles.Selectable); }
			set { this.SetStyle(ControlStyles.Selectable, value); }
		}

		/// <summary>The colour of the box at the point (client coordinates); empty when there is none.</summary>
		public Color GetColorFromPoint(int x, int y)
		{
			Control box = this.GetChildAtPoint(new Point(x, y));
			return box == null ? Color.Empty : box.BackColor;
		}

		private void CreateColorBoxes()
		{
			this.SuspendLayout();
			while (this.Controls.Count > 0)
				this.Controls[0].Dispose();
			if (this.colorPalette != null)
			{
				foreach (Color color in this.colorPalette)
				{
					Panel box = new Panel();
					box.Size = new Size(this.colorBoxWidth, this.colorBoxWidth);
					box.Margin = new Padding(1);
					box.BackColor = color;
					box.BorderStyle = BorderStyle.FixedSingle;
					box.MouseDown += new MouseEventHandler(this.OnColorBoxMouseDown);
					box.MouseMove += new MouseEventHandler(this.OnColorBoxMouseMove);
					this.Controls.Add(box);
				}
			}
			this.ResumeLayout();
		}

		private void OnColorBoxMouseDown(object sender, MouseEventArgs e)
		{
			ImageEditColorType type = e.Button == MouseButtons.Right ? ImageEditColorType.BackColor : ImageEditColorType.ForeColor;
			ColorSelectedEventHandler handler = this.ColorSelected;
			if (handler != null)
				handler(this, new ColorSelectedEventArgs(((Control)sender).BackColor, type));
		}

		private void OnColorBoxMouseMove(object sender, MouseEventArgs e)
		{
			// The selector's own MouseMove reports the point in its coordinates, also over a box.
			Control box = (Control)sender;
			this.OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + box.Left, e.Y + box.Top, e.Delta));
		}
	}
}
