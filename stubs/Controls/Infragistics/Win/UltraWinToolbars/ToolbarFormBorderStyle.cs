// Stand-in for the absent part of the controls library: how the borders of a form with a toolbars manager are drawn.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How the borders of a form with a toolbars manager are drawn.</summary>
	public enum ToolbarFormBorderStyle
	{
		NonThemed,
		Themed,
		Office2007,
		Office2010,
		ScenicRibbon,
	}
}
