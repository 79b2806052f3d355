// Stand-in for the absent part of the controls library: the look of a scroll bar.
namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The look of a scroll bar (kept; the stand-in draws every style plainly).</summary>
	public enum ScrollBarViewStyle
	{
		Default,
		Outlook2007,
		WindowsVista,
	}
}
