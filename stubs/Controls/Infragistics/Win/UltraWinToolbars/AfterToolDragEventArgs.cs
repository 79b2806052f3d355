// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's AfterToolDragEnd event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class AfterToolDragEventArgs : ToolEventArgs
	{
		public AfterToolDragEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
