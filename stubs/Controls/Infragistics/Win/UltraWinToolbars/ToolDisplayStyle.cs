// Stand-in for the absent part of the controls library: how a tool shows its image and caption.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolDisplayStyle
	{
		Default,
		ImageAndText,
		ImageOnlyOnToolbars,
		TextOnlyAlways,
		TextOnlyInMenus,
		DefaultForToolType,
	}
}
