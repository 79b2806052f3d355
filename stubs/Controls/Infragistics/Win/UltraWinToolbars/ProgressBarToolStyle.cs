// Stand-in for the absent part of the controls library: how a progress bar tool draws its progress.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum ProgressBarToolStyle
	{
		Default,
		Continuous,
		ContinuousCentered,
		Segmented,
		SegmentedPartial,
	}
}
