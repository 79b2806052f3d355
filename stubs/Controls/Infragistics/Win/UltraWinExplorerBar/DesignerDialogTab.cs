// Stand-in for the absent part of the controls library: the page the explorer bar's designer dialog opens on.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The page the explorer bar's designer dialog opens on.</summary>
	internal enum DesignerDialogTab
	{
		Groups,
	}
}
