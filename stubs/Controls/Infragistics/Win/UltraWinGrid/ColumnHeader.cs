// Stand-in for the absent part of the controls library: the header of a grid column (its caption defaults to the column's key).
using System;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class ColumnHeader : HeaderBase, ISerializable
	{
		[NonSerialized]
		private UltraGridColumn column;

		internal ColumnHeader(UltraGridColumn column)
		{
			this.InitColumn(column);
		}

		// A header read from a stream gets its column when the column first hands it out.
		internal void InitColumn(UltraGridColumn column)
		{
			this.column = column;
			this.SubObjectPropChanged += column.OnHeaderPropChanged;
		}

		protected ColumnHeader(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Caption":
						this.Caption = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "VisiblePosition":
						this.VisiblePosition = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.HasCaption)
				Utils.SerializeProperty(info, "Caption", base.Caption);
			if (this.VisiblePosition != 0)
				Utils.SerializeProperty(info, "VisiblePosition", this.VisiblePosition);
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public override string Caption
		{
			get { return this.HasCaption || this.column == null ? base.Caption : this.column.Key; }
			set { base.Caption = value; }
		}

		public override RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get { return this.column.RowLayoutColumnInfo; }
		}
	}
}
