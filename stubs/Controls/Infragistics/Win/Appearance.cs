// Stand-in for the absent part of the controls library: the appearance object.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours, image and alignments that an element is drawn with; a property left at its
	/// default is not set and lets the next appearance in line decide. The values round-trip
	/// through serialization.
	/// </summary>
	[Serializable]
	public class Appearance : AppearanceBase, ISerializable
	{
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private object image = null;
		private HAlign imageHAlign = HAlign.Default;
		private VAlign imageVAlign = VAlign.Default;
		private HAlign textHAlign = HAlign.Default;
		private VAlign textVAlign = VAlign.Default;

		public Appearance()
		{
		}

		public Appearance(string key) : base(key)
		{
		}

		/// <summary>Reads the set properties back from serialization data.</summary>
		protected Appearance(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "BackColor":
						this.backColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColor);
						break;
					case "ForeColor":
						this.foreColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.foreColor);
						break;
					case "BorderColor":
						this.borderColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.borderColor);
						break;
					case "Image":
						this.image = Utils.DeserializeObjectProperty(entry);
						break;
					case "ImageHAlign":
						this.imageHAlign = (HAlign)Utils.DeserializeProperty(entry, typeof(HAlign), this.imageHAlign);
						break;
					case "ImageVAlign":
						this.imageVAlign = (VAlign)Utils.DeserializeProperty(entry, typeof(VAlign), this.imageVAlign);
						break;
					case "TextHAlign":
						this.textHAlign = (HAlign)Utils.DeserializeProperty(entry, typeof(HAlign), this.textHAlign);
						break;
					case "TextVAlign":
						this.textVAlign = (VAlign)Utils.DeserializeProperty(entry, typeof(VAlign), this.textVAlign);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		public override Color BackColor
		{
			get { return this.backColor; }
			set
			{
				if (this.backColor == value)
					return;
				this.backColor = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Color ForeColor
		{
			get { return this.foreColor; }
			set
			{
				if (this.foreColor == value)
					return;
				this.foreColor = value;
				this.NotifyPropChange(AppearancePropIds.ForeColor);
			}
		}

		public override Color BorderColor
		{
			get { return this.borderColor; }
			set
			{
				if (this.borderColor == value)
					return;
				this.borderColor = value;
				this.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}

		public override object Image
		{
			get { return this.image; }
			set
			{
				if (object.Equals(this.image, value))
					return;
				this.image = value;
				this.NotifyPropChange(AppearancePropIds.Image);
			}
		}

		public override HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set
			{
				if (this.imageHAlign == value)
					return;
				this.imageHAlign = value;
				this.NotifyPropChange(AppearancePropIds.ImageHAlign);
			}
		}

		public override VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set
			{
				if (this.imageVAlign == value)
					return;
				this.imageVAlign = value;
				this.NotifyPropChange(AppearancePropIds.ImageVAlign);
			}
		}

		public override HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set
			{
				if (this.textHAlign == value)
					return;
				this.textHAlign = value;
				this.NotifyPropChange(AppearancePropIds.TextHAlign);
			}
		}

		public override VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set
			{
				if (this.textVAlign == value)
					return;
				this.textVAlign = value;
				this.NotifyPropChange(AppearancePropIds.TextVAlign);
			}
		}

		public override bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return (this.SetProps & props) == props;
		}

		private AppearancePropFlags SetProps
		{
			get
			{
				AppearancePropFlags set = AppearancePropFlags.Empty;
				if (!this.backColor.IsEmpty)
					set |= AppearancePropFlags.BackColor;
				if (!this.foreColor.IsEmpty)
					set |= AppearancePropFlags.ForeColor;
				if (!this.borderColor.IsEmpty)
					set |= AppearancePropFlags.BorderColor;
				if (this.image != null)
					set |= AppearancePropFlags.Image;
				if (this.imageHAlign != HAlign.Default)
					set |= AppearancePropFlags.ImageHAlign;
				if (this.imageVAlign != VAlign.Default)
					set |= AppearancePropFlags.ImageVAlign;
				if (this.textHAlign != HAlign.Default)
					set |= AppearancePropFlags.TextHAlign;
				if (this.textVAlign != VAlign.Default)
					set |= AppearancePropFlags.TextVAlign;
				return set;
			}
		}

		public override void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags merge = requestedProps & this.SetProps;
			if ((merge & AppearancePropFlags.BackColor) != 0)
				appearance.BackColor = this.backColor;
			if ((merge & AppearancePropFlags.ForeColor) != 0)
				appearance.ForeColor = this.foreColor;
			if ((merge & AppearancePropFlags.BorderColor) != 0)
				appearance.BorderColor = this.borderColor;
			if ((merge & AppearancePropFlags.Image) != 0)
				appearance.Image = this.image;
			if ((merge & AppearancePropFlags.ImageHAlign) != 0)
				appearance.ImageHAlign = this.imageHAlign;
			if ((merge & AppearancePropFlags.ImageVAlign) != 0)
				appearance.ImageVAlign = this.imageVAlign;
			if ((merge & AppearancePropFlags.TextHAlign) != 0)
				appearance.TextHAlign = this.textHAlign;
			if ((merge & AppearancePropFlags.TextVAlign) != 0)
				appearance.TextVAlign = this.textVAlign;
			requestedProps &= ~merge;
		}

		public override object Clone()
		{
			Appearance clone = new Appearance(this.Key);
			clone.backColor = this.backColor;
			clone.foreColor = this.foreColor;
			clone.borderColor = this.borderColor;
			clone.image = this.image;
			clone.imageHAlign = this.imageHAlign;
			clone.imageVAlign = this.imageVAlign;
			clone.textHAlign = this.textHAlign;
			clone.textVAlign = this.textVAlign;
			clone.Tag = this.Tag;
			return clone;
		}

		public override bool ShouldSerialize()
		{
			return this.SetProps != AppearancePropFlags.Empty || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.backColor = Color.Empty;
			this.foreColor = Color.Empty;
			this.borderColor = Color.Empty;
			this.image = null;
			this.imageHAlign = HAlign.Default;
			this.imageVAlign = VAlign.Default;
			this.textHAlign = HAlign.Default;
			this.textVAlign = VAlign.Default;
			base.Reset();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.Key.Length > 0)
				Utils.SerializeProperty(info, "Key", this.Key);
			if (!this.backColor.IsEmpty)
				Utils.SerializeProperty(info, "BackColor", this.backColor);
			if (!this.foreColor.IsEmpty)
				Utils.SerializeProperty(info, "ForeColor", this.foreColor);
			if (!this.borderColor.IsEmpty)
				Utils.SerializeProperty(info, "BorderColor", this.borderColor);
			if (this.image != null)
				Utils.SerializeObjectProperty(info, "Image", this.image);
			if (this.imageHAlign != HAlign.Default)
				Utils.SerializeProperty(info, "ImageHAlign", this.imageHAlign);
			if (this.imageVAlign != VAlign.Default)
				Utils.SerializeProperty(info, "ImageVAlign", this.imageVAlign);
			if (this.textHAlign != HAlign.Default)
				Utils.SerializeProperty(info, "TextHAlign", this.textHAlign);
			if (this.textVAlign != VAlign.Default)
				Utils.SerializeProperty(info, "TextVAlign", this.textVAlign);
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
	}
}
