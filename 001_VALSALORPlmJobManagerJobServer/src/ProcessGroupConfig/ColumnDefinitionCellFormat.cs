/*
 * Defines one conditional cell format: a text pattern, plus the foreground and background colours
 * to use when a cell matches it. The pattern is given as a substring, a wildcard mask or a raw
 * regular expression. BuildRegExPattern turns it into a regex, which stays cached until
 * MatchingPatternType or ContentMatchingPattern changes. The Color properties are kept out of XML
 * and are stored through their HTML string forms instead. EscapeRegExControlChars is shared with
 * ColumnDefinition for its category patterns.
 */
using VALSALOR.Tools.OrderedPropertyGrid;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.Drawing;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig

{
    [TypeConverter(typeof(PropertySorter))]
    public class ColumnDefinitionCellFormat
    {
        public enum CellFormatPatternType
        {
            Substring,
            Wildcard,
            RegularExpression,
        }
        #region "Fields"

        private CellFormatPatternType MatchingPatternType_lp;
        private bool _MatchCaseSensitive;
        private string ContentMatchingPattern_lp;
        private string resultingRegExPatternCache;
        private Color _ForegroundColor;
        private Color _BackgroundColor;

        #endregion "Fields"

        /// <summary>
        /// The defaults colour any cell whose text contains "OK" black on light green.
        /// </summary>
        public ColumnDefinitionCellFormat()
        {
            resultingRegExPatternCache = null;
            this.MatchingPatternType = CellFormatPatternType.Substring;
            this.MatchCaseSensitive = false;
            this.ContentMatchingPattern = "OK";
            this.ForegroundColor = Color.Black;
            this.BackgroundColor = Color.LightGreen;
        }

        [PropertyOrder(5), Description("Select the ContentMatchingPattern Type to be used."), Category("Content Matching")]
        public CellFormatPatternType MatchingPatternType
        {
            get
            {
                return MatchingPatternType_lp;
            }

            set
            {
                resultingRegExPatternCache = null;
                MatchingPatternType_lp = value;
            }
        }

        /// <summary>
        /// Not folded into ResultingRegExPattern, so changing it clears no cache.
        /// </summary>
        [PropertyOrder(6), Description("If true, the matching will be done respecting the case sesitivity."), Category("Content Matching")]
        public bool MatchCaseSensitive
        {
            get { return _MatchCaseSensitive; }
            set { _MatchCaseSensitive = value; }
        }

        [PropertyOrder(10), Category("Content Matching"), Description("Substring, Wildcard or Regular expression which will be matched to the cells text. The format will be applied if the pattern matches.")]
        public string ContentMatchingPattern
        {
            get
            {
                return ContentMatchingPattern_lp;
            }

            set
            {
                resultingRegExPatternCache = null;
                ContentMatchingPattern_lp = value;
            }
        }

        [PropertyOrder(15), Category("Content Matching"), Description("The regular expression which will be finally used for the pattern matching."), XmlIgnore]
        public string ResultingRegExPattern
        {
            get
            {
                // Check cached value
                if (resultingRegExPatternCache == null)
                {
                    // Calculate an cache property value
                    resultingRegExPatternCache = BuildRegExPattern();
                }
                // Return cached value
                return resultingRegExPatternCache;
            }
        }

        /// <summary>
        /// Substring escapes everything, so "1.0*" becomes ".*1\.0\*.*". Wildcard escapes all but *
        /// and ? and then maps them, so "A*.txt" becomes "A.*\.txt" and "v?" becomes "v.".
        /// RegularExpression is copied as is. An undefined type yields an empty pattern.
        /// </summary>
        private string BuildRegExPattern()
        {
            StringBuilder sb = new StringBuilder();
            switch (MatchingPatternType)
            {
                case CellFormatPatternType.Substring:
                    sb.Append(".*").Append(EscapeRegExControlChars(ContentMatchingPattern, true)).Append(".*");
                    break;
                case CellFormatPatternType.Wildcard:
                    sb.Append(EscapeRegExControlChars(ContentMatchingPattern, false)).Replace("*", ".*").Replace("?", ".");
                    break;
                case CellFormatPatternType.RegularExpression:
                    sb.Append(ContentMatchingPattern);
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The backslash is doubled first so that the backslashes added by the later replacements
        /// are not doubled again; "a\b.c" becomes "a\\b\.c". Comma and hyphen are escaped too. The
        /// * and ? are escaped only when includingWildcards is true, which lets Wildcard mode
        /// translate them afterwards. A null input throws at input.Length.
        /// </summary>
        internal static string EscapeRegExControlChars(string input, bool includingWildcards = false)
        {
            StringBuilder sb = new StringBuilder(input.Length * 2);
            sb.Append(input);
            sb = sb.Replace("\\", "\\\\")
                .Replace("^", "\\^").Replace("$", @"\$")
                .Replace("(", @"\(").Replace(")", @"\)")
                .Replace("[", @"\[").Replace("]", @"\]")
                .Replace("{", @"\{").Replace("}", @"\}")
                .Replace("|", @"\|")
                .Replace(".", @"\.").Replace(",", @"\,")
                .Replace("+", @"\+").Replace("-", @"\-");
            if (includingWildcards)
            {
                sb = sb.Replace("*", @"\*").Replace("?", @"\?");
            }
            return sb.ToString();
        }

        /// <summary>
        /// XmlIgnore keeps the Color out of XML; ForegroundColorHtml carries it instead.
        /// </summary>
        [PropertyOrder(20), Category("Cell Format"), Description("The foreground color of this format definition."), XmlIgnore]
        public Color ForegroundColor
        {
            get { return _ForegroundColor; }
            set { _ForegroundColor = value; }
        }

        [PropertyOrder(30), Category("Cell Format"), Description("The background color of this format definition."), XmlIgnore]
        public Color BackgroundColor
        {
            get { return _BackgroundColor; }
            set { _BackgroundColor = value; }
        }

        /// <summary>
        /// Hidden from the property grid; it reads and writes the colour through ColorTranslator as
        /// an HTML colour string, such as a colour name or a "#RRGGBB" value.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public string ForegroundColorHtml
        {
            get { return ColorTranslator.ToHtml(ForegroundColor); }
            set { ForegroundColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Same scheme as ForegroundColorHtml, for the background colour.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public string BackgroundColorHtml
        {
            get { return ColorTranslator.ToHtml(BackgroundColor); }
            set { BackgroundColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Uses Color.Name, so the defaults show as "[OK] = Black on LightGreen".
        /// </summary>
        public override string ToString()
        {
            return String.Format("[{0}] = {1} on {2}", this.ContentMatchingPattern, this.ForegroundColor.Name, this.BackgroundColor.Name);
        }
    }
}
