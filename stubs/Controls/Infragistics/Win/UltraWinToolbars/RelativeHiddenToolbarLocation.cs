// Stand-in for the absent part of the controls library: where a hidden toolbar stood next to the toolbar that took its place.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Where a hidden toolbar stood next to the toolbar that took its place.</summary>
	public enum RelativeHiddenToolbarLocation
	{
		HiddenToolbarIsOnSameRowWithLowerColumn,
		HiddenToolbarIsOnSameRowWithHigherColumn,
		HiddenToolbarIsMoreInside,
		HiddenToolbarIsMoreOutside,
	}
}
