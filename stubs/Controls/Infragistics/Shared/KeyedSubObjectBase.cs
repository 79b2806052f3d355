// Stand-in for the absent part of the controls library: a settings object with a key that finds it in its collection.
using System;

namespace Infragistics.Shared
{
	/// <summary>A <see cref="SubObjectBase"/> with a key that finds it in its keyed collection.</summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObject, IKeyedSubObjectEx
	{
		private string key = string.Empty;
		[NonSerialized]
		private KeyedSubObjectsCollectionBase primaryCollection;

		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase(string key)
		{
			this.key = key ?? string.Empty;
		}

		/// <summary>The key ("" when none).</summary>
		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		/// <summary>Whether the key is kept when the object is serialized (it is not empty).</summary>
		public virtual bool ShouldSerializeKey()
		{
			return this.key.Length > 0;
		}

		/// <summary>Sets the key back to "".</summary>
		public virtual void ResetKey()
		{
			this.key = string.Empty;
		}

		/// <summary>The key in lower case, interned.</summary>
		internal string KeyLowercaseInterned
		{
			get { return string.Intern(this.key.ToLowerInvariant()); }
		}

		/// <summary>The first collection that took the object in and still holds it (null when none).</summary>
		protected KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
		}

		/// <summary>Called after a collection took the object in (does nothing by default).</summary>
		protected virtual void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
		}

		/// <summary>Called after a collection let the object go (does nothing by default).</summary>
		protected virtual void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
		}

		void IKeyedSubObject.OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			if (this.primaryCollection == null)
				this.primaryCollection = collection;
			this.OnAddedToCollection(collection);
		}

		void IKeyedSubObject.OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			if (this.primaryCollection == collection)
				this.primaryCollection = null;
			this.OnRemovedFromCollection(collection);
		}

		string IKeyedSubObjectEx.KeyLowercaseInterned
		{
			get { return this.KeyLowercaseInterned; }
		}

		public override string ToString()
		{
			return this.Key;
		}
	}
}
