// Stand-in for the absent part of the controls library: the side of the control on which the tabs are shown.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The side of the control on which the tabs are shown.</summary>
	public enum TabLocation
	{
		Top,
		Bottom,
		Left,
		Right,
	}
}
