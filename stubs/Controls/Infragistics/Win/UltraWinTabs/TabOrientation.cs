// Stand-in for the absent part of the controls library: the side of the control that shows the tabs, and where they start.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The side of the control that shows the tabs, and where they start.</summary>
	public enum TabOrientation
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		LeftTop,
		LeftBottom,
		RightTop,
		RightBottom,
	}
}
