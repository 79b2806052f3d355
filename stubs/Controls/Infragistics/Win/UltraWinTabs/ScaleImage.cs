// Stand-in for the absent part of the controls library: when the tab images are scaled to the image size.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>When the tab images are scaled to the image size.</summary>
	public enum ScaleImage
	{
		Never,
		OnlyWhenNeeded,
		Always,
	}
}
