// Stand-in for the absent part of the controls library: the ids of the tile-settings properties in change notices.
namespace Infragistics.Win.Misc
{
	/// <summary>The ids of the tile-settings properties in property-change notices.</summary>
	public enum TilePanelPropertyIds
	{
		Appearance,
		BorderStyle,
		CloseButtonAppearance,
		CloseButtonHotTrackAppearance,
		HeaderAppearance,
		HeaderExtent,
		HeaderPosition,
		MaximumSize,
		ShowCloseButton,
		ShowStateChangeButton,
		ShowTileShadow,
		StateChangeButtonLargeAppearance,
		StateChangeButtonLargeHotTrackAppearance,
		StateChangeButtonNormalAppearance,
		StateChangeButtonNormalHotTrackAppearance,
	}
}
