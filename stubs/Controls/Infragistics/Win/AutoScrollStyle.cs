// Stand-in for the absent part of the controls library: whether a scrolling container brings the active control into view.
namespace Infragistics.Win
{
	/// <summary>Whether a scrolling container brings the active control into view.</summary>
	public enum AutoScrollStyle
	{
		None,
		BringActiveControlIntoView,
	}
}
