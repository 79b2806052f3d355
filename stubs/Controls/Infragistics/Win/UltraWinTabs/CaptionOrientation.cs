// Stand-in for the absent part of the controls library: the direction in which the tab captions are written.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The direction in which the tab captions are written.</summary>
	public enum CaptionOrientation
	{
		Default,
		DefaultPlus90,
		DefaultPlus180,
		DefaultPlus270,
		Horizontal,
		HorizontalPlus90,
		HorizontalPlus180,
		HorizontalPlus270,
	}
}
