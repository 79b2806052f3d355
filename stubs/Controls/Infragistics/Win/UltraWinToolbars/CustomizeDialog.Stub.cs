// Stand-in for the absent part of the controls library: the missing half of the customize dialog.
namespace Infragistics.Win.UltraWinToolbars
{
	public partial class CustomizeDialog
	{
		/// <summary>
		/// Fills the choices of how an image shows on activation. This source of the dialog holds no
		/// such list control, so there is nothing to fill.
		/// </summary>
		private void PopulateBoldMode()
		{
		}
	}
}
