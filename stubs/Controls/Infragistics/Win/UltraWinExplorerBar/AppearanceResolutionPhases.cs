// Stand-in for the absent part of the controls library: the phases of the explorer bar's appearance resolution.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The phases in which a group header's appearance is resolved, highest priority first.</summary>
	internal enum GroupHeaderAppearanceResolutionPhase
	{
		Edit,
		HotTrack,
		Active,
		Selected,
		Header,
		Control,
		Final,
	}

	/// <summary>The phases in which a group's item area appearance is resolved, highest priority first.</summary>
	internal enum GroupItemAreaAppearanceResolutionPhase
	{
		HotTrack,
		Active,
		Selected,
		ItemArea,
		Group,
		Control,
		Final,
	}

	/// <summary>The phases in which a scroll button's appearance is resolved, highest priority first.</summary>
	internal enum ScrollButtonAppearanceResolutionPhase
	{
		HotTrack,
		ScrollButton,
		Header,
		Control,
		Final,
	}

	/// <summary>The phases in which a navigation overflow button's appearance is resolved, highest priority first.</summary>
	internal enum NavigationOverflowButtonAppearanceResolutionPhase
	{
		HotTrack,
		Active,
		Selected,
		Button,
		Control,
		Final,
	}

	/// <summary>The phases in which the navigation pane's expansion button appearance is resolved, highest priority first.</summary>
	internal enum NavigationPaneExpansionButtonAppearanceResolutionPhase
	{
		HotTrack,
		Normal,
		Final,
	}
}
