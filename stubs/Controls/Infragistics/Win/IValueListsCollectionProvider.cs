// Stand-in for the absent part of the controls library: an object that hands out the value lists its editors use.
namespace Infragistics.Win
{
	public interface IValueListsCollectionProvider
	{
	}
}
