// Stand-in for the absent part of the controls library: how a form with a toolbars manager shows its caption and borders.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How a form with a toolbars manager shows its caption and borders.</summary>
	public enum FormDisplayStyle
	{
		Standard,
		StandardWithRibbon,
		RoundedSizable,
		RoundedFixed,
	}
}
