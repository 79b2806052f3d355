// Stand-in for the absent part of the controls library: an item of a gallery.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An item of a gallery: a key and display settings.</summary>
	[Serializable]
	public class GalleryToolItem : KeyedSubObjectBase, ISerializable
	{
		#region ItemLocationInfo

		/// <summary>Where an item shows: in which gallery instance and area (the group is where it was found).</summary>
		internal class ItemLocationInfo
		{
			private GalleryToolItem item;
			private PopupGalleryTool galleryInstance;
			private GalleryArea itemLocation;

			internal ItemLocationInfo(GalleryToolItem item, PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation)
			{
				this.item = item;
				this.galleryInstance = galleryInstance;
				this.itemLocation = itemLocation;
			}

			internal GalleryToolItem Item
			{
				get { return this.item; }
			}

			internal PopupGalleryTool GalleryInstance
			{
				get { return this.galleryInstance; }
			}

			internal GalleryArea ItemLocation
			{
				get { return this.itemLocation; }
			}
		}

		#endregion ItemLocationInfo

		#region Private Vars

		private GalleryToolItemSettings settings;

		#endregion Private Vars

		#region Constructors

		public GalleryToolItem(string key)
			: base(key)
		{
		}

		protected GalleryToolItem(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Settings":
						this.settings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}

			if (this.settings != null)
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion Constructors

		#region Properties

		[LocalizedDescriptionAttribute2("LD_GalleryToolItem_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new GalleryToolItemSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>How many columns of its group the item takes; one in the plain layout.</summary>
		internal int ColumnSpan
		{
			get { return 1; }
		}

		[Browsable(false)]
		public GalleryToolItemCollection ParentCollection
		{
			get { return this.PrimaryCollection as GalleryToolItemCollection; }
		}

		#endregion Properties

		#region Methods

		public override bool ShouldSerialize()
		{
			return (this.settings != null && this.settings.ShouldSerialize()) || base.ShouldSerialize();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.settings)
				this.NotifyPropChange(PropertyIds.Settings, propChange);
		}

		protected override void OnDispose()
		{
			if (this.settings != null)
				this.settings.Dispose();

			base.OnDispose();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.settings != null && this.settings.ShouldSerialize())
				Utils.SerializeProperty(info, "Settings", this.settings);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion Methods
	}
}
