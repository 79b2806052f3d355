// Stand-in for the absent part of the controls library: how the tools of a ribbon group align.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How the tools of a ribbon group align.</summary>
	public enum RibbonGroupLayoutAlignment
	{
		Default,
		Near,
	}
}
