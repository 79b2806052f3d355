// Stand-in for the absent part of the controls library: the dialog that asks for the image editor's image size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Asks for a width and height (plain: two number boxes, OK and Cancel); <see cref="Dimensions"/>
	/// is the size entered, kept within <see cref="MaximumDimensions"/>.
	/// </summary>
	public class frmImageDimensions : Form
	{
		private readonly NumericUpDown width = new NumericUpDown();
		private readonly NumericUpDown height = new NumericUpDown();

		public frmImageDimensions(Size dimensions)
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(200, 70);
			this.width.SetBounds(8, 8, 80, 20);
			this.height.SetBounds(104, 8, 80, 20);
			this.width.Minimum = 1;
			this.height.Minimum = 1;
			this.MaximumDimensions = new Size(int.MaxValue, int.MaxValue);
			this.width.Value = Math.Max(1, dimensions.Width);
			this.height.Value = Math.Max(1, dimensions.Height);
			Button ok = new Button();
			ok.Text = DialogResult.OK.ToString();
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(8, 38, 80, 24);
			Button cancel = new Button();
			cancel.Text = DialogResult.Cancel.ToString();
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(104, 38, 80, 24);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.Controls.AddRange(new Control[] { this.width, this.height, ok, cancel });
		}

		/// <summary>The largest size that may be entered.</summary>
		public Size MaximumDimensions
		{
			get { return new Size((int)this.width.Maximum, (int)this.height.Maximum); }
			set
			{
				this.width.Maximum = Math.Max(1, value.Width);
				this.height.Maximum = Math.Max(1, value.Height);
			}
		}

		/// <summary>The size entered.</summary>
		public Size Dimensions
		{
			get { return new Size((int)this.width.Value, (int)this.height.Value); }
		}
	}
}
