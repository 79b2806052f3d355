// Stand-in for the absent part of the controls library: the font settings of an appearance.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The font settings of an appearance. Each setter marks its setting as set, so that a font is
	/// made from a base font with only the set values changed (<see cref="CreateFont"/>).
	/// </summary>
	public class FontData
	{
		private AppearancePropFlags setProps;
		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private DefaultableBoolean underline;
		private DefaultableBoolean strikeout;
		private string name;
		private float sizeInPoints;

		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.bold = value; this.setProps |= AppearancePropFlags.FontBold; }
		}

		public DefaultableBoolean Italic
		{
			get { return this.italic; }
			set { this.italic = value; this.setProps |= AppearancePropFlags.FontItalic; }
		}

		public DefaultableBoolean Underline
		{
			get { return this.underline; }
			set { this.underline = value; this.setProps |= AppearancePropFlags.FontUnderline; }
		}

		public DefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set { this.strikeout = value; this.setProps |= AppearancePropFlags.FontStrikeout; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; this.setProps |= AppearancePropFlags.FontName; }
		}

		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = value; this.setProps |= AppearancePropFlags.FontSize; }
		}

		/// <summary>The font settings that have been set.</summary>
		internal AppearancePropFlags SetProps
		{
			get { return this.setProps; }
		}

		/// <summary>
		/// A new font like <paramref name="baseFont"/> with the set values applied; null when nothing
		/// is set or the base font is null (the caller disposes the font it gets).
		/// </summary>
		internal Font CreateFont(Font baseFont)
		{
			if (baseFont == null || this.setProps == 0)
				return null;
			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.bold, AppearancePropFlags.FontBold);
			style = Apply(style, FontStyle.Italic, this.italic, AppearancePropFlags.FontItalic);
			style = Apply(style, FontStyle.Underline, this.underline, AppearancePropFlags.FontUnderline);
			style = Apply(style, FontStyle.Strikeout, this.strikeout, AppearancePropFlags.FontStrikeout);
			string family = (this.setProps & AppearancePropFlags.FontName) != 0 && !string.IsNullOrEmpty(this.name) ? this.name : baseFont.Name;
			float size = (this.setProps & AppearancePropFlags.FontSize) != 0 && this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;
			return new Font(family, size, style, GraphicsUnit.Point);
		}

		private FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value, AppearancePropFlags prop)
		{
			if ((this.setProps & prop) == 0 || value == DefaultableBoolean.Default)
				return style;
			return value == DefaultableBoolean.True ? style | flag : style & ~flag;
		}
	}
}
