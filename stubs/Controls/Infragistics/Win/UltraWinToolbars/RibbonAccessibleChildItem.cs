// Stand-in for the absent part of the controls library: the accessible parts of the ribbon that keyboard navigation moves between.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The accessible parts of the ribbon that keyboard navigation moves between.</summary>
	public enum RibbonAccessibleChildItem
	{
		RibbonCaption,
		MinimizeButton,
		MaximizeButton,
		CloseButton,
		QATQuickCustomizeTool,
		RibbonTabItemArea,
		LowerRibbon,
	}
}
