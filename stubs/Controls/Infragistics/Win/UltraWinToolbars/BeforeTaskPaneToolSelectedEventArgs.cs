// Stand-in for the absent part of the controls library: the data of the event raised before a task pane toolbar shows another tool.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before a task pane toolbar shows another tool.</summary>
	public class BeforeTaskPaneToolSelectedEventArgs : CancelEventArgs
	{
		private ToolBase tool;

		public BeforeTaskPaneToolSelectedEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}
}
