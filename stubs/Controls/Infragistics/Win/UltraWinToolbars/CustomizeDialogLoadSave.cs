// Stand-in for the absent part of the controls library: the customize dialog's dialog that loads and saves the layout.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Loads the manager's layout from an XML file or saves it to one (plain: a Load and a Save
	/// button that open the file dialogs, and a Close button).
	/// </summary>
	internal class CustomizeDialogLoadSave : Form
	{
		private readonly UltraToolbarsManager manager;

		internal CustomizeDialogLoadSave(UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.Text = LocalizedText.GetString("CustomizeDialog_LoadSave");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 40);
			Button load = new Button();
			load.Text = LocalizedText.GetString("CustomizeDialog_Load");
			load.SetBounds(8, 8, 76, 24);
			load.Click += new EventHandler(this.OnLoadClick);
			Button save = new Button();
			save.Text = LocalizedText.GetString("CustomizeDialog_Save");
			save.SetBounds(92, 8, 76, 24);
			save.Click += new EventHandler(this.OnSaveClick);
			Button close = new Button();
			close.Text = DialogResult.OK.ToString();
			close.DialogResult = DialogResult.OK;
			close.SetBounds(176, 8, 76, 24);
			this.CancelButton = close;
			this.Controls.AddRange(new Control[] { load, save, close });
		}

		private void OnLoadClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.manager.LoadFromXml(dialog.FileName);
			}
		}

		private void OnSaveClick(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.manager.SaveAsXml(dialog.FileName);
			}
		}
	}
}
