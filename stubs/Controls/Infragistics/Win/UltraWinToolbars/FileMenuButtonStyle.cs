// Stand-in for the absent part of the controls library: how the ribbon's file menu button is drawn.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How the ribbon's file menu button is drawn.</summary>
	public enum FileMenuButtonStyle
	{
		None,
		Orb,
		TabShaped,
	}
}
