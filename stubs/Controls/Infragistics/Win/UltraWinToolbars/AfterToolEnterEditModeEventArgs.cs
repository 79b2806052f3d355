// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's AfterToolEnterEditMode event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class AfterToolEnterEditModeEventArgs : ToolEventArgs
	{
		public AfterToolEnterEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
