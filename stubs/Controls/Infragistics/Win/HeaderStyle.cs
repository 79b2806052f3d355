// Stand-in for the absent part of the controls library: the look of column headers.
namespace Infragistics.Win
{
	/// <summary>The look of column headers.</summary>
	public enum HeaderStyle
	{
		Default,
		Standard,
	}
}
