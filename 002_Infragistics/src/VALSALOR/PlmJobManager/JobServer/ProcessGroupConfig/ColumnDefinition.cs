/*
 * Configures a derived column from three parts: SourceColumnKey names the source column,
 * ColumnHeader the new caption, and a search pattern with a replacement extracts the cell text. In
 * ResultCategoryMatch mode the pattern is a key, and a regex is generated that pulls the value
 * from "[key:value]" text. In RegularExpression mode SearchPattern and Replacement are used as
 * entered. The effective pattern and replacement are built lazily and cached, and each setter
 * clears the caches its input affects. The computed properties are XmlIgnore, so only the raw
 * inputs are stored.
 */
using System;
using Siemens.Teamcenter.NxJobClient;
using NLog;
using VALSALOR.PlmJobManager.JobClient;
using VALSALOR.PlmJobManager.Config;
using System.Linq;
using DalbeDex.PLM.NX_HighLevelOperations;
using VALSALOR.Tools;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using VALSALOR.Tools.OrderedPropertyGrid;
using System.Net.Mime;
using System.Windows.Forms;
using System.Xml;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	[TypeConverterAttribute(typeof(PropertySorter))]
	public class ColumnDefinition
	{

		private string _SourceColumnKey;

		private string _ColumnHeader;

		private ColumnTypes _ColumnType;

		public enum ColumnMatchingPatternType
		{

			ResultCategoryMatch,

			RegularExpression
		}

		private ColumnMatchingPatternType MatchingPatternType_lp;

		private bool _MatchCaseSensitive;

		private string SearchPattern_lp;

		private string Replacement_lp;

		/// <summary>
		/// Null means "not built yet"; the ResultingRegExPattern getter fills it.
		/// </summary>
		private string resultingRegExPatternCache = null;

		private string resultingReplacementCache = null;

		private ColumnDefinitionCellFormats _CellFormats;

		public ColumnDefinition()
		{
			this.SearchPattern_lp = System.String.Empty;
			this.Replacement_lp = System.String.Empty;
			this.resultingRegExPatternCache = null;
			this.resultingReplacementCache = null;
			// By default the column reads ProcessResultMsg, uses category matching with an empty
			// key, and has no cell formats.
			this.SourceColumnKey = "ProcessResultMsg";
			this.ColumnHeader = "P.Res.";
			this.MatchingPatternType = ColumnMatchingPatternType.ResultCategoryMatch;
			this.MatchCaseSensitive = false;
			this.SearchPattern = "";
			this.Replacement = "";
			this.CellFormats = new ColumnDefinitionCellFormats();
			this.ColumnType = ColumnTypes.StringType;
		}

		public enum ColumnTypes
		{

			StringType,

			IntegerType,

			DecimalType
		}

		[PropertyOrder(10),
		CategoryAttribute("Column Properties"),
		DescriptionAttribute("The Key of the source column")]
		public string SourceColumnKey
		{
			get
			{
				return _SourceColumnKey;
			}
			set
			{
				_SourceColumnKey = value;
			}
		}

		[CategoryAttribute("Column Properties"),
		DescriptionAttribute("The header caption of the new column"),
		PropertyOrder(12)]
		public string ColumnHeader
		{
			get
			{
				return _ColumnHeader;
			}
			set
			{
				_ColumnHeader = value;
			}
		}

		[DescriptionAttribute("The type of the column"),
		CategoryAttribute("Column Properties"),
		PropertyOrder(13)]
		public ColumnTypes ColumnType
		{
			get
			{
				return _ColumnType;
			}
			set
			{
				_ColumnType = value;
			}
		}

		[PropertyOrder(15),
		CategoryAttribute("Content Settings"),
		DescriptionAttribute("Select the ContentMatchingPattern Type to be used.")]
		public ColumnMatchingPatternType MatchingPatternType
		{
			get
			{
				return MatchingPatternType_lp;
			}
			set
			{
				// Switching from category matching to a regex bakes the generated pattern and
				// "${result}" into SearchPattern and Replacement, so the column keeps extracting
				// the same value. This works because MatchingPatternType_lp changes only at the
				// end, so both builders still run in category mode. For example, a key of "P.Stat"
				// becomes ".*\[P\.Stat:(?<result>.*?)\].*". Switching back does no conversion: the
				// regex text stays in SearchPattern and is then escaped as a key.
				if (this.MatchingPatternType_lp == ColumnMatchingPatternType.ResultCategoryMatch && value == ColumnMatchingPatternType.RegularExpression) {
					if (!string.IsNullOrEmpty(this.SearchPattern)) {
						this.SearchPattern = this.ResultingRegExPattern;
						this.Replacement = this.ResultingReplacement;
					}
				}

				// Both caches are reset here, so neither keeps the value built for the old type.
				this.resultingRegExPatternCache = null;
				this.resultingReplacementCache = null;
				MatchingPatternType_lp = value;
			}
		}

		[PropertyOrder(16),
		DescriptionAttribute("If true, the matching will be done respecting the case sesitivity."),
		CategoryAttribute("Content Settings")]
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

		[CategoryAttribute("Content Settings"),
		DescriptionAttribute("Regular expression which will be applied to the content of the source column cell"),
		PropertyOrder(30)]
		public string SearchPattern
		{
			get
			{
				return SearchPattern_lp;
			}
			set
			{
				// Clears only the pattern cache, since in both modes the replacement does not
				// depend on SearchPattern.
				this.resultingRegExPatternCache = null;
				SearchPattern_lp = value;
			}
		}

		[DescriptionAttribute("Template for the new cells content containing replacement patterns from the RegEx"),
		CategoryAttribute("Content Settings"),
		PropertyOrder(40)]
		public string Replacement
		{
			get
			{
				return Replacement_lp;
			}
			set
			{
				this.resultingReplacementCache = null;
				Replacement_lp = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		[PropertyOrder(44),
		CategoryAttribute("Content Settings"),
		DescriptionAttribute("Regular expression which will be applied to the content of the source column cell.")]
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
		/// For the key "P.ResCode" this builds ".*\[P\.ResCode:(?&lt;result&gt;.*?)\].*". Against
		/// "[P.Stat:done][P.ResCode:42]" it captures "42", because the lazy group stops at the
		/// first "]". Wildcards are escaped too, so "*" and "?" in a key are literal.
		/// </summary>
		private string BuildRegExPattern()
		{
			switch (MatchingPatternType) {
				case ColumnMatchingPatternType.ResultCategoryMatch:
					return ".*\\[" + ColumnDefinitionCellFormat.EscapeRegExControlChars(SearchPattern, true) + ":(?<result>.*?)\\].*";
				case ColumnMatchingPatternType.RegularExpression:
					return SearchPattern;
				default:
					// Reached only for enum values outside the two defined members.
					return String.Empty;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		[PropertyOrder(46),
		CategoryAttribute("Content Settings"),
		DescriptionAttribute("Template for the new cells content containing replacement patterns from the RegEx.")]
		public string ResultingReplacement
		{
			get
			{
				if (this.resultingReplacementCache == null) {
					this.resultingReplacementCache = this.BuildReplacement();
				}
				return this.resultingReplacementCache;
			}
		}

		/// <summary>
		/// In category mode the replacement is the named group alone, so the new cell holds just
		/// the captured value.
		/// </summary>
		private string BuildReplacement()
		{
			switch (MatchingPatternType) {
				case ColumnMatchingPatternType.ResultCategoryMatch:
					return "${result}";
				case ColumnMatchingPatternType.RegularExpression:
					return Replacement;
				default:
					return String.Empty;
			}
		}

		[PropertyOrder(50),
		DescriptionAttribute("Format definitions for the cells based on the content"),
		CategoryAttribute("Formatting")]
		public ColumnDefinitionCellFormats CellFormats
		{
			get
			{
				return _CellFormats;
			}
			set
			{
				_CellFormats = value;
			}
		}

		/// <summary>
		/// For the defaults this gives "[ProcessResultMsg] -&gt; [P.Res.]".
		/// </summary>
		public override string ToString()
		{
			return String.Format("[{0}] -> [{1}]", this.SourceColumnKey, this.ColumnHeader);
		}
	}
}
