// Stand-in for the absent part of the controls library: what a status panel shows.
namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>What a status panel shows.</summary>
	public enum PanelStyle
	{
		/// <summary>The panel's text.</summary>
		Text = 0,
		/// <summary>A progress bar (see UltraStatusPanel.ProgressBarInfo).</summary>
		Progress = 1,
		/// <summary>The panel's text, scrolling.</summary>
		Marquee = 2,
	}
}
