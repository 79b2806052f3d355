// Stand-in for the absent part of the controls library: how an item fills its grid-bag cell.
namespace Infragistics.Win.Layout
{
	/// <summary>In which directions an item grows to fill its grid-bag cell.</summary>
	public enum GridBagFill
	{
		None,
		Horizontal,
		Vertical,
		Both,
	}
}
