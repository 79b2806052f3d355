// Stand-in for the absent part of the controls library: the rest of UltraGridColumn (its settings, data binding and layout-item members).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public partial class UltraGridColumn
	{
		private const int DefaultWidth = 100;

		private UltraGridBand band;
		private PropertyDescriptor propertyDescriptor;
		private bool bound;
		private Type dataType;
		private ColumnHeader header;
		private RowLayoutColumnInfo rowLayoutColumnInfo;
		private bool hidden;
		private int width = DefaultWidth;
		private int minWidth;
		private int maxWidth;
		private bool tabStop;
		private char promptChar;
		private char padChar;
		private short colSpan;
		private int sortIndex;
		private int indexInGroup;
		private int level;
		private int tabIndex;
		private ImeMode imeMode;
		private Size cachedCardLabelSize;
		private Size cachedCellSizeDefault;
		private Size cachedCardLabelSize_Prev;
		private bool defaultEditorDirtyFlag;
		private bool shouldCheckForImageCellValue;
		private int verifiedFilterRowCacheVersion;
		private SortIndicator sortIndicator;
		private string format;
		private string nullText;
		private string maskInput;
		private int maxLength;
		private int minLength = -1;
		private object minValue;
		private object maxValue;
		private object minValueExclusive;
		private object maxValueExclusive;
		private string regexPattern;
		private string formula;
		private object formulaErrorValue;
		private object defaultAddRowCellValue;
		private CharacterCasing characterCasing;
		private AutoCompleteMode autoCompleteMode;
		private AutoSuggestFilterMode autoCompleteFilterMode;
		private Activation cellActivation;
		private CellClickAction cellClickAction;
		private DefaultableBoolean autoSizeEdit;
		private ButtonDisplayStyle buttonDisplayStyle;
		private DefaultableBoolean cellMultiLine;
		private DefaultableBoolean hiddenWhenGroupBy;
		private DefaultableBoolean hiddenWhenGroupByOverride;
		private bool lockedWidth;
		private MaskMode maskClipMode;
		private MaskMode maskDataMode;
		private MaskMode maskDisplayMode;
		private Nullable nullable;
		private bool proportionalResize;
		private ColumnStyle style;
		private ValueList valueList;
		private string valueListControlName;
		private int valueListId;
		private bool vertScrollBar;
		private DefaultableBoolean allowGroupBy;
		private int unboundRelativePosition;
		private DefaultableBoolean allowRowFiltering;
		private AllowRowSummaries allowRowSummaries;
		private string editorControlName;
		private string editorComponentName;
		private ColumnAutoSizeMode autoSizeMode;
		private CellDisplayStyle cellDisplayStyle;
		private bool useEditorMaskSettings;
		private ShowInkButton showInkButton;
		private DefaultableBoolean showCalculatingText;
		private MergedCellContentArea mergedCellContentArea;
		private MergedCellStyle mergedCellStyle;
		private MergedCellEvaluationType mergedCellEvaluationType;
		private IMergedCellEvaluator mergedCellEvaluator;
		private DefaultableBoolean supportDataErrorInfo;
		private FilterEvaluationTrigger filterEvaluationTrigger;
		private FilterOperandStyle filterOperandStyle;
		private FilterOperatorDefaultValue filterOperatorDefaultValue;
		private FilterOperatorDropDownItems filterOperatorDropDownItems;
		private FilterOperatorDropDownItems cachedDefaultFilterOperatorDropDownItems;
		private FilterOperandDropDownItems filterOperandDropDownItems;
		private FilterOperatorLocation filterOperatorLocation;
		private FilterComparisonType filterComparisonType;
		private FilterComparisonStyle filterComparisonStyle;
		private DefaultableBoolean filterClearButtonVisible;
		private XsdConstraintFlags xsdSuppliedConstraints;
		private GroupByMode groupByMode;
		private SortComparisonType sortComparisonType;
		private string columnChooserCaption;
		private ExcludeFromColumnChooser excludeFromColumnChooser;
		private InvalidValueBehavior invalidValueBehavior;
		private DefaultableBoolean ignoreMultiCellOperation;
		private IValueAppearance valueBasedAppearance;
		private ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing;
		private IComparer comparer;
		private IComparer groupByComparer;
		private IComparer rowFilterComparer;
		private IGroupByEvaluator groupByEvaluator;
		private TipStyle tipStyleCell;
		private AppearanceHolder cellAppearanceHolder;
		private AppearanceHolder cellButtonAppearanceHolder;
		private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder formulaErrorAppearanceHolder;
		private AppearanceHolder mergedCellAppearanceHolder;
		private AppearanceHolder filterCellAppearanceHolder;
		private AppearanceHolder filterOperatorAppearanceHolder;
		private AppearanceHolder groupByRowConnectorAppearanceHolder;
		private AppearanceHolder groupByRowAppearanceHolder;

		public UltraGridColumn(string key) : base(key)
		{
			this.dataType = typeof(string);
			this.tabStop = true;
			this.promptChar = '_';
			this.padChar = ' ';
			this.colSpan = 1;
			this.sortIndex = -1;
			this.indexInGroup = -1;
			this.tabIndex = -1;
			this.imeMode = ImeMode.Inherit;
		}

		// A bound column: the data source's property that the column's cells read and write.
		internal UltraGridColumn(UltraGridBand band, PropertyDescriptor propertyDescriptor) : this(propertyDescriptor.Name)
		{
			this.band = band;
			this.propertyDescriptor = propertyDescriptor;
			this.bound = true;
			this.dataType = propertyDescriptor.PropertyType;
		}

		internal PropertyDescriptor PropertyDescriptor
		{
			get { return this.propertyDescriptor; }
		}

		internal void InitBand(UltraGridBand band)
		{
			this.band = band;
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		System.Windows.Forms.Control IValueListsCollectionProvider.Control
		{
			get { return this.Layout == null ? null : this.Layout.Grid; }
		}

		/// <summary>The value lists of the column's editors (none: the grid stand-in keeps no value lists).</summary>
		ValueListsCollection IValueListsCollectionProvider.ValueLists
		{
			get { return null; }
		}

		public UltraGridLayout Layout
		{
			get { return this.band != null ? this.band.Layout : null; }
		}

		public bool IsBound
		{
			get { return this.bound; }
		}

		public Type DataType
		{
			get { return this.dataType; }
		}

		// A column that holds the rows of a child band (a data relation or a list property).
		public bool IsChaptered
		{
			get
			{
				return this.propertyDescriptor != null
					&& typeof(IList).IsAssignableFrom(this.propertyDescriptor.PropertyType)
					&& !typeof(Array).IsAssignableFrom(this.propertyDescriptor.PropertyType);
			}
		}

		public ColumnHeader Header
		{
			get
			{
				if (this.header == null)
					this.header = new ColumnHeader(this);
				else if (this.header.Column == null)
					this.header.InitColumn(this);
				return this.header;
			}
		}

		internal void OnHeaderPropChanged(PropChangeInfo propChange)
		{
			if (PropertyIds.VisiblePosition.Equals(propChange.PropId) && this.band != null)
				this.band.Columns.MoveToVisiblePosition(this);
			this.NotifyPropChange(propChange.PropId, propChange);
		}

		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if (this.rowLayoutColumnInfo == null)
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo(this);
				return this.rowLayoutColumnInfo;
			}
		}

		RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo
		{
			get { return this.RowLayoutColumnInfo; }
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden == value)
					return;
				this.hidden = value;
				this.NotifyPropChange(PropertyIds.Hidden);
			}
		}

		public int Width
		{
			get { return this.width; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("Width");
				if (this.width == value)
					return;
				this.width = value;
				this.NotifyPropChange(PropertyIds.Width);
			}
		}

		public int MinWidth
		{
			get { return this.minWidth; }
			set { this.minWidth = value; }
		}

		public int MaxWidth
		{
			get { return this.maxWidth; }
			set { this.maxWidth = value; }
		}

		public bool LockedWidth
		{
			get { return this.lockedWidth; }
			set { this.lockedWidth = value; }
		}

		public bool TabStop
		{
			get { return this.tabStop; }
			set { this.tabStop = value; }
		}

		// The text the column chooser lists: its own caption, else the header's caption.
		public string ColumnChooserCaptionResolved
		{
			get
			{
				if (!string.IsNullOrEmpty(this.columnChooserCaption))
					return this.columnChooserCaption;
				return this.Header.Caption ?? string.Empty;
			}
		}

		public ExcludeFromColumnChooser ExcludeFromColumnChooserResolved
		{
			get
			{
				if (this.excludeFromColumnChooser != ExcludeFromColumnChooser.Default)
					return this.excludeFromColumnChooser;
				if (this.band != null && this.band.ExcludeFromColumnChooser != ExcludeFromColumnChooser.Default)
					return this.band.ExcludeFromColumnChooser;
				return ExcludeFromColumnChooser.False;
			}
		}

		public Activation CellActivation
		{
			get { return this.cellActivation; }
			set { this.cellActivation = value; }
		}

		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set { this.cellClickAction = value; }
		}

		public AutoCompleteMode AutoCompleteMode
		{
			get { return this.autoCompleteMode; }
			set { this.autoCompleteMode = value; }
		}

		public DefaultableBoolean AutoSizeEdit
		{
			get { return this.autoSizeEdit; }
			set { this.autoSizeEdit = value; }
		}

		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get { return this.buttonDisplayStyle; }
			set { this.buttonDisplayStyle = value; }
		}

		public DefaultableBoolean CellMultiLine
		{
			get { return this.cellMultiLine; }
			set { this.cellMultiLine = value; }
		}

		public short ColSpan
		{
			get { return this.colSpan; }
			set { this.colSpan = value; }
		}

		public int MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; }
		}

		public int MinLength
		{
			get { return this.minLength; }
			set { this.minLength = value; }
		}

		public DefaultableBoolean HiddenWhenGroupBy
		{
			get { return this.hiddenWhenGroupBy; }
			set { this.hiddenWhenGroupBy = value; }
		}

		public MaskMode MaskClipMode
		{
			get { return this.maskClipMode; }
			set { this.maskClipMode = value; }
		}

		public MaskMode MaskDataMode
		{
			get { return this.maskDataMode; }
			set { this.maskDataMode = value; }
		}

		public MaskMode MaskDisplayMode
		{
			get { return this.maskDisplayMode; }
			set { this.maskDisplayMode = value; }
		}

		public string MaskInput
		{
			get { return this.maskInput; }
			set { this.maskInput = value; }
		}

		public object MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		public object MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		public object MinValueExclusive
		{
			get { return this.minValueExclusive; }
			set { this.minValueExclusive = value; }
		}

		public object MaxValueExclusive
		{
			get { return this.maxValueExclusive; }
			set { this.maxValueExclusive = value; }
		}

		public string RegexPattern
		{
			get { return this.regexPattern; }
			set { this.regexPattern = value; }
		}

		public Nullable Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		public char PromptChar
		{
			get { return this.promptChar; }
			set { this.promptChar = value; }
		}

		public char PadChar
		{
			get { return this.padChar; }
			set { this.padChar = value; }
		}

		public bool ProportionalResize
		{
			get { return this.proportionalResize; }
			set { this.proportionalResize = value; }
		}

		public ColumnStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		public ValueList ValueList
		{
			get { return this.valueList; }
			set { this.valueList = value; }
		}

		public bool VertScrollBar
		{
			get { return this.vertScrollBar; }
			set { this.vertScrollBar = value; }
		}

		public ShowInkButton ShowInkButton
		{
			get { return this.showInkButton; }
			set { this.showInkButton = value; }
		}

		public DefaultableBoolean ShowCalculatingText
		{
			get { return this.showCalculatingText; }
			set { this.showCalculatingText = value; }
		}

		public string Formula
		{
			get { return this.formula; }
			set { this.formula = value; }
		}

		public XsdConstraintFlags XsdSuppliedConstraints
		{
			get { return this.xsdSuppliedConstraints; }
			set { this.xsdSuppliedConstraints = value; }
		}

		public GroupByMode GroupByMode
		{
			get { return this.groupByMode; }
			set { this.groupByMode = value; }
		}

		public SortComparisonType SortComparisonType
		{
			get { return this.sortComparisonType; }
			set { this.sortComparisonType = value; }
		}

		public DefaultableBoolean IgnoreMultiCellOperation
		{
			get { return this.ignoreMultiCellOperation; }
			set { this.ignoreMultiCellOperation = value; }
		}

		public IValueAppearance ValueBasedAppearance
		{
			get { return this.valueBasedAppearance; }
			set { this.valueBasedAppearance = value; }
		}

		// Sizes the column to its header caption and cell texts (the stand-in measures texts only).
		internal void PerformAutoResizeHelper(RowsCollection rows, int rowsToCheck, bool includeHeader, bool applyToAllBands, bool fitCells)
		{
			// applyToAllBands is ignored in this stub, so only this column's band is measured. As
			// a worked case, with MinWidth 0, a 60-pixel caption and a widest cell text of 90
			// pixels, the column gets Width 98.
			int newWidth = 0;
			if (includeHeader)
				newWidth = TextRenderer.MeasureText(this.Header.Caption ?? string.Empty, Control.DefaultFont).Width;
			if (fitCells && this.band != null && this.Layout != null)
			{
				RowsEnumerator enumerator = new RowsEnumerator(rows ?? this.Layout.Rows, this.band);
				int checkedRows = 0;
				while (enumerator.MoveNext() && (rowsToCheck <= 0 || checkedRows++ < rowsToCheck))
				{
					object value = enumerator.Current.Cells[this].Value;
					string text = value != null ? value.ToString() : string.Empty;
					newWidth = Math.Max(newWidth, TextRenderer.MeasureText(text, Control.DefaultFont).Width);
				}
			}
			this.Width = Math.Max(this.minWidth, newWidth + 8);
		}

		internal void DirtyDefaultEditor()
		{
			this.defaultEditorDirtyFlag = true;
		}

		// Copies the column's size, visibility and display settings and its header's caption and position.
		internal void InitializeFrom(UltraGridColumn source)
		{
			this.Hidden = source.hidden;
			this.Width = source.width;
			this.minWidth = source.minWidth;
			this.maxWidth = source.maxWidth;
			this.lockedWidth = source.lockedWidth;
			this.format = source.format;
			this.nullText = source.nullText;
			this.columnChooserCaption = source.columnChooserCaption;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;
			this.cellActivation = source.cellActivation;
			this.maxLength = source.maxLength;
			this.sortIndicator = source.sortIndicator;
			if (source.header != null)
			{
				if (source.header.HasCaption)
					this.Header.Caption = source.header.Caption;
				this.Header.VisiblePosition = source.header.VisiblePosition;
			}
		}

		/// <summary>
		/// Restores only the settings below and leaves the others as they are, such as MinWidth,
		/// MaxWidth, the masks and the header; the library's Reset returns every column setting to
		/// its default.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.hidden = false;
			this.width = DefaultWidth;
			this.format = null;
			this.nullText = null;
			this.columnChooserCaption = null;
			this.excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
			this.cellActivation = Activation.AllowEdit;
			this.autoCompleteMode = AutoCompleteMode.Default;
		}

		/// <summary>
		/// Writes only the key, the binding, the data type and a few display settings, each one
		/// only when it differs from its default; the library's column also serializes its other
		/// settings, such as its appearances and mask settings.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Key", this.Key);
			Utils.SerializeProperty(info, "IsBound", this.bound);
			if (this.dataType != null)
				Utils.SerializeProperty(info, "DataType2", this.dataType);
			if (this.hidden)
				Utils.SerializeProperty(info, "Hidden", this.hidden);
			if (this.width != DefaultWidth)
				Utils.SerializeProperty(info, "Width", this.width);
			if (this.format != null)
				Utils.SerializeProperty(info, "Format", this.format);
			if (this.nullText != null)
				Utils.SerializeProperty(info, "NullText", this.nullText);
			if (this.columnChooserCaption != null)
				Utils.SerializeProperty(info, "ColumnChooserCaption", this.columnChooserCaption);
			if (this.excludeFromColumnChooser != ExcludeFromColumnChooser.Default)
				Utils.SerializeProperty(info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser);
			if (this.maxLength != 0)
				Utils.SerializeProperty(info, "MaxLength", this.maxLength);
			if (this.header != null && this.header.ShouldSerialize())
				Utils.SerializeProperty(info, "Header", this.header);
			this.SerializeTag(info);
		}

		#region Layout item

		Size ILayoutItem.PreferredSize
		{
			get { return new Size(this.width, this.RowLayoutColumnInfo.PreferredCellSize.Height); }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return new Size(this.minWidth, 0); }
		}

		bool ILayoutItem.IsVisible
		{
			get { return !this.hidden; }
		}

		int IGridBagConstraint.OriginX
		{
			get { return this.RowLayoutColumnInfo.OriginX; }
		}

		int IGridBagConstraint.OriginY
		{
			get { return this.RowLayoutColumnInfo.OriginY; }
		}

		int IGridBagConstraint.SpanX
		{
			get { return this.RowLayoutColumnInfo.SpanX; }
		}

		int IGridBagConstraint.SpanY
		{
			get { return this.RowLayoutColumnInfo.SpanY; }
		}

		float IGridBagConstraint.WeightX
		{
			get { return this.RowLayoutColumnInfo.WeightX; }
		}

		float IGridBagConstraint.WeightY
		{
			get { return this.RowLayoutColumnInfo.WeightY; }
		}

		GridBagFill IGridBagConstraint.Fill
		{
			get { return GridBagFill.Both; }
		}

		AnchorType IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		Insets IGridBagConstraint.Insets
		{
			get { return this.RowLayoutColumnInfo.CellInsets; }
		}

		#endregion Layout item
	}
}
