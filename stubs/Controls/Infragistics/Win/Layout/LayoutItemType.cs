// Stand-in for the absent part of the controls library: which part of a column a layout item stands for.
namespace Infragistics.Win.Layout
{
	/// <summary>Which part of a column a layout item stands for: its header (label) or its cell.</summary>
	public enum LayoutItemType
	{
		Header,
		Cell,
	}
}
