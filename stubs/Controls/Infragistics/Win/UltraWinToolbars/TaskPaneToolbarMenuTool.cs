// Stand-in for the absent part of the controls library: the menu of the tools of a task pane toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The menu in the header of a task pane toolbar that lists its task pane tools; its caption is the toolbar's header caption.</summary>
	internal class TaskPaneToolbarMenuTool : PopupMenuTool
	{
		internal TaskPaneToolbarMenuTool()
			: base(string.Empty)
		{
		}
	}
}
