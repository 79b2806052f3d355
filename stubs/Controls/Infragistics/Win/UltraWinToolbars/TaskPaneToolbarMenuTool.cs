// Stand-in for the absent part of the controls library: the menu of the tools of a task pane toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The menu in the header of a task pane toolbar that lists its task pane tools.</summary>
	internal class TaskPaneToolbarMenuTool : PopupMenuTool
	{
		private UltraTaskPaneToolbar taskPaneToolbar;

		internal TaskPaneToolbarMenuTool(UltraTaskPaneToolbar taskPaneToolbar)
			: base(string.Empty)
		{
			this.taskPaneToolbar = taskPaneToolbar;
		}

		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get { return this.taskPaneToolbar; }
		}
	}
}
