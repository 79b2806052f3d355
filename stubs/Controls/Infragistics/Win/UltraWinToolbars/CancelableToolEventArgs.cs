// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's cancelable events about a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	public class CancelableToolEventArgs : System.ComponentModel.CancelEventArgs
	{
		private ToolBase tool;

		public CancelableToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool == null ? null : this.tool.UnderlyingTool; }
		}
	}
}
