// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeToolbarListDropdown event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeToolbarListDropdownEventArgs : System.ComponentModel.CancelEventArgs
	{
		public BeforeToolbarListDropdownEventArgs()
		{
		}
	}
}
