// Stand-in for the absent part of the controls library: the place of one tool in a ribbon group's layout.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The place of one tool in a ribbon group's layout.</summary>
	internal class RibbonToolLayoutItem : RibbonLayoutItemBase
	{
		private ToolBase tool;

		internal RibbonToolLayoutItem(ToolBase tool)
		{
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get { return this.tool; }
		}
	}
}
