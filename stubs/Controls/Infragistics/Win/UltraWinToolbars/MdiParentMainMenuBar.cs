// Stand-in for the absent part of the controls library: the main menu bar that an MDI parent shows for a merged child (plain: nothing is asked of it).
namespace Infragistics.Win.UltraWinToolbars
{
	internal class MdiParentMainMenuBar
	{
	}
}
