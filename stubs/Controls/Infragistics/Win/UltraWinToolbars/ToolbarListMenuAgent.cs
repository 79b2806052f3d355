// Stand-in for the absent part of the controls library: the menu that lists the manager's toolbars (to show or hide them).
namespace Infragistics.Win.UltraWinToolbars
{
	internal class ToolbarListMenuAgent : MenuAgentBase
	{
		internal ToolbarListMenuAgent(UltraToolbarsManager toolbarsManager) : base(toolbarsManager)
		{
		}
	}
}
