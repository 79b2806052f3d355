// Stand-in for the absent part of the controls library: the items of a gallery.
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The items of a gallery, found by index or key; a key is unique in the collection.</summary>
	[Serializable]
	public class GalleryToolItemCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private PopupGalleryTool galleryTool;

		internal GalleryToolItemCollection(PopupGalleryTool galleryTool)
		{
			this.galleryTool = galleryTool;
		}

		protected GalleryToolItemCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Value is GalleryToolItem)
					this.List.Add((GalleryToolItem)Utils.DeserializeProperty(entry, typeof(GalleryToolItem), null));
				else if (entry.Name == TagSerializationName)
					this.DeserializeTag(entry);
			}
		}

		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		protected override object[] CreateArray()
		{
			return new GalleryToolItem[this.Count];
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.galleryTool == null ? null : this.galleryTool.ToolbarsManager; }
		}

		public GalleryToolItem this[int index]
		{
			get { return (GalleryToolItem)this.GetItem(index); }
		}

		public GalleryToolItem this[string key]
		{
			get { return (GalleryToolItem)this.GetItem(key); }
		}

		public GalleryToolItem Add(string key)
		{
			GalleryToolItem item = new GalleryToolItem(key);
			this.Add(item);
			return item;
		}

		public int Add(GalleryToolItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			this.ValidateKey(item.Key, null);
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.List.Add(item);
			((IKeyedSubObject)item).OnAddedToCollection(this);
			this.NotifyPropChange(PropertyIds.Items);
			return this.Count - 1;
		}

		internal void Initialize(PopupGalleryTool galleryTool)
		{
			this.galleryTool = galleryTool;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Items, propChange);
		}

		protected override void OnDispose()
		{
			this.DisposeCollectionItems();
			base.OnDispose();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (GalleryToolItem item in this)
			{
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)item).OnAddedToCollection(this);
			}
		}
	}
}
