/*
 * Property-grid editor that opens a modal file dialog in the 02-BinClient.Custom folder under
 * root_DP and shows only CheckBoxSettings*.xml files. It returns just the chosen file name; if the
 * dialog is cancelled, the incoming value passes through unchanged.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.IO;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace VALSALOR.PlmJobManager.CBConfig_Settings
{
	public class OpenFileEditor_CBSettingsFile_cls : UITypeEditor
	{
		/// <summary>
		/// Set this before editing. If it is left empty, Path.Combine returns the relative folder
		/// 02-BinClient.Custom, which is resolved against the current directory.
		/// </summary>
		public static string root_DP = "";
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object? value)
		{
			using var OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			{
				OpenFileDialog.DefaultExt = ".xml";
				OpenFileDialog.InitialDirectory = Path.Combine(root_DP, "02-BinClient.Custom");
				OpenFileDialog.Filter = "CheckBox settings file|CheckBoxSettings*.xml";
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
