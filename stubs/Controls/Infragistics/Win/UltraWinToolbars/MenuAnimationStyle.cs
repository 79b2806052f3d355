// Stand-in for the absent part of the controls library: how menus open.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How menus open.</summary>
	public enum MenuAnimationStyle
	{
		DefaultAnimationStyle = 0,
		None = 1,
		Unfold = 2,
		Slide = 3,
		Fade = 4,
	}
}
