// Stand-in for the absent part of the controls library: the ways the keyboard moves between gallery items.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The ways the keyboard moves between gallery items.</summary>
	public enum NavigationAction
	{
		Next,
		Previous,
		Up,
		Down,
	}
}
