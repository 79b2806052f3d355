// Stand-in for the absent part of the controls library: the settings of ribbon groups.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The settings of ribbon groups: those of the ribbon apply to every group, those of a tab,
	/// contextual tab group or group to fewer.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RibbonGroupSettings : SubObjectBase, ISerializable
	{
		#region AppearanceIds

		/// <summary>The appearances a group resolves by state.</summary>
		internal enum AppearanceIds
		{
			Caption,
			HotTrackCaption,
			Collapsed,
			HotTrackCollapsed,
			PressedCollapsed,
			HotTrackGroup,
		}

		#endregion AppearanceIds

		#region Private Vars

		[NonSerialized]
		private SubObjectBase owner;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder toolAppearanceHolder;

		#endregion Private Vars

		#region Constructors

		internal RibbonGroupSettings(SubObjectBase owner)
		{
			this.owner = owner;
		}

		protected RibbonGroupSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ToolAppearance":
						this.toolAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}

			if (this.appearanceHolder != null)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.toolAppearanceHolder != null)
				this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion Constructors

		#region Properties

		/// <summary>The ribbon, tab, contextual tab group or group the settings belong to.</summary>
		internal SubObjectBase Owner
		{
			get { return this.owner; }
		}

		/// <summary>Returns or sets the appearance of the groups.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonGroupSettings_P_Appearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.GetHolder(ref this.appearanceHolder).Appearance; }
			set { this.GetHolder(ref this.appearanceHolder).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>Returns or sets the appearance of the tools in the groups.</summary>
		[LocalizedDescriptionAttribute2("LD_RibbonGroupSettings_P_ToolAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase ToolAppearance
		{
			get { return this.GetHolder(ref this.toolAppearanceHolder).Appearance; }
			set { this.GetHolder(ref this.toolAppearanceHolder).Appearance = value; }
		}

		[Browsable(false)]
		public bool HasToolAppearance
		{
			get { return this.toolAppearanceHolder != null && this.toolAppearanceHolder.HasAppearance; }
		}

		#endregion Properties

		#region Methods

		private AppearanceHolder GetHolder(ref AppearanceHolder holder)
		{
			if (holder == null)
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return holder;
		}

		/// <summary>
		/// Merges the appearance kept for a group state. The stand-in keeps none of them (nothing
		/// sets them), so the resolution falls through to the role and default colours.
		/// </summary>
		internal void MergeAppearance(AppearanceIds appearanceId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		internal void Initialize(SubObjectBase owner)
		{
			this.owner = owner;
		}

		internal RibbonGroupSettings Clone(SubObjectBase newOwner)
		{
			RibbonGroupSettings clone = new RibbonGroupSettings(newOwner);

			if (this.HasAppearance)
				clone.Appearance = (AppearanceBase)this.Appearance.Clone();

			if (this.HasToolAppearance)
				clone.ToolAppearance = (AppearanceBase)this.ToolAppearance.Clone();

			return clone;
		}

		public override bool ShouldSerialize()
		{
			return (this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize()) ||
				(this.toolAppearanceHolder != null && this.toolAppearanceHolder.ShouldSerialize()) ||
				base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.Reset();

			if (this.toolAppearanceHolder != null)
				this.toolAppearanceHolder.Reset();

			base.Reset();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.appearanceHolder)
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
			else if (propChange.Source == this.toolAppearanceHolder)
				this.NotifyPropChange(PropertyIds.ToolAppearance, propChange);
		}

		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.Dispose();

			if (this.toolAppearanceHolder != null)
				this.toolAppearanceHolder.Dispose();

			base.OnDispose();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if (this.toolAppearanceHolder != null && this.toolAppearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "ToolAppearance", this.toolAppearanceHolder);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion Methods
	}
}
