// Stand-in for the absent part of the controls library: horizontal alignment.
namespace Infragistics.Win
{
	/// <summary>Horizontal alignment.</summary>
	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right,
	}
}
