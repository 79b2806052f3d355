/*
 * Rebuilds a grid column from a SerializationInfo stream inside the deserialization constructor.
 * It first seeds a set of fields with starting values, calls Reset and clears the band reference.
 * It then walks every serialized entry in stream order and maps each known name onto a field or
 * property. Several legacy names feed the same member as newer names, so whichever entry comes
 * later in the stream wins. After the loop it moves the editor control name into the editor
 * component name when no component name was read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implements a column of an UltraGrid or an UltraDropDown
	/// </summary>
	public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider, ILayoutChildItem, ILayoutItem, IGridBagConstraint, IEditType, IFormulaProviderEx, IFormulaProvider, IProvideRowLayoutColumnInfo
	{
		#region Serialization Constructor

		/// <summary>
		/// DeSerialization Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraGridColumn(SerializationInfo info, StreamingContext context)
		{
			// These fields are seeded before Reset runs. Any member whose entry is absent from the
			// stream keeps whatever value these lines and Reset leave in it.
			this.dataType = typeof(string);
			this.tabStop = true;
			this.promptChar = '_';
			this.padChar = ' ';
			this.colSpan = 1;
			this.sortIndex = -1;
			this.indexInGroup = -1;
			this.cachedCardLabelSize = Size.Empty;
			this.cachedCellSizeDefault = Size.Empty;
			this.cachedCardLabelSize_Prev = Size.Empty;
			this.defaultEditorDirtyFlag = true;
			this.shouldCheckForImageCellValue = true;
			this.filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
			this.cachedDefaultFilterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
			this.verifiedFilterRowCacheVersion = -1;
			this.tabIndex = -1;
			this.imeMode = System.Windows.Forms.ImeMode.Inherit;
			this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;
			// Reset is called after the seeds above, so any value that Reset assigns replaces the
			// seed that was set before it.
			this.Reset();

			// The band reference is cleared after Reset, so the column holds no band while the
			// entries below are applied.
			this.band = null;

			// Entries are visited in the order they were written. Nothing assumes that any
			// particular entry is present, and a name that matches no case falls through the
			// switch without effect.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;
				string name = entry.Name;

				// Entries without a name carry nothing that can be matched, so they are skipped.
				if (name == null)
					continue;

				// The tag entry is matched against the TagSerializationName constant before the
				// switch and handed to DeserializeTag. The continue keeps it out of the switch.
				if (name == TagSerializationName)
				{
					this.DeserializeTag(entry);
					continue;
				}

				// Most cases pass the member's current value as the third argument of
				// DeserializeProperty. The appearance holders, Header, ValueList and
				// RowLayoutColumnInfo pass null instead. Some cases assign the backing field
				// directly and others go through the property setter, so any logic in those
				// setters runs during construction, while direct field writes bypass it. Keep that
				// choice when adding a case.
				switch (name)
				{
					case "SortIndicator":
						this.sortIndicator = (SortIndicator)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SortIndicator), this.sortIndicator);
						break;
					case "CellAppearanceHolder":
						this.cellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "CellButtonAppearanceHolder":
						this.cellButtonAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Format":
						this.format = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.format);
						break;
					case "CellActivation":
						this.CellActivation = (Activation)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Activation), this.CellActivation);
						break;
					case "AutoEdit":
						{
							// The legacy AutoEdit flag is converted with
							// DisposableObject.ConvertValue rather than DeserializeProperty. It
							// only affects AutoCompleteMode when the flag is false and the mode is
							// still Default. For example, AutoEdit=false with no later
							// AutoCompleteMode entry yields None. AutoEdit=true changes nothing,
							// and an AutoCompleteMode entry read afterwards overwrites the result.
							bool autoEdit = (bool)DisposableObject.ConvertValue(entry.Value, typeof(bool));

							if (autoEdit == false && this.autoCompleteMode == AutoCompleteMode.Default)
								this.AutoCompleteMode = AutoCompleteMode.None;
						}
						break;
					case "AutoCompleteMode":
						this.AutoCompleteMode = (AutoCompleteMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AutoCompleteMode), this.AutoCompleteMode);
						break;
					case "AutoSizeEdit":
						this.AutoSizeEdit = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.AutoSizeEdit);
						break;
					case "ButtonDisplayStyle":
						this.ButtonDisplayStyle = (ButtonDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ButtonDisplayStyle), this.ButtonDisplayStyle);
						break;
					case "Case":
						// The legacy Case value is read with the current casing, converted to
						// Case, as its fallback. It is then converted back through GridUtils into
						// characterCasing. A CharacterCasing entry processed after this one
						// replaces the result.
						Case character = (Case)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Case), GridUtils.CharacterCasingToCase(this.characterCasing));
						this.characterCasing = GridUtils.CaseToCharacterCasing(character);
						break;
					case "CharacterCasing":
						this.characterCasing = (CharacterCasing)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CharacterCasing), this.characterCasing);
						break;
					case "CellMultiLine":
						this.CellMultiLine = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.CellMultiLine);
						break;
					case "ColSpan":
						// ColSpan is stored as a short, so the deserialized value is cast to short
						// before it reaches the setter.
						this.ColSpan = (short)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(short), this.ColSpan);
						break;
					case "DataType":
						// The type arrives as a name and is applied only when the name is non-null
						// and the column reports itself unbound at this moment. Type.GetType
						// resolves a name that is not assembly-qualified only against the calling
						// assembly and mscorlib. That is why the three System.Drawing names are
						// mapped by hand when GetType yields null.
						string dataTypeName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null);

						if (dataTypeName != null)
							if (this.IsBound == false)
							{
								this.dataType = System.Type.GetType(dataTypeName);

								if (this.dataType == null)
								{
									// Legacy System.Drawing support
									//
									if ("System.Drawing.Color" == dataTypeName)
										this.dataType = typeof(Color);
									else if ("System.Drawing.Image" == dataTypeName)
										this.dataType = typeof(Image);
									else if ("System.Drawing.Bitmap" == dataTypeName)
										this.dataType = typeof(Bitmap);
								}
							}
						break;
					case "DataType2":
						// This entry holds a Type object rather than a name, with the current
						// dataType as fallback. It is applied under the same non-null and unbound
						// conditions. If both DataType and DataType2 are present, the one later in
						// the stream decides dataType.
						Type dataType2 = (Type)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Type), this.dataType);

						if (dataType2 != null)
							if (this.IsBound == false)
								this.dataType = dataType2;
						break;
					case "FieldLen":
						// FieldLen and MaxLength both feed the MaxLength setter. When both appear,
						// the later entry's value is kept.
						this.MaxLength = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.MaxLength);
						break;
					case "MaxLength":
						this.MaxLength = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.MaxLength);
						break;
					case "Header":
						this.header = (ColumnHeader)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ColumnHeader), null);
						break;
					case "Hidden":
						this.Hidden = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.Hidden);
						break;
					case "HiddenWhenGroupBy":
						this.HiddenWhenGroupBy = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.HiddenWhenGroupBy);
						break;
					case "ImeMode":
						this.imeMode = (System.Windows.Forms.ImeMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.Windows.Forms.ImeMode), this.imeMode);
						break;
					case "Key":
						// The key goes through the Key property rather than a field, so any logic
						// in that setter runs here as well.
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Level":
						this.level = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.level);
						break;
					case "LockedWidth":
						this.LockedWidth = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.LockedWidth);
						break;
					case "MaskClipMode":
						this.MaskClipMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), this.MaskClipMode);
						break;
					case "MaskDataMode":
						this.MaskDataMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), this.MaskDataMode);
						break;
					case "MaskDisplayMode":
						this.MaskDisplayMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), this.MaskDisplayMode);
						break;
					case "MaskInput":
						this.MaskInput = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.MaskInput);
						break;
					case "MaxDate":
						{
							// MaxDate and MinDate are read as untyped objects with
							// DeserializeObjectProperty and feed the same MaxValue and MinValue
							// setters as the MaxValue and MinValue entries. The last of each pair
							// in the stream wins.
							this.MaxValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
							break;
						}
					case "MinWidth":
						this.MinWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.MinWidth);
						break;
					case "MaxWidth":
						this.MaxWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.MaxWidth);
						break;
					case "MinDate":
						{
							this.MinValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
							break;
						}
					case "Nullable":
						this.Nullable = (Nullable)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Nullable), this.Nullable);
						break;
					case "PromptChar":
						this.PromptChar = (char)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(char), this.PromptChar);
						break;
					case "PadChar":
						this.PadChar = (char)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(char), this.PadChar);
						break;
					case "ProportionalResize":
						this.ProportionalResize = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.ProportionalResize);
						break;
					case "Style":
						this.Style = (ColumnStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ColumnStyle), this.Style);
						break;
					case "TabStop":
						this.tabStop = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.tabStop);
						break;
					case "ValueList":
						// ValueList is assigned through its setter with null as fallback. The
						// ValueListControl and ValueListId entries below only store a name and an
						// id in fields.
						this.ValueList = (ValueList)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ValueList), null);
						break;
					case "ValueListControl":
						this.valueListControlName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.valueListControlName);
						break;
					case "ValueListId":
						this.valueListId = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.valueListId);
						break;
					case "VertScrollBar":
						this.VertScrollBar = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.VertScrollBar);
						break;
					case "Width":
						this.Width = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.Width);
						break;
					case "AllowGroupBy":
						this.allowGroupBy = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowGroupBy);
						break;
					case "UnboundRelativePosition":
						this.unboundRelativePosition = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.unboundRelativePosition);
						break;
					case "IsBound":
						// The DataType and DataType2 cases read IsBound at the moment they run.
						// Their outcome therefore depends on whether this IsBound entry was
						// processed earlier in the stream.
						this.bound = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.bound);
						break;
					// The key is matched exactly as written here. Changing the string would stop
					// existing streams from restoring this appearance holder.
					case "MaskListeralsAppearanceHolder":
						this.maskLiteralsAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "MinValue":
						this.MinValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "MaxValue":
						this.MaxValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "AllowRowFiltering":
						this.allowRowFiltering = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowRowFiltering);
						break;
					case "AllowRowSummaries":
						this.allowRowSummaries = (AllowRowSummaries)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AllowRowSummaries), this.allowRowSummaries);
						break;
					case "EditorControlName":
						this.editorControlName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.editorControlName);
						break;
					case "EditorComponentName":
						this.editorComponentName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.editorComponentName);
						break;
					case "RowLayoutColumnInfo":
						// RowLayoutColumnInfo is read with null as fallback and stored directly in
						// the field.
						this.rowLayoutColumnInfo = (RowLayoutColumnInfo)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RowLayoutColumnInfo), null);
						break;
					case "AutoSizeMode":
						this.autoSizeMode = (ColumnAutoSizeMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ColumnAutoSizeMode), this.autoSizeMode);
						break;
					case "NullText":
						this.nullText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.nullText);
						break;
					case "CellDisplayStyle":
						this.cellDisplayStyle = (CellDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CellDisplayStyle), this.cellDisplayStyle);
						break;
					case "DefaultCellValue":
						// The DefaultCellValue entry is read as an untyped object and stored in
						// defaultAddRowCellValue.
						this.defaultAddRowCellValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "UseEditorMaskSettings":
						this.useEditorMaskSettings = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.useEditorMaskSettings);
						break;
					case "ShowInkButton":
						// ShowInkButton and ShowCalculatingText use their backing fields as
						// fallbacks but assign through the property setters.
						this.ShowInkButton = (ShowInkButton)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ShowInkButton), this.showInkButton);
						break;
					case "ShowCalculatingText":
						this.ShowCalculatingText = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showCalculatingText);
						break;
					case "FormulaErrorAppearance":
						this.formulaErrorAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Formula":
						// Formula is assigned through its setter, unlike FormulaErrorValue and the
						// formula error appearance, which are written straight to fields.
						this.Formula = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Formula);
						break;
					case "FormulaErrorValue":
						this.formulaErrorValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "MergedCellContentArea":
						this.mergedCellContentArea = (MergedCellContentArea)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MergedCellContentArea), this.mergedCellContentArea);
						break;
					case "MergedCellStyle":
						this.mergedCellStyle = (MergedCellStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MergedCellStyle), this.mergedCellStyle);
						break;
					case "MergedCellEvaluationType":
						this.mergedCellEvaluationType = (MergedCellEvaluationType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MergedCellEvaluationType), this.mergedCellEvaluationType);
						break;
					case "MergedCellAppearance":
						this.mergedCellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "SupportDataErrorInfo":
						this.supportDataErrorInfo = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.supportDataErrorInfo);
						break;
					case "FilterEvaluationTrigger":
						this.filterEvaluationTrigger = (FilterEvaluationTrigger)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterEvaluationTrigger), this.filterEvaluationTrigger);
						break;
					case "FilterOperandStyle":
						this.filterOperandStyle = (FilterOperandStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterOperandStyle), this.filterOperandStyle);
						break;
					case "FilterOperatorDefaultValue":
						this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterOperatorDefaultValue), this.filterOperatorDefaultValue);
						break;
					case "FilterOperatorDropDownItems":
						this.filterOperatorDropDownItems = (FilterOperatorDropDownItems)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterOperatorDropDownItems), this.filterOperatorDropDownItems);
						break;
					case "FilterOperatorLocation":
						this.filterOperatorLocation = (FilterOperatorLocation)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterOperatorLocation), this.filterOperatorLocation);
						break;
					case "FilterCellAppearance":
						this.filterCellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "FilterOperatorAppearance":
						this.filterOperatorAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "FilterComparisonType":
						this.filterComparisonType = (FilterComparisonType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterComparisonType), this.filterComparisonType);
						break;
					case "FilterClearButtonVisible":
						this.filterClearButtonVisible = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.filterClearButtonVisible);
						break;
					case "MinLength":
						// MinLength is the one numeric entry here whose fallback is the literal -1
						// rather than the member's current value.
						this.MinLength = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), -1);
						break;
					case "MaxValueExclusive":
						this.MaxValueExclusive = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "MinValueExclusive":
						this.MinValueExclusive = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "RegexPattern":							
						// The result is converted with "as string", so a deserialized value that
						// is not a string becomes null instead of raising a cast exception.
						this.RegexPattern = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null) as string;
						break;
					case "XsdSuppliedConstraints":
						// XsdSuppliedConstraints, GroupByMode and SortComparisonType pass their
						// backing fields as fallbacks and assign through their setters.
						this.XsdSuppliedConstraints = (XsdConstraintFlags)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(XsdConstraintFlags), this.xsdSuppliedConstraints);
						break;
					case "GroupByMode":
						this.GroupByMode = (GroupByMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(GroupByMode), this.groupByMode);
						break;
					case "SortComparisonType":
						this.SortComparisonType = (SortComparisonType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SortComparisonType), this.sortComparisonType);
						break;
					case "ColumnChooserCaption":
						this.columnChooserCaption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.columnChooserCaption);
						break;
					case "ExcludeFromColumnChooser":
						this.excludeFromColumnChooser = (ExcludeFromColumnChooser)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ExcludeFromColumnChooser), this.excludeFromColumnChooser);
						break;
					case "HiddenWhenGroupByOverride":
						this.hiddenWhenGroupByOverride = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.hiddenWhenGroupByOverride);
						break;
					case "CellClickAction":
						this.CellClickAction = (CellClickAction)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CellClickAction), this.CellClickAction);
						break;
					case "TabIndex":
						this.tabIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.tabIndex);
						break;
					case "InvalidValueBehavior":
						this.invalidValueBehavior = (InvalidValueBehavior)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(InvalidValueBehavior), this.invalidValueBehavior);
						break;
					case "IgnoreMultiCellOperation":
						// IgnoreMultiCellOperation follows the same pattern: the field is the
						// fallback and the setter receives the result.
						this.IgnoreMultiCellOperation = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.ignoreMultiCellOperation);
						break;
					case "ValueBasedAppearance":
						// ValueBasedAppearance is read as an untyped object and then hard-cast to
						// IValueAppearance. An object of another type raises InvalidCastException
						// here rather than becoming null.
						this.ValueBasedAppearance = (IValueAppearance)Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "ReserveSortIndicatorSpaceWhenAutoSizing":
						this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ReserveSortIndicatorSpaceWhenAutoSizing), this.reserveSortIndicatorSpaceWhenAutoSizing);
						break;
					case "GroupByRowConnectorAppearance":
						// These two group-by appearance holders pass the current holder as
						// fallback, unlike the other appearance holders in this switch, which pass
						// null.
						this.groupByRowConnectorAppearanceHolder = (Infragistics.Win.AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.AppearanceHolder), this.groupByRowConnectorAppearanceHolder);
						break;
					case "GroupByRowAppearance":
						this.groupByRowAppearanceHolder = (Infragistics.Win.AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.AppearanceHolder), this.groupByRowAppearanceHolder);
						break;
					case "FilterOperandDropDownItems":
						this.filterOperandDropDownItems = (FilterOperandDropDownItems)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterOperandDropDownItems), this.filterOperandDropDownItems);
						break;
					case "SortComparer":
						// Comparers and evaluators are deserialized by their interface types and
						// stored directly in fields. Their current values are the fallbacks.
						this.comparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.Collections.IComparer), this.comparer);
						break;
					case "GroupByComparer":
						this.groupByComparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.Collections.IComparer), this.groupByComparer);
						break;
					case "GroupByEvaluator":
						this.groupByEvaluator = (IGroupByEvaluator)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(IGroupByEvaluator), this.groupByEvaluator);
						break;
					case "RowFilterComparer":
						this.rowFilterComparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.Collections.IComparer), this.rowFilterComparer);
						break;
					case "MergedCellEvaluator":
						this.mergedCellEvaluator = (IMergedCellEvaluator)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(IMergedCellEvaluator), this.mergedCellEvaluator);
						break;
					case "FilterComparisonStyle":
						this.filterComparisonStyle = (FilterComparisonStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterComparisonStyle), this.filterComparisonStyle);
						break;
					case "AutoSuggestFilterMode":
						// The AutoSuggestFilterMode entry is stored in the autoCompleteFilterMode
						// field.
						this.autoCompleteFilterMode = (AutoSuggestFilterMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AutoSuggestFilterMode), this.autoCompleteFilterMode);
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TipStyle), this.tipStyleCell);
						break;
				}
			}

			// After every entry is applied, an absent or empty editor component name is replaced
			// by the editor control name, and the control name is cleared. For example, a stream
			// with EditorControlName "x" and no EditorComponentName ends with component "x" and
			// control null. When both names are empty, the component takes whatever the control
			// field held, and the control becomes null.
			if (string.IsNullOrEmpty(this.editorComponentName))
			{
				this.editorComponentName = this.editorControlName;
				this.editorControlName = null;
			}
		}
		#endregion //Serialization Constructor
	}
}
