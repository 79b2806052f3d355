// Stand-in for the absent part of the controls library: the enums of the grid's column chooser.
namespace Infragistics.Win.UltraWinGrid
{
	public enum ColumnChooserStyle
	{
		HiddenColumnsOnly = 0,
		AllColumnsWithCheckBoxes = 1,
		AllColumnsAndChildBandsWithCheckBoxes = 2
	}

	public enum ColumnDisplayOrder
	{
		Alphabetical = 0,
		SameAsGrid = 1
	}

	public enum MultipleBandSupport
	{
		ShowBandSelectionUI = 0,
		SingleBandOnly = 1,
		DisplayColumnsFromAllBands = 2
	}
}
