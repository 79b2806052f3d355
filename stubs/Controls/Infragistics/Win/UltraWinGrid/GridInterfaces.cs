// Stand-in for the absent part of the controls library: the small interfaces that grid columns implement or hold.
namespace Infragistics.Win.UltraWinGrid
{
	// An object that carries row-layout information for a column.
	public interface IProvideRowLayoutColumnInfo
	{
		RowLayoutColumnInfo RowLayoutColumnInfo { get; }
	}

	// An object whose editor depends on its data type and style.
	public interface IEditType
	{
	}

	// Decides the group-by row a value falls in.
	public interface IGroupByEvaluator
	{
	}

	// Decides whether neighbouring cells merge.
	public interface IMergedCellEvaluator
	{
	}
}
