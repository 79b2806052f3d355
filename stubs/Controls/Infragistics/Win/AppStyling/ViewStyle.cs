// Stand-in for the absent part of the controls library: the overall look that an application style gives a component.
namespace Infragistics.Win.AppStyling
{
	/// <summary>The overall look that an application style gives a component.</summary>
	public enum ViewStyle
	{
		Standard,
		Office2000,
		XP,
		Office2003,
		VisualStudio2005,
		Office2007,
		ScenicRibbon,
	}
}
