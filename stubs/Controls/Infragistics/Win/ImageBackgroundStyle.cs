// Stand-in for the absent part of the controls library: how a background image fills its area.
namespace Infragistics.Win
{
	/// <summary>How a background image fills its area.</summary>
	public enum ImageBackgroundStyle
	{
		Default,
		Centered,
		Stretched,
		Tiled,
	}
}
