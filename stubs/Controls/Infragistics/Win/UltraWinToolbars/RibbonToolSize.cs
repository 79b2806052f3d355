// Stand-in for the absent part of the controls library: the size of a tool in a ribbon group.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The size of a tool in a ribbon group.</summary>
	public enum RibbonToolSize
	{
		Default,
		ImageOnly,
		Normal,
		Large,
	}
}
