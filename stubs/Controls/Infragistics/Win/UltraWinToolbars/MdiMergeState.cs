// Stand-in for the absent part of the controls library: what an MDI merge did to a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum MdiMergeState
	{
		None,
		Added,
		Replaced,
		Hidden,
	}
}
