// Stand-in for the absent part of the controls library: the layout of the tools of a ribbon group.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The layout of the tools of a ribbon group: one item for each visible tool. The plain
	/// layout never collapses a group.
	/// </summary>
	internal class RibbonGroupLayoutItem : RibbonContainerLayoutItem
	{
		private RibbonGroup group;

		internal RibbonGroupLayoutItem(RibbonGroup group)
		{
			this.group = group;
		}

		internal RibbonGroup Group
		{
			get { return this.group; }
		}

		internal bool IsCollapsed
		{
			get { return false; }
		}

		protected override void CreateItems(List<RibbonLayoutItemBase> items)
		{
			if (!this.group.HasTools)
				return;

			foreach (ToolBase tool in this.group.Tools)
			{
				if (tool.VisibleResolved)
					items.Add(new RibbonToolLayoutItem(tool));
			}
		}

		internal RibbonToolLayoutItem GetNextToolLayoutItem(RibbonToolLayoutItem item, bool wrap, bool enabledOnly)
		{
			return this.FindClosestToolLayoutItem(item, RibbonLayoutItemDirection.Right, enabledOnly, wrap);
		}

		internal RibbonToolLayoutItem GetPrevToolLayoutItem(RibbonToolLayoutItem item, bool wrap, bool enabledOnly)
		{
			return this.FindClosestToolLayoutItem(item, RibbonLayoutItemDirection.Left, enabledOnly, wrap);
		}

		/// <summary>The first tool that takes the focus, else the dialog box launcher where allowed.</summary>
		internal RibbonItem GetFirstActivatableItem(bool includeDialogBoxLauncher)
		{
			RibbonToolLayoutItem item = this.FindClosestToolLayoutItem(null, RibbonLayoutItemDirection.Right, true, false);
			if (item != null)
				return new RibbonItem(RibbonItemType.RibbonTool, item.Tool);

			return this.GetDialogBoxLauncherItem(includeDialogBoxLauncher);
		}

		/// <summary>The dialog box launcher where allowed, else the last tool that takes the focus.</summary>
		internal RibbonItem GetLastActivatableItem(bool includeDialogBoxLauncher)
		{
			RibbonItem launcher = this.GetDialogBoxLauncherItem(includeDialogBoxLauncher);
			if (launcher != null)
				return launcher;

			RibbonToolLayoutItem item = this.FindClosestToolLayoutItem(null, RibbonLayoutItemDirection.Left, true, false);
			return item == null ? null : new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
		}

		private RibbonItem GetDialogBoxLauncherItem(bool includeDialogBoxLauncher)
		{
			if (includeDialogBoxLauncher && this.group.DialogBoxLauncherTool != null)
				return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.group);

			return null;
		}
	}
}
