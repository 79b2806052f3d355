// Stand-in for the absent part of the controls library: the customize dialog's dialog that makes a new tool.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Makes a new tool (plain: a list of tool types shown by type name, a key and a caption box, OK
	/// and Cancel). OK adds a tool of the chosen type with the key, caption and the category given
	/// to the manager's tools and tells the customizer; an empty or used key keeps the dialog open.
	/// </summary>
	internal class CustomizeDialogNewTool : Form
	{
		private static readonly Type[] toolTypes = new Type[]
		{
			typeof(ButtonTool), typeof(StateButtonTool), typeof(PopupMenuTool), typeof(LabelTool), typeof(TextBoxTool), typeof(ComboBoxTool),
		};

		private readonly UltraToolbarsManager manager;
		private readonly IToolbarCustomizer customizer;
		private readonly string category;
		private readonly ComboBox type = new ComboBox();
		private readonly TextBox key = new TextBox();
		private readonly TextBox caption = new TextBox();

		internal CustomizeDialogNewTool(UltraToolbarsManager manager, IToolbarCustomizer customizer, string category)
		{
			this.manager = manager;
			this.customizer = customizer;
			this.category = category;
			this.Text = LocalizedText.GetString("CustomizeDialog_NewTool");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 124);
			this.type.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (Type toolType in toolTypes)
				this.type.Items.Add(toolType.Name);
			this.type.SelectedIndex = 0;
			this.type.SetBounds(8, 8, 244, 20);
			this.key.SetBounds(8, 36, 244, 20);
			this.caption.SetBounds(8, 64, 244, 20);
			Button ok = new Button();
			ok.Text = DialogResult.OK.ToString();
			ok.SetBounds(88, 92, 76, 24);
			ok.Click += new EventHandler(this.OnOkClick);
			Button cancel = new Button();
			cancel.Text = DialogResult.Cancel.ToString();
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(176, 92, 76, 24);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.Controls.AddRange(new Control[] { this.type, this.key, this.caption, ok, cancel });
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			string toolKey = this.key.Text.Trim();
			if (toolKey.Length == 0 || this.manager.Tools.Exists(toolKey))
				return;
			ToolBase tool = (ToolBase)Activator.CreateInstance(toolTypes[this.type.SelectedIndex], toolKey);
			tool.SharedProps.Caption = this.caption.Text;
			tool.SharedProps.Category = this.category;
			this.manager.Tools.Add(tool);
			if (this.customizer != null)
				this.customizer.OnNewToolAdded(tool);
			this.DialogResult = DialogResult.OK;
		}
	}
}
