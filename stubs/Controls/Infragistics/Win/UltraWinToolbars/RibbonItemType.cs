// Stand-in for the absent part of the controls library: the kinds of ribbon items that take the keyboard focus.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The kinds of ribbon items that take the keyboard focus.</summary>
	public enum RibbonItemType
	{
		RibbonTool,
		TabItem,
		TabItemToolbarTool,
		QatTool,
		ApplicationMenu,
		SystemMenu,
		RibbonGroupDropDownButton,
		RibbonGroupDialogBoxLauncher,
	}
}
