// Stand-in for the absent part of the controls library: the pop-up that shows a command's description.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A small pop-up window with a command's caption (bold) over its description; it closes when it
	/// loses the activation or is clicked.
	/// </summary>
	internal class DescriptionToolTipDialog : Form
	{
		internal DescriptionToolTipDialog(string caption, string description)
		{
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.BackColor = SystemColors.Info;
			this.ForeColor = SystemColors.InfoText;
			this.Size = new Size(240, 96);
			Label captionLabel = new Label();
			captionLabel.Text = caption;
			captionLabel.Font = new Font(this.Font, FontStyle.Bold);
			captionLabel.Dock = DockStyle.Top;
			captionLabel.AutoSize = false;
			captionLabel.Height = captionLabel.Font.Height + 6;
			Label descriptionLabel = new Label();
			descriptionLabel.Text = description;
			descriptionLabel.Dock = DockStyle.Fill;
			this.Controls.Add(descriptionLabel);
			this.Controls.Add(captionLabel);
			captionLabel.Click += new EventHandler(this.OnClicked);
			descriptionLabel.Click += new EventHandler(this.OnClicked);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			this.Close();
		}

		private void OnClicked(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
