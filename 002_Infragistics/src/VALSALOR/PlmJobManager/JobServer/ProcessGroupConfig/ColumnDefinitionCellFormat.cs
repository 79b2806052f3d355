/*
 * Describes one conditional cell format: a content pattern plus foreground and background colors.
 * The pattern may be a substring, a wildcard or a regex. It is turned into a single regex and
 * cached until the pattern type or pattern text changes. The colors themselves are not
 * XML-serialized; they are stored through the hidden HTML string properties.
 * EscapeRegExControlChars is also used by ColumnDefinition.
 */
using System;
using System.Linq;
using NLog;
using DalbeDex.PLM.NX_HighLevelOperations;
using VALSALOR.Tools.OrderedPropertyGrid;
using System.ComponentModel;
using VALSALOR.Tools;
using System.Drawing.Design;
using System.Drawing;
using System.Text;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	[TypeConverterAttribute(typeof(PropertySorter))]
	public class ColumnDefinitionCellFormat
	{

		private CellFormatPatternType MatchingPatternType_lp;

		private bool _MatchCaseSensitive;

		private string ContentMatchingPattern_lp;

		private string resultingRegExPatternCache = null;

		private Color _ForegroundColor;

		private Color _BackgroundColor;

		/// <summary>
		/// By default, cells whose text contains "OK" are shown black on light green.
		/// </summary>
		public ColumnDefinitionCellFormat()
		{
			this.resultingRegExPatternCache = null;
			this.MatchingPatternType = CellFormatPatternType.Substring;
			this.MatchCaseSensitive = false;
			this.ContentMatchingPattern = "OK";
			this.ForegroundColor = System.Drawing.Color.Black;
			this.BackgroundColor = System.Drawing.Color.LightGreen;
		}

		public enum CellFormatPatternType
		{

			Substring,

			Wildcard,

			RegularExpression
		}

		[PropertyOrder(5),
		DescriptionAttribute("Select the ContentMatchingPattern Type to be used."),
		CategoryAttribute("Content Matching")]
		public CellFormatPatternType MatchingPatternType
		{
			get
			{
				return MatchingPatternType_lp;
			}
			set
			{
				this.resultingRegExPatternCache = null;
				MatchingPatternType_lp = value;
			}
		}

		[DescriptionAttribute("If true, the matching will be done respecting the case sesitivity."),
		PropertyOrder(6),
		CategoryAttribute("Content Matching")]
		public bool MatchCaseSensitive
		{
			get
			{
				return _MatchCaseSensitive;
			}
			set
			{
				_MatchCaseSensitive = value;
			}
		}

		[PropertyOrder(10),
		CategoryAttribute("Content Matching"),
		DescriptionAttribute("Substring, Wildcard or Regular expression which will be matched to the cells text. The format will be applied if the pattern matches.")]
		public string ContentMatchingPattern
		{
			get
			{
				return ContentMatchingPattern_lp;
			}
			set
			{
				this.resultingRegExPatternCache = null;
				ContentMatchingPattern_lp = value;
			}
		}

		[PropertyOrder(15),
		System.Xml.Serialization.XmlIgnore,
		DescriptionAttribute("The regular expression which will be finally used for the pattern matching."),
		CategoryAttribute("Content Matching")]
		public string ResultingRegExPattern
		{
			get
			{
				if (this.resultingRegExPatternCache == null) {
					this.resultingRegExPatternCache = this.BuildRegExPattern();
				}
				return this.resultingRegExPatternCache;
			}
		}

		/// <summary>
		/// Examples: the substring "OK" becomes ".*OK.*", and the wildcard "A*.txt" becomes
		/// "A.*\.txt". No anchors are added in either mode. An unknown type yields an empty
		/// pattern.
		/// </summary>
		private string BuildRegExPattern()
		{
			var buf = new System.Text.StringBuilder();
			switch (MatchingPatternType) {
				case CellFormatPatternType.Substring:
					buf.Append(".*").Append(ColumnDefinitionCellFormat.EscapeRegExControlChars(ContentMatchingPattern, true)).Append(".*");
					break;
				case CellFormatPatternType.Wildcard:
					// The text is escaped without the wildcards first. "*" and "?" are then turned
					// into ".*" and ".", so only those two keep a special meaning.
					buf.Append(ColumnDefinitionCellFormat.EscapeRegExControlChars(ContentMatchingPattern, false)).Replace("*", ".*").Replace("?", ".");
					break;
				case CellFormatPatternType.RegularExpression:
					buf.Append(ContentMatchingPattern);
					break;
				default:
					break;
			}
			return buf.ToString();
		}

		/// <summary>
		/// The input must not be null, since input.Length is read first. Backslash is escaped
		/// before everything else; otherwise the backslashes added for other characters would be
		/// doubled again. For example, "a.b(1)" becomes "a\.b\(1\)". The capacity of twice the
		/// length covers the case where every character is escaped.
		/// </summary>
		internal static string EscapeRegExControlChars(string input, bool includingWildcards = false)
		{
			var buf = new System.Text.StringBuilder(input.Length * 2);
			buf.Append(input);
			buf = buf.Replace("\\", "\\\\").Replace("^", "\\^").Replace("$", "\\$").Replace("(", "\\(").Replace(")", "\\)").Replace("[", "\\[").Replace("]", "\\]").Replace("{", "\\{").Replace("}", "\\}").Replace("|", "\\|").Replace(".", "\\.").Replace(",", "\\,").Replace("+", "\\+").Replace("-", "\\-");
			// "*" and "?" are escaped only on request, so Wildcard mode can still convert them
			// afterwards.
			if (includingWildcards) {
				buf = buf.Replace("*", "\\*").Replace("?", "\\?");
			}
			return buf.ToString();
		}

		[System.Xml.Serialization.XmlIgnore]
		[PropertyOrder(20),
		DescriptionAttribute("The foreground color of this format definition."),
		CategoryAttribute("Cell Format")]
		public Color ForegroundColor
		{
			get
			{
				return _ForegroundColor;
			}
			set
			{
				_ForegroundColor = value;
			}
		}

		[PropertyOrder(30),
		DescriptionAttribute("The background color of this format definition."),
		System.Xml.Serialization.XmlIgnore,
		CategoryAttribute("Cell Format")]
		public Color BackgroundColor
		{
			get
			{
				return _BackgroundColor;
			}
			set
			{
				_BackgroundColor = value;
			}
		}

		/// <summary>
		/// This string is what gets serialized in place of ForegroundColor. ToHtml writes a known
		/// color by name, otherwise as #RRGGBB without alpha, and FromHtml reads either form back.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ForegroundColorHtml
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(ForegroundColor);
			}
			set
			{
				ForegroundColor = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}

		/// <summary>
		/// Serialized in place of BackgroundColor, the same way as ForegroundColorHtml.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Advanced)]
		public string BackgroundColorHtml
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(BackgroundColor);
			}
			set
			{
				BackgroundColor = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}

		/// <summary>
		/// For the defaults this gives "[OK] = Black on LightGreen". Unnamed colors show their hex
		/// ARGB name.
		/// </summary>
		public override string ToString()
		{
			return String.Format("[{0}] = {1} on {2}", this.ContentMatchingPattern, this.ForegroundColor.Name, this.BackgroundColor.Name);
		}
	}
}
