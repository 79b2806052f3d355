// Stand-in for the absent part of the controls library: a list of values that an editor offers to pick from.
namespace Infragistics.Win
{
	/// <summary>A list of values that an editor offers to pick from.</summary>
	public interface IValueList
	{
	}
}
