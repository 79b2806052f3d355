// Stand-in for the absent part of the controls library: the entries of the explorer bar's default context menus.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The entries of the explorer bar's default context menus.</summary>
	public enum ContextMenuItemType
	{
		AddGroup,
		AddItem,
		RemoveGroup,
		RemoveItem,
		RenameGroup,
		RenameItem,
		OpenInNewWindow,
		SmallImages,
		SmallImagesWithText,
		LargeImages,
		LargeImagesWithText,
		LargeImagesWithTextBelow,
		ShowMoreButtons,
		ShowFewerButtons,
		NavigationPaneOptions,
		AddOrRemoveButtons,
	}
}
