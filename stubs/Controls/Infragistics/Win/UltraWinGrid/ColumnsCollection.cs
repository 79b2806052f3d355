// Stand-in for the absent part of the controls library: the columns of a grid band, found by key and index.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class ColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		[NonSerialized]
		private UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		protected ColumnsCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				UltraGridColumn column = Utils.DeserializeProperty(entry, typeof(UltraGridColumn), null) as UltraGridColumn;
				if (column != null)
					this.InternalAdd(column);
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(System.Globalization.CultureInfo.InvariantCulture), this[i]);
		}

		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.GetItem(index); }
		}

		public UltraGridColumn this[string key]
		{
			get { return (UltraGridColumn)this.GetItem(key); }
		}

		internal void Add(UltraGridColumn column)
		{
			column.InitBand(this.band);
			this.InternalAdd(column);
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.Add);
		}

		// Puts the column at its header's visible position; the other columns keep their order and
		// shift, and the positions run from 0.
		internal void MoveToVisiblePosition(UltraGridColumn column)
		{
			List<UltraGridColumn> order = new List<UltraGridColumn>();
			foreach (UltraGridColumn other in this)
			{
				if (other != column)
					order.Add(other);
			}
			order.Sort(new UltraGridBand.ColumnVisiblePositionComparer().Compare);
			order.Insert(Math.Max(0, Math.Min(column.Header.VisiblePosition, order.Count)), column);
			for (int i = 0; i < order.Count; i++)
				order[i].Header.InitVisiblePosition(i);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
