// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeToolDropdown event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
