// Stand-in for the absent part of the controls library: how a popup tool shows its drop-down arrow.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum DropDownArrowStyle
	{
		Default,
		Standard,
		Segmented,
		SegmentedArrow,
		SegmentedStateButton,
		RoundedSegmentedArrow,
		None,
		NoArrow,
	}
}
