// Stand-in for the absent part of the controls library: the hatch pattern drawn over a back colour.
namespace Infragistics.Win
{
	/// <summary>The hatch pattern drawn over a back colour.</summary>
	public enum BackHatchStyle
	{
		Default,
		None,
		Percent50,
	}
}
