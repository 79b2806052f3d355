// Stand-in for the absent part of the controls library: the menu item of one tool of a task pane toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The menu item of one task pane tool in the menu of its task pane toolbar.</summary>
	internal class TaskPaneToolMenuItem : MenuItemBase
	{
		private ToolBase tool;

		internal TaskPaneToolMenuItem(ToolBase tool)
		{
			this.tool = tool;
		}

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}
	}
}
