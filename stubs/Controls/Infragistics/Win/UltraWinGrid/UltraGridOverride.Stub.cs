// Stand-in for the absent part of the controls library: the rest of UltraGridOverride (its appearances and the settings the grid reads).
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public partial class UltraGridOverride
	{
		// The slots of the override's appearances; LastIndex sizes the holder array.
		public enum OverrideAppearanceIndex
		{
			Row = 0,
			RowAlternate,
			RowPreview,
			RowSelector,
			Cell,
			EditCell,
			ActiveCell,
			ActiveRow,
			ActiveRowCellAppearance,
			SelectedCell,
			SelectedRow,
			Header,
			CardArea,
			CardCaption,
			ActiveCardCaption,
			SelectedCardCaption,
			GroupByColumn,
			GroupByColumnHeader,
			FixedHeaderAppearance,
			FixedCellAppearance,
			FormulaErrorAppearance,
			TemplateAddRowAppearance,
			TemplateAddRowCellAppearance,
			AddRowAppearance,
			AddRowCellAppearance,
			SummaryFooterAppearance,
			SummaryFooterCaptionAppearance,
			SummaryValueAppearance,
			NoRowsInDataSourceMessageAppearance,
			NoVisibleRowsMessageAppearance,
			LastIndex = NoVisibleRowsMessageAppearance
		}

		private UltraGridLayout layout;
		private AppearanceHolder[] appearanceHolders;
		private RowSelectorHeaderStyle rowSelectorHeaderStyle;
		private int rowSelectorWidth;
		private UIElementBorderStyle borderStyleRowSelector;
		private UIElementBorderStyle borderStyleTemplateAddRow;
		private RowLayoutSizing allowRowLayoutCellSizing;
		private RowLayoutSizing allowRowLayoutLabelSizing;
		private ColumnAutoSizeMode columnAutoSizeMode;
		private CellDisplayStyle cellDisplayStyle;
		private FixedHeaderIndicator fixedHeaderIndicator;
		private Color fixedCellSeparatorColor = Color.Empty;
		private int templateAddRowSpacingBefore = -1;
		private int templateAddRowSpacingAfter = -1;
		private int minRowHeight = -1;
		private ShowInkButton showInkButton;
		private DefaultableBoolean showCalculatingText;
		private FormulaRowIndexSource formulaRowIndexSource;
		private HeaderStyle headerStyle;
		private ShowExpansionIndicator expansionIndicator;
		private HeaderClickAction headerClickAction;
		private DefaultableBoolean rowSelectors;
		private AllowColMoving allowColMoving;
		private AllowColSizing allowColSizing;
		private RowSizing rowSizing;
		private int cellPadding = -1;
		private SelectType selectTypeCol;
		private SelectType selectTypeRow;
		private SelectType selectTypeCell;
		private CellClickAction cellClickAction;

		public UltraGridOverride()
		{
		}

		public HeaderStyle HeaderStyle
		{
			get { return this.headerStyle; }
			set { this.Set(ref this.headerStyle, value, PropertyIds.HeaderStyle); }
		}

		public ShowExpansionIndicator ExpansionIndicator
		{
			get { return this.expansionIndicator; }
			set { this.Set(ref this.expansionIndicator, value, PropertyIds.ExpansionIndicator); }
		}

		public HeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction; }
			set { this.Set(ref this.headerClickAction, value, PropertyIds.HeaderClickAction); }
		}

		public DefaultableBoolean RowSelectors
		{
			get { return this.rowSelectors; }
			set { this.Set(ref this.rowSelectors, value, PropertyIds.RowSelectors); }
		}

		public AllowColMoving AllowColMoving
		{
			get { return this.allowColMoving; }
			set { this.Set(ref this.allowColMoving, value, PropertyIds.AllowColMoving); }
		}

		public AllowColSizing AllowColSizing
		{
			get { return this.allowColSizing; }
			set { this.Set(ref this.allowColSizing, value, PropertyIds.AllowColSizing); }
		}

		public RowSizing RowSizing
		{
			get { return this.rowSizing; }
			set { this.Set(ref this.rowSizing, value, PropertyIds.RowSizing); }
		}

		public int CellPadding
		{
			get { return this.cellPadding; }
			set { this.Set(ref this.cellPadding, value, PropertyIds.CellPadding); }
		}

		public SelectType SelectTypeCol
		{
			get { return this.selectTypeCol; }
			set { this.Set(ref this.selectTypeCol, value, PropertyIds.SelectTypeCol); }
		}

		public SelectType SelectTypeRow
		{
			get { return this.selectTypeRow; }
			set { this.Set(ref this.selectTypeRow, value, PropertyIds.SelectTypeRow); }
		}

		public SelectType SelectTypeCell
		{
			get { return this.selectTypeCell; }
			set { this.Set(ref this.selectTypeCell, value, PropertyIds.SelectTypeCell); }
		}

		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set { this.Set(ref this.cellClickAction, value, PropertyIds.CellClickAction); }
		}

		// Copies the override's settings and its appearances (each as a copy).
		internal void InitializeFrom(UltraGridOverride source)
		{
			this.rowSelectorHeaderStyle = source.rowSelectorHeaderStyle;
			this.rowSelectorWidth = source.rowSelectorWidth;
			this.borderStyleRowSelector = source.borderStyleRowSelector;
			this.borderStyleTemplateAddRow = source.borderStyleTemplateAddRow;
			this.allowRowLayoutCellSizing = source.allowRowLayoutCellSizing;
			this.allowRowLayoutLabelSizing = source.allowRowLayoutLabelSizing;
			this.columnAutoSizeMode = source.columnAutoSizeMode;
			this.cellDisplayStyle = source.cellDisplayStyle;
			this.fixedHeaderIndicator = source.fixedHeaderIndicator;
			this.fixedCellSeparatorColor = source.fixedCellSeparatorColor;
			this.templateAddRowSpacingBefore = source.templateAddRowSpacingBefore;
			this.templateAddRowSpacingAfter = source.templateAddRowSpacingAfter;
			this.minRowHeight = source.minRowHeight;
			this.showInkButton = source.showInkButton;
			this.showCalculatingText = source.showCalculatingText;
			this.formulaRowIndexSource = source.formulaRowIndexSource;
			this.headerStyle = source.headerStyle;
			this.expansionIndicator = source.expansionIndicator;
			this.headerClickAction = source.headerClickAction;
			this.rowSelectors = source.rowSelectors;
			this.allowColMoving = source.allowColMoving;
			this.allowColSizing = source.allowColSizing;
			this.rowSizing = source.rowSizing;
			this.cellPadding = source.cellPadding;
			this.selectTypeCol = source.selectTypeCol;
			this.selectTypeRow = source.selectTypeRow;
			this.selectTypeCell = source.selectTypeCell;
			this.cellClickAction = source.cellClickAction;
			for (int i = 0; source.appearanceHolders != null && i < source.appearanceHolders.Length; i++)
			{
				if (source.appearanceHolders[i] != null && source.appearanceHolders[i].HasAppearance)
					this.SetAppearance((OverrideAppearanceIndex)i, (AppearanceBase)source.appearanceHolders[i].Appearance.Clone());
			}
			this.NotifyPropChange(PropertyIds.Override);
		}

		private void Set<T>(ref T field, T value, PropertyIds propId)
		{
			if (object.Equals(field, value))
				return;
			field = value;
			this.NotifyPropChange(propId);
		}

		#region Appearances

		internal AppearanceBase GetAppearance(OverrideAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, true);
			return holder.Appearance;
		}

		internal void SetAppearance(OverrideAppearanceIndex index, AppearanceBase appearance)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, true);
			holder.Appearance = appearance;
		}

		internal AppearanceBase GetAppearanceIfAllocated(OverrideAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, false);
			return holder != null && holder.HasAppearance ? holder.Appearance : null;
		}

		internal bool HasAppearance(OverrideAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, false);
			return holder != null && holder.HasAppearance;
		}

		internal bool ShouldSerializeAppearance(OverrideAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, false);
			return holder != null && holder.ShouldSerialize();
		}

		internal void ResetAppearance(OverrideAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, false);
			if (holder != null)
				holder.Reset();
		}

		private AppearanceHolder GetAppearanceHolder(OverrideAppearanceIndex index, bool create)
		{
			if (this.appearanceHolders == null)
			{
				if (!create)
					return null;
				this.appearanceHolders = new AppearanceHolder[(int)OverrideAppearanceIndex.LastIndex + 1];
			}
			AppearanceHolder holder = this.appearanceHolders[(int)index];
			if (holder == null && create)
			{
				holder = new AppearanceHolder();
				if (this.layout != null)
					holder.Collection = this.layout.Appearances;
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[(int)index] = holder;
			}
			return holder;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Appearance, propChange);
		}

		#endregion Appearances

		/// <summary>
		/// Only Key, HeaderStyle, RowSelectors, RowSizing, CellClickAction and the tag are written
		/// here, and the constructor below reads back only those. In this stub a save and load
		/// therefore loses AllowColMoving, AllowColSizing, CellPadding, the SelectType settings and
		/// every appearance. The library's override also saves its other non-default settings.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Key", this.Key);
			if (this.headerStyle != HeaderStyle.Default)
				Utils.SerializeProperty(info, "HeaderStyle", this.headerStyle);
			if (this.rowSelectors != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "RowSelectors", this.rowSelectors);
			if (this.rowSizing != RowSizing.Default)
				Utils.SerializeProperty(info, "RowSizing", this.rowSizing);
			if (this.cellClickAction != CellClickAction.Default)
				Utils.SerializeProperty(info, "CellClickAction", this.cellClickAction);
			this.SerializeTag(info);
		}

		protected UltraGridOverride(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "HeaderStyle":
						this.headerStyle = (HeaderStyle)Utils.DeserializeProperty(entry, typeof(HeaderStyle), this.headerStyle);
						break;
					case "RowSelectors":
						this.rowSelectors = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.rowSelectors);
						break;
					case "RowSizing":
						this.rowSizing = (RowSizing)Utils.DeserializeProperty(entry, typeof(RowSizing), this.rowSizing);
						break;
					case "CellClickAction":
						this.cellClickAction = (CellClickAction)Utils.DeserializeProperty(entry, typeof(CellClickAction), this.cellClickAction);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}
	}
}
