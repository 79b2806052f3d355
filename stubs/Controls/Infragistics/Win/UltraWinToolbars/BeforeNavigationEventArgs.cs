// Stand-in for the absent part of the controls library: the data of the event raised before the navigation toolbar moves to another tool.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before the navigation toolbar moves to another tool.</summary>
	public class BeforeNavigationEventArgs : CancelEventArgs
	{
		private ToolBase tool;

		public BeforeNavigationEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	/// <summary>Handles the event that BeforeNavigationEventArgs describes.</summary>
	public delegate void BeforeNavigationEventHandler(object sender, BeforeNavigationEventArgs e);
}
