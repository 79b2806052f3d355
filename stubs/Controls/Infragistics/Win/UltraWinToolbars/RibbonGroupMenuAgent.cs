// Stand-in for the absent part of the controls library: drops down a collapsed ribbon group.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Drops down a collapsed ribbon group with its tools.</summary>
	internal class RibbonGroupMenuAgent : RibbonMenuAgentBase
	{
		private RibbonGroup group;

		internal RibbonGroupMenuAgent(RibbonGroup group)
			: base(group.ToolbarsManager)
		{
			this.group = group;
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return this.group.ToolbarsManager; }
		}

		internal RibbonGroup Group
		{
			get { return this.group; }
		}

		/// <summary>The layout of the group's tools in the drop-down.</summary>
		internal RibbonGroupLayoutItem GroupLayout
		{
			get { return this.group.Layout; }
		}

		/// <summary>
		/// The ribbon item beside the current one in a group's layout: the nearest tool on that
		/// side, else (below the tools) the group's dialog box launcher, else null.
		/// </summary>
		internal static RibbonItem GetRelatedRibbonItem(RibbonGroup group, RibbonGroupLayoutItem groupLayout, RibbonItem currentItem, RibbonLayoutItemDirection direction, bool wrap, bool includeDialogBoxLauncher)
		{
			if (groupLayout == null)
				return null;

			ToolBase tool = currentItem == null ? null : currentItem.Context as ToolBase;
			RibbonToolLayoutItem toolItem = tool == null ? null : groupLayout.FindToolLayoutItem(tool);
			RibbonToolLayoutItem next = groupLayout.FindClosestToolLayoutItem(toolItem, direction, true, wrap);

			if (next != null)
				return new RibbonItem(RibbonItemType.RibbonTool, next.Tool);

			if (includeDialogBoxLauncher && direction == RibbonLayoutItemDirection.Below && group.DialogBoxLauncherTool != null)
				return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, group);

			return null;
		}

		/// <summary>Raises BeforeRibbonGroupDropDown; a handler may cancel the drop-down.</summary>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			base.BeforeDropDown(ref cancel);

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (cancel || manager == null)
				return;

			BeforeRibbonGroupDropDownEventArgs e = new BeforeRibbonGroupDropDownEventArgs(this.group);
			manager.FireEvent(ToolbarEventIds.BeforeRibbonGroupDropDown, e);
			cancel = e.Cancel;
		}

		protected internal override void AfterDropDown()
		{
			base.AfterDropDown();

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				manager.FireEvent(ToolbarEventIds.AfterRibbonGroupDropDown, new RibbonGroupEventArgs(this.group));
		}

		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			base.OnPopupClosed(sender, e);

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				manager.FireEvent(ToolbarEventIds.AfterRibbonGroupCloseUp, new RibbonGroupEventArgs(this.group));
		}
	}
}
