// Stand-in for the absent part of the controls library: what is being dragged in the toolbars.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What is being dragged in the toolbars.</summary>
	public enum DragItemType
	{
		Tool,
		Toolbar,
	}
}
