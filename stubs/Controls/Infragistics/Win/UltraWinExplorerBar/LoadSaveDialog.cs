// Stand-in for the absent part of the controls library: the dialog that loads or saves the explorer bar's layout.
using System;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Loads or saves the explorer bar's layout through the standard open or save file dialog: a
	/// file ending in ".xml" holds the layout as XML, any other the binary layout.
	/// </summary>
	internal class LoadSaveDialog : Form
	{
		private readonly UltraExplorerBar explorerBar;
		private readonly LoadSaveDialogType dialogType;

		public LoadSaveDialog(UltraExplorerBar explorerBar, LoadSaveDialogType dialogType)
		{
			this.explorerBar = explorerBar;
			this.dialogType = dialogType;
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Opacity = 0;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			FileDialog dialog = this.dialogType == LoadSaveDialogType.Load ? new OpenFileDialog() : new SaveFileDialog();
			using (dialog)
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					bool xml = string.Equals(Path.GetExtension(dialog.FileName), ".xml", StringComparison.OrdinalIgnoreCase);
					if (this.dialogType == LoadSaveDialogType.Load)
					{
						if (xml)
							this.explorerBar.LoadFromXml(dialog.FileName);
						else
							this.explorerBar.LoadFromBinary(dialog.FileName);
					}
					else if (xml)
						this.explorerBar.SaveAsXml(dialog.FileName);
					else
						this.explorerBar.SaveAsBinary(dialog.FileName);
					this.DialogResult = DialogResult.OK;
				}
			}
			this.Close();
		}
	}
}
