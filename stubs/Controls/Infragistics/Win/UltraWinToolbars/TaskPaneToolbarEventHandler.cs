// Stand-in for the absent part of the controls library: the handler of the task pane toolbar events.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Handles the events that concern one task pane toolbar.</summary>
	public delegate void TaskPaneToolbarEventHandler(object sender, TaskPaneToolbarEventArgs e);
}
