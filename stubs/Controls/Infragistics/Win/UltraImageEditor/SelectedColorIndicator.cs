// Stand-in for the absent part of the controls library: the indicator of the image editor's fore and back colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Shows the selected fore colour over the selected back colour as two plain coloured boxes; a
	/// double click swaps them (<see cref="ColorsSwitched"/>).
	/// </summary>
	public class SelectedColorIndicator : Control
	{
		private readonly Panel foreBox = new Panel();
		private readonly Panel backBox = new Panel();

		public event EventHandler SelectedForeColorChanged;
		public event EventHandler SelectedBackColorChanged;
		public event EventHandler ColorsSwitched;

		public SelectedColorIndicator()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.foreBox.BorderStyle = BorderStyle.FixedSingle;
			this.backBox.BorderStyle = BorderStyle.FixedSingle;
			this.foreBox.BackColor = Color.Black;
			this.backBox.BackColor = Color.White;
			this.foreBox.DoubleClick += new EventHandler(this.OnBoxDoubleClick);
			this.backBox.DoubleClick += new EventHandler(this.OnBoxDoubleClick);
			this.Controls.Add(this.foreBox);
			this.Controls.Add(this.backBox);
		}

		/// <summary>The room kept for the swap arrow (kept; the stand-in lays the boxes out in halves).</summary>
		public int MaximumArrowExtent { get; set; }

		public Color SelectedForeColor
		{
			get { return this.foreBox.BackColor; }
			set
			{
				if (this.foreBox.BackColor == value)
					return;
				this.foreBox.BackColor = value;
				this.Raise(this.SelectedForeColorChanged);
			}
		}

		public Color SelectedBackColor
		{
			get { return this.backBox.BackColor; }
			set
			{
				if (this.backBox.BackColor == value)
					return;
				this.backBox.BackColor = value;
				this.Raise(this.SelectedBackColorChanged);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Size half = new Size(Math.Max(1, this.Width * 2 / 3), Math.Max(1, this.Height * 2 / 3));
			this.foreBox.Bounds = new Rectangle(Point.Empty, half);
			this.backBox.Bounds = new Rectangle(new Point(this.Width - half.Width, this.Height - half.Height), half);
			this.foreBox.BringToFront();
		}

		private void OnBoxDoubleClick(object sender, EventArgs e)
		{
			Color fore = this.foreBox.BackColor;
			this.foreBox.BackColor = this.backBox.BackColor;
			this.backBox.BackColor = fore;
			this.Raise(this.ColorsSwitched);
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
