// Stand-in for the absent part of the controls library: how a state button shows its checked state on a menu.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum StateButtonMenuDisplayStyle
	{
		/// <summary>The tool's image shows pressed when checked.</summary>
		DisplayToolImage,
		/// <summary>A check mark shows when checked.</summary>
		DisplayCheckmark
	}
}
