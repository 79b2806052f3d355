// Stand-in for the absent part of the controls library: the enums of the grid's override settings.
namespace Infragistics.Win.UltraWinGrid
{
	public enum RowSelectorHeaderStyle
	{
		Default = 0
	}

	public enum RowLayoutSizing
	{
		Default = 0,
		None = 1
	}

	public enum FixedHeaderIndicator
	{
		Default = 0
	}

	public enum FormulaRowIndexSource
	{
		Default = 0
	}

	public enum ShowExpansionIndicator
	{
		Default = 0,
		Never = 1
	}

	public enum HeaderClickAction
	{
		Default = 0,
		Select = 1
	}

	public enum AllowColMoving
	{
		Default = 0,
		NotAllowed = 1
	}

	public enum AllowColSizing
	{
		Default = 0,
		None = 1
	}

	public enum RowSizing
	{
		Default = 0,
		Fixed = 1,
		AutoFixed = 2,
		Sychronized = 3
	}

	public enum SelectType
	{
		Default = 0,
		None = 1
	}

	public enum HeaderStyle
	{
		Default = 0
	}
}
