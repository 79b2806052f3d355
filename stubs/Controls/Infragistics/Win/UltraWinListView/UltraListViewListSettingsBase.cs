// Stand-in for the absent part of the controls library: the base of the settings of the list and details views (check boxes).
using System;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The base of the settings of the list and details views: the check boxes beside the items.</summary>
	public abstract class UltraListViewListSettingsBase : UltraListViewSettingsBase
	{
		private CheckBoxStyle checkBoxStyle;

		protected UltraListViewListSettingsBase()
		{
		}

		internal UltraListViewListSettingsBase(UltraListView control) : base(control)
		{
		}

		protected UltraListViewListSettingsBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "CheckBoxStyle")
					this.checkBoxStyle = (CheckBoxStyle)Utils.DeserializeProperty(entry, typeof(CheckBoxStyle), this.checkBoxStyle);
			}
		}

		/// <summary>Whether the items show check boxes.</summary>
		public CheckBoxStyle CheckBoxStyle
		{
			get { return this.checkBoxStyle; }
			set
			{
				if (value == this.checkBoxStyle)
					return;
				this.checkBoxStyle = value;
				this.NotifyPropChange(PropertyIds.CheckBoxStyle);
			}
		}

		protected bool ShouldSerializeCheckBoxStyle()
		{
			return this.checkBoxStyle != CheckBoxStyle.None;
		}

		public void ResetCheckBoxStyle()
		{
			this.CheckBoxStyle = CheckBoxStyle.None;
		}

		/// <summary>Sets this class's properties back, and the base class's too when <paramref name="includeBaseClassProperties"/>.</summary>
		protected internal virtual void Reset(bool includeBaseClassProperties)
		{
			if (includeBaseClassProperties)
				this.ResetHelper();
			this.ResetCheckBoxStyle();
		}

		public override void Reset()
		{
			this.ResetHelper();
			this.ResetCheckBoxStyle();
		}

		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeCheckBoxStyle();
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (this.ShouldSerializeCheckBoxStyle())
				Utils.SerializeProperty(info, "CheckBoxStyle", this.checkBoxStyle);
		}
	}
}
