// Stand-in for the absent part of the controls library: the customize dialog's dialog that renames a toolbar.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Asks for a toolbar's new text (plain: a text box with the current text, OK and Cancel). OK
	/// sets the text; an empty text keeps the dialog open.
	/// </summary>
	internal class CustomizeDialogRenameToolbar : Form
	{
		private readonly UltraToolbar toolbar;
		private readonly TextBox name = new TextBox();

		internal CustomizeDialogRenameToolbar(UltraToolbarsManager manager, UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
			this.Text = LocalizedText.GetString("CustomizeDialog_Rename");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 72);
			this.name.SetBounds(8, 8, 244, 20);
			this.name.Text = toolbar.Text;
			Button ok = new Button();
			ok.Text = DialogResult.OK.ToString();
			ok.SetBounds(88, 40, 76, 24);
			ok.Click += new EventHandler(this.OnOkClick);
			Button cancel = new Button();
			cancel.Text = DialogResult.Cancel.ToString();
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(176, 40, 76, 24);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.Controls.AddRange(new Control[] { this.name, ok, cancel });
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			string text = this.name.Text.Trim();
			if (text.Length == 0)
				return;
			this.toolbar.Text = text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
