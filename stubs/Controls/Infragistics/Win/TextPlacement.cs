// Stand-in for the absent part of the controls library: where an element's text goes relative to its image.
namespace Infragistics.Win
{
	/// <summary>Where an element's text goes relative to its image.</summary>
	public enum TextPlacement
	{
		Default,
		RightOfImage,
		BelowImage,
		Right,
		Bottom,
	}
}
