// Stand-in for the absent part of the controls library: the ids of the tree's properties in change notifications.
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The property ids the tree's objects pass in their change notifications.</summary>
	public enum PropertyIds
	{
		ActiveCellAppearance,
		AllowCellEdit,
		AllowCellSizing,
		AllowCellSpanSizing,
		AllowColMoving,
		AllowLabelSizing,
		AllowLabelSpanSizing,
		AllowSorting,
		AutoFitColumns,
		AutoGenerateColumnSets,
		BorderStyleCell,
		BorderStyleColumnHeader,
		CellAppearance,
		CellWrapText,
		CheckedState,
		ColumnAutoSizeMode,
		ColumnHeaderAppearance,
		ColumnHeaderImageSize,
		ColumnHeaderWrapText,
		ColumnSets,
		DataKey,
		HeaderStyle,
		LabelPosition,
		LabelStyle,
		MultiSortModifierKey,
		NullText,
		RootColumnSet,
		ShowBandNodes,
		ShowSortIndicators,
		TabNavigation,
		TipStyleCell,
	}
}
