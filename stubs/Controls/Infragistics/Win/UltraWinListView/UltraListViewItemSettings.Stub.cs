// Stand-in for the absent part of the controls library: the ids of the item settings' properties.
namespace Infragistics.Win.UltraWinListView
{
	public partial class UltraListViewItemSettings
	{
		public enum PropertyIds
		{
			Unused = 0,
			ActiveAppearance,
			AllowEdit,
			Appearance,
			DefaultImage,
			HideSelection,
			HotTracking,
			HotTrackingAppearance,
			LassoSelectMode,
			SelectedAppearance,
			SelectionType,
			SubItemsVisibleInToolTipByDefault,
			TipStyle
		}
	}
}
