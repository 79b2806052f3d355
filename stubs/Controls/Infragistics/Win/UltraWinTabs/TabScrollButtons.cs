// Stand-in for the absent part of the controls library: whether scroll buttons are shown when the tabs do not fit.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>Whether scroll buttons are shown when the tabs do not fit.</summary>
	public enum TabScrollButtons
	{
		None,
		Automatic,
	}
}
