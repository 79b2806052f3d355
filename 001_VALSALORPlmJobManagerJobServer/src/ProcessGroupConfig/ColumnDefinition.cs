/*
 * Describes one derived column: it reads a source column by key, turns that cell's text into a
 * regex and a replacement template, and carries cell formats that colour the result. In category
 * mode the user gives only a category name such as "Rf" and the class builds the regex and the
 * "${result}" template itself; in regex mode both are taken as entered. The built pattern and
 * template are cached lazily, and every setter that feeds them clears the matching cache, so
 * ResultingRegExPattern and ResultingReplacement follow the current settings. Switching from
 * category mode to regex mode rewrites the user's inputs into the equivalent regex.
 */
using VALSALOR.Tools.OrderedPropertyGrid;
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    [TypeConverter(typeof(PropertySorter))]
    public class ColumnDefinition
    {
        public enum ColumnTypes
        {
            StringType,
            IntegerType,
            DecimalType,
        }

        private string _SourceColumnKey;
        private string _ColumnHeader;
        /// <summary>
        /// ResultCategoryMatch treats SearchPattern as a category name inside "[name:value]" text;
        /// RegularExpression uses SearchPattern and Replacement as given.
        /// </summary>
        public enum ColumnMatchingPatternType
        {
            ResultCategoryMatch,
            RegularExpression,
        }
        private ColumnMatchingPatternType MatchingPatternType_lp;
        private bool _MatchCaseSensitive;
        private string SearchPattern_lp;
        private string Replacement_lp;
        /// <summary>
        /// Lazily built values of ResultingRegExPattern and ResultingReplacement; null means they
        /// must be rebuilt, and the setters that feed them reset them to null.
        /// </summary>
        private string resultingRegExPatternCache;
        private string resultingReplacementCache;
        private ColumnDefinitionCellFormats _CellFormats;
        private ColumnTypes _ColumnType;

        public ColumnDefinition()
        {
            // Default values
            this.SearchPattern_lp = String.Empty;
            this.Replacement_lp = String.Empty;
            this.resultingRegExPatternCache = null;
            this.resultingReplacementCache = null;
            // The defaults describe a string column that extracts the "Rf" category from
            // ProcessResultMsg, so text containing "[Rf:OK]" yields "OK".
            this.SourceColumnKey = "ProcessResultMsg";
            this.ColumnHeader = "Rf.Res.";
            this.MatchingPatternType = ColumnMatchingPatternType.ResultCategoryMatch;
            this.MatchCaseSensitive = false;
            this.SearchPattern = "Rf";
            this.Replacement = "";
            this.CellFormats = new ColumnDefinitionCellFormats();
            this.ColumnType = ColumnTypes.StringType;
        }


        [Category("Column Properties")]
        [PropertyOrder(10), Description("The Key of the source column")]
        public string SourceColumnKey
        {
            get { return _SourceColumnKey; }
            set { _SourceColumnKey = value; }
        }

        [PropertyOrder(12), Category("Column Properties"), Description("The header caption of the new column")]
        public string ColumnHeader
        {
            get { return _ColumnHeader; }
            set { _ColumnHeader = value; }
        }

        [Category("Column Properties"), PropertyOrder(13), Description("The type of the column")]
        public ColumnTypes ColumnType
        {
            get { return _ColumnType; }
            set { _ColumnType = value; }
        }

        [Description("Select the ContentMatchingPattern Type to be used.")]
        [PropertyOrder(15), Category("Content Settings")]
        public ColumnMatchingPatternType MatchingPatternType
        {
            get
            {
                return MatchingPatternType_lp;
            }

            set
            {
                // Both getters are read while the field still says ResultCategoryMatch, so they
                // return the category form: with SearchPattern "Rf", SearchPattern becomes
                // ".*\[Rf:(?<result>.*?)\].*" and Replacement becomes "${result}". An empty
                // SearchPattern is left as it is.
                if (this.MatchingPatternType_lp == ColumnMatchingPatternType.ResultCategoryMatch && value == ColumnMatchingPatternType.RegularExpression)
                {
                    // Build regular expression string with same meaning as category match does.
                    if (!string.IsNullOrEmpty(this.SearchPattern))
                    {
                        this.SearchPattern = this.ResultingRegExPattern;
                        this.Replacement = this.ResultingReplacement;
                    }
                }
                // resultingReplacementCache is cleared here too; ResultingReplacement also depends
                // on the match type.
                resultingRegExPatternCache = null;
                resultingReplacementCache = null;
                // Stored only after the conversion above; storing it first would make the getters
                // return the regex-mode values, which are just the unchanged SearchPattern and
                // Replacement.
                MatchingPatternType_lp = value;
            }
        }
        [Description("If true, the matching will be done respecting the case sesitivity.")]
        [PropertyOrder(16), Category("Content Settings")]
        public bool MatchCaseSensitive
        {
            // Not folded into ResultingRegExPattern, so changing it clears no cache.
            get { return _MatchCaseSensitive; }
            set { _MatchCaseSensitive = value; }
        }
        [PropertyOrder(30), Category("Content Settings"), Description("Regular expression which will be applied to the content of the source column cell")]
        public string SearchPattern
        {
            get
            {
                return SearchPattern_lp;
            }

            set
            {
                // Clears only the regex cache, since the replacement does not depend on
                // SearchPattern.
                resultingRegExPatternCache = null;
                SearchPattern_lp = value;
            }
        }

        [PropertyOrder(40), Category("Content Settings")]
        [Description("Template for the new cells content containing replacement patterns from the RegEx")]
        public string Replacement
        {
            get
            {
                return Replacement_lp;
            }

            set
            {
                resultingReplacementCache = null;
                Replacement_lp = value;
            }
        }

        [PropertyOrder(44)]
        [Category("Content Settings"), Description("Regular expression which will be applied to the content of the source column cell.")]
        [XmlIgnore]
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
        /// Category mode escapes the name, wildcards included, so "A.B" becomes "A\.B" and matches
        /// literally. The lazy group stops at the first "]" after "[name:". The surrounding ".*"
        /// make a match span the whole single-line text, so replacing it with ${result} leaves only
        /// the captured value. An undefined type yields an empty pattern.
        /// </summary>
        private string BuildRegExPattern()
        {
            switch (MatchingPatternType)
            {
                case ColumnMatchingPatternType.ResultCategoryMatch:
                    // Build a pattern to search for the given category
                    return ".*\\[" + ColumnDefinitionCellFormat.EscapeRegExControlChars(this.SearchPattern, true) + ":(?<result>.*?)\\].*";

                case ColumnMatchingPatternType.RegularExpression:
                    return this.SearchPattern;
                default:
                    return string.Empty;
            }

        }

        [PropertyOrder(46)]
        [Category("Content Settings"), Description("Template for the new cells content containing replacement patterns from the RegEx.")]
        [XmlIgnore]
        public string ResultingReplacement
        {
            get
            {
                if (resultingReplacementCache == null)
                {
                    resultingReplacementCache = BuildReplacement();
                }
                return resultingReplacementCache;
            }
        }

        /// <summary>
        /// Pairs with BuildRegExPattern: category mode always yields the named group, and regex
        /// mode returns Replacement unchanged.
        /// </summary>
        private string BuildReplacement()
        {
            switch (MatchingPatternType)
            {
                case ColumnMatchingPatternType.ResultCategoryMatch:
                    // result is the defined name in the .*Pattern above
                    return "${result}";

                case ColumnMatchingPatternType.RegularExpression:
                    return this.Replacement;
                default:
                    return string.Empty;
            }
        }

        [PropertyOrder(50), Category("Formatting"), Description("Format definitions for the cells based on the content")]
        public ColumnDefinitionCellFormats CellFormats
        {
            get { return _CellFormats; }
            set { _CellFormats = value; }
        }

        /// <summary>
        /// Used as the item text, for example "[ProcessResultMsg] -&gt; [Rf.Res.]" with the
        /// defaults.
        /// </summary>
        public override String ToString()
        {
            return String.Format("[{0}] -> [{1}]", this.SourceColumnKey, this.ColumnHeader);
        }

    }
}
