// Stand-in for the absent part of the controls library: how a task pane toolbar sizes its tool.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How a task pane toolbar sizes its tool.</summary>
	public enum TaskPaneToolResizeMode
	{
		Default,
		AutoSizeBothDimensions,
	}
}
