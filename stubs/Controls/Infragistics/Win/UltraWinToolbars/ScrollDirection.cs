// Stand-in for the absent part of the controls library: the direction a popup menu scrolls its items.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum ScrollDirection
	{
		ScrollNone,
		ScrollUp,
		ScrollDown,
	}
}
