// Stand-in for the absent part of the controls library: the style properties that a component role takes.
using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The style properties that a component role takes.</summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		None = 0,
		ButtonStyle = 1,
		UseFlatMode = 2,
		UseOsThemes = 4,
		ResolutionOrder = 8,
		CheckBoxGlyphInfo = 16,
		RadioButtonGlyphInfo = 32,
	}
}
