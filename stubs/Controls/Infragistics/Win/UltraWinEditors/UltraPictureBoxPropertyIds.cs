// Stand-in for the absent part of the controls library: the ids of the picture-box properties in change notices.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The ids of the picture-box properties in property-change notices.</summary>
	public enum UltraPictureBoxPropertyIds
	{
		Appearance,
		AutoSize,
		BorderShadowColor,
		BorderShadowDepth,
		BorderStyle,
		DefaultImage,
		DrawBorderShadow,
		Image,
		ImageTransparentColor,
		MaintainAspectRatio,
		Padding,
		ScaleImage,
	}
}
