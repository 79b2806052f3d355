// Stand-in for the absent part of the controls library: the base of the collections of settings objects found by key.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// An ordered collection of <see cref="KeyedSubObjectBase"/> items found by index or key. Keys
	/// are compared without case; a second item with the same non-empty key is refused.
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>The item with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		protected KeyedSubObjectBase GetItem(string key)
		{
			int index = this.IndexOf(key);
			if (index < 0)
				throw new ArgumentException("No item has the key '" + key + "'.", "key");
			return (KeyedSubObjectBase)this.List[index];
		}

		public bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		public int IndexOf(string key)
		{
			if (string.IsNullOrEmpty(key))
				return -1;
			for (int i = 0; i < this.List.Count; i++)
			{
				KeyedSubObjectBase item = (KeyedSubObjectBase)this.List[i];
				if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		protected override void InternalAdd(SubObjectBase item)
		{
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (keyed == null)
				throw new ArgumentException("Only keyed items can be added.", "item");
			if (this.Exists(keyed.Key))
				throw new ArgumentException("An item with the key '" + keyed.Key + "' exists already.", "item");
			base.InternalAdd(item);
		}
	}
}
