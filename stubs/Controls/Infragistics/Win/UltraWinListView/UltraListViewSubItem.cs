// Stand-in for the absent part of the controls library: the value of an item in one sub-item column.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The value of an item in one sub-item column.</summary>
	[Serializable]
	public class UltraListViewSubItem : UltraListViewItemBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private UltraListViewItem item;
		[NonSerialized]
		private UltraListViewSubItemColumn column;

		public UltraListViewSubItem()
		{
		}

		protected UltraListViewSubItem(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override UltraListView Control
		{
			get { return this.item == null ? null : this.item.Control; }
		}

		protected internal override bool IsSubItem
		{
			get { return true; }
		}

		protected internal override EmbeddableEditorOwnerBase EditorOwner
		{
			get { return this.column == null ? null : this.column.EditorOwner; }
		}

		/// <summary>Ties the sub-item to its item and column.</summary>
		internal void Initialize(UltraListViewItem item, UltraListViewSubItemColumn column)
		{
			this.item = item;
			this.column = column;
		}

		/// <summary>Takes the value, tag and appearance of <paramref name="source"/>.</summary>
		internal void InitializeFromInternal(UltraListViewSubItem source)
		{
			this.InitializeFrom(source);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			this.OnDeserialization(sender);
		}
	}
}
