// Stand-in for the absent part of the controls library: when an image is scaled to its area.
namespace Infragistics.Win
{
	/// <summary>When an image is scaled to the area it is drawn in.</summary>
	public enum ScaleImage
	{
		/// <summary>The image keeps its size (and is clipped).</summary>
		Never,
		/// <summary>The image is shrunk when it is larger than the area.</summary>
		OnlyWhenNeeded,
		/// <summary>The image is scaled to the area.</summary>
		Always,
	}
}
