// Stand-in for the absent part of the controls library: the ids of the tab-settings properties in property-change notices.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The ids of the tab-settings properties in property-change notices.</summary>
	public enum TabPropertyIds
	{
		Appearances,
		AutoSelect,
		AutoSelectDelay,
		ButtonStyle,
		CaptionOrientation,
		HotTrackTabAppearance,
		HotTracking,
		HotkeyPrefix,
		ImageList,
		ImageSize,
		InterTabSpacing,
		MaxTabWidth,
		Padding,
		ScaleImages,
		ScrollArrowStyle,
		ScrollButtons,
		SelectedTabAppearance,
		ShowButtonSeparators,
		ShowCloseButton,
		ShowToolTips,
		TabAppearance,
		TabAreaAppearance,
		TabButtonStyle,
		TabHeight,
		TabLocation,
		TabSizing,
		TabStyle,
		TabWidth,
		TabsPerRow,
	}
}
