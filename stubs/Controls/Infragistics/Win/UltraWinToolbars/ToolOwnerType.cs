// Stand-in for the absent part of the controls library: the kind of object that holds an instance of a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolOwnerType
	{
		None,
		Toolbar,
		PopupMenu,
		RibbonGroup,
		ApplicationMenuArea,
	}
}
