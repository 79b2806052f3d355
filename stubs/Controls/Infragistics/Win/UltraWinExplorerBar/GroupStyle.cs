// Stand-in for the absent part of the controls library: how a group shows its items (or a container control).
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How a group shows its items (or a container control).</summary>
	public enum GroupStyle
	{
		Default,
		SmallImages,
		SmallImagesWithText,
		LargeImages,
		LargeImagesWithText,
		LargeImagesWithTextBelow,
		ControlContainer,
	}
}
