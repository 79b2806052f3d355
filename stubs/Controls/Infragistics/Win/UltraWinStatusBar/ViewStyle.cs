// Stand-in for the absent part of the controls library: the overall look of the status bar.
namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>The overall look of the status bar.</summary>
	public enum ViewStyle
	{
		Default,
		Standard,
		Office2003,
		VisualStudio2005,
		Office2007,
	}
}
