// Stand-in for the absent part of the controls library: the image editor's dialog that captures an image from the screen.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Captures an image of the given size from the screen (plain: the user moves the dialog over
	/// what is to be captured; OK hides it and copies the screen under the top left of its client
	/// area into <see cref="Image"/>).
	/// </summary>
	internal class ImageCaptureDialog : Form
	{
		private readonly Size size;
		private Image image;

		internal ImageCaptureDialog(Size size)
		{
			this.size = size;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(Math.Max(size.Width, 160), Math.Max(size.Height, 32) + 32);
			Button ok = new Button();
			ok.Text = DialogResult.OK.ToString();
			ok.Dock = DockStyle.Bottom;
			ok.Click += new EventHandler(this.OnOkClick);
			Button cancel = new Button();
			cancel.Text = DialogResult.Cancel.ToString();
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Dock = DockStyle.Bottom;
			this.CancelButton = cancel;
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
		}

		/// <summary>The captured image (null until OK captured one).</summary>
		internal Image Image
		{
			get { return this.image; }
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			Point origin = this.PointToScreen(Point.Empty);
			this.Hide();
			Application.DoEvents();
			Bitmap bitmap = new Bitmap(this.size.Width, this.size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.CopyFromScreen(origin, Point.Empty, this.size);
			this.image = bitmap;
			this.DialogResult = DialogResult.OK;
		}
	}
}
