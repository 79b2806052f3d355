// Stand-in for the absent part of the controls library: the settings enums of the tree's column sets and cells.
using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Where a column's label stands relative to its cells.</summary>
	public enum NodeLayoutLabelPosition
	{
		Default,
		None,
		LabelOnly,
		Top,
		Bottom,
		Left,
		Right,
	}

	/// <summary>Whether labels stand in a header area of their own or with the cells.</summary>
	public enum NodeLayoutLabelStyle
	{
		Default,
		Separate,
		WithCellData,
	}

	/// <summary>How the tree shows nodes with columns.</summary>
	public enum ViewStyle
	{
		Default,
		Standard,
		OutlookExpress,
		Grid,
		FreeForm,
	}

	/// <summary>Where the Tab key goes.</summary>
	public enum TabNavigation
	{
		Default,
		NextCell,
		NextControl,
		/// <summary>The Tab key goes from cell to cell (the same as <see cref="NextCell"/>).</summary>
		Cell = NextCell,
	}

	/// <summary>Where the active cell stands in the logical rows and columns of its node's layout.</summary>
	[Flags]
	public enum CellPosition
	{
		None = 0,
		InFirstLogicalColumn = 1,
		InLastLogicalColumn = 2,
		OnFirstLogicalRow = 4,
		OnLastLogicalRow = 8,
	}

	/// <summary>Which nodes columns are sized to fit automatically.</summary>
	public enum ColumnAutoSizeMode
	{
		Default,
		None,
		VisibleNodes,
		AllNodes,
		AllNodesWithDescendants,
	}

	/// <summary>Whether the columns are sized to fill the tree's width.</summary>
	public enum AutoFitColumns
	{
		Default,
		None,
		ResizeAllColumns,
		ExtendLastColumn,
	}

	/// <summary>Whether cells may be edited.</summary>
	public enum AllowCellEdit
	{
		Default,
		Disabled,
		ReadOnly,
		Full,
	}

	/// <summary>Whether a cell whose text does not fit shows it in a tip.</summary>
	public enum TipStyleCell
	{
		Default,
		Show,
		Hide,
	}

	/// <summary>Which bound bands get a node of their own.</summary>
	public enum ShowBandNodes
	{
		Default,
		Always,
		Never,
		OnlyForSiblingBands,
	}

	/// <summary>When the changes of a bound node are written to the data source.</summary>
	public enum UpdateMode
	{
		Default,
		OnActiveNodeChange,
		OnActiveNodeChangeOrLostFocus,
		OnUpdate,
	}
}
