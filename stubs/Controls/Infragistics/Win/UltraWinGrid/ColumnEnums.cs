// Stand-in for the absent part of the controls library: the enums of a grid column's settings.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum SortIndicator
	{
		None = 0,
		Ascending = 1,
		Descending = 2
	}

	// Older form of System.Windows.Forms.CharacterCasing, kept for stored layouts.
	public enum Case
	{
		Unchanged = 0,
		Upper = 1,
		Lower = 2
	}

	public enum ColumnStyle
	{
		Default = 0
	}

	// The grid's own Nullable: how an empty cell value is stored.
	public enum Nullable
	{
		Automatic = 0
	}

	public enum AllowRowSummaries
	{
		Default = 0
	}

	public enum ColumnAutoSizeMode
	{
		Default = 0
	}

	public enum CellDisplayStyle
	{
		Default = 0
	}

	public enum GroupByMode
	{
		Default = 0
	}

	public enum SortComparisonType
	{
		Default = 0
	}

	public enum ExcludeFromColumnChooser
	{
		Default = 0,
		True = 1,
		False = 2
	}

	public enum CellClickAction
	{
		Default = 0,
		RowSelect = 1
	}

	public enum InvalidValueBehavior
	{
		Default = 0
	}

	public enum ReserveSortIndicatorSpaceWhenAutoSizing
	{
		Default = 0
	}

	public enum TipStyle
	{
		Default = 0
	}

	[Flags]
	public enum XsdConstraintFlags
	{
		None = 0
	}
}
