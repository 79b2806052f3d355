// Stand-in for the absent part of the controls library: the customize dialog's dialog that reorders a toolbar's tools.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Reorders the tools of a toolbar (plain: a list of the toolbars, the list of the chosen
	/// toolbar's tools, and buttons that move the selected tool up or down by one place).
	/// </summary>
	internal class CustomizeDialogRearrangeCommands : Form
	{
		private readonly ComboBox toolbars = new ComboBox();
		private readonly ListBox tools = new ListBox();

		internal CustomizeDialogRearrangeCommands(UltraToolbarsManager manager, CustomizeDialog dialog)
		{
			this.Text = LocalizedText.GetString("CustomizeDialog_RearrangeCommands");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 260);
			this.toolbars.DropDownStyle = ComboBoxStyle.DropDownList;
			this.toolbars.SetBounds(8, 8, 284, 20);
			foreach (UltraToolbar toolbar in manager.Toolbars)
				this.toolbars.Items.Add(new ToolbarListWrapper(toolbar));
			this.tools.SetBounds(8, 36, 200, 216);
			Button up = new Button();
			up.Text = "\u25B2";
			up.SetBounds(216, 36, 76, 24);
			up.Click += new EventHandler(this.OnUpClick);
			Button down = new Button();
			down.Text = "\u25BC";
			down.SetBounds(216, 68, 76, 24);
			down.Click += new EventHandler(this.OnDownClick);
			Button close = new Button();
			close.Text = DialogResult.OK.ToString();
			close.DialogResult = DialogResult.OK;
			close.SetBounds(216, 228, 76, 24);
			this.CancelButton = close;
			this.toolbars.SelectedIndexChanged += new EventHandler(this.OnToolbarSelected);
			this.Controls.AddRange(new Control[] { this.toolbars, this.tools, up, down, close });
			if (this.toolbars.Items.Count > 0)
				this.toolbars.SelectedIndex = 0;
		}

		private UltraToolbar SelectedToolbar
		{
			get
			{
				ToolbarListWrapper wrapper = this.toolbars.SelectedItem as ToolbarListWrapper;
				return wrapper == null ? null : wrapper.Toolbar;
			}
		}

		private void OnToolbarSelected(object sender, EventArgs e)
		{
			this.tools.Items.Clear();
			UltraToolbar toolbar = this.SelectedToolbar;
			if (toolbar == null)
				return;
			foreach (ToolBase tool in toolbar.Tools)
				this.tools.Items.Add(new ToolWrapper(tool));
		}

		private void OnUpClick(object sender, EventArgs e)
		{
			this.Move(-1);
		}

		private void OnDownClick(object sender, EventArgs e)
		{
			this.Move(1);
		}

		/// <summary>Moves the selected tool instance by <paramref name="offset"/> places in its toolbar.</summary>
		private void Move(int offset)
		{
			UltraToolbar toolbar = this.SelectedToolbar;
			int index = this.tools.SelectedIndex;
			int target = index + offset;
			if (toolbar == null || index < 0 || target < 0 || target >= this.tools.Items.Count)
				return;
			ToolBase tool = ((ToolWrapper)this.tools.Items[index]).Tool;
			toolbar.Tools.RemoveAt(index);
			ToolBase moved = toolbar.Tools.InsertTool(target, tool.Key);
			this.tools.Items.RemoveAt(index);
			this.tools.Items.Insert(target, new ToolWrapper(moved));
			this.tools.SelectedIndex = target;
		}
	}
}
