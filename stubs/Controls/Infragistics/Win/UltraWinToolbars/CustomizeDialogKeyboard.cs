// Stand-in for the absent part of the controls library: the customize dialog's dialog that assigns shortcut keys.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Assigns shortcut keys to the manager's tools (plain: the list of all tools and a list of the
	/// shortcuts; picking a shortcut sets the selected tool's <see cref="SharedProps.Shortcut"/>).
	/// </summary>
	internal class CustomizeDialogKeyboard : Form
	{
		private readonly ListBox tools = new ListBox();
		private readonly ComboBox shortcuts = new ComboBox();
		private bool showingTool;

		internal CustomizeDialogKeyboard(UltraToolbarsManager manager, bool designMode)
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 260);
			this.tools.SetBounds(8, 8, 244, 180);
			DesignerUtilities.LoadToolsList(manager, this.tools, new CategoryWrapper(CategoryType.AllCommands, string.Empty), designMode);
			this.shortcuts.DropDownStyle = ComboBoxStyle.DropDownList;
			this.shortcuts.SetBounds(8, 196, 244, 20);
			foreach (Shortcut shortcut in Enum.GetValues(typeof(Shortcut)))
				this.shortcuts.Items.Add(new ShortcutWrapper(shortcut));
			Button close = new Button();
			close.Text = DialogResult.OK.ToString();
			close.DialogResult = DialogResult.OK;
			close.SetBounds(176, 228, 76, 24);
			this.AcceptButton = close;
			this.CancelButton = close;
			this.tools.SelectedIndexChanged += new EventHandler(this.OnToolSelected);
			this.shortcuts.SelectedIndexChanged += new EventHandler(this.OnShortcutSelected);
			this.Controls.AddRange(new Control[] { this.tools, this.shortcuts, close });
		}

		private ToolBase SelectedTool
		{
			get
			{
				ToolWrapper wrapper = this.tools.SelectedItem as ToolWrapper;
				return wrapper == null ? null : wrapper.Tool;
			}
		}

		private void OnToolSelected(object sender, EventArgs e)
		{
			ToolBase tool = this.SelectedTool;
			if (tool == null)
				return;
			this.showingTool = true;
			for (int i = 0; i < this.shortcuts.Items.Count; i++)
			{
				if (((ShortcutWrapper)this.shortcuts.Items[i]).Shortcut == tool.SharedProps.Shortcut)
					this.shortcuts.SelectedIndex = i;
			}
			this.showingTool = false;
		}

		private void OnShortcutSelected(object sender, EventArgs e)
		{
			ToolBase tool = this.SelectedTool;
			ShortcutWrapper wrapper = this.shortcuts.SelectedItem as ShortcutWrapper;
			if (this.showingTool || tool == null || wrapper == null)
				return;
			tool.SharedProps.Shortcut = wrapper.Shortcut;
		}
	}
}
