// Stand-in for the absent part of the controls library: the look of the popup menus.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum PopupStyle
	{
		Default,
		Menu,
		Toolbar,
	}
}
