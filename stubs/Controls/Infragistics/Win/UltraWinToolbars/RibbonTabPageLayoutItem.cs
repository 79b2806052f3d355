// Stand-in for the absent part of the controls library: the layout of the groups of a ribbon tab page.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The layout of the groups of a ribbon tab page: the layout of each visible group, left to right.</summary>
	internal class RibbonTabPageLayoutItem : RibbonContainerLayoutItem
	{
		private RibbonTab tab;
		private int currentExtent;

		internal RibbonTabPageLayoutItem(RibbonTab tab)
		{
			this.tab = tab;
		}

		/// <summary>The agent of the group drop-down that shows this layout; null for a tab's own page.</summary>
		internal RibbonGroupMenuAgent GroupMenuAgent
		{
			get { return null; }
		}

		internal void SetCurrentExtent(int extent)
		{
			this.currentExtent = extent;
		}

		protected override void CreateItems(List<RibbonLayoutItemBase> items)
		{
			foreach (RibbonGroup group in this.tab.Groups)
			{
				if (group.IsVisibleResolved)
					items.Add(group.Layout);
			}
		}
	}
}
