// Stand-in for the absent part of the controls library: the kind of a toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The kind of a toolbar.</summary>
	public enum ToolbarType
	{
		Normal,
		Tearaway,
		Popup,
		TaskPaneHeader,
	}
}
