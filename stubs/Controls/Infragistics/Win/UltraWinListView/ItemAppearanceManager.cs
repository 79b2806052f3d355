// Stand-in for the absent part of the controls library: resolves the appearance of a list view item.
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>Resolves the appearance of a list view item: the item's own, then the item settings' (no style).</summary>
	internal class ItemAppearanceManager
	{
		private readonly UltraListView listView;

		internal ItemAppearanceManager(UltraListView listView)
		{
			this.listView = listView;
		}

		/// <summary>Merges the item's appearance and then, for a selected or active item, the settings' appearance of that state, then the settings' item appearance.</summary>
		public void ResolveItemAppearanceHelper(UltraListViewItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ItemStates state, ItemAppearanceResolutionContext context)
		{
			if (item.HasAppearance)
				item.Appearance.MergeData(ref appearance, ref requestedProps);
			UltraListViewItemSettings settings = this.listView.ItemSettings;
			if ((state & ItemStates.Selected) != 0 && settings.HasSelectedAppearance)
				settings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);
			if ((state & ItemStates.Active) != 0 && settings.HasActiveAppearance)
				settings.ActiveAppearance.MergeData(ref appearance, ref requestedProps);
			if ((state & ItemStates.HotTracking) != 0 && settings.HasHotTrackingAppearance)
				settings.HotTrackingAppearance.MergeData(ref appearance, ref requestedProps);
			if (settings.HasAppearance)
				settings.Appearance.MergeData(ref appearance, ref requestedProps);
		}
	}
}
