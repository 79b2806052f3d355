// Stand-in for the absent part of the controls library: the look of the ribbon.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The look of the ribbon.</summary>
	public enum RibbonStyle
	{
		Office2007,
		Office2010,
		Scenic,
		Fluent,
		OfficeClassic,
		Standard,
	}
}
