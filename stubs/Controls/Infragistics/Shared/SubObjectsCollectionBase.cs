// Stand-in for the absent part of the controls library: the base of the collections of settings objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>The base of the ordered collections of settings objects.</summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, IEnumerable
	{
		private readonly List<SubObjectBase> list = new List<SubObjectBase>();

		public int Count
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

		protected virtual void InternalAdd(SubObjectBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			this.list.Add(item);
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
