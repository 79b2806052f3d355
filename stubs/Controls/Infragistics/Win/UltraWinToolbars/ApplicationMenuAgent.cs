// Stand-in for the absent part of the controls library: drops down the ribbon's application menu.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Drops down the ribbon's application menu: the tools of its left and right areas.</summary>
	internal class ApplicationMenuAgent : ApplicationMenuAgentBase
	{
		internal ApplicationMenuAgent(ApplicationMenu applicationMenu)
			: base(applicationMenu)
		{
		}

		internal ApplicationMenu ApplicationMenu
		{
			get { return (ApplicationMenu)this.FileMenu; }
		}

		internal override bool ContainsTool(ToolBase tool)
		{
			ApplicationMenu menu = this.ApplicationMenu;
			return (menu.HasToolAreaLeft && menu.ToolAreaLeft.Tools.Contains(tool)) ||
				(menu.HasToolAreaRight && menu.ToolAreaRight.Tools.Contains(tool)) ||
				base.ContainsTool(tool);
		}
	}
}
