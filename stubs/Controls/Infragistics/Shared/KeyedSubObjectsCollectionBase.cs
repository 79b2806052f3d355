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

		/// <summary>Whether two items may have the same non-empty key (not by default).</summary>
		public virtual bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>Whether an item may have an empty key (it may by default).</summary>
		public virtual bool AllowEmptyKeys
		{
			get { return true; }
		}

		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Throws <see cref="ArgumentException"/> when the key may not be used for
		/// <paramref name="item"/> (null for a new item): it is empty and empty keys are not
		/// allowed, or another item has it and duplicate keys are not allowed.
		/// </summary>
		protected void ValidateKey(string key, KeyedSubObjectBase item)
		{
			if (string.IsNullOrEmpty(key))
			{
				if (!this.AllowEmptyKeys)
					throw new ArgumentException("An item needs a key.", "key");
				return;
			}
			if (this.AllowDuplicateKeys)
				return;
			foreach (KeyedSubObjectBase other in this.List)
				if (other != item && string.Equals(other.Key, key, StringComparison.OrdinalIgnoreCase))
					throw new ArgumentException("An item with the key '" + key + "' exists already.", "key");
		}

		protected override void InternalAdd(SubObjectBase item)
		{
			KeyedSubObjectBase keyed = ToKeyed(item);
			this.ValidateKey(keyed.Key, null);
			base.InternalAdd(item);
			((IKeyedSubObject)keyed).OnAddedToCollection(this);
		}

		protected override void InternalInsert(int index, SubObjectBase item)
		{
			KeyedSubObjectBase keyed = ToKeyed(item);
			this.ValidateKey(keyed.Key, null);
			base.InternalInsert(index, item);
			((IKeyedSubObject)keyed).OnAddedToCollection(this);
		}

		protected override void InternalRemove(SubObjectBase item)
		{
			bool contained = this.Contains(item);
			base.InternalRemove(item);
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (contained && keyed != null)
				((IKeyedSubObject)keyed).OnRemovedFromCollection(this);
		}

		protected override void InternalClear()
		{
			SubObjectBase[] items = new SubObjectBase[this.List.Count];
			this.List.CopyTo(items, 0);
			base.InternalClear();
			foreach (SubObjectBase item in items)
			{
				KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
				if (keyed != null)
					((IKeyedSubObject)keyed).OnRemovedFromCollection(this);
			}
		}

		private static KeyedSubObjectBase ToKeyed(SubObjectBase item)
		{
			KeyedSubObjectBase keyed = item as KeyedSubObjectBase;
			if (keyed == null)
				throw new ArgumentException("Only keyed items can be added.", "item");
			return keyed;
		}
	}
}
