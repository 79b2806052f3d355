// Stand-in for the absent part of the controls library: the size a tool takes in a layout (e.g. of a ribbon group).
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A size step of a tool; the ribbon's sizes derive from it.</summary>
	public abstract class ToolSizeInfo
	{
	}
}
