// Stand-in for the absent part of the controls library: the base of the collections of settings objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>The base of the ordered collections of settings objects.</summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : DisposableObjectCollectionBase, IEnumerable
	{
		private readonly List<SubObjectBase> list = new List<SubObjectBase>();

		public override int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The items, in order.</summary>
		protected IList<SubObjectBase> List
		{
			get { return this.list; }
		}

		protected SubObjectBase GetItem(int index)
		{
			return this.list[index];
		}

		public int IndexOf(SubObjectBase item)
		{
			return this.list.IndexOf(item);
		}

		public bool Contains(SubObjectBase item)
		{
			return this.list.Contains(item);
		}

		/// <summary>The index of the item, or -1; what IList.IndexOf of a derived collection answers.</summary>
		public int IndexOf(object item)
		{
			SubObjectBase subObject = item as SubObjectBase;
			return subObject == null ? -1 : this.list.IndexOf(subObject);
		}

		public void CopyTo(Array array, int index)
		{
			foreach (SubObjectBase item in this.list)
				array.SetValue(item, index++);
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this.list; }
		}

		public override bool Contains(object item)
		{
			SubObjectBase subObject = item as SubObjectBase;
			return subObject != null && this.list.Contains(subObject);
		}

		/// <summary>Whether the collection is left out of serialization (not by default).</summary>
		protected internal virtual bool PreventSerialization
		{
			get { return false; }
		}

		/// <summary>The number of items the collection makes room for when it is read back.</summary>
		protected virtual int InitialCapacity
		{
			get { return 0; }
		}

		/// <summary>A new array as long as the collection; a derived collection gives a typed one.</summary>
		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}

		/// <summary>The items, in order, in an array made by <see cref="CreateArray"/>.</summary>
		public object[] All
		{
			get
			{
				object[] array = this.CreateArray();
				for (int i = 0; i < this.list.Count && i < array.Length; i++)
					array[i] = this.list[i];
				return array;
			}
		}

		protected virtual void InternalAdd(SubObjectBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			this.list.Add(item);
		}

		protected virtual void InternalInsert(int index, SubObjectBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			this.list.Insert(index, item);
		}

		protected void InternalRemoveAt(int index)
		{
			this.InternalRemove(this.list[index]);
		}

		/// <summary>Disposes every item and empties the collection.</summary>
		protected void DisposeCollectionItems()
		{
			SubObjectBase[] items = this.list.ToArray();
			this.InternalClear();
			foreach (SubObjectBase item in items)
				item.Dispose();
		}

		protected virtual void InternalRemove(SubObjectBase item)
		{
			this.list.Remove(item);
		}

		protected virtual void InternalClear()
		{
			this.list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
