// Stand-in for the absent part of the controls library: where a menu drops down relative to the rectangle it must not cover.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum DropDownPosition
	{
		BelowExclusionRect,
		AboveExclusionRect,
		LeftOfExclusionRect,
		RightOfExclusionRect,
	}
}
