// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's events about a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolEventArgs : System.EventArgs
	{
		private ToolBase tool;

		public ToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		/// <summary>The tool the event is about (the root tool where the instance stands for one).</summary>
		public ToolBase Tool
		{
			get { return this.tool == null ? null : this.tool.UnderlyingTool; }
		}
	}
}
