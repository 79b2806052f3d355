// Stand-in for the absent part of the controls library: the sub-item columns of a list view, found by index and key.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The sub-item columns of a list view, found by index and key (a second column with the same key is refused).</summary>
	[Serializable]
	public class UltraListViewSubItemColumnsCollection : KeyedSubObjectsCollectionBase
	{
		[NonSerialized]
		private UltraListView control;

		internal UltraListViewSubItemColumnsCollection(UltraListView control)
		{
			this.control = control;
		}

		/// <summary>The control the columns belong to.</summary>
		public UltraListView Control
		{
			get { return this.control; }
		}

		public UltraListViewSubItemColumn this[int index]
		{
			get { return (UltraListViewSubItemColumn)this.GetItem(index); }
		}

		public UltraListViewSubItemColumn this[string key]
		{
			get { return (UltraListViewSubItemColumn)this.GetItem(key); }
		}

		/// <summary>Adds a new column with the key and returns it.</summary>
		public UltraListViewSubItemColumn Add(string key)
		{
			UltraListViewSubItemColumn column = new UltraListViewSubItemColumn(this, key);
			this.Add(column);
			return column;
		}

		/// <summary>Adds the column and returns its index.</summary>
		public int Add(UltraListViewSubItemColumn column)
		{
			if (column == null)
				throw new ArgumentNullException("column");
			this.InternalAdd(column);
			column.InitCollection(this);
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (this.control != null)
				this.control.OnColumnsChanged();
			return this.Count - 1;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
