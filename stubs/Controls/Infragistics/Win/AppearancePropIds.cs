// Stand-in for the absent part of the controls library: the ids of the appearance properties in change notices.
namespace Infragistics.Win
{
	/// <summary>The ids of the appearance properties in property-change notices.</summary>
	public enum AppearancePropIds
	{
		Appearance,
		BackColor,
		BorderColor,
		Font,
		FontData,
		ForeColor,
		Image,
		ImageAlpha,
		ImageHAlign,
		ImageVAlign,
		TextHAlign,
		TextVAlign,
		BackColor2,
	}
}
