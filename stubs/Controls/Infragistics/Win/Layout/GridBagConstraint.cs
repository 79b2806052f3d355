// Stand-in for the absent part of the controls library: the grid-bag constraint of one item.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Design.TypeConverters;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Where one item sits in a grid-bag layout. Every change is told with a
	/// <see cref="LayoutPropertyIds"/> id; the values round-trip through serialization.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(SubObjectConverter))]
	public class GridBagConstraint : SubObjectBase, IGridBagConstraint, ISerializable
	{
		/// <summary>The origin that places an item after the previous one (column) or in its row (row).</summary>
		public const int Relative = -1;

		private int originX = Relative;
		private int originY = Relative;
		private int spanX = 1;
		private int spanY = 1;
		private float weightX;
		private float weightY;
		private GridBagFill fill = GridBagFill.None;
		private AnchorType anchor = AnchorType.Center;
		private Insets insets;

		public GridBagConstraint()
		{
		}

		protected GridBagConstraint(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "OriginX": this.originX = (int)Utils.DeserializeProperty(entry, typeof(int), this.originX); break;
					case "OriginY": this.originY = (int)Utils.DeserializeProperty(entry, typeof(int), this.originY); break;
					case "SpanX": this.spanX = (int)Utils.DeserializeProperty(entry, typeof(int), this.spanX); break;
					case "SpanY": this.spanY = (int)Utils.DeserializeProperty(entry, typeof(int), this.spanY); break;
					case "WeightX": this.weightX = (float)Utils.DeserializeProperty(entry, typeof(float), this.weightX); break;
					case "WeightY": this.weightY = (float)Utils.DeserializeProperty(entry, typeof(float), this.weightY); break;
					case "Fill": this.fill = (GridBagFill)Utils.DeserializeProperty(entry, typeof(GridBagFill), this.fill); break;
					case "Anchor": this.anchor = (AnchorType)Utils.DeserializeProperty(entry, typeof(AnchorType), this.anchor); break;
					case "Insets":
						this.insets = (Insets)Utils.DeserializeProperty(entry, typeof(Insets), null);
						if (this.insets != null)
							this.insets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
				}
			}
		}

		[DefaultValue(Relative)]
		public int OriginX
		{
			get { return this.originX; }
			set
			{
				if (value < Relative)
					throw new ArgumentOutOfRangeException("value");
				this.Set(ref this.originX, value, LayoutPropertyIds.OriginX);
			}
		}

		[DefaultValue(Relative)]
		public int OriginY
		{
			get { return this.originY; }
			set
			{
				if (value < Relative)
					throw new ArgumentOutOfRangeException("value");
				this.Set(ref this.originY, value, LayoutPropertyIds.OriginY);
			}
		}

		[DefaultValue(1)]
		public int SpanX
		{
			get { return this.spanX; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				this.Set(ref this.spanX, value, LayoutPropertyIds.SpanX);
			}
		}

		[DefaultValue(1)]
		public int SpanY
		{
			get { return this.spanY; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				this.Set(ref this.spanY, value, LayoutPropertyIds.SpanY);
			}
		}

		/// <summary>The item's share of the extra width (0 = none).</summary>
		[DefaultValue(0f)]
		public float WeightX
		{
			get { return this.weightX; }
			set
			{
				if (value < 0 || float.IsNaN(value) || float.IsInfinity(value))
					throw new ArgumentOutOfRangeException("value");
				if (this.weightX == value)
					return;
				this.weightX = value;
				this.NotifyPropChange(LayoutPropertyIds.WeightX);
			}
		}

		/// <summary>The item's share of the extra height (0 = none).</summary>
		[DefaultValue(0f)]
		public float WeightY
		{
			get { return this.weightY; }
			set
			{
				if (value < 0 || float.IsNaN(value) || float.IsInfinity(value))
					throw new ArgumentOutOfRangeException("value");
				if (this.weightY == value)
					return;
				this.weightY = value;
				this.NotifyPropChange(LayoutPropertyIds.WeightY);
			}
		}

		[DefaultValue(GridBagFill.None)]
		public GridBagFill Fill
		{
			get { return this.fill; }
			set
			{
				if (!Enum.IsDefined(typeof(GridBagFill), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(GridBagFill));
				if (this.fill == value)
					return;
				this.fill = value;
				this.NotifyPropChange(LayoutPropertyIds.Fill);
			}
		}

		[DefaultValue(AnchorType.Center)]
		public AnchorType Anchor
		{
			get { return this.anchor; }
			set
			{
				if (!Enum.IsDefined(typeof(AnchorType), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(AnchorType));
				if (this.anchor == value)
					return;
				this.anchor = value;
				this.NotifyPropChange(LayoutPropertyIds.Anchor);
			}
		}

		/// <summary>The space kept free around the item (made on first use).</summary>
		public Insets Insets
		{
			get
			{
				if (this.insets == null)
				{
					this.insets = new Insets();
					this.insets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.insets;
			}
		}

		public override bool ShouldSerialize()
		{
			return this.originX != Relative || this.originY != Relative || this.spanX != 1 || this.spanY != 1
				|| this.weightX != 0 || this.weightY != 0 || this.fill != GridBagFill.None || this.anchor != AnchorType.Center
				|| (this.insets != null && this.insets.ShouldSerialize());
		}

		public override void Reset()
		{
			this.originX = this.originY = Relative;
			this.spanX = this.spanY = 1;
			this.weightX = this.weightY = 0;
			this.fill = GridBagFill.None;
			this.anchor = AnchorType.Center;
			if (this.insets != null)
				this.insets.Reset();
			this.NotifyPropChange(LayoutPropertyIds.Fill);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.insets)
				this.NotifyPropChange(LayoutPropertyIds.Insets, propChange);
		}

		private void Set(ref int field, int value, LayoutPropertyIds propId)
		{
			if (field == value)
				return;
			field = value;
			this.NotifyPropChange(propId);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "OriginX", this.originX);
			Utils.SerializeProperty(info, "OriginY", this.originY);
			Utils.SerializeProperty(info, "SpanX", this.spanX);
			Utils.SerializeProperty(info, "SpanY", this.spanY);
			Utils.SerializeProperty(info, "WeightX", this.weightX);
			Utils.SerializeProperty(info, "WeightY", this.weightY);
			Utils.SerializeProperty(info, "Fill", this.fill);
			Utils.SerializeProperty(info, "Anchor", this.anchor);
			if (this.insets != null && this.insets.ShouldSerialize())
				Utils.SerializeProperty(info, "Insets", this.insets);
		}
	}
}
