// Stand-in for the absent part of the controls library: what the user may customize at run time.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What the user may customize at run time.</summary>
	[Flags]
	public enum RuntimeCustomizationOptions
	{
		None = 0,
		AllowCustomizeDialog = 1,
		AllowAltClickToolDragging = 2,
		All = AllowCustomizeDialog | AllowAltClickToolDragging,
	}
}
