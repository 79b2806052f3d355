// Stand-in for the absent part of the controls library: a menu item that runs a command of the manager rather than a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A menu item with no tool of its own (e.g. the ribbon's and quick access toolbar's commands).</summary>
	internal abstract class SpecialCommandMenuItemBase : MenuItemBase
	{
		protected SpecialCommandMenuItemBase( )
		{
		}
	}
}
