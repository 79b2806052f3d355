// Stand-in for the absent part of the controls library: how a toolbar was changed.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How a toolbar was changed.</summary>
	public enum ToolbarChangeType
	{
		Docked,
		Opened,
		Closed,
	}
}
