// Stand-in for the absent part of the controls library: the side of a ribbon layout item that another item is looked up on.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The side of a ribbon layout item that another item is looked up on.</summary>
	public enum RibbonLayoutItemDirection
	{
		None,
		Left,
		Right,
		Above,
		Below,
	}
}
