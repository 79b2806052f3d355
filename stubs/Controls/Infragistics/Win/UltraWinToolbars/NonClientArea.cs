// Stand-in for the absent part of the controls library: the hit-test codes an element returns for a point of a window's non-client area.
namespace Infragistics.Win.UltraWinToolbars
{
	internal static class NonClientArea
	{
		// The point is on the caption: the window can be dragged from it.
		internal const int HTCAPTION = 2;
	}
}
