// Stand-in for the absent part of the controls library: the direction of the tab captions' text.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The direction of the tab captions' text.</summary>
	public enum TextOrientation
	{
		Default,
	}
}
