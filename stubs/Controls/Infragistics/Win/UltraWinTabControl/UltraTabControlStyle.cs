// Stand-in for the absent part of the controls library: the look of a tab control.
namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The look of a tab control (the stand-in shows every style as plain tabs).</summary>
	public enum UltraTabControlStyle
	{
		Default,
		Flat,
		PropertyPage,
		StateButtons,
	}
}
