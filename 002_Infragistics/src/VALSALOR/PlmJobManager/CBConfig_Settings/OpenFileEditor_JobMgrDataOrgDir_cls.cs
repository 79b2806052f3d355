/*
 * Modal property-grid editor that lets the user choose a folder and returns its full path. The
 * dialog's starting folder is root_Folder when that is set; otherwise it starts at the current
 * value, but only if that value names an existing directory.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.IO;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace VALSALOR.PlmJobManager.CBConfig_Settings
{
	public class OpenFileEditor_JobMgrDataOrgDir_cls : UITypeEditor
	{
		public static string root_Folder = "";
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object? value)
		{
			using var folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
			{
				// A non-empty root_Folder always wins over the property's current value, so the
				// dialog opens at the same place each time.
				if (!root_Folder.Equals(""))
				{
					folderBrowserDlg.SelectedPath = root_Folder;
				}
				else if (Directory.Exists(Conversions.ToString(value)))
				{
					folderBrowserDlg.SelectedPath = Conversions.ToString(value);
				}
				if (folderBrowserDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					value = folderBrowserDlg.SelectedPath;
			}
			return base.EditValue(context, provider, value);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
