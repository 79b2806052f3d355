// Stand-in for the absent part of the controls library: the data of the event raised after the navigation toolbar moved to another tool.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the navigation toolbar moved to another tool.</summary>
	public class AfterNavigationEventArgs : System.EventArgs
	{
		private ToolBase tool;

		public AfterNavigationEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	/// <summary>Handles the event that AfterNavigationEventArgs describes.</summary>
	public delegate void AfterNavigationEventHandler(object sender, AfterNavigationEventArgs e);
}
