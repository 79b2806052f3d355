// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeToolExitEditMode event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeToolExitEditModeEventArgs : CancelableToolEventArgs
	{
		public BeforeToolExitEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
