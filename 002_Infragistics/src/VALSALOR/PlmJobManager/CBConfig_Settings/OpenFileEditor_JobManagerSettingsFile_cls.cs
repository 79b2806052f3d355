/*
 * Modal property-grid editor that picks a ServerSettings*.xml file from the 02-BinClient.Custom
 * folder under root_DP. It stores only the file name, without its path, and cancelling keeps the
 * current value.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.IO;

namespace VALSALOR.PlmJobManager.CBConfig_Settings
{
	public class OpenFileEditor_JobManagerSettingsFile_cls : UITypeEditor
	{
		/// <summary>
		/// Shared by every use of this editor. If it is empty, the dialog opens in a relative
		/// 02-BinClient.Custom folder.
		/// </summary>
		public static string root_DP = "";
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object? value)
		{
			using var OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			{
				OpenFileDialog.DefaultExt = ".xml";
				OpenFileDialog.InitialDirectory = Path.Combine(root_DP, "02-BinClient.Custom");
				OpenFileDialog.Filter = "Job Mgr settings file|ServerSettings*.xml";
				if (OpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					value = OpenFileDialog.SafeFileName;
			}
			return base.EditValue(context, provider, value);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
