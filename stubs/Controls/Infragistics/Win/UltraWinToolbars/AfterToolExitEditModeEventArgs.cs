// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's AfterToolExitEditMode event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class AfterToolExitEditModeEventArgs : ToolEventArgs
	{
		public AfterToolExitEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
