// Stand-in for the absent part of the controls library: the customize dialog's dialog that adds a toolbar.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Asks for the name of a new toolbar (plain: a text box, OK and Cancel). OK adds a toolbar with
	/// that name as key and text to the manager (<see cref="NewToolbar"/>); a name that is empty or
	/// already a toolbar's key keeps the dialog open.
	/// </summary>
	internal class CustomizeDialogNewToolbar : Form
	{
		private readonly UltraToolbarsManager manager;
		private readonly TextBox name = new TextBox();
		private UltraToolbar newToolbar;

		internal CustomizeDialogNewToolbar(UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.Text = LocalizedText.GetString("CustomizeDialog_NewToolbar");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 72);
			this.name.SetBounds(8, 8, 244, 20);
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

		/// <summary>The toolbar added (null until OK added one).</summary>
		internal UltraToolbar NewToolbar
		{
			get { return this.newToolbar; }
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			string key = this.name.Text.Trim();
			if (key.Length == 0 || this.manager.Toolbars.Exists(key))
				return;
			this.newToolbar = this.manager.Toolbars.AddToolbar(key);
			this.newToolbar.Text = key;
			this.DialogResult = DialogResult.OK;
		}
	}
}
