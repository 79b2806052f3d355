// Stand-in for the absent part of the controls library: how a progress bar fills.
namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>How a progress bar fills.</summary>
	public enum ProgressBarStyle
	{
		Default,
		Continuous,
		Segmented,
		SegmentedPartial,
	}
}
