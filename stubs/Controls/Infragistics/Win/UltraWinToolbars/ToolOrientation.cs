// Stand-in for the absent part of the controls library: the direction a tool's content runs in.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolOrientation
	{
		Default,
		Horizontal,
		Vertical,
	}
}
