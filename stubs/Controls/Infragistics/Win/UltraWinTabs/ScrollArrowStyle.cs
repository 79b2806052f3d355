// Stand-in for the absent part of the controls library: the look of the tab scroll arrows.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The look of the tab scroll arrows.</summary>
	public enum ScrollArrowStyle
	{
		Default,
		VisualStudio,
	}
}
