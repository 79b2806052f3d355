// Stand-in for the absent part of the controls library: the settings of a tool area of the application menu.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The settings of a tool area of the application menu.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenuAreaSettings : SubObjectBase, ISerializable
	{
		[NonSerialized]
		private ApplicationMenuAreaBase area;
		private LabelMenuDisplayStyle labelDisplayStyle = LabelMenuDisplayStyle.Default;

		internal ApplicationMenuAreaSettings(ApplicationMenuAreaBase area)
		{
			this.area = area;
		}

		protected ApplicationMenuAreaSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "LabelDisplayStyle":
						this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty(entry, typeof(LabelMenuDisplayStyle), this.labelDisplayStyle);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.area == null ? null : this.area.ToolbarsManager; }
		}

		/// <summary>Returns or sets how label tools show in the area.</summary>
		[LocalizedDescriptionAttribute2("LD_ApplicationMenuAreaSettings_P_LabelDisplayStyle")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get { return this.labelDisplayStyle; }
			set
			{
				if (value == this.labelDisplayStyle)
					return;

				this.labelDisplayStyle = value;
				this.NotifyPropChange(PropertyIds.LabelDisplayStyle);
			}
		}

		internal LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get { return this.labelDisplayStyle == LabelMenuDisplayStyle.Default ? LabelMenuDisplayStyle.Normal : this.labelDisplayStyle; }
		}

		internal void Initialize(ApplicationMenuAreaBase area)
		{
			this.area = area;
		}

		public override bool ShouldSerialize()
		{
			return this.labelDisplayStyle != LabelMenuDisplayStyle.Default || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
			base.Reset();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.labelDisplayStyle != LabelMenuDisplayStyle.Default)
				Utils.SerializeProperty(info, "LabelDisplayStyle", this.labelDisplayStyle);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
	}
}
