// Stand-in for the absent part of the controls library: how the tabs are sized and arranged in rows.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>How the tabs are sized and arranged in rows.</summary>
	public enum TabLayoutStyle
	{
		SingleRowSizeToFit,
	}
}
