// Stand-in for the absent part of the controls library: a text with formatting markup, parsed for measuring and drawing.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A text with formatting markup, parsed for measuring and drawing. The stand-in keeps the
	/// plain text (tags left out, entities decoded) and measures it with the given font.
	/// </summary>
	public class ParsedFormattedTextValue
	{
		/// <summary>How the text given to <see cref="Parse"/> is read.</summary>
		public enum ValueType
		{
			/// <summary>Markup: tags are formatting, entities stand for characters.</summary>
			FormattedText,
			/// <summary>Plain text, taken as it is.</summary>
			Raw,
		}

		private readonly string text;

		private ParsedFormattedTextValue(string text)
		{
			this.text = text;
		}

		/// <summary>Parses the text; on a fault returns null and the exception.</summary>
		public static ParsedFormattedTextValue Parse(string value, ValueType valueType, out Exception exception)
		{
			exception = null;
			if (value == null)
				return new ParsedFormattedTextValue(string.Empty);
			if (valueType == ValueType.Raw)
				return new ParsedFormattedTextValue(value);
			try
			{
				string plain = Regex.Replace(value, "<br\\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
				plain = Regex.Replace(plain, "<[^>]*>", string.Empty);
				return new ParsedFormattedTextValue(WebUtility.HtmlDecode(plain));
			}
			catch (ArgumentException e)
			{
				exception = e;
				return null;
			}
		}

		/// <summary>The size of the text in the font, wrapped to <paramref name="width"/> when it is above 0.</summary>
		public Size CalcSize(Graphics graphics, Font font, ref AppearanceData appearance, int width, DefaultableBoolean wrapText, GdiDrawStringFlags flags)
		{
			TextFormatFlags format = TextFormatFlags.NoPrefix;
			if (width > 0 && wrapText != DefaultableBoolean.False)
				format |= TextFormatFlags.WordBreak;
			Size proposed = new Size(width > 0 ? width : int.MaxValue, int.MaxValue);
			return TextRenderer.MeasureText(graphics, this.text, font, proposed, format);
		}
	}
}
