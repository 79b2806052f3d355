// Stand-in for the absent part of the controls library: the overall look of the tree.
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The overall look of the tree.</summary>
	public enum UltraTreeDisplayStyle
	{
		Default,
		Standard,
		WindowsVista,
	}
}
