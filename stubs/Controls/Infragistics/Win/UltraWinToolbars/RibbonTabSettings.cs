// Stand-in for the absent part of the controls library: the settings of ribbon tabs.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The settings of ribbon tabs: those of the ribbon apply to every tab, those of a contextual
	/// tab group or tab to fewer.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RibbonTabSettings : SubObjectBase, ISerializable
	{
		#region AppearanceIds

		private enum AppearanceIds
		{
			Appearance,
			ClientAreaAppearance,
			SelectedAppearance,
			TabItemAppearance,
			ActiveTabItemAppearance,
			SelectedTabItemAppearance,
			HotTrackTabItemAppearance,
			HotTrackSelectedTabItemAppearance,
		}

		#endregion AppearanceIds

		#region Private Vars

		[NonSerialized]
		private SubObjectBase owner;
		private AppearanceHolder[] holders = new AppearanceHolder[Enum.GetValues(typeof(AppearanceIds)).Length];

		#endregion Private Vars

		#region Constructors

		internal RibbonTabSettings(SubObjectBase owner)
		{
			this.owner = owner;
		}

		protected RibbonTabSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == TagSerializationName)
				{
					this.DeserializeTag(entry);
					continue;
				}

				if (!Enum.IsDefined(typeof(AppearanceIds), entry.Name))
					continue;

				int index = (int)Enum.Parse(typeof(AppearanceIds), entry.Name);
				this.holders[index] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
				if (this.holders[index] != null)
					this.holders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>The ribbon, contextual tab group or tab the settings belong to.</summary>
		internal SubObjectBase Owner
		{
			get { return this.owner; }
		}

		/// <summary>The ribbon of the owner.</summary>
		internal Ribbon Ribbon
		{
			get
			{
				if (this.owner is Ribbon)
					return (Ribbon)this.owner;

				if (this.owner is RibbonTab)
					return ((RibbonTab)this.owner).Ribbon;

				if (this.owner is ContextualTabGroup)
					return ((ContextualTabGroup)this.owner).Ribbon;

				return null;
			}
		}

		/// <summary>Returns or sets the appearance of the tab pages.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_Appearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.GetHolder(AppearanceIds.Appearance).Appearance; }
			set { this.GetHolder(AppearanceIds.Appearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.Appearance); }
		}

		/// <summary>Returns or sets the appearance of the client area of the tab pages.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_ClientAreaAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase ClientAreaAppearance
		{
			get { return this.GetHolder(AppearanceIds.ClientAreaAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.ClientAreaAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasClientAreaAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.ClientAreaAppearance); }
		}

		/// <summary>Returns or sets the appearance of the selected tab's page.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_SelectedAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get { return this.GetHolder(AppearanceIds.SelectedAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.SelectedAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasSelectedAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.SelectedAppearance); }
		}

		/// <summary>Returns or sets the appearance of the tab headers.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_TabItemAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase TabItemAppearance
		{
			get { return this.GetHolder(AppearanceIds.TabItemAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.TabItemAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasTabItemAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.TabItemAppearance); }
		}

		/// <summary>Returns or sets the appearance of the active tab's header.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_ActiveTabItemAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase ActiveTabItemAppearance
		{
			get { return this.GetHolder(AppearanceIds.ActiveTabItemAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.ActiveTabItemAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasActiveTabItemAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.ActiveTabItemAppearance); }
		}

		/// <summary>Returns or sets the appearance of the selected tab's header.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_SelectedTabItemAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase SelectedTabItemAppearance
		{
			get { return this.GetHolder(AppearanceIds.SelectedTabItemAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.SelectedTabItemAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasSelectedTabItemAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.SelectedTabItemAppearance); }
		}

		/// <summary>Returns or sets the appearance of a tab header under the mouse.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_HotTrackTabItemAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase HotTrackTabItemAppearance
		{
			get { return this.GetHolder(AppearanceIds.HotTrackTabItemAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.HotTrackTabItemAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasHotTrackTabItemAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.HotTrackTabItemAppearance); }
		}

		/// <summary>Returns or sets the appearance of the selected tab's header under the mouse.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonTabSettings_P_HotTrackSelectedTabItemAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase HotTrackSelectedTabItemAppearance
		{
			get { return this.GetHolder(AppearanceIds.HotTrackSelectedTabItemAppearance).Appearance; }
			set { this.GetHolder(AppearanceIds.HotTrackSelectedTabItemAppearance).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasHotTrackSelectedTabItemAppearance
		{
			get { return this.HasAppearanceOf(AppearanceIds.HotTrackSelectedTabItemAppearance); }
		}

		#endregion Properties

		#region Methods

		private AppearanceHolder GetHolder(AppearanceIds id)
		{
			AppearanceHolder holder = this.holders[(int)id];
			if (holder == null)
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.holders[(int)id] = holder;
			}

			return holder;
		}

		private bool HasAppearanceOf(AppearanceIds id)
		{
			AppearanceHolder holder = this.holders[(int)id];
			return holder != null && holder.HasAppearance;
		}

		private static PropertyIds GetPropertyId(AppearanceIds id)
		{
			switch (id)
			{
				case AppearanceIds.Appearance: return PropertyIds.Appearance;
				case AppearanceIds.ClientAreaAppearance: return PropertyIds.ClientAreaAppearance;
				case AppearanceIds.SelectedAppearance: return PropertyIds.SelectedAppearance;
				case AppearanceIds.TabItemAppearance: return PropertyIds.TabItemAppearance;
				case AppearanceIds.ActiveTabItemAppearance: return PropertyIds.ActiveTabItemAppearance;
				case AppearanceIds.SelectedTabItemAppearance: return PropertyIds.SelectedTabItemAppearance;
				case AppearanceIds.HotTrackTabItemAppearance: return PropertyIds.HotTrackTabItemAppearance;
				case AppearanceIds.HotTrackSelectedTabItemAppearance: return PropertyIds.HotTrackSelectedTabItemAppearance;
			}

			return PropertyIds.Appearance;
		}

		internal void Initialize(SubObjectBase owner)
		{
			this.owner = owner;
		}

		internal RibbonTabSettings Clone(SubObjectBase newOwner)
		{
			RibbonTabSettings clone = new RibbonTabSettings(newOwner);
			for (int i = 0; i < this.holders.Length; i++)
			{
				if (this.HasAppearanceOf((AppearanceIds)i))
					clone.GetHolder((AppearanceIds)i).Appearance = (AppearanceBase)this.holders[i].Appearance.Clone();
			}

			return clone;
		}

		public override bool ShouldSerialize()
		{
			foreach (AppearanceHolder holder in this.holders)
			{
				if (holder != null && holder.ShouldSerialize())
					return true;
			}

			return base.ShouldSerialize();
		}

		public override void Reset()
		{
			foreach (AppearanceHolder holder in this.holders)
			{
				if (holder != null)
					holder.Reset();
			}

			base.Reset();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			int index = Array.IndexOf(this.holders, propChange.Source);
			if (index >= 0)
				this.NotifyPropChange(GetPropertyId((AppearanceIds)index), propChange);
		}

		protected override void OnDispose()
		{
			foreach (AppearanceHolder holder in this.holders)
			{
				if (holder != null)
					holder.Dispose();
			}

			base.OnDispose();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.holders.Length; i++)
			{
				if (this.holders[i] != null && this.holders[i].ShouldSerialize())
					Utils.SerializeProperty(info, ((AppearanceIds)i).ToString(), this.holders[i]);
			}

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion Methods
	}
}
