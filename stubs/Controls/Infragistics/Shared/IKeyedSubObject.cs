// Stand-in for the absent part of the controls library: a keyed settings object told when a collection takes it in or lets it go.
namespace Infragistics.Shared
{
	/// <summary>A keyed settings object that a collection tells when it takes the object in or lets it go.</summary>
	public interface IKeyedSubObject
	{
		void OnAddedToCollection(KeyedSubObjectsCollectionBase collection);

		void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection);
	}
}
