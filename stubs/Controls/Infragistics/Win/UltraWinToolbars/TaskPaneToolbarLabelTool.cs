// Stand-in for the absent part of the controls library: the caption label in the header of a task pane toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The caption label in the header of a task pane toolbar; its caption is the toolbar's header caption.</summary>
	internal class TaskPaneToolbarLabelTool : LabelTool
	{
		private UltraTaskPaneToolbar taskPaneToolbar;

		internal TaskPaneToolbarLabelTool(UltraTaskPaneToolbar taskPaneToolbar)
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
