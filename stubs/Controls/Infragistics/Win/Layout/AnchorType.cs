// Stand-in for the absent part of the controls library: where an item sits in a cell larger than the item.
namespace Infragistics.Win.Layout
{
	/// <summary>Where an item sits in a cell larger than the item.</summary>
	public enum AnchorType
	{
		Center,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		BottomLeft,
		Left,
		TopLeft,
	}
}
