// Stand-in for the absent part of the controls library: how the rows of a multi-row tab area move when a tab is selected.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>How the rows of a multi-row tab area move when a tab is selected.</summary>
	public enum MultiRowSelectionStyle
	{
		DefaultForStyle,
	}
}
