// Stand-in for the absent part of the controls library: the customize dialog's page of the popup menus (design time).
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Lists the manager's popup menus and the tools of the one selected (plain: two list boxes),
	/// kept up to date as tools are made, deleted or inserted.
	/// </summary>
	public class PopupMenuDesignerControl : UserControl
	{
		private readonly UltraToolbarsManager manager;
		private readonly ListBox menus = new ListBox();
		private readonly ListBox menuTools = new ListBox();

		internal PopupMenuDesignerControl(ToolbarCustomizerBase customizer, UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.menus.Dock = DockStyle.Left;
			this.menus.Width = 160;
			this.menuTools.Dock = DockStyle.Fill;
			this.menus.SelectedIndexChanged += new EventHandler(this.OnMenuSelected);
			this.Controls.Add(this.menuTools);
			this.Controls.Add(this.menus);
			this.RefreshLists();
		}

		/// <summary>Lists the popup menus again, keeping the selected one when it is still there.</summary>
		internal void RefreshLists()
		{
			ToolWrapper selected = this.menus.SelectedItem as ToolWrapper;
			this.menus.Items.Clear();
			foreach (ToolBase tool in this.manager.Tools)
			{
				if (tool is PopupMenuTool)
				{
					int index = this.menus.Items.Add(new ToolWrapper(tool));
					if (selected != null && selected.Tool == tool)
						this.menus.SelectedIndex = index;
				}
			}
			this.OnMenuSelected(this, EventArgs.Empty);
		}

		/// <summary>Clears the selection and lists the popup menus again.</summary>
		internal void Reset()
		{
			this.menus.ClearSelected();
			this.RefreshLists();
		}

		internal void OnNewToolCreated(ToolBase tool)
		{
			this.RefreshLists();
		}

		internal void OnToolDeleted(ToolBase tool)
		{
			this.RefreshLists();
		}

		private void OnMenuSelected(object sender, EventArgs e)
		{
			this.menuTools.Items.Clear();
			ToolWrapper selected = this.menus.SelectedItem as ToolWrapper;
			if (selected == null)
				return;
			foreach (ToolBase tool in ((PopupMenuTool)selected.Tool).Tools)
				this.menuTools.Items.Add(new ToolWrapper(tool));
		}
	}
}
