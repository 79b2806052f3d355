// Stand-in for the absent part of the controls library: the enums of the grid's merged cells.
namespace Infragistics.Win.UltraWinGrid
{
	public enum MergedCellContentArea
	{
		Default = 0
	}

	public enum MergedCellStyle
	{
		Default = 0
	}

	public enum MergedCellEvaluationType
	{
		Default = 0
	}
}
