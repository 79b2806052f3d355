// Stand-in for the absent part of the controls library: where a tile shows its header.
namespace Infragistics.Win.Misc
{
	/// <summary>Where a tile shows its header.</summary>
	public enum TileHeaderPosition
	{
		Default,
		Top,
		Bottom,
		Left,
		Right,
	}
}
