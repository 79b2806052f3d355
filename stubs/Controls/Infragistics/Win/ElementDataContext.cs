// Stand-in for the absent part of the controls library: the data object that an element's context names.
namespace Infragistics.Win
{
	/// <summary>The data object that an element's context names.</summary>
	public class ElementDataContext
	{
	}
}
