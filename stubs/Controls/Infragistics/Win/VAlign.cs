// Stand-in for the absent part of the controls library: vertical alignment.
namespace Infragistics.Win
{
	/// <summary>Vertical alignment.</summary>
	public enum VAlign
	{
		Default,
		Top,
		Middle,
		Bottom,
	}
}
