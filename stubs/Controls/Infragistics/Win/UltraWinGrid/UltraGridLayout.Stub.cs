// Stand-in for the absent part of the controls library: the rest of UltraGridLayout (its bands, rows, appearances and data binding).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridLayout : KeyedSubObjectBase
	{
		private const float SUMMARY_FOOTER_SHADE_AMOUNT = 0.05f;
		private const int MaxBandDepth = 8;

		private UltraGridBase grid;
		private AppearancesCollection appearances;
		private AppearanceHolder[] appearanceHolders;
		private UltraGridOverride overrideObj;
		private BandsCollection bands;
		private BandsCollection loadedBands;
		private BandsCollection sortedBands;
		private RowsCollection rows;
		private ValueListsCollection valuelists;
		private ColScrollRegionsCollection colScrollRegions;
		private RowScrollRegionsCollection rowScrollRegions;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollbarLook;
		private EmptyRowSettings emptyRowSettings;
		private EditorWithMask editorWithMask;
		private EmbeddableEditorBase editorWithText;
		private EmbeddableEditorBase colorPickerEditor;
		private EmbeddableEditorBase checkEditor;
		private EmbeddableEditorBase checkEditorTriState;
		private EmbeddableEditorBase dateTimeEditor;
		private EmbeddableEditorBase imageRenderer;
		private EmbeddableEditorBase filterOperatorEditor_WithOperand;
		private UltraGridUIElement element;
		private ViewStyleImpl viewStyleImpl;
		private DefaultableBoolean captionVisible;
		private AutoFitStyle autoFitStyle;
		private RowConnectorStyle rowConnectorStyle;
		private ScrollBounds scrollBounds;
		private ScrollStyle scrollStyle;
		private int maxColScrollRegions;
		private int maxRowScrollRegions;
		private int interBandSpacing;
		private int cellChildElementsCacheVersion;
		private bool isPrintLayout;
		private bool synchronizedColListsDirty;

		public UltraGridLayout()
		{
			this.bands = new BandsCollection(this);
			this.bands.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.sortedBands = this.bands;
			this.colScrollRegions = new ColScrollRegionsCollection(this);
			this.rowScrollRegions = new RowScrollRegionsCollection(this);
		}

		internal UltraGridLayout(UltraGridBase grid) : this()
		{
			this.grid = grid;
		}

		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection();
				return this.appearances;
			}
		}

		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder(LayoutAppearanceIndex.Default, true).Appearance; }
			set { this.GetAppearanceHolder(LayoutAppearanceIndex.Default, true).Appearance = value; }
		}

		public UltraGridOverride Override
		{
			get
			{
				if (this.overrideObj == null)
				{
					this.overrideObj = new UltraGridOverride();
					this.overrideObj.InitLayout(this);
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.overrideObj;
			}
		}

		public BandsCollection Bands
		{
			get { return this.bands; }
		}

		// The bands in their hierarchical order: each band after its parent.
		public BandsCollection SortedBands
		{
			get { return this.sortedBands; }
		}

		public RowsCollection Rows
		{
			get
			{
				if (this.rows == null)
					this.rows = new RowsCollection(this.bands.Count > 0 ? this.bands[0] : null, null, null);
				return this.rows;
			}
		}

		public ColScrollRegionsCollection ColScrollRegions
		{
			get { return this.colScrollRegions; }
		}

		internal ViewStyleImpl ViewStyleImpl
		{
			get
			{
				if (this.viewStyleImpl == null)
					this.viewStyleImpl = new ViewStyleImpl(this);
				return this.viewStyleImpl;
			}
		}

		/// <summary>
		/// Like the other settings of this layout, this setter only stores the value and tells no
		/// listener, including the grid. The library's layout raises a property change notification
		/// when such a setting changes.
		/// </summary>
		public DefaultableBoolean CaptionVisible
		{
			get { return this.captionVisible; }
			set { this.captionVisible = value; }
		}

		public AutoFitStyle AutoFitStyle
		{
			get { return this.autoFitStyle; }
			set { this.autoFitStyle = value; }
		}

		internal bool AutoFitAllColumns
		{
			get { return this.autoFitStyle == AutoFitStyle.ResizeAllColumns; }
		}

		public RowConnectorStyle RowConnectorStyle
		{
			get { return this.rowConnectorStyle; }
			set { this.rowConnectorStyle = value; }
		}

		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set { this.scrollBounds = value; }
		}

		public ScrollStyle ScrollStyle
		{
			get { return this.scrollStyle; }
			set { this.scrollStyle = value; }
		}

		public int MaxColScrollRegions
		{
			get { return this.maxColScrollRegions; }
			set { this.maxColScrollRegions = value; }
		}

		public int MaxRowScrollRegions
		{
			get { return this.maxRowScrollRegions; }
			set { this.maxRowScrollRegions = value; }
		}

		public int InterBandSpacing
		{
			get { return this.interBandSpacing; }
			set { this.interBandSpacing = value; }
		}

		internal bool IsPrintLayout
		{
			get { return this.isPrintLayout; }
		}

		internal bool SynchronizedColListsDirty
		{
			get { return this.synchronizedColListsDirty; }
			set { this.synchronizedColListsDirty = value; }
		}

		internal UIElement UIElementInternal
		{
			get
			{
				if (this.element == null && this.grid != null)
					this.element = new UltraGridUIElement(this.grid);
				return this.element;
			}
		}

		internal bool HasUIElement
		{
			get { return this.element != null; }
		}

		internal void BumpCellChildElementsCacheVersion()
		{
			this.cellChildElementsCacheVersion++;
		}

		internal Color DefaultSelectedBackColorResolved
		{
			get { return SystemColors.Highlight; }
		}

		internal Color DefaultSelectedForeColorResolved
		{
			get { return SystemColors.HighlightText; }
		}

		internal static Color DarkenColor(Color color, float amount)
		{
			float factor = 1f - amount;
			return Color.FromArgb(color.A, (int)(color.R * factor), (int)(color.G * factor), (int)(color.B * factor));
		}

		#region Appearances

		private AppearanceHolder GetAppearanceHolder(LayoutAppearanceIndex index, bool create)
		{
			if (this.appearanceHolders == null)
			{
				if (!create)
					return null;
				this.appearanceHolders = new AppearanceHolder[(int)LayoutAppearanceIndex.LastIndex + 1];
			}
			AppearanceHolder holder = this.appearanceHolders[(int)index];
			if (holder == null && create)
			{
				holder = new AppearanceHolder();
				holder.Collection = this.Appearances;
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[(int)index] = holder;
			}
			return holder;
		}

		internal AppearanceBase GetAppearanceIfAllocated(LayoutAppearanceIndex index)
		{
			AppearanceHolder holder = this.GetAppearanceHolder(index, false);
			return holder != null && holder.HasAppearance ? holder.Appearance : null;
		}

		internal void InitAppearanceHolders()
		{
			if (this.appearanceHolders == null)
				return;
			foreach (AppearanceHolder holder in this.appearanceHolders)
			{
				if (holder != null)
					holder.Collection = this.Appearances;
			}
		}

		// The grid's appearances set outside the override (by the grid control); the stand-in has none.
		private void MergeExternalAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, UltraGridOverride.OverrideAppearanceIndex index)
		{
		}

		#endregion Appearances

		private void OnMaskEditControlInvalidChar(object sender, EventArgs e)
		{
		}

		private void OnMaskEditControlInvalidOperation(object sender, EventArgs e)
		{
		}

		#region Clone and copy

		// A copy of the layout's settings, override, appearances and bands (not its rows).
		public UltraGridLayout Clone()
		{
			UltraGridLayout clone = new UltraGridLayout();
			clone.CopyFrom(this);
			return clone;
		}

		public void CopyFrom(UltraGridLayout source)
		{
			this.captionVisible = source.captionVisible;
			this.autoFitStyle = source.autoFitStyle;
			this.rowConnectorStyle = source.rowConnectorStyle;
			this.scrollBounds = source.scrollBounds;
			this.scrollStyle = source.scrollStyle;
			this.maxColScrollRegions = source.maxColScrollRegions;
			this.maxRowScrollRegions = source.maxRowScrollRegions;
			this.interBandSpacing = source.interBandSpacing;
			if (source.overrideObj != null)
				this.Override.InitializeFrom(source.overrideObj);
			for (int i = 0; source.appearanceHolders != null && i < source.appearanceHolders.Length; i++)
			{
				if (source.appearanceHolders[i] != null && source.appearanceHolders[i].HasAppearance)
					this.GetAppearanceHolder((LayoutAppearanceIndex)i, true).Appearance = (AppearanceBase)source.appearanceHolders[i].Appearance.Clone();
			}
			// Bands match by position (the root band's key may be empty); a band this layout lacks
			// is added under the copy of its parent band and column.
			for (int i = 0; i < source.bands.Count; i++)
			{
				UltraGridBand sourceBand = source.bands[i];
				if (i == this.bands.Count)
				{
					UltraGridBand parentBand = sourceBand.ParentBand != null ? this.bands[source.bands.IndexOf(sourceBand.ParentBand)] : null;
					UltraGridColumn parentColumn = parentBand != null ? parentBand.Columns[sourceBand.ParentColumn.Key] : null;
					this.bands.Add(new UltraGridBand(this, sourceBand.Key, parentBand, parentColumn));
				}
				this.bands[i].InitializeFrom(sourceBand);
			}
		}

		#endregion Clone and copy

		#region Data binding

		// Builds the bands and columns from the list's item properties and the root rows from its
		// items. A property that holds a list makes a chaptered column and a child band.
		internal void BindTo(IList list)
		{
			this.rows = null;
			this.bands.Clear();
			if (list != null)
			{
				string name = list is ITypedList ? ((ITypedList)list).GetListName(null) : string.Empty;
				this.AddBand(name, list, new PropertyDescriptor[0], null, null);
				this.rows = new RowsCollection(this.bands[0], null, list);
			}
			this.NotifyPropChange(PropertyIds.DataSource);
		}

		private void AddBand(string key, IList list, PropertyDescriptor[] path, UltraGridBand parentBand, UltraGridColumn parentColumn)
		{
			UltraGridBand band = new UltraGridBand(this, key ?? string.Empty, parentBand, parentColumn);
			this.bands.Add(band);
			foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list, path))
			{
				UltraGridColumn column = new UltraGridColumn(band, property);
				column.Header.VisiblePosition = band.Columns.Count;
				band.Columns.Add(column);
				// The depth check stops a list type that holds lists of itself from recursing forever.
				if (column.IsChaptered && path.Length < MaxBandDepth)
				{
					PropertyDescriptor[] childPath = new PropertyDescriptor[path.Length + 1];
					path.CopyTo(childPath, 0);
					childPath[path.Length] = property;
					this.AddBand(property.Name, list, childPath, band, column);
				}
			}
		}

		#endregion Data binding

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.bands)
				this.NotifyPropChange(PropertyIds.Bands, propChange);
			else if (propChange.Source == this.overrideObj)
				this.NotifyPropChange(PropertyIds.Override, propChange);
			else
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
		}
	}
}
