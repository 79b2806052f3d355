// Stand-in for the absent part of the controls library: the rules by which mouse and keys select items.
namespace Infragistics.Win
{
	/// <summary>The rules by which mouse and keys select the items of a selection manager.</summary>
	public interface ISelectionStrategy
	{
	}
}
