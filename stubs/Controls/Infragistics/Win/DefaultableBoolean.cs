// Stand-in for the absent part of the controls library: a boolean setting that can be left to its default.
namespace Infragistics.Win
{
	/// <summary>A boolean setting that can be left to its default.</summary>
	public enum DefaultableBoolean
	{
		Default,
		True,
		False,
	}
}
