// Stand-in for the absent part of the controls library: where a drop-down goes when its rectangle spans two monitors.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Where a drop-down goes when its rectangle spans two monitors.</summary>
	public enum SplitMonitorAction
	{
		UseMonitorWithLargerDropRectPortion,
		ShiftToMonitorWithExclusionRect,
		ShiftToMonitorWithCursor,
	}
}
