// Stand-in for the absent part of the controls library: the base of its collections of disposable settings objects.
using System;

namespace Infragistics.Shared
{
	/// <summary>The base of the collections of settings objects: their count and membership.</summary>
	[Serializable]
	public abstract class DisposableObjectCollectionBase : SubObjectBase
	{
		public abstract int Count { get; }

		/// <summary>Whether the object is an item of the collection.</summary>
		public abstract bool Contains(object item);
	}
}
