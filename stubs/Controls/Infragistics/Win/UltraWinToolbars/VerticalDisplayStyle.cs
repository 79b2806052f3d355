// Stand-in for the absent part of the controls library: how an editor tool shows on a vertical toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum VerticalDisplayStyle
	{
		Default,
		Hide,
		Display,
	}
}
