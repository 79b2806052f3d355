// Stand-in for the absent part of the controls library: the rest of UltraGridBand (its columns, place among the bands and row-layout members).
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public partial class UltraGridBand
	{
		private UltraGridLayout layout;
		private UltraGridBand parentBand;
		private UltraGridColumn parentColumn;
		private ColumnsCollection columns;
		private BandHeader header;
		private UltraGridOverride overrideObj;
		private bool hidden;
		private bool headerVisible = true;
		private int indentation = -1;
		private RowLayoutStyle rowLayoutStyle;
		private RowLayoutLabelStyle rowLayoutLabelStyle;
		private LabelPosition rowLayoutLabelPosition;
		private ExcludeFromColumnChooser excludeFromColumnChooser;
		private bool cardView;
		private UltraGridCardSettings cardSettings;
		private int synchronizedRowHeight;
		private bool dontVerifyRowLayoutCache;
		private GridBagLayoutManager headerLayoutManager;
		private GridBagLayoutManager summaryLayoutManager;
		private Size cachedLayoutContainerCalcSize;

		public UltraGridBand(string key) : base(key)
		{
			this.columns = new ColumnsCollection(this);
			this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		internal UltraGridBand(UltraGridLayout layout, string key, UltraGridBand parentBand, UltraGridColumn parentColumn) : this(key)
		{
			this.layout = layout;
			this.parentBand = parentBand;
			this.parentColumn = parentColumn;
		}

		/// <summary>
		/// Reads back only the key, Hidden, the columns and the tag, and skips any other entry; the
		/// library's band restores all of its serialized settings.
		/// </summary>
		protected UltraGridBand(SerializationInfo info, StreamingContext context) : this(string.Empty)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.hidden);
						break;
					case "Columns":
						ColumnsCollection loaded = (ColumnsCollection)Utils.DeserializeProperty(entry, typeof(ColumnsCollection), null);
						if (loaded != null)
						{
							foreach (UltraGridColumn column in loaded)
								this.columns.Add(column);
						}
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		/// <summary>
		/// Writes only the key, Hidden when it is set, the columns when there are any, and the tag;
		/// the library's band also serializes its other settings, such as its override and header.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Key", this.Key);
			if (this.hidden)
				Utils.SerializeProperty(info, "Hidden", this.hidden);
			if (this.columns.Count > 0)
				Utils.SerializeProperty(info, "Columns", this.columns);
			this.SerializeTag(info);
		}

		// Copies the band's settings, its override and its columns' settings; a column this band
		// lacks is added.
		internal void InitializeFrom(UltraGridBand source)
		{
			this.Hidden = source.hidden;
			this.headerVisible = source.headerVisible;
			this.indentation = source.indentation;
			this.rowLayoutStyle = source.rowLayoutStyle;
			this.rowLayoutLabelStyle = source.rowLayoutLabelStyle;
			this.rowLayoutLabelPosition = source.rowLayoutLabelPosition;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;
			this.cardView = source.cardView;
			if (source.overrideObj != null)
				this.Override.InitializeFrom(source.overrideObj);
			// In the order of their visible positions: a column moved to its position then leaves the
			// ones before it in theirs.
			UltraGridColumn[] sourceColumns = new UltraGridColumn[source.columns.Count];
			source.columns.CopyTo(sourceColumns, 0);
			Array.Sort(sourceColumns, new ColumnVisiblePositionComparer());
			foreach (UltraGridColumn sourceColumn in sourceColumns)
			{
				if (!this.columns.Exists(sourceColumn.Key))
					this.columns.Add(sourceColumn.PropertyDescriptor != null ? new UltraGridColumn(this, sourceColumn.PropertyDescriptor) : new UltraGridColumn(sourceColumn.Key));
				this.columns[sourceColumn.Key].InitializeFrom(sourceColumn);
			}
		}

		internal void InitLayout(UltraGridLayout layout, bool calledFromEndInit)
		{
			this.layout = layout;
			if (this.overrideObj != null)
				this.overrideObj.InitLayout(layout);
		}

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		public ColumnsCollection Columns
		{
			get { return this.columns; }
		}

		public UltraGridBand ParentBand
		{
			get { return this.parentBand; }
		}

		public UltraGridColumn ParentColumn
		{
			get { return this.parentColumn; }
		}

		public bool IsRootBand
		{
			get { return this.parentBand == null; }
		}

		public bool IsDescendantOfBand(UltraGridBand band)
		{
			for (UltraGridBand ancestor = this.parentBand; ancestor != null; ancestor = ancestor.parentBand)
			{
				if (ancestor == band)
					return true;
			}
			return false;
		}

		public BandHeader Header
		{
			get
			{
				if (this.header == null)
					this.header = new BandHeader(this);
				return this.header;
			}
		}

		public UltraGridOverride Override
		{
			get
			{
				if (this.overrideObj == null)
				{
					this.overrideObj = new UltraGridOverride();
					this.overrideObj.InitLayout(this.layout);
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.overrideObj;
			}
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

		// A band is hidden when it or any band above it is hidden.
		public bool HiddenResolved
		{
			get { return this.hidden || (this.parentBand != null && this.parentBand.HiddenResolved); }
		}

		public bool HeaderVisible
		{
			get { return this.headerVisible; }
			set { this.headerVisible = value; }
		}

		public int Indentation
		{
			get { return this.indentation; }
			set { this.indentation = value; }
		}

		public RowLayoutStyle RowLayoutStyle
		{
			get { return this.rowLayoutStyle; }
			set { this.rowLayoutStyle = value; }
		}

		public RowLayoutLabelStyle RowLayoutLabelStyle
		{
			get { return this.rowLayoutLabelStyle; }
			set { this.rowLayoutLabelStyle = value; }
		}

		public LabelPosition RowLayoutLabelPosition
		{
			get { return this.rowLayoutLabelPosition; }
			set { this.rowLayoutLabelPosition = value; }
		}

		public ExcludeFromColumnChooser ExcludeFromColumnChooser
		{
			get { return this.excludeFromColumnChooser; }
			set
			{
				if (this.excludeFromColumnChooser == value)
					return;
				this.excludeFromColumnChooser = value;
				this.NotifyPropChange(PropertyIds.ExcludeFromColumnChooser);
			}
		}

		/// <summary>
		/// Read-only in this stub, unlike the library, where CardView can be set to show the band's
		/// rows as cards.
		/// </summary>
		public bool CardView
		{
			get { return this.cardView; }
		}

		public UltraGridCardSettings CardSettings
		{
			get
			{
				if (this.cardSettings == null)
					this.cardSettings = new UltraGridCardSettings();
				return this.cardSettings;
			}
		}

		public bool WrapHeaderTextResolved
		{
			get { return false; }
		}

		internal bool AreColumnHeadersInSeparateLayoutArea
		{
			get { return this.rowLayoutLabelStyle == RowLayoutLabelStyle.Separate; }
		}

		internal RowSizing RowSizingResolved
		{
			get
			{
				if (this.overrideObj != null && this.overrideObj.RowSizing != RowSizing.Default)
					return this.overrideObj.RowSizing;
				if (this.layout != null && this.layout.Override.RowSizing != RowSizing.Default)
					return this.layout.Override.RowSizing;
				return RowSizing.Fixed;
			}
		}

		// The origin and extent of a band area; the stand-in lays the columns out side by side
		// after the band's indentation.
		internal int GetOrigin(BandOrigin origin)
		{
			int indent = this.indentation >= 0 ? this.indentation : 0;
			return this.parentBand != null ? this.parentBand.GetOrigin(origin) + indent : indent;
		}

		internal int GetExtent(BandOrigin origin)
		{
			int extent = 0;
			foreach (UltraGridColumn column in this.columns)
			{
				if (!column.Hidden && !column.IsChaptered)
					extent += column.Width;
			}
			return extent;
		}

		#region Row layout

		// The grid-bag layout of the band's visible columns, as its headers lay them out.
		internal GridBagLayoutManager HeaderLayoutManager
		{
			get
			{
				if (this.headerLayoutManager == null)
					this.headerLayoutManager = new GridBagLayoutManager();
				this.headerLayoutManager.LayoutItems.Clear();
				foreach (UltraGridColumn column in this.columns)
				{
					if (!column.Hidden && !column.IsChaptered)
						this.headerLayoutManager.LayoutItems.Add(column, column);
				}
				return this.headerLayoutManager;
			}
		}

		internal GridBagLayoutManager SummaryLayoutManager
		{
			get
			{
				if (this.summaryLayoutManager == null)
					this.summaryLayoutManager = new GridBagLayoutManager();
				return this.summaryLayoutManager;
			}
		}

		internal LayoutManagerBase GetSummaryLayoutManager(SummaryDisplayAreaContext context)
		{
			return this.SummaryLayoutManager;
		}

		internal ILayoutContainer GetCachedLayoutContainerCalcSize()
		{
			return new LayoutContainer(this.cachedLayoutContainerCalcSize);
		}

		internal void GetLayoutResizeItems(UIElement elem, ref ILayoutItem resizeItem, Size containerSize,
			out GridBagLayoutManager gblm, out Size layoutContainerCalcSize,
			out GridBagLayoutItemDimensionsCollection gblmItemDims, out GridBagLayoutItemDimensionsCollection ultraGridItemDims,
			bool recalculate)
		{
			gblm = this.HeaderLayoutManager;
			if (containerSize.IsEmpty)
				containerSize = new Size(this.GetExtent(BandOrigin.PreRowArea), Math.Max(1, this.synchronizedRowHeight));
			this.cachedLayoutContainerCalcSize = containerSize;
			ILayoutContainer container = new LayoutContainer(containerSize);
			layoutContainerCalcSize = gblm.CalculatePreferredSize(container, null);
			gblmItemDims = gblm.GetLayoutItemDimensions(container, null);
			ultraGridItemDims = gblmItemDims;
		}

		internal Size GetLayoutItemMaxSize(ILayoutItem item)
		{
			UltraGridColumn column = RowLayoutColumnInfo.GetColumnFromLayoutItem(item);
			return column != null ? new Size(column.MaxWidth, 0) : Size.Empty;
		}

		internal void ResizeRow(UltraGridRow row, int height, bool heightSetManually)
		{
			if (row != null)
				row.Height = height;
		}

		private sealed class LayoutContainer : ILayoutContainer
		{
			private readonly Size size;

			internal LayoutContainer(Size size)
			{
				this.size = size;
			}

			public Rectangle GetBounds(object containerContext)
			{
				return new Rectangle(Point.Empty, this.size);
			}

			public void PositionItem(ILayoutItem item, Rectangle itemBounds, object containerContext)
			{
			}
		}

		#endregion Row layout

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.overrideObj)
				this.NotifyPropChange(PropertyIds.Override, propChange);
			else
				this.NotifyPropChange(PropertyIds.Columns, propChange);
		}

		// Orders columns as the grid shows them: by their headers' visible positions.
		internal sealed class ColumnVisiblePositionComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				UltraGridColumn a = (UltraGridColumn)x;
				UltraGridColumn b = (UltraGridColumn)y;
				int result = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
				if (result == 0 && a.Band == b.Band && a.Band != null)
					result = a.Band.Columns.IndexOf(a).CompareTo(b.Band.Columns.IndexOf(b));
				return result;
			}
		}
	}
}
