// Stand-in for the absent part of the controls library: how a state button shows its checked state on a toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum StateButtonToolbarDisplayStyle
	{
		/// <summary>The button shows pressed when checked.</summary>
		Button,
		/// <summary>A check box glyph shows the state.</summary>
		Glyph
	}
}
