// Stand-in for the absent part of the controls library: an element that shows an image and a text.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An element that shows an image and the text of its provider (drawing is plain).</summary>
	public class ImageAndTextUIElement : UIElement
	{
		private IUIElementImageAndTextProvider provider;
		private ImageUIElement imageElement;
		private TextUIElement textElement;

		public ImageAndTextUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(parent)
		{
			this.provider = provider;
		}

		/// <summary>Sets the provider again when the element is reused.</summary>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			this.provider = provider;
		}

		/// <summary>The provider's text ("" when none).</summary>
		public string Text
		{
			get { return this.provider == null || this.provider.Text == null ? string.Empty : this.provider.Text; }
		}

		/// <summary>The size of the text in the appearance's font (the control's font with the set font values).</summary>
		public static Size CalculateTextSize(string text, HotkeyPrefix hotkeyPrefix, bool vertical, Control control, ref AppearanceData appearance)
		{
			Font baseFont = control == null ? Control.DefaultFont : control.Font;
			Font font = appearance.CreateFont(baseFont);
			TextFormatFlags flags = hotkeyPrefix == HotkeyPrefix.Show ? TextFormatFlags.Default : TextFormatFlags.NoPrefix;
			Size size = TextRenderer.MeasureText(text ?? string.Empty, font ?? baseFont, Size.Empty, flags);
			if (font != null)
				font.Dispose();
			return vertical ? new Size(size.Height, size.Width) : size;
		}

		/// <summary>
		/// The size an image and a text take with their paddings and borders: stacked when the
		/// alignment is top or bottom centre (or <paramref name="vertical"/>), else side by side.
		/// </summary>
		public static Size CalculateImageAndTextSize(Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size extraSize, bool vertical, UIElementBorderStyle borderStyle, System.Windows.Forms.Border3DSide borderSides, ContentAlignment alignment)
		{
			Size image = imageSize.IsEmpty ? Size.Empty : imageSize + imagePadding;
			Size text = textSize.IsEmpty ? Size.Empty : textSize + textPadding;
			bool stacked = vertical || alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.BottomCenter;
			Size size = stacked
				? new Size(Math.Max(image.Width, text.Width), image.Height + text.Height)
				: new Size(image.Width + text.Width, Math.Max(image.Height, text.Height));
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle, borderSides);
			return new Size(size.Width + extraSize.Width + borders.Left + borders.Right, size.Height + extraSize.Height + borders.Top + borders.Bottom);
		}

		/// <summary>The element that shows the image (made on first use).</summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, null);
				return this.imageElement;
			}
		}

		/// <summary>The element that shows the text (made on first use).</summary>
		public TextUIElementBase TextElement
		{
			get
			{
				if (this.textElement == null)
					this.textElement = new TextUIElement(this, this.Text);
				return this.textElement;
			}
		}
	}
}
