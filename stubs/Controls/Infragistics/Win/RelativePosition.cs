// Stand-in for the absent part of the controls library: where an item goes relative to another one.
namespace Infragistics.Win
{
	/// <summary>Where an item goes relative to another one.</summary>
	public enum RelativePosition
	{
		Before,
		After,
	}
}
