// Stand-in for the absent part of the controls library: the direction in which a ribbon group arranges its tools.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The direction in which a ribbon group arranges its tools.</summary>
	public enum RibbonGroupToolLayoutDirection
	{
		Vertical,
		Horizontal,
	}
}
