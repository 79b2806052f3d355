// Stand-in for the absent part of the controls library: the items of a ValueList or combo editor.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>The ordered items of a value list; raises <see cref="Changed"/> on every change.</summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private readonly List<ValueListItem> items = new List<ValueListItem>();

		/// <summary>Raised after items are added or removed.</summary>
		public event EventHandler Changed;

		public int Count
		{
			get { return this.items.Count; }
		}

		public ValueListItem this[int index]
		{
			get { return this.items[index]; }
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			return this.Add(new ValueListItem(dataValue, displayText));
		}

		public ValueListItem Add(object dataValue)
		{
			return this.Add(new ValueListItem(dataValue));
		}

		public ValueListItem Add(ValueListItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			this.items.Add(item);
			this.OnChanged();
			return item;
		}

		public void Clear()
		{
			this.items.Clear();
			this.OnChanged();
		}

		/// <summary>The first item whose data value equals <paramref name="dataValue"/>, or null.</summary>
		public ValueListItem FindByDataValue(object dataValue)
		{
			foreach (ValueListItem item in this.items)
			{
				if (object.Equals(item.DataValue, dataValue))
					return item;
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		private void OnChanged()
		{
			EventHandler handler = this.Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
