// Stand-in for the absent part of the controls library: the enums of a grid column's row-filter settings.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum FilterEvaluationTrigger
	{
		Default = 0
	}

	public enum FilterOperandStyle
	{
		Default = 0
	}

	public enum FilterOperatorDefaultValue
	{
		Default = 0
	}

	[Flags]
	public enum FilterOperatorDropDownItems
	{
		Default = 0
	}

	[Flags]
	public enum FilterOperandDropDownItems
	{
		Default = 0
	}

	public enum FilterOperatorLocation
	{
		Default = 0
	}

	public enum FilterComparisonType
	{
		Default = 0
	}

	public enum FilterComparisonStyle
	{
		Default = 0
	}

	public enum AutoSuggestFilterMode
	{
		Default = 0
	}
}
