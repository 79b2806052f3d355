// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeDisplayCustomizeDialog event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeDisplayCustomizeDialogEventArgs : System.ComponentModel.CancelEventArgs
	{
		public BeforeDisplayCustomizeDialogEventArgs()
		{
		}
	}
}
