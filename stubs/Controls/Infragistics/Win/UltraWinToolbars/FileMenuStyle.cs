// Stand-in for the absent part of the controls library: which menu the ribbon's file menu button opens.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Which menu the ribbon's file menu button opens.</summary>
	public enum FileMenuStyle
	{
		None,
		ApplicationMenu,
		ApplicationMenu2010,
	}
}
