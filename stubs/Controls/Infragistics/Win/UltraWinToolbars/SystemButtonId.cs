// Stand-in for the absent part of the controls library: the caption buttons of a form drawn by the toolbars manager.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum SystemButtonId
	{
		Close,
		Minimize,
		Maximize,
		Restore,
		ContextHelp,
	}
}
