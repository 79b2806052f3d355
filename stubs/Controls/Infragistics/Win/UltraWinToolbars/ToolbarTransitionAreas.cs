// Stand-in for the absent part of the controls library: the areas whose elements fade when hot-tracked.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The areas whose elements fade when hot-tracked.</summary>
	[Flags]
	public enum ToolbarTransitionAreas
	{
		None = 0,
		MainMenuTools = 1,
		Ribbon = 2,
		Toolbars = 4,
		TransitionToolButtons = 8,
		Default = MainMenuTools | Ribbon | Toolbars | TransitionToolButtons,
	}
}
