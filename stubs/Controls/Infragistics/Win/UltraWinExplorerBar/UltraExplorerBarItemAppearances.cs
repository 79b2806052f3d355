// Stand-in for the absent part of the controls library: the appearances of explorer bar items (normal, active, hot-tracked, checked, in edit mode).
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The appearances of explorer bar items in their states, owned by an item settings object.
	/// Each appearance is made on first use; a change of one is passed on to the settings.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraExplorerBarItemAppearances : SubObjectBase, ISerializable
	{
		private static readonly string[] Names = { "Appearance", "ActiveAppearance", "HotTrackAppearance", "CheckedAppearance", "EditAppearance" };

		[NonSerialized]
		private UltraExplorerBarItemSettings itemSettings;
		private readonly AppearanceHolder[] holders = new AppearanceHolder[Names.Length];

		internal UltraExplorerBarItemAppearances(UltraExplorerBarItemSettings itemSettings)
		{
			this.itemSettings = itemSettings;
		}

		protected UltraExplorerBarItemAppearances(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				int index = Array.IndexOf(Names, entry.Name);
				if (index >= 0)
				{
					this.holders[index] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
					if (this.holders[index] != null)
						this.holders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < Names.Length; i++)
			{
				if (this.holders[i] != null && this.holders[i].ShouldSerialize())
					Utils.SerializeProperty(info, Names[i], this.holders[i]);
			}
		}

		/// <summary>Attaches the appearances to their settings object (after they were read back).</summary>
		internal void Initialize(UltraExplorerBarItemSettings itemSettings)
		{
			this.itemSettings = itemSettings;
		}

		private AppearanceBase GetAppearance(int index)
		{
			if (this.holders[index] == null)
			{
				this.holders[index] = new AppearanceHolder();
				this.holders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			UltraExplorerBar explorerBar = this.itemSettings != null ? this.itemSettings.ExplorerBar : null;
			if (explorerBar != null)
				this.holders[index].Collection = explorerBar.Appearances;
			return this.holders[index].Appearance;
		}

		private void SetAppearance(int index, AppearanceBase value)
		{
			this.GetAppearance(index);
			this.holders[index].Appearance = value;
			this.NotifyPropChange(PropertyIds.Appearance);
		}

		private bool Has(int index)
		{
			return this.holders[index] != null && this.holders[index].HasAppearance;
		}

		public AppearanceBase Appearance
		{
			get { return this.GetAppearance(0); }
			set { this.SetAppearance(0, value); }
		}

		public bool HasAppearance
		{
			get { return this.Has(0); }
		}

		public AppearanceBase ActiveAppearance
		{
			get { return this.GetAppearance(1); }
			set { this.SetAppearance(1, value); }
		}

		public bool HasActiveAppearance
		{
			get { return this.Has(1); }
		}

		public AppearanceBase HotTrackAppearance
		{
			get { return this.GetAppearance(2); }
			set { this.SetAppearance(2, value); }
		}

		public bool HasHotTrackAppearance
		{
			get { return this.Has(2); }
		}

		public AppearanceBase CheckedAppearance
		{
			get { return this.GetAppearance(3); }
			set { this.SetAppearance(3, value); }
		}

		public bool HasCheckedAppearance
		{
			get { return this.Has(3); }
		}

		public AppearanceBase EditAppearance
		{
			get { return this.GetAppearance(4); }
			set { this.SetAppearance(4, value); }
		}

		public bool HasEditAppearance
		{
			get { return this.Has(4); }
		}

		public override bool ShouldSerialize()
		{
			foreach (AppearanceHolder holder in this.holders)
			{
				if (holder != null && holder.ShouldSerialize())
					return true;
			}
			return false;
		}

		public override void Reset()
		{
			foreach (AppearanceHolder holder in this.holders)
			{
				if (holder != null)
					holder.Reset();
			}
		}

		/// <summary>A copy holding copies of the appearances.</summary>
		internal UltraExplorerBarItemAppearances Clone()
		{
			UltraExplorerBarItemAppearances clone = new UltraExplorerBarItemAppearances(this.itemSettings);
			for (int i = 0; i < this.holders.Length; i++)
			{
				if (this.Has(i))
					clone.SetAppearance(i, (AppearanceBase)this.holders[i].Appearance.Clone());
			}
			return clone;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Appearance, propChange);
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
