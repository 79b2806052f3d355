// Stand-in for the absent part of the controls library: the resolved appearance values of an element.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearance values resolved for an element. Each setter marks its property as set
	/// (see <see cref="HasPropertyBeenSet"/>).
	/// </summary>
	public struct AppearanceData
	{
		private AppearancePropFlags setProps;
		private Color backColorValue;
		private Color backColor2Value;
		private Color backColorDisabledValue;
		private Color backColorDisabled2Value;
		private Color borderColorValue;
		private Color borderColor2Value;
		private Color borderColor3DBaseValue;
		private Color foreColorValue;
		private Color foreColorDisabledValue;
		private object imageValue;
		private HAlign imageHAlignValue;
		private VAlign imageVAlignValue;
		private HAlign textHAlignValue;
		private VAlign textVAlignValue;
		private short alphaLevelValue;
		private Alpha backColorAlphaValue;
		private Alpha borderAlphaValue;
		private Alpha themedElementAlphaValue;
		private Cursor cursorValue;
		private GradientStyle backGradientStyleValue;
		private BackHatchStyle backHatchStyleValue;
		private Alpha imageAlpha;
		private Alpha foregroundAlpha;
		private FontData fontData;

		public Color BackColor
		{
			get { return this.backColorValue; }
			set
			{
				this.backColorValue = value;
				this.setProps |= AppearancePropFlags.BackColor;
			}
		}

		public Color BackColor2
		{
			get { return this.backColor2Value; }
			set
			{
				this.backColor2Value = value;
				this.setProps |= AppearancePropFlags.BackColor2;
			}
		}

		public Color BackColorDisabled
		{
			get { return this.backColorDisabledValue; }
			set
			{
				this.backColorDisabledValue = value;
				this.setProps |= AppearancePropFlags.BackColorDisabled;
			}
		}

		public Color BackColorDisabled2
		{
			get { return this.backColorDisabled2Value; }
			set
			{
				this.backColorDisabled2Value = value;
				this.setProps |= AppearancePropFlags.BackColorDisabled2;
			}
		}

		public Color BorderColor
		{
			get { return this.borderColorValue; }
			set
			{
				this.borderColorValue = value;
				this.setProps |= AppearancePropFlags.BorderColor;
			}
		}

		public Color BorderColor2
		{
			get { return this.borderColor2Value; }
			set
			{
				this.borderColor2Value = value;
				this.setProps |= AppearancePropFlags.BorderColor2;
			}
		}

		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBaseValue; }
			set
			{
				this.borderColor3DBaseValue = value;
				this.setProps |= AppearancePropFlags.BorderColor3DBase;
			}
		}

		public Color ForeColor
		{
			get { return this.foreColorValue; }
			set
			{
				this.foreColorValue = value;
				this.setProps |= AppearancePropFlags.ForeColor;
			}
		}

		public Color ForeColorDisabled
		{
			get { return this.foreColorDisabledValue; }
			set
			{
				this.foreColorDisabledValue = value;
				this.setProps |= AppearancePropFlags.ForeColorDisabled;
			}
		}

		public object Image
		{
			get { return this.imageValue; }
			set
			{
				this.imageValue = value;
				this.setProps |= AppearancePropFlags.Image;
			}
		}

		public HAlign ImageHAlign
		{
			get { return this.imageHAlignValue; }
			set
			{
				this.imageHAlignValue = value;
				this.setProps |= AppearancePropFlags.ImageHAlign;
			}
		}

		public VAlign ImageVAlign
		{
			get { return this.imageVAlignValue; }
			set
			{
				this.imageVAlignValue = value;
				this.setProps |= AppearancePropFlags.ImageVAlign;
			}
		}

		public TextTrimming TextTrimming
		{
			get { return this.textTrimmingValue; }
			set
			{
				this.textTrimmingValue = value;
				this.setProps |= AppearancePropFlags.TextTrimming;
			}
		}

		private TextTrimming textTrimmingValue;

		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.imageBackgroundStyleValue; }
			set
			{
				this.imageBackgroundStyleValue = value;
				this.setProps |= AppearancePropFlags.ImageBackgroundStyle;
			}
		}

		private ImageBackgroundStyle imageBackgroundStyleValue;

		public HAlign TextHAlign
		{
			get { return this.textHAlignValue; }
			set
			{
				this.textHAlignValue = value;
				this.setProps |= AppearancePropFlags.TextHAlign;
			}
		}

		public VAlign TextVAlign
		{
			get { return this.textVAlignValue; }
			set
			{
				this.textVAlignValue = value;
				this.setProps |= AppearancePropFlags.TextVAlign;
			}
		}

		public short AlphaLevel
		{
			get { return this.alphaLevelValue; }
			set
			{
				this.alphaLevelValue = value;
				this.setProps |= AppearancePropFlags.AlphaLevel;
			}
		}

		public Alpha BackColorAlpha
		{
			get { return this.backColorAlphaValue; }
			set
			{
				this.backColorAlphaValue = value;
				this.setProps |= AppearancePropFlags.BackColorAlpha;
			}
		}

		public Alpha BorderAlpha
		{
			get { return this.borderAlphaValue; }
			set
			{
				this.borderAlphaValue = value;
				this.setProps |= AppearancePropFlags.BorderAlpha;
			}
		}

		public Alpha ThemedElementAlpha
		{
			get { return this.themedElementAlphaValue; }
			set
			{
				this.themedElementAlphaValue = value;
				this.setProps |= AppearancePropFlags.ThemedElementAlpha;
			}
		}

		public Cursor Cursor
		{
			get { return this.cursorValue; }
			set
			{
				this.cursorValue = value;
				this.setProps |= AppearancePropFlags.Cursor;
			}
		}

		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyleValue; }
			set
			{
				this.backGradientStyleValue = value;
				this.setProps |= AppearancePropFlags.BackGradientStyle;
			}
		}

		public BackHatchStyle BackHatchStyle
		{
			get { return this.backHatchStyleValue; }
			set
			{
				this.backHatchStyleValue = value;
				this.setProps |= AppearancePropFlags.BackHatchStyle;
			}
		}

		/// <summary>The transparency of the image (no flag of its own).</summary>
		public Alpha ImageAlpha
		{
			get { return this.imageAlpha; }
			set { this.imageAlpha = value; }
		}

		/// <summary>The transparency of the text and image (no flag of its own).</summary>
		public Alpha ForegroundAlpha
		{
			get { return this.foregroundAlpha; }
			set { this.foregroundAlpha = value; }
		}

		/// <summary>The font settings (made on first use; its setters mark the font properties as set).</summary>
		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		/// <summary>Whether any font setting has been set.</summary>
		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.SetProps != 0; }
		}

		/// <summary>A new font like <paramref name="baseFont"/> with the set font settings applied (null when none is set).</summary>
		public Font CreateFont(Font baseFont)
		{
			return this.fontData == null ? null : this.fontData.CreateFont(baseFont);
		}

		private GradientAlignment backGradientAlignmentValue;
		private Image imageBackgroundValue;
		private ImageBackgroundOrigin imageBackgroundOriginValue;

		public GradientAlignment BackGradientAlignment
		{
			get { return this.backGradientAlignmentValue; }
			set
			{
				this.backGradientAlignmentValue = value;
				this.setProps |= AppearancePropFlags.BackGradientAlignment;
			}
		}

		public Image ImageBackground
		{
			get { return this.imageBackgroundValue; }
			set
			{
				this.imageBackgroundValue = value;
				this.setProps |= AppearancePropFlags.ImageBackground;
			}
		}

		public ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return this.imageBackgroundOriginValue; }
			set
			{
				this.imageBackgroundOriginValue = value;
				this.setProps |= AppearancePropFlags.ImageBackgroundOrigin;
			}
		}

		/// <summary>The background image for the enabled or disabled state (one image for both).</summary>
		public Image GetImageBackground(bool enabled)
		{
			return this.imageBackgroundValue;
		}

		/// <summary>The image: <see cref="Image"/> itself when it is an image, else the image of the list at that index or key (null when none).</summary>
		public Image GetImage(ImageList imageList)
		{
			Image image = this.imageValue as Image;
			if (image != null || imageList == null)
				return image;
			if (this.imageValue is int)
			{
				int index = (int)this.imageValue;
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			}
			string key = this.imageValue as string;
			return key != null && imageList.Images.ContainsKey(key) ? imageList.Images[key] : null;
		}

		/// <summary>The content alignment of the horizontal and vertical alignments (Default: left, top).</summary>
		public static ContentAlignment ContentAlignmentFromHVAlign(HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (row * 4 + column));
		}

		/// <summary>Whether every property in <paramref name="props"/> has been set.</summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			AppearancePropFlags set = this.setProps;
			if (this.fontData != null)
				set |= this.fontData.SetProps;
			return (set & props) == props;
		}

		/// <summary>The back colour for the enabled or disabled state (the disabled colour when set, else the back colour).</summary>
		public Color GetBackColor(bool enabled)
		{
			if (!enabled && this.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
				return this.backColorDisabledValue;
			return this.backColorValue;
		}
	}
}
