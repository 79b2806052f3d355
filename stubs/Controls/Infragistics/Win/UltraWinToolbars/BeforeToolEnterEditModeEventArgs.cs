// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeToolEnterEditMode event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeToolEnterEditModeEventArgs : CancelableToolEventArgs
	{
		public BeforeToolEnterEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
