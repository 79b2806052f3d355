// Stand-in for the absent part of the controls library: a position relative to the items of a list.
namespace Infragistics.Win
{
	/// <summary>A position relative to the items of a list.</summary>
	public enum ItemPosition
	{
		First,
		Last,
		Next,
		Previous,
	}
}
