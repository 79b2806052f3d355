// Stand-in for the absent part of the controls library: the style properties that a UI role takes.
using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The style properties that a UI role takes.</summary>
	[Flags]
	public enum SupportedRoleProperties
	{
		None = 0,
		BorderStyle = 1,
		ButtonStyle = 2,
	}
}
