// Stand-in for the absent part of the controls library: the appearance object.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours, images, alignments and cursor that an element is drawn with; a property left at
	/// its default is not set and lets the next appearance in line decide. The values round-trip
	/// through serialization (the cursor is not serialized).
	/// </summary>
	[Serializable]
	public class Appearance : AppearanceBase, ISerializable
	{
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color backColorDisabled = Color.Empty;
		private Color backColorDisabled2 = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color foreColorDisabled = Color.Empty;
		private Color borderColor = Color.Empty;
		private Color borderColor2 = Color.Empty;
		private Color borderColor3DBase = Color.Empty;
		private GradientStyle backGradientStyle = GradientStyle.Default;
		private GradientAlignment backGradientAlignment = GradientAlignment.Default;
		private BackHatchStyle backHatchStyle = BackHatchStyle.Default;
		private Alpha backColorAlpha = Alpha.Default;
		private Alpha borderAlpha = Alpha.Default;
		private Alpha themedElementAlpha = Alpha.Default;
		private Alpha imageAlpha = Alpha.Default;
		private object image = null;
		private HAlign imageHAlign = HAlign.Default;
		private VAlign imageVAlign = VAlign.Default;
		private Image imageBackground = null;
		private ImageBackgroundStyle imageBackgroundStyle = ImageBackgroundStyle.Default;
		private ImageBackgroundOrigin imageBackgroundOrigin = ImageBackgroundOrigin.Default;
		private ImageBackgroundStretchMargins imageBackgroundStretchMargins = null;
		private HAlign textHAlign = HAlign.Default;
		private VAlign textVAlign = VAlign.Default;
		private Cursor cursor = null;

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
					case "BackColor2":
						this.backColor2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColor2);
						break;
					case "BackColorDisabled":
						this.backColorDisabled = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColorDisabled);
						break;
					case "BackColorDisabled2":
						this.backColorDisabled2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColorDisabled2);
						break;
					case "ForeColor":
						this.foreColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.foreColor);
						break;
					case "ForeColorDisabled":
						this.foreColorDisabled = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.foreColorDisabled);
						break;
					case "BorderColor":
						this.borderColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.borderColor);
						break;
					case "BorderColor2":
						this.borderColor2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.borderColor2);
						break;
					case "BorderColor3DBase":
						this.borderColor3DBase = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.borderColor3DBase);
						break;
					case "BackGradientStyle":
						this.backGradientStyle = (GradientStyle)Utils.DeserializeProperty(entry, typeof(GradientStyle), this.backGradientStyle);
						break;
					case "BackGradientAlignment":
						this.backGradientAlignment = (GradientAlignment)Utils.DeserializeProperty(entry, typeof(GradientAlignment), this.backGradientAlignment);
						break;
					case "BackHatchStyle":
						this.backHatchStyle = (BackHatchStyle)Utils.DeserializeProperty(entry, typeof(BackHatchStyle), this.backHatchStyle);
						break;
					case "BackColorAlpha":
						this.backColorAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.backColorAlpha);
						break;
					case "BorderAlpha":
						this.borderAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.borderAlpha);
						break;
					case "ThemedElementAlpha":
						this.themedElementAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.themedElementAlpha);
						break;
					case "ImageAlpha":
						this.imageAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.imageAlpha);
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
					case "ImageBackground":
						this.imageBackground = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.imageBackground);
						break;
					case "ImageBackgroundStyle":
						this.imageBackgroundStyle = (ImageBackgroundStyle)Utils.DeserializeProperty(entry, typeof(ImageBackgroundStyle), this.imageBackgroundStyle);
						break;
					case "ImageBackgroundOrigin":
						this.imageBackgroundOrigin = (ImageBackgroundOrigin)Utils.DeserializeProperty(entry, typeof(ImageBackgroundOrigin), this.imageBackgroundOrigin);
						break;
					case "ImageBackgroundStretchMargins":
						this.imageBackgroundStretchMargins = (ImageBackgroundStretchMargins)Utils.DeserializeProperty(entry, typeof(ImageBackgroundStretchMargins), this.imageBackgroundStretchMargins);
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

		public override Color BackColor2
		{
			get { return this.backColor2; }
			set
			{
				if (this.backColor2 == value)
					return;
				this.backColor2 = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Color BackColorDisabled
		{
			get { return this.backColorDisabled; }
			set
			{
				if (this.backColorDisabled == value)
					return;
				this.backColorDisabled = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Color BackColorDisabled2
		{
			get { return this.backColorDisabled2; }
			set
			{
				if (this.backColorDisabled2 == value)
					return;
				this.backColorDisabled2 = value;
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

		public override Color ForeColorDisabled
		{
			get { return this.foreColorDisabled; }
			set
			{
				if (this.foreColorDisabled == value)
					return;
				this.foreColorDisabled = value;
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

		public override Color BorderColor2
		{
			get { return this.borderColor2; }
			set
			{
				if (this.borderColor2 == value)
					return;
				this.borderColor2 = value;
				this.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}

		public override Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set
			{
				if (this.borderColor3DBase == value)
					return;
				this.borderColor3DBase = value;
				this.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}

		public override GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle; }
			set
			{
				if (this.backGradientStyle == value)
					return;
				this.backGradientStyle = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override GradientAlignment BackGradientAlignment
		{
			get { return this.backGradientAlignment; }
			set
			{
				if (this.backGradientAlignment == value)
					return;
				this.backGradientAlignment = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override BackHatchStyle BackHatchStyle
		{
			get { return this.backHatchStyle; }
			set
			{
				if (this.backHatchStyle == value)
					return;
				this.backHatchStyle = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Alpha BackColorAlpha
		{
			get { return this.backColorAlpha; }
			set
			{
				if (this.backColorAlpha == value)
					return;
				this.backColorAlpha = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Alpha BorderAlpha
		{
			get { return this.borderAlpha; }
			set
			{
				if (this.borderAlpha == value)
					return;
				this.borderAlpha = value;
				this.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}

		/// <summary>The transparency of a themed element drawn for the appearance.</summary>
		public override Alpha ThemedElementAlpha
		{
			get { return this.themedElementAlpha; }
			set
			{
				if (this.themedElementAlpha == value)
					return;
				this.themedElementAlpha = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		public override Alpha ImageAlpha
		{
			get { return this.imageAlpha; }
			set
			{
				if (this.imageAlpha == value)
					return;
				this.imageAlpha = value;
				this.NotifyPropChange(AppearancePropIds.ImageAlpha);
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

		public override Image ImageBackground
		{
			get { return this.imageBackground; }
			set
			{
				if (object.Equals(this.imageBackground, value))
					return;
				this.imageBackground = value;
				this.NotifyPropChange(AppearancePropIds.Image);
			}
		}

		public override ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.imageBackgroundStyle; }
			set
			{
				if (this.imageBackgroundStyle == value)
					return;
				this.imageBackgroundStyle = value;
				this.NotifyPropChange(AppearancePropIds.Image);
			}
		}

		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return this.imageBackgroundOrigin; }
			set
			{
				if (this.imageBackgroundOrigin == value)
					return;
				this.imageBackgroundOrigin = value;
				this.NotifyPropChange(AppearancePropIds.Image);
			}
		}

		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get { return this.imageBackgroundStretchMargins; }
			set
			{
				if (object.Equals(this.imageBackgroundStretchMargins, value))
					return;
				this.imageBackgroundStretchMargins = value;
				this.NotifyPropChange(AppearancePropIds.Image);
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

		public override Cursor Cursor
		{
			get { return this.cursor; }
			set
			{
				if (object.Equals(this.cursor, value))
					return;
				this.cursor = value;
				this.NotifyPropChange(AppearancePropIds.Appearance);
			}
		}

		/// <summary>The appearance's set values as resolved data.</summary>
		public AppearanceData Data
		{
			get
			{
				AppearanceData data = new AppearanceData();
				AppearancePropFlags all = AppearancePropFlags.AllRenderAndCursor;
				this.MergeData(ref data, ref all);
				return data;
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
				if (!this.backColor2.IsEmpty)
					set |= AppearancePropFlags.BackColor2;
				if (!this.backColorDisabled.IsEmpty)
					set |= AppearancePropFlags.BackColorDisabled;
				if (!this.backColorDisabled2.IsEmpty)
					set |= AppearancePropFlags.BackColorDisabled2;
				if (!this.foreColor.IsEmpty)
					set |= AppearancePropFlags.ForeColor;
				if (!this.foreColorDisabled.IsEmpty)
					set |= AppearancePropFlags.ForeColorDisabled;
				if (!this.borderColor.IsEmpty)
					set |= AppearancePropFlags.BorderColor;
				if (!this.borderColor2.IsEmpty)
					set |= AppearancePropFlags.BorderColor2;
				if (!this.borderColor3DBase.IsEmpty)
					set |= AppearancePropFlags.BorderColor3DBase;
				if (this.backGradientStyle != GradientStyle.Default)
					set |= AppearancePropFlags.BackGradientStyle;
				if (this.backGradientAlignment != GradientAlignment.Default)
					set |= AppearancePropFlags.BackGradientAlignment;
				if (this.backHatchStyle != BackHatchStyle.Default)
					set |= AppearancePropFlags.BackHatchStyle;
				if (this.backColorAlpha != Alpha.Default)
					set |= AppearancePropFlags.BackColorAlpha;
				if (this.borderAlpha != Alpha.Default)
					set |= AppearancePropFlags.BorderAlpha;
				if (this.themedElementAlpha != Alpha.Default)
					set |= AppearancePropFlags.ThemedElementAlpha;
				if (this.image != null)
					set |= AppearancePropFlags.Image;
				if (this.imageHAlign != HAlign.Default)
					set |= AppearancePropFlags.ImageHAlign;
				if (this.imageVAlign != VAlign.Default)
					set |= AppearancePropFlags.ImageVAlign;
				if (this.imageBackground != null)
					set |= AppearancePropFlags.ImageBackground;
				if (this.imageBackgroundStyle != ImageBackgroundStyle.Default)
					set |= AppearancePropFlags.ImageBackgroundStyle;
				if (this.imageBackgroundOrigin != ImageBackgroundOrigin.Default)
					set |= AppearancePropFlags.ImageBackgroundOrigin;
				if (this.imageBackgroundStretchMargins != null)
					set |= AppearancePropFlags.ImageBackgroundStretchMargins;
				if (this.textHAlign != HAlign.Default)
					set |= AppearancePropFlags.TextHAlign;
				if (this.textVAlign != VAlign.Default)
					set |= AppearancePropFlags.TextVAlign;
				if (this.cursor != null)
					set |= AppearancePropFlags.Cursor;
				return set;
			}
		}

		public override void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Unlike the library, which merges every property an appearance has set, this stub
			// never copies BackGradientAlignment, ThemedElementAlpha, ImageAlpha or the four
			// ImageBackground properties into the data. Apart from ImageAlpha, these properties
			// still count in SetProps when set. So they are cleared from requestedProps below
			// without their value being copied, and any appearance merged later cannot supply them
			// either.
			AppearancePropFlags merge = requestedProps & this.SetProps;
			if ((merge & AppearancePropFlags.BackColor) != 0)
				appearance.BackColor = this.backColor;
			if ((merge & AppearancePropFlags.BackColor2) != 0)
				appearance.BackColor2 = this.backColor2;
			if ((merge & AppearancePropFlags.BackColorDisabled) != 0)
				appearance.BackColorDisabled = this.backColorDisabled;
			if ((merge & AppearancePropFlags.BackColorDisabled2) != 0)
				appearance.BackColorDisabled2 = this.backColorDisabled2;
			if ((merge & AppearancePropFlags.ForeColor) != 0)
				appearance.ForeColor = this.foreColor;
			if ((merge & AppearancePropFlags.ForeColorDisabled) != 0)
				appearance.ForeColorDisabled = this.foreColorDisabled;
			if ((merge & AppearancePropFlags.BorderColor) != 0)
				appearance.BorderColor = this.borderColor;
			if ((merge & AppearancePropFlags.BorderColor2) != 0)
				appearance.BorderColor2 = this.borderColor2;
			if ((merge & AppearancePropFlags.BorderColor3DBase) != 0)
				appearance.BorderColor3DBase = this.borderColor3DBase;
			if ((merge & AppearancePropFlags.BackGradientStyle) != 0)
				appearance.BackGradientStyle = this.backGradientStyle;
			if ((merge & AppearancePropFlags.BackHatchStyle) != 0)
				appearance.BackHatchStyle = this.backHatchStyle;
			if ((merge & AppearancePropFlags.BackColorAlpha) != 0)
				appearance.BackColorAlpha = this.backColorAlpha;
			if ((merge & AppearancePropFlags.BorderAlpha) != 0)
				appearance.BorderAlpha = this.borderAlpha;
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
			if ((merge & AppearancePropFlags.Cursor) != 0)
				appearance.Cursor = this.cursor;
			requestedProps &= ~merge;
		}

		public override object Clone()
		{
			Appearance clone = new Appearance(this.Key);
			clone.backColor = this.backColor;
			clone.backColor2 = this.backColor2;
			clone.backColorDisabled = this.backColorDisabled;
			clone.backColorDisabled2 = this.backColorDisabled2;
			clone.foreColor = this.foreColor;
			clone.foreColorDisabled = this.foreColorDisabled;
			clone.borderColor = this.borderColor;
			clone.borderColor2 = this.borderColor2;
			clone.borderColor3DBase = this.borderColor3DBase;
			clone.backGradientStyle = this.backGradientStyle;
			clone.backGradientAlignment = this.backGradientAlignment;
			clone.backHatchStyle = this.backHatchStyle;
			clone.backColorAlpha = this.backColorAlpha;
			clone.borderAlpha = this.borderAlpha;
			clone.themedElementAlpha = this.themedElementAlpha;
			clone.imageAlpha = this.imageAlpha;
			clone.image = this.image;
			clone.imageHAlign = this.imageHAlign;
			clone.imageVAlign = this.imageVAlign;
			clone.imageBackground = this.imageBackground;
			clone.imageBackgroundStyle = this.imageBackgroundStyle;
			clone.imageBackgroundOrigin = this.imageBackgroundOrigin;
			clone.imageBackgroundStretchMargins = this.imageBackgroundStretchMargins;
			clone.textHAlign = this.textHAlign;
			clone.textVAlign = this.textVAlign;
			clone.cursor = this.cursor;
			clone.Tag = this.Tag;
			return clone;
		}

		public override bool ShouldSerialize()
		{
			return this.SetProps != AppearancePropFlags.Empty || this.imageAlpha != Alpha.Default || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.backColor = Color.Empty;
			this.backColor2 = Color.Empty;
			this.backColorDisabled = Color.Empty;
			this.backColorDisabled2 = Color.Empty;
			this.foreColor = Color.Empty;
			this.foreColorDisabled = Color.Empty;
			this.borderColor = Color.Empty;
			this.borderColor2 = Color.Empty;
			this.borderColor3DBase = Color.Empty;
			this.backGradientStyle = GradientStyle.Default;
			this.backGradientAlignment = GradientAlignment.Default;
			this.backHatchStyle = BackHatchStyle.Default;
			this.backColorAlpha = Alpha.Default;
			this.borderAlpha = Alpha.Default;
			this.themedElementAlpha = Alpha.Default;
			this.imageAlpha = Alpha.Default;
			this.image = null;
			this.imageHAlign = HAlign.Default;
			this.imageVAlign = VAlign.Default;
			this.imageBackground = null;
			this.imageBackgroundStyle = ImageBackgroundStyle.Default;
			this.imageBackgroundOrigin = ImageBackgroundOrigin.Default;
			this.imageBackgroundStretchMargins = null;
			this.textHAlign = HAlign.Default;
			this.textVAlign = VAlign.Default;
			this.cursor = null;
			base.Reset();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.Key.Length > 0)
				Utils.SerializeProperty(info, "Key", this.Key);
			if (!this.backColor.IsEmpty)
				Utils.SerializeProperty(info, "BackColor", this.backColor);
			if (!this.backColor2.IsEmpty)
				Utils.SerializeProperty(info, "BackColor2", this.backColor2);
			if (!this.backColorDisabled.IsEmpty)
				Utils.SerializeProperty(info, "BackColorDisabled", this.backColorDisabled);
			if (!this.backColorDisabled2.IsEmpty)
				Utils.SerializeProperty(info, "BackColorDisabled2", this.backColorDisabled2);
			if (!this.foreColor.IsEmpty)
				Utils.SerializeProperty(info, "ForeColor", this.foreColor);
			if (!this.foreColorDisabled.IsEmpty)
				Utils.SerializeProperty(info, "ForeColorDisabled", this.foreColorDisabled);
			if (!this.borderColor.IsEmpty)
				Utils.SerializeProperty(info, "BorderColor", this.borderColor);
			if (!this.borderColor2.IsEmpty)
				Utils.SerializeProperty(info, "BorderColor2", this.borderColor2);
			if (!this.borderColor3DBase.IsEmpty)
				Utils.SerializeProperty(info, "BorderColor3DBase", this.borderColor3DBase);
			if (this.backGradientStyle != GradientStyle.Default)
				Utils.SerializeProperty(info, "BackGradientStyle", this.backGradientStyle);
			if (this.backGradientAlignment != GradientAlignment.Default)
				Utils.SerializeProperty(info, "BackGradientAlignment", this.backGradientAlignment);
			if (this.backHatchStyle != BackHatchStyle.Default)
				Utils.SerializeProperty(info, "BackHatchStyle", this.backHatchStyle);
			if (this.backColorAlpha != Alpha.Default)
				Utils.SerializeProperty(info, "BackColorAlpha", this.backColorAlpha);
			if (this.borderAlpha != Alpha.Default)
				Utils.SerializeProperty(info, "BorderAlpha", this.borderAlpha);
			if (this.themedElementAlpha != Alpha.Default)
				Utils.SerializeProperty(info, "ThemedElementAlpha", this.themedElementAlpha);
			if (this.imageAlpha != Alpha.Default)
				Utils.SerializeProperty(info, "ImageAlpha", this.imageAlpha);
			if (this.image != null)
				Utils.SerializeObjectProperty(info, "Image", this.image);
			if (this.imageHAlign != HAlign.Default)
				Utils.SerializeProperty(info, "ImageHAlign", this.imageHAlign);
			if (this.imageVAlign != VAlign.Default)
				Utils.SerializeProperty(info, "ImageVAlign", this.imageVAlign);
			if (this.imageBackground != null)
				Utils.SerializeProperty(info, "ImageBackground", this.imageBackground);
			if (this.imageBackgroundStyle != ImageBackgroundStyle.Default)
				Utils.SerializeProperty(info, "ImageBackgroundStyle", this.imageBackgroundStyle);
			if (this.imageBackgroundOrigin != ImageBackgroundOrigin.Default)
				Utils.SerializeProperty(info, "ImageBackgroundOrigin", this.imageBackgroundOrigin);
			if (this.imageBackgroundStretchMargins != null)
				Utils.SerializeProperty(info, "ImageBackgroundStretchMargins", this.imageBackgroundStretchMargins);
			if (this.textHAlign != HAlign.Default)
				Utils.SerializeProperty(info, "TextHAlign", this.textHAlign);
			if (this.textVAlign != VAlign.Default)
				Utils.SerializeProperty(info, "TextVAlign", this.textVAlign);
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
	}
}
