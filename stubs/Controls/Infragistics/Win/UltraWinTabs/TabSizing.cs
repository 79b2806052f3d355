// Stand-in for the absent part of the controls library: how the width of the tabs is found.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>How the width of the tabs is found.</summary>
	public enum TabSizing
	{
		Default,
		AutoSize,
		Compressed,
	}
}
