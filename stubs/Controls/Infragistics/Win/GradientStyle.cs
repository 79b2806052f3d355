// Stand-in for the absent part of the controls library: how a back colour blends into the second back colour.
namespace Infragistics.Win
{
	/// <summary>How a back colour blends into the second back colour.</summary>
	public enum GradientStyle
	{
		Default,
		None,
		Vertical,
		Horizontal,
		BackwardDiagonal,
		ForwardDiagonal,
		Elliptical,
		Rectangular,
		Circular,
		VerticalBump,
		HorizontalBump,
		GlassTop20,
		GlassTop20Bright,
		GlassTop37,
		GlassTop37Bright,
		GlassTop50,
		GlassTop50Bright,
		HorizontalWithGlassBottom50,
	}
}
