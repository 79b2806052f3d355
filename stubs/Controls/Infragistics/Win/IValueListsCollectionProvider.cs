// Stand-in for the absent part of the controls library: an object that hands out the value lists its editors use.
namespace Infragistics.Win
{
	public interface IValueListsCollectionProvider
	{
		/// <summary>The control whose editors use the value lists.</summary>
		System.Windows.Forms.Control Control { get; }

		/// <summary>The value lists (null when there are none).</summary>
		ValueListsCollection ValueLists { get; }
	}
}
