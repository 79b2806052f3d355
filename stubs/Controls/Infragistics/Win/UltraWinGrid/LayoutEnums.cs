// Stand-in for the absent part of the controls library: the enums of the grid layout's settings.
namespace Infragistics.Win.UltraWinGrid
{
	public enum AutoFitStyle
	{
		None = 0,
		ResizeAllColumns = 1
	}

	public enum RowConnectorStyle
	{
		Default = 0,
		None = 1
	}

	public enum ScrollBounds
	{
		ScrollToLastItem = 0,
		ScrollToFill = 1
	}

	public enum ScrollStyle
	{
		Deferred = 0,
		Immediate = 1
	}

	public enum LayoutAppearanceIndex
	{
		Default = 0,
		Caption = 1,
		NoDataSourceMessageAppearance = 2,
		LastIndex = 2
	}

	public enum BandOrigin
	{
		PreRowArea = 0
	}

	public enum RefreshRow
	{
		FireInitializeRow = 0
	}
}
