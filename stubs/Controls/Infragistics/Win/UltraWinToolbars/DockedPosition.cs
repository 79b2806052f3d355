// Stand-in for the absent part of the controls library: where a toolbar stands: docked at an edge of the container or floating.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Where a toolbar stands: docked at an edge of the container or floating.</summary>
	public enum DockedPosition
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3,
		Floating = 4,
	}
}
