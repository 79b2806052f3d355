// Stand-in for the absent part of the controls library: a row of tools that a ribbon group shows as one button group.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The tools of a ribbon group that share a button group name, laid out as one row.</summary>
	internal class ButtonGroupLayoutItem : RibbonContainerLayoutItem
	{
		private RibbonGroup group;
		private string buttonGroup;

		internal ButtonGroupLayoutItem(RibbonGroup group, string buttonGroup)
		{
			this.group = group;
			this.buttonGroup = buttonGroup;
		}

		internal string ButtonGroup
		{
			get { return this.buttonGroup; }
		}

		/// <summary>Whether every tool of the row is a button (no editors or galleries).</summary>
		internal bool HasOnlyButtons
		{
			get
			{
				foreach (RibbonToolLayoutItem item in this.GetToolItems())
				{
					if (!(item.Tool is ButtonTool || item.Tool is StateButtonTool || item.Tool is PopupMenuTool))
						return false;
				}

				return true;
			}
		}

		protected override void CreateItems(List<RibbonLayoutItemBase> items)
		{
			foreach (ToolBase tool in this.group.Tools)
			{
				if (tool.VisibleResolved && tool.InstanceProps.ButtonGroup == this.buttonGroup)
					items.Add(new RibbonToolLayoutItem(tool));
			}
		}
	}
}
