// Stand-in for the absent part of the controls library: the enums of a band's row layout.
namespace Infragistics.Win.UltraWinGrid
{
	public enum RowLayoutStyle
	{
		None = 0,
		ColumnLayout = 1
	}

	public enum RowLayoutLabelStyle
	{
		Separate = 0,
		WithCellData = 1
	}

	public enum LabelPosition
	{
		Default = 0,
		None = 1
	}

	public enum RowLayoutItemResizeType
	{
		SizeChange = 0
	}
}
