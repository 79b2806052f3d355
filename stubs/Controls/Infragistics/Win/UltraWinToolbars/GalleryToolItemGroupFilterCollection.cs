// Stand-in for the absent part of the controls library: the group filters of a gallery.
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The group filters of a gallery, found by index or key; a key is unique in the collection.</summary>
	[Serializable]
	public class GalleryToolItemGroupFilterCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private PopupGalleryTool galleryTool;

		internal GalleryToolItemGroupFilterCollection(PopupGalleryTool galleryTool)
		{
			this.galleryTool = galleryTool;
		}

		protected GalleryToolItemGroupFilterCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Value is GalleryToolItemGroupFilter)
					this.List.Add((GalleryToolItemGroupFilter)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupFilter), null));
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
			return new GalleryToolItemGroupFilter[this.Count];
		}

		internal PopupGalleryTool GalleryTool
		{
			get { return this.galleryTool; }
		}

		public GalleryToolItemGroupFilter this[int index]
		{
			get { return (GalleryToolItemGroupFilter)this.GetItem(index); }
		}

		public GalleryToolItemGroupFilter Add(string key)
		{
			GalleryToolItemGroupFilter item = new GalleryToolItemGroupFilter(key);
			this.Add(item);
			return item;
		}

		public int Add(GalleryToolItemGroupFilter item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			this.ValidateKey(item.Key, null);
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.List.Add(item);
			((IKeyedSubObject)item).OnAddedToCollection(this);
			this.NotifyPropChange(PropertyIds.Filters);
			return this.Count - 1;
		}

		internal void Initialize(PopupGalleryTool galleryTool)
		{
			this.galleryTool = galleryTool;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Filters, propChange);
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
			foreach (GalleryToolItemGroupFilter item in this)
			{
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)item).OnAddedToCollection(this);
			}
		}
	}
}
