// Stand-in for the absent part of the controls library: the settings of a gallery group.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The settings of gallery groups: those of the gallery apply to every group, a group's own to it.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GalleryToolItemGroupSettings : SubObjectBase, ISerializable
	{
		[NonSerialized]
		private SubObjectBase owner;
		private DefaultableBoolean showHeader = DefaultableBoolean.Default;
		private AppearanceHolder headerAppearanceHolder;
		private AppearanceHolder itemAreaAppearanceHolder;

		internal GalleryToolItemGroupSettings(SubObjectBase owner)
		{
			this.owner = owner;
		}

		protected GalleryToolItemGroupSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ShowHeader":
						this.showHeader = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showHeader);
						break;
					case "HeaderAppearance":
						this.headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ItemAreaAppearance":
						this.itemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		/// <summary>Returns or sets whether the groups show their header.</summary>
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupSettings_P_ShowHeader")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public DefaultableBoolean ShowHeader
		{
			get { return this.showHeader; }
			set
			{
				if (value == this.showHeader)
					return;

				this.showHeader = value;
				this.NotifyPropChange(PropertyIds.ShowHeader);
			}
		}

		public bool ShouldSerializeShowHeader()
		{
			return this.showHeader != DefaultableBoolean.Default;
		}

		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupSettings_P_HeaderAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get { return this.GetHolder(ref this.headerAppearanceHolder).Appearance; }
			set { this.GetHolder(ref this.headerAppearanceHolder).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasHeaderAppearance
		{
			get { return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance; }
		}

		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupSettings_P_ItemAreaAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase ItemAreaAppearance
		{
			get { return this.GetHolder(ref this.itemAreaAppearanceHolder).Appearance; }
			set { this.GetHolder(ref this.itemAreaAppearanceHolder).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasItemAreaAppearance
		{
			get { return this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.HasAppearance; }
		}

		private AppearanceHolder GetHolder(ref AppearanceHolder holder)
		{
			if (holder == null)
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return holder;
		}

		internal void Initialize(SubObjectBase owner)
		{
			this.owner = owner;

			if (this.headerAppearanceHolder != null)
				this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.itemAreaAppearanceHolder != null)
				this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		internal GalleryToolItemGroupSettings Clone(SubObjectBase newOwner)
		{
			GalleryToolItemGroupSettings clone = new GalleryToolItemGroupSettings(newOwner);
			clone.showHeader = this.showHeader;

			if (this.HasHeaderAppearance)
				clone.HeaderAppearance = (AppearanceBase)this.HeaderAppearance.Clone();

			if (this.HasItemAreaAppearance)
				clone.ItemAreaAppearance = (AppearanceBase)this.ItemAreaAppearance.Clone();

			return clone;
		}

		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeShowHeader() ||
				(this.headerAppearanceHolder != null && this.headerAppearanceHolder.ShouldSerialize()) ||
				(this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.ShouldSerialize()) ||
				base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.ShowHeader = DefaultableBoolean.Default;

			if (this.headerAppearanceHolder != null)
				this.headerAppearanceHolder.Reset();

			if (this.itemAreaAppearanceHolder != null)
				this.itemAreaAppearanceHolder.Reset();

			base.Reset();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.headerAppearanceHolder)
				this.NotifyPropChange(PropertyIds.HeaderAppearance, propChange);
			else if (propChange.Source == this.itemAreaAppearanceHolder)
				this.NotifyPropChange(PropertyIds.ItemAreaAppearance, propChange);
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeShowHeader())
				Utils.SerializeProperty(info, "ShowHeader", this.showHeader);

			if (this.headerAppearanceHolder != null && this.headerAppearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "HeaderAppearance", this.headerAppearanceHolder);

			if (this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "ItemAreaAppearance", this.itemAreaAppearanceHolder);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
	}
}
