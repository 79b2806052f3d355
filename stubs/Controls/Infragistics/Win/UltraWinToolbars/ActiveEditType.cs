// Stand-in for the absent part of the controls library: which field of the customize dialog the user is editing.
namespace Infragistics.Win.UltraWinToolbars
{
	internal enum ActiveEditType
	{
		None,
		Caption,
		Key,
		Shortcut,
		Category,
		ToolCaption,
		ToolKey,
		ToolShortcut,
		ToolCategory,
	}
}
