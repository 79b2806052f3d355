using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Used internally to cache layout information about a ColumnSet object.
    /// </summary>
    internal class ColumnSetLayoutManager
    {
        #region Member Variables

        // Cache the resolved node column layout properties in layout managers.
        // One is used for positioning the labels and cells within the node and
        // another for resizing to avoid having to recalc the position info whenever an item
        // is resized.
        private UltraTreeColumnSet      columnSet                       = null;
        private System.Drawing.Size     nodeContainerSize               = Size.Empty;
        private GridBagLayoutManager    nodeLayoutManager               = new GridBagLayoutManager();
        private GridBagLayoutManager    nodePositionManager             = new GridBagLayoutManager();
        private GridBagLayoutManager    headerAreaLayoutManager         = new GridBagLayoutManager();
        private int                     preferredNodeSizeVersion        = 0;
        private int                     headerAreaSizeVersion           = 0;
        private int                     resolvedLayoutPositionInfoVersion = 0;

        // Use separate member variables for the node layout and header area size
        // calculation
        //
        private Size	            cachedPreferredNodeSize	        = Size.Empty;
        private Size	            cachedHeaderAreaSize	        = Size.Empty;

        private bool                isVerifyingNodeLayoutItemPositions = false;
        private bool                isVerifyingNodeLayoutItems = false;
        private bool                isVerifyingHeaderAreaLayoutItems = false;
        private bool                preferredNodeSizeAdjusted = false;
        private bool                dontVerifyLayoutCache = false;
        private UltraTreeNodeColumn     lastResizedColumn   = null;

        #endregion //Member Variables
        #region Constructor

        internal ColumnSetLayoutManager(UltraTreeColumnSet columnSet)
        {
            this.columnSet = columnSet;
        }
        #endregion //Constructor
        #region Properties

        internal GridBagLayoutManager NodePositionManager
        {
            get { return this.nodePositionManager; }
		}

        internal GridBagLayoutManager NodeLayoutManager
        {
            get { return this.nodeLayoutManager; }
		}

        internal GridBagLayoutManager HeaderAreaLayoutManager
        {
            get { return this.headerAreaLayoutManager; }
		}

        /// <summary>
        /// Preferred size of one node's column content, cached against the tree's MetricsVersion.
        /// Returns Size.Empty when the column set is not attached to a tree.
        /// </summary>
        internal System.Drawing.Size PreferredNodeSize
        {
            get
            {
				UltraTree tree = this.columnSet.Control;

				if (tree == null)
					return System.Drawing.Size.Empty;				

                int version = tree.MetricsVersion;

                if (this.preferredNodeSizeVersion != version)
                {
					// This needs to be set first because we may call back into 
					// this property if there is a problem.
					//
					this.preferredNodeSizeVersion			= version;

                    this.VerifyNodeLayoutItems();

                    NodeLayoutContainer container = new NodeLayoutContainer();

					// The grid bag works from the layout items rebuilt just above, so
					// VerifyNodeLayoutItems must run before this call.
					this.cachedPreferredNodeSize = this.nodeLayoutManager.CalculatePreferredSize(container, null);

					// When auto-fitting the columns, use the width of the
					// viewable area.
					//
					if (tree.ColumnSettings.SettingsResolved.AutoFitColumns)
						this.cachedPreferredNodeSize.Width = tree.ViewableArea.Width;

                    // Ensure we make the preferred height an even number because the
                    // node content will be unevenly centered otherwise
                    //
                    if ( this.cachedPreferredNodeSize.Height % 2 > 0 )
                    {
                        this.cachedPreferredNodeSize.Height++;

						this.preferredNodeSizeAdjusted = true;
                    }
					else
					{
						this.preferredNodeSizeAdjusted = false;
					}
                }

                return this.cachedPreferredNodeSize;   
             }
        }

        /// <summary>
        /// Preferred size of the separate header area, cached against MetricsVersion under the same
        /// rules as PreferredNodeSize but without the even-height adjustment.
        /// </summary>
        internal System.Drawing.Size HeaderAreaSize
        {
            get
            {
				UltraTree tree = this.columnSet.Control;

				if (tree == null)
					return System.Drawing.Size.Empty;

                int version = tree.MetricsVersion;

                if (this.headerAreaSizeVersion != version)
                {
					// This needs to be set first because we may call back into 
					// this property if there is a problem.
					//
					this.headerAreaSizeVersion = version;

					this.VerifyHeaderAreaLayoutItems();

                    HeaderAreaLayoutContainer container = new HeaderAreaLayoutContainer();

					this.cachedHeaderAreaSize = this.headerAreaLayoutManager.CalculatePreferredSize(container, null);

					// When auto-fitting the columns, use the width of the
					// viewable area.
					//
					if (tree.ColumnSettings.SettingsResolved.AutoFitColumns)
						this.cachedHeaderAreaSize.Width = tree.ViewableArea.Width;
                }

                return this.cachedHeaderAreaSize;   
             }
        }

		// Let someone know if we adjusted the preferred node size because the node 
		// height was not even
		//
		internal bool PreferredNodeSizeAdjusted
		{
			get { return this.preferredNodeSizeAdjusted; }
		}

		/// <summary>
		/// The getter drops the stored column once it is no longer among the visible columns, so
		/// callers get either null or a column that is currently visible.
		/// </summary>
		internal UltraTreeNodeColumn LastResizedColumn
		{
			get 
			{
				if (null != this.lastResizedColumn)
				{
					// validate that its still in the set (could have been removed since)
					VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

					if (!visibleColumns.Contains(this.lastResizedColumn))
						this.lastResizedColumn = null;
				}

				return this.lastResizedColumn; 
			}
			set { this.lastResizedColumn = value; }
		}
        #endregion //Properties
        #region Methods

        #region Public Methods (internal)

        /// <summary>
        /// Rebuilds the position manager with one item per visible column, the column's LayoutInfo,
        /// so spans and origins are resolved per column rather than per label or cell.
        /// </summary>
        internal void VerifyNodeLayoutItemPositions()
        {
			// ignore calls during the resize
			if (this.dontVerifyLayoutCache)
				return;

			// The re-entrancy guard stops a rebuild started inside this method from clearing the
			// collection again. The finally block always resets it.
			if (this.isVerifyingNodeLayoutItemPositions)
				return;

			try
			{
				this.isVerifyingNodeLayoutItemPositions = true;

				LayoutItemsCollection layoutItems = this.NodePositionManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				for (int i =0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];
					UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;

					layoutItems.Add(layoutInfo, layoutInfo);
				}
			}
			finally
			{
				this.isVerifyingNodeLayoutItemPositions = false;
			}
        }

        /// <summary>
        /// Rebuilds the node layout items from the visible columns. Within each column the order is
        /// label-before-cell for Left, Top and LabelOnly, and cell-before-label for Right and
        /// Bottom.
        /// </summary>
        internal void VerifyNodeLayoutItems()
        {
			// ignore calls during the resize
			if (this.dontVerifyLayoutCache)
				return;

			if (this.isVerifyingNodeLayoutItems)
				return;

			try
			{
				this.isVerifyingNodeLayoutItems = true;

				LayoutItemsCollection layoutItems = this.NodeLayoutManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				NodeLayoutLabelPosition labelPosition;

				for (int i = 0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];
					HeaderLayoutItem labelItem = column.HeaderLayoutItem;
					CellLayoutItem cellItem = column.CellLayoutItem;

					labelPosition = column.SettingsResolved.LabelPosition;

					// The labels are placed inside the node only in this label style. In any other
					// style the node holds cells alone, and the labels belong to the header area
					// manager.
					bool isSeparate = this.columnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.WithCellData;

					if ( isSeparate )
					{
						switch ( labelPosition )
						{
							case NodeLayoutLabelPosition.Left:
							case NodeLayoutLabelPosition.Top:
							case NodeLayoutLabelPosition.LabelOnly :

								layoutItems.Add(labelItem, labelItem);

								break;

							default:
								break;
						}
					}
						

					// LabelOnly columns get no cell item when labels are inside the node. In every
					// other case the cell is always added.
					if ( !isSeparate || labelPosition != NodeLayoutLabelPosition.LabelOnly )
						layoutItems.Add(cellItem, cellItem);


					if (isSeparate)
					{
						if ( labelPosition == NodeLayoutLabelPosition.Right 
							|| labelPosition == NodeLayoutLabelPosition.Bottom  )
							layoutItems.Add(labelItem, labelItem);
					}

					// These flags control whether the label and the cell elements are positioned
					// for this column, independent of which items were added above.
					column.LayoutInfo.ShouldPositionLabelElement = (NodeLayoutLabelPosition.None != labelPosition);

					column.LayoutInfo.ShouldPositionCellElement = (NodeLayoutLabelPosition.LabelOnly != labelPosition);
				}
			}
			finally
			{
				this.isVerifyingNodeLayoutItems = false;
			}
        }

        /// <summary>
        /// Rebuilds the header area manager with only the label item of each visible column, in
        /// visible order.
        /// </summary>
        internal void VerifyHeaderAreaLayoutItems()
        {
			// ignore calls during the resize
			if (this.dontVerifyLayoutCache)
				return;

			if (this.isVerifyingHeaderAreaLayoutItems)
				return;

			try
			{
				this.isVerifyingHeaderAreaLayoutItems = true;

				LayoutItemsCollection layoutItems = this.HeaderAreaLayoutManager.LayoutItems;

				layoutItems.Clear();

				VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;

				for (int i = 0; i < visibleColumns.Count; i++)
				{
					UltraTreeNodeColumn column = visibleColumns[i];
					HeaderLayoutItem labelItem = column.HeaderLayoutItem;

					layoutItems.Add(labelItem, labelItem);
				}
			}
			finally
			{
				this.isVerifyingHeaderAreaLayoutItems = false;
			}
        }

        /// <summary>
        /// Copies each visible column's origin and span from the position manager into its
        /// LayoutInfo, once per MetricsVersion. Design-time callers without a tree are skipped.
        /// </summary>
        internal void VerifyNodeLayoutPositionInfo()
        {
			// ignore calls during the resize
			if (this.dontVerifyLayoutCache)
				return;

			// design mode caller
			if (null == this.columnSet.Control)
				return;

            int version = this.columnSet.Control.MetricsVersion;

            if (this.resolvedLayoutPositionInfoVersion != version)
            {
                // The version is stored first so a re-entrant call made during the rebuild returns
                // immediately.
                this.resolvedLayoutPositionInfoVersion = version;

                // The item rebuild and the position rebuild must both happen before dimensions are
                // requested.
                this.VerifyNodeLayoutItems();
                this.VerifyNodeLayoutItemPositions();

                NodeLayoutContainer container = new NodeLayoutContainer();

                GridBagLayoutItemDimensionsCollection gridBagLIDc = this.NodePositionManager.GetLayoutItemDimensions(container, null);

                VisibleColumnsCollection visibleColumns = this.columnSet.VisibleColumns;


                for (int i =0; i < visibleColumns.Count; i++)
                {
                    UltraTreeNodeColumn column = visibleColumns[i];

                    UltraTreeNodeLayoutInfo layoutInfo = column.LayoutInfo;

                    // A column may have no dimensions entry; in that case its stored position info
                    // is left unchanged.
                    if ( gridBagLIDc.Exists(layoutInfo) )
                    {
                        GridBagLayoutItemDimensions gridBagLID = gridBagLIDc[layoutInfo];

                        layoutInfo.SetLayoutPositionInfo(gridBagLID.OriginX, gridBagLID.OriginY, 
                            gridBagLID.SpanX, gridBagLID.SpanY);
                    }

                }

				// We need to give a hidden column's layout a span if possible.
				//
				foreach (UltraTreeNodeColumn col in this.columnSet.Columns)
				{
					// only bother if its not visible
					if (col.VisibleResolved)
						continue;

					// we may have already calculated a value from the visible columns so 
					// don't change.
					//
					if (col.LayoutInfo.LayoutPositionInfo.SpanX < 0)
						col.LayoutInfo.LayoutPositionInfo.SpanX = 2;

					if (col.LayoutInfo.LayoutPositionInfo.SpanY < 0)
						col.LayoutInfo.LayoutPositionInfo.SpanY = 2;
				}

             }
        }

        /// <summary>
        /// Applies a user drag of delta pixels to the label or cell under the element. Returns
        /// false when the element is neither, when there is no movement, when there is no tree,
        /// when the item is not in the layout, or when the Before event is cancelled.
        /// </summary>
        internal bool ResizeColumn(UIElement element, Point delta)
        {
            if ( !(element is UltraTreeNodeColumnHeaderUIElement) &&
                 !(element is UltraTreeNodeCellUIElement) )
                return false;

            if ( delta.X == 0 && delta.Y == 0 )
                return false;

            UltraTreeNodeCellUIElement  cellUIElement   = element as UltraTreeNodeCellUIElement;
            UltraTreeNodeColumnHeaderUIElement  labelUIElement  = element as UltraTreeNodeColumnHeaderUIElement;

            UltraTreeNodeColumn         column          = cellUIElement != null ? cellUIElement.Column : labelUIElement.Column;
            UltraTreeNode               node            = cellUIElement != null ? cellUIElement.Node : null;
            // A header element has no node, so a null node marks a header resize.
            LayoutItemType              layoutItemType  = node == null ? LayoutItemType.Header : LayoutItemType.Cell;
            bool                        isVertical      = delta.Y == 0 ? false : true;
            bool                        isHorizontal    = delta.X == 0 ? false : true;
            bool                        isLabelSeparate = this.columnSet.SettingsResolved.LabelStyle == NodeLayoutLabelStyle.Separate;

            UltraTree                   tree            = this.columnSet.Control;

			if (null == tree)
				return false;

            ILayoutItem                 layoutItemToResize      = null;

            if ( layoutItemType == LayoutItemType.Cell )
                layoutItemToResize = column.CellLayoutItem;

            else
                layoutItemToResize = column.HeaderLayoutItem;

            // When the labels are separate be sure to use the header area size
            // because that is where the label layout info is
            //
            System.Drawing.Size containerSize = layoutItemType == LayoutItemType.Header && isLabelSeparate ? this.HeaderAreaSize : this.PreferredNodeSize;
            int deltaHoriz  = delta.X;
            int deltaVert   = delta.Y;

            GridBagLayoutItemDimensionsCollection   preferredItemDims     = null;
            GridBagLayoutItemDimensionsCollection   actualItemDims        = null;
            GridBagLayoutManager                    gridBagLM             = null;
            System.Drawing.Size preferredLayoutSize         = Size.Empty;

            GetLayoutResizeItems(layoutItemToResize, containerSize, out gridBagLM, out preferredLayoutSize, out preferredItemDims, out actualItemDims);

            if ( gridBagLM == null || 
                 preferredItemDims == null ||
                 actualItemDims == null ||
                 !actualItemDims.Exists(layoutItemToResize) )
                return false;

            GridBagLayoutItemDimensions layoutItemToResizeDims = actualItemDims[layoutItemToResize];

            int layoutItemToResizeOriginX = layoutItemToResizeDims.OriginX;
            int layoutItemToResizeSpanX   = layoutItemToResizeDims.SpanX;

            int layoutItemToResizeOriginY = layoutItemToResizeDims.OriginY;
            int layoutItemToResizeSpanY   = layoutItemToResizeDims.SpanY;

            Size prefSizeOfLayoutItemToResize = Size.Empty; 
            Size minSizeOfLayoutItemToResize  = Size.Empty; 

            switch ( layoutItemType )
            {
                case LayoutItemType.Header :
                {
                    prefSizeOfLayoutItemToResize = column.SettingsResolved.PreferredLabelSize;
                    minSizeOfLayoutItemToResize  = column.SettingsResolved.MinimumLabelSize;
                    break;
                }

                case LayoutItemType.Cell:
                {
                    prefSizeOfLayoutItemToResize = column.SettingsResolved.PreferredCellSize;
                    minSizeOfLayoutItemToResize  = column.SettingsResolved.MinimumCellSize;
                    break;
                }
            }

            // The proposed size is the resolved preferred size plus the drag. For example, a 100
            // px cell dragged by -30 becomes 70, then it is clamped up to the minimum width if it
            // falls below it.
            Size newPrefSizeOfLayoutItemToResize = new Size(prefSizeOfLayoutItemToResize.Width + delta.X, prefSizeOfLayoutItemToResize.Height + delta.Y);

            // Each dragged axis is clamped to its minimum on its own.
            if ( isHorizontal && newPrefSizeOfLayoutItemToResize.Width < minSizeOfLayoutItemToResize.Width )
                newPrefSizeOfLayoutItemToResize.Width = minSizeOfLayoutItemToResize.Width;
            if ( isVertical && newPrefSizeOfLayoutItemToResize.Height < minSizeOfLayoutItemToResize.Height )
                newPrefSizeOfLayoutItemToResize.Height = minSizeOfLayoutItemToResize.Height;

            BeforeNodeLayoutItemResizeEventArgs e = new BeforeNodeLayoutItemResizeEventArgs(
                                                                    node,
                                                                    column,
                                                                    prefSizeOfLayoutItemToResize,
                                                                    newPrefSizeOfLayoutItemToResize );

            tree.FireEvent( TreeEventIds.BeforeNodeLayoutItemResize, e );

            if ( e.Cancel )
                return false;

            // Listeners may replace the proposed size. The item loop below works from the change
            // of that size and the cached dimensions.
            newPrefSizeOfLayoutItemToResize = e.NewSize;
            deltaHoriz = newPrefSizeOfLayoutItemToResize.Width - prefSizeOfLayoutItemToResize.Width;
            deltaVert  = newPrefSizeOfLayoutItemToResize.Height - prefSizeOfLayoutItemToResize.Height;

            // Cache verification is suppressed so that setting preferred sizes inside the loop
            // cannot clear gridBagLM.LayoutItems while it is being indexed.
            this.dontVerifyLayoutCache = true;

            try
            {
                for ( int i = 0; i < gridBagLM.LayoutItems.Count; i++ )
                {
                    ILayoutItem layoutItem = gridBagLM.LayoutItems[i];

                    GridBagLayoutItemDimensions layoutItemDims = actualItemDims.Exists(layoutItem) ? actualItemDims[layoutItem] : null;

                    if ( layoutItemDims == null )
                        continue;

                    int originX = layoutItemDims.OriginX;
                    int spanX   = layoutItemDims.SpanX;

                    int originY = layoutItemDims.OriginY;
                    int spanY   = layoutItemDims.SpanY;

                    // Get the scaling between the preferred and the actual dimensions
                    float xScaling = 1f;
                    float yScaling = 1f;

                    int preferredWidth  = preferredItemDims[layoutItem].Bounds.Width;
                    int preferredHeight = preferredItemDims[layoutItem].Bounds.Height;
                    int actualWidth     = layoutItemDims.Bounds.Width;
                    int actualHeight    = layoutItemDims.Bounds.Height;

                    // Because preferred and actual dimensions come from the same collection, the
                    // scaling normally stays at 1. A different actual size scales the drag by
                    // preferred/actual.
                    if ( preferredWidth != actualWidth )
                        xScaling = (float)preferredWidth / (float)actualWidth;

                    if ( preferredHeight != actualHeight )
                        yScaling = (float)preferredHeight / (float)actualHeight;

                    // Only items that share the right or bottom edge of the resized item are affected
                    bool isRightEdgeAligned  = deltaHoriz != 0 && originX + spanX == layoutItemToResizeOriginX + layoutItemToResizeSpanX;
                    bool isBottomEdgeAligned = deltaVert != 0 && originY + spanY == layoutItemToResizeOriginY + layoutItemToResizeSpanY;

                    if ( isRightEdgeAligned || isBottomEdgeAligned )
                    {
                        Size newSize = layoutItem.PreferredSize;
                        Size minSize = layoutItem.MinimumSize;
                        bool modifyWidth  = false;
                        bool modifyHeight = false;

                        if ( isRightEdgeAligned )
                        {
                            // A shrink never grows an item, and a stretch never shrinks one,
                            // relative to that item's own preferred size.
                            if ( deltaHoriz < 0 )
                                newSize.Width = Math.Min(newSize.Width, (int)(preferredWidth + deltaHoriz * xScaling));
                            else
                                newSize.Width = Math.Max(newSize.Width, (int)(preferredWidth + deltaHoriz * xScaling));

                            if ( newSize.Width < minSize.Width )
                                newSize.Width = minSize.Width;

                            modifyWidth = true;
                        }

                        if ( isBottomEdgeAligned )
                        {
                            if ( deltaVert < 0 )
                                newSize.Height = Math.Min(newSize.Height, (int)(preferredHeight + deltaVert * yScaling));
                            else
                                newSize.Height = Math.Max(newSize.Height, (int)(preferredHeight + deltaVert * yScaling));

                            if ( newSize.Height < minSize.Height )
                                newSize.Height = minSize.Height;

                            modifyHeight = true;
                        }

                        this.SetLayoutItemPreferredSize( layoutItem, newSize, modifyWidth, modifyHeight );

                        // When the labels are separate keep the header width in sync with the cell
                        if ( modifyWidth && isLabelSeparate && layoutItem is CellLayoutItem )
                        {
                            CellLayoutItem cellItem = layoutItem as CellLayoutItem;
                            ILayoutItem headerItem = cellItem.OwningColumn.HeaderLayoutItem;

                            this.SetLayoutItemPreferredSize( headerItem, newSize, modifyWidth, false );
                        }
                    }
                }
            }
            finally
            {
                // This is reset in finally so that a throwing event handler or setter cannot leave
                // cache verification switched off.
                this.dontVerifyLayoutCache = false;
            }
            AfterNodeLayoutItemResizeEventArgs fe = new AfterNodeLayoutItemResizeEventArgs(
                                                                    node,
                                                                    column  );

            tree.FireEvent( TreeEventIds.AfterNodeLayoutItemResize, fe );

            return true;     
        }

		/// <summary>
		/// Writes a new preferred label or cell size into the owning column's LayoutInfo. The axis
		/// that is not being modified keeps the resolved value. A cached size of 0 on that axis is
		/// kept as 0, so an unset dimension stays unset.
		/// </summary>
		internal void SetLayoutItemPreferredSize( ILayoutItem item, Size size, bool modifyWidth, bool modifyHeight )
		{
			// The item must derive from LayoutItemBase and have an owning column; otherwise lib or
			// col is null here.
			LayoutItemBase lib = item as LayoutItemBase;
			UltraTreeNodeColumn col = lib.OwningColumn;

			UltraTreeNodeLayoutInfo layoutInfo	= col.LayoutInfo;	

			// Get the boolean that indicates whether the headers are rendered
			// separately.
			bool isHeadersInSeparateArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;

			// Get the resolved preferred label and cell widths
			Size preferredLabelSize = col.SettingsResolved.PreferredLabelSize;
			Size preferredCellSize  = col.SettingsResolved.PreferredCellSize;

			// If this is a label
			if ( item is HeaderLayoutItem  )
			{
				// Preserve the width if we are setting the height.
				// If we are setting the height (drag vertical) we ignore 
				// the width.
				if ( !modifyWidth )
					size.Width = preferredLabelSize.Width;

				// Preserve the height if we are setting the width.
				// If we are setting the width (drag horizontal) we ignore
				// the height.
				if ( !modifyHeight )
					size.Height = preferredLabelSize.Height;

				Size labelSizeCached = layoutInfo.PreferredLabelSize;

				if ( !modifyHeight && labelSizeCached.Height == 0 )
					size.Height = 0;

				if ( !modifyWidth && labelSizeCached.Width == 0 )
					size.Width = 0;

				// Set the new preferred label size
				layoutInfo.PreferredLabelSize = size;

				// When the headers are in a separate area the cell
				// width follows the label width
				if ( isHeadersInSeparateArea )
				{
					Size newPrefSizeOfLayoutItem = preferredCellSize;

					if ( modifyWidth )
						newPrefSizeOfLayoutItem.Width = size.Width;

					layoutInfo.PreferredCellSize = newPrefSizeOfLayoutItem;
				}
			}
			else
			{
				// Preserve the width if we are setting the height.
				// If we are setting the height (drag vertical) we ignore 
				// the width.
				if ( !modifyWidth )
					size.Width = preferredCellSize.Width;

				// Preserve the height if we are setting the width.
				// If we are setting the width (drag horizontal) we ignore
				// the height.
				if ( !modifyHeight )
					size.Height = preferredCellSize.Height;

				Size cellSizeCached = layoutInfo.PreferredCellSize;

				if ( !modifyHeight && cellSizeCached.Height == 0 )
					size.Height = 0;

				if ( !modifyWidth && cellSizeCached.Width == 0 )
					size.Width = 0;

				// Set the new preferred cell size
				layoutInfo.PreferredCellSize = size;

				// When the headers are in a separate area the label
				// can't be any wider than the cell
				if ( isHeadersInSeparateArea )
				{
					Size newPrefSizeOfLayoutItem = preferredLabelSize;

					// Only shrink the label if we are resizing horizontally
					// and the new cell width is smaller than the label width
					if ( modifyWidth && newPrefSizeOfLayoutItem.Width > size.Width )
						newPrefSizeOfLayoutItem.Width = size.Width;

					layoutInfo.PreferredLabelSize = newPrefSizeOfLayoutItem;
				}
			}

		}

        /// <summary>
        /// Returns the manager and the item dimensions for resizing. A separate-area label uses the
        /// header area manager; everything else uses the node manager. The preferred and actual
        /// dimensions are the same collection, laid out in a container of containerSize.
        /// </summary>
        internal void GetLayoutResizeItems(ILayoutItem resizeItem, System.Drawing.Size containerSize, out GridBagLayoutManager gridBagLM, out System.Drawing.Size preferredLayoutSize, out GridBagLayoutItemDimensionsCollection preferredItemDims, out GridBagLayoutItemDimensionsCollection actualItemDims)
        {
            preferredLayoutSize = Size.Empty;
            gridBagLM           = null;
            preferredItemDims   = null;
            actualItemDims      = null;

            // Check to see if we are rendering the header in 
            // a separate area
            bool isHeadersInSeparateArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;

            gridBagLM   = this.NodeLayoutManager;

            if ( resizeItem is HeaderLayoutItem  && isHeadersInSeparateArea )
            {
				gridBagLM = this.HeaderAreaLayoutManager;

				// Pass in a new container rather than using a shared one since
				// it is sized to the specified container size.
				//
				HeaderAreaLayoutContainer headerAreaLayoutContainer = new HeaderAreaLayoutContainer( containerSize );

                GridBagLayoutItemDimensionsCollection gridBagLIDc = this.HeaderAreaLayoutManager.GetLayoutItemDimensions(headerAreaLayoutContainer, null);

                preferredItemDims = gridBagLIDc;
                actualItemDims    = gridBagLIDc;

                preferredLayoutSize = this.HeaderAreaSize;
            }
            else
            {
				NodeLayoutContainer nodeLayoutContainer = new NodeLayoutContainer( containerSize );

                GridBagLayoutItemDimensionsCollection gridBagLIDc = this.NodeLayoutManager.GetLayoutItemDimensions(nodeLayoutContainer, null);

                preferredItemDims = gridBagLIDc;
                actualItemDims    = gridBagLIDc;

                preferredLayoutSize = this.PreferredNodeSize;
            }

            if ( containerSize.Width == 0 )
                containerSize.Width = preferredLayoutSize.Width;

            if ( containerSize.Height == 0 )
                containerSize.Height = preferredLayoutSize.Height;
        }

        /// <summary>
        /// Computes the smallest width and height the resize item can be dragged to without
        /// squeezing neighbours below their minimums. Without dimensions for the item, minWidth and
        /// minHeight stay at the item's own MinimumSize.
        /// </summary>
        internal void GetLayoutItemResizeRange(ILayoutItem resizeItem, System.Drawing.Size containerSize, ref int minWidth, ref int minHeight)
        {
            minWidth  = resizeItem.MinimumSize.Width;
            minHeight = resizeItem.MinimumSize.Height;

            GridBagLayoutItemDimensionsCollection   preferredItemDims     = null;
            GridBagLayoutItemDimensionsCollection   actualItemDims        = null;
            GridBagLayoutManager                    gridBagLM             = null;
            System.Drawing.Size preferredLayoutSize = Size.Empty;

            GetLayoutResizeItems(resizeItem, containerSize, out gridBagLM, out preferredLayoutSize, out preferredItemDims, out actualItemDims);

            if ( gridBagLM == null || 
                 preferredItemDims == null ||
                 actualItemDims == null ||
                 !actualItemDims.Exists(resizeItem) )
                return;

            GridBagLayoutItemDimensions layoutItemToResizeDims = actualItemDims[resizeItem];

            int layoutItemToResizeOriginX = layoutItemToResizeDims.OriginX;
            int layoutItemToResizeSpanX   = layoutItemToResizeDims.SpanX;

            int layoutItemToResizeOriginY = layoutItemToResizeDims.OriginY;
            int layoutItemToResizeSpanY   = layoutItemToResizeDims.SpanY;

            // Start off with the minimum size of the item being resized
            // so we don't resize less than that.
            //
            int newMinWidth  = layoutItemToResizeDims.Bounds.Left + resizeItem.MinimumSize.Width;
            int newMinHeight = layoutItemToResizeDims.Bounds.Top  + resizeItem.MinimumSize.Height;

            for ( int i = 0; i < gridBagLM.LayoutItems.Count; i++ )
            {
                ILayoutItem layoutItem = gridBagLM.LayoutItems[i];

                GridBagLayoutItemDimensions layoutItemDims = actualItemDims.Exists(layoutItem) ? actualItemDims[layoutItem] : null;

                if ( layoutItemDims == null )
                    continue;

                int originX = layoutItemDims.OriginX;
                int spanX   = layoutItemDims.SpanX;

                int originY = layoutItemDims.OriginY;
                int spanY   = layoutItemDims.SpanY;

                Insets      insets      = UltraTreeNodeLayoutInfo.GetResolvedInsets(layoutItem);
                System.Drawing.Size          minLayoutSize   = UltraTreeNodeLayoutInfo.GetResolvedMinimumSize(layoutItem);

                // See if the layout item is on the same level along the x-axis as the item
                // being resized.
                //
                if ( originX + spanX == layoutItemToResizeOriginX + layoutItemToResizeSpanX )
                    newMinWidth = Math.Max( newMinWidth, layoutItemDims.Bounds.Left + minLayoutSize.Width + insets.Right);

                // See if the layout item falls within the resizing layout item bounds
                // along the x-axis.
                //
                else if ( originX + spanX < layoutItemToResizeOriginX + layoutItemToResizeSpanX &&
                     originX + spanX > layoutItemToResizeOriginX )
                {
                    newMinWidth = Math.Max( newMinWidth, layoutItemDims.Bounds.Right + insets.Right);
                }

                // See if the layout item is on the same level along the y-axis as the item
                // being resized.
                //
                if ( originY + spanY == layoutItemToResizeOriginY + layoutItemToResizeSpanY )
                    newMinHeight = Math.Max( newMinHeight, layoutItemDims.Bounds.Top + minLayoutSize.Height + insets.Bottom );

                // See if the layout item falls within the resizing layout item bounds
                // along the y-axis.
                //
                else if ( originY + spanY < layoutItemToResizeOriginY + layoutItemToResizeSpanY &&
                     originY + spanY > layoutItemToResizeOriginY )
                {
                    newMinHeight = Math.Max( newMinHeight, layoutItemDims.Bounds.Bottom + insets.Bottom);
                }
            }

            Insets resizeItemInsets = UltraTreeNodeLayoutInfo.GetResolvedInsets(resizeItem);

            // Converts back to a size: for example, with an absolute minimum of 150, a left of 40
            // and a right inset of 2, the result is 108, never below 0.
            minWidth  = Math.Max(0, newMinWidth  - layoutItemToResizeDims.Bounds.Left - resizeItemInsets.Right);
            minHeight = Math.Max(0, newMinHeight - layoutItemToResizeDims.Bounds.Top  - resizeItemInsets.Bottom);
        }
        
        // Helper method to calculate the auto-fit width of a column's cell or label
        internal int GetColumnAutoFitWidth(UltraTreeNodeColumn column, bool label)
        {
            UltraTree tree = this.columnSet.Control;

            if (tree == null)
                return 0;

            System.Drawing.Rectangle viewableArea = tree.ViewableArea;
            int numAvailablePixels                = viewableArea.Width;
            double factor = 1;
            int cummulativePrefWidth    = 0;
            int cummulativePrefWidthExcTarget = 0;
            int resizedColumnWidth   = 0;
            VisibleColumnsCollection visibleCols = this.columnSet.VisibleColumns;
            UltraTreeNodeColumn   lastResizedColumn = this.LastResizedColumn;

            int count = visibleCols.Count;

            // if there is only one column just return the viewable width
            // as the column width
            if ( count == 1 )
                return numAvailablePixels;

            for (int i = 0; i < count; i++ )
            {
                UltraTreeNodeColumn col = visibleCols[i];
                
                System.Drawing.Size labelSize = col.LayoutInfo.PreferredLabelSize;
                int labelWidth = labelSize.Width;

                // If this column hasn't been resized and there is no default 
                // label size try to get one from the metrics
                if ( labelWidth == 0 )
                {
                    System.Drawing.Size defaultLabelSize = col.Metrics.HeaderMetrics.DefaultHeaderSize;

                    labelWidth = defaultLabelSize.Width;
                }

                System.Drawing.Size cellSize  = col.LayoutInfo.PreferredCellSize;

                int cellWidth = cellSize.Width;

                // If this column hasn't been resized and there is no default 
                // cell width specified use 100 as a default width.
                if ( cellWidth == 0 )
                {
                    cellWidth = 100;
                }

                if ( col.SettingsResolved.LabelDeterminesWidth )
                    cellWidth = labelWidth;

                int colWidth = 0;

                NodeLayoutLabelPosition labelPosition = col.SettingsResolved.LabelPosition;
                
                // The width a column claims depends on where its label sits. A label beside the
                // cell adds to the width, and a label above or below is counted alone.
                switch ( labelPosition )
                {
                    case NodeLayoutLabelPosition.None:
                    {
                        colWidth = cellWidth;
                        break;
                    }

                    case NodeLayoutLabelPosition.Left:
                    case NodeLayoutLabelPosition.Right:
                    {
                        colWidth = labelWidth + cellWidth;
                        break;
                    }

                    case NodeLayoutLabelPosition.Top:
                    case NodeLayoutLabelPosition.Bottom:
                    case NodeLayoutLabelPosition.LabelOnly:
                    {
                        colWidth = labelWidth;
                        break;
                    }
                }

                if ( col == lastResizedColumn )
                    resizedColumnWidth = colWidth;
                else
                    cummulativePrefWidthExcTarget += colWidth;

                cummulativePrefWidth += colWidth;
            } 

            // A positive width for the last resized column reserves that width first. For example,
            // with 4 columns and a 1000 px view, a resized width of 900 plus 3 ×
            // minimumColumnWidth can overflow the view, and then the others get just the minimum.
            if ( resizedColumnWidth > 0 )
            {
                int minPixels = (count -1) * HeaderMetrics.minimumColumnWidth;

                // If the last resized column doesn't leave room for the
                // minimum widths of the other columns then return the
                // remaining width as its new width.
                if ( resizedColumnWidth + minPixels > numAvailablePixels )
                {
                    if ( column != lastResizedColumn )
                        return HeaderMetrics.minimumColumnWidth;
                    
                    return numAvailablePixels - minPixels;
                }

                // if we are getting the autosizewidth for the last resized
                // column simply return its width. Only the other columns'
                // widths will be calculated
                //
                if ( column == lastResizedColumn )
                    return resizedColumnWidth;

                // Only the other columns are scaled, into the pixels that remain after the resized
                // column.
                cummulativePrefWidth = cummulativePrefWidthExcTarget;

                numAvailablePixels -= resizedColumnWidth;               
            }

            // For example, 800 available px over a preferred total of 400 gives a factor of 2, so
            // a 100 px column becomes 200. The result is truncated to int.
            factor = (double)numAvailablePixels / (double)cummulativePrefWidth;

            int colW;

            if ( !label )
            {
                System.Drawing.Size size = column.LayoutInfo.PreferredCellSize;
                colW = size.Width;
            }
            else
            {
                System.Drawing.Size size = column.LayoutInfo.PreferredLabelSize;
                colW = size.Width;
            }

            if ( colW == 0) 
            {
                if ( !label )
                    colW = 100;
                else
                {
                    System.Drawing.Size size = column.Metrics.HeaderMetrics.DefaultHeaderSize;
                    colW = size.Width;
                }
            }

            int newColWidth = (int) (colW * factor);

            // Find the right most visible column that is not
            // the last resized column
            UltraTreeNodeColumn rightMostColumn = null;

            for ( int i= count - 1; i >= 0; i--)
            {
                UltraTreeNodeColumn col = visibleCols[i];

                if ( col != lastResizedColumn )
                {
                    rightMostColumn = col;
                    break;
                }
            }

            // The sum starts at the reserved width and adds every other scaled column except the
            // rightmost.
            int accumWidth = resizedColumnWidth;

            System.Drawing.Rectangle fullViewableArea = tree.ViewableArea;
            int viewableWidth = fullViewableArea.Width;

            for (int i = 0; i < count; i++ )
            {
                UltraTreeNodeColumn col = visibleCols[i];

                if ( col != lastResizedColumn )
                {
                    // when returning the width for the label
                    // get the resolved preferred label width and for the
                    // cell use the preferred cell width
                    if ( !label )
                    {
                        System.Drawing.Size size = col.LayoutInfo.PreferredCellSize;
                        colW = size.Width;
                    }
                    else
                    {
                        System.Drawing.Size size = col.LayoutInfo.PreferredLabelSize;
                        colW = size.Width;
                    }

                    if ( colW == 0 )
                    {
                        if ( !label )
                            colW = 100;
                        else
                        {
                            System.Drawing.Size size = col.Metrics.HeaderMetrics.DefaultHeaderSize;
                            colW = size.Width;
                        }
                    }

					if ( col != lastResizedColumn && col != rightMostColumn )
                        accumWidth += (int)(colW * factor);
                }
            }

            // Give the right most column the remaining width so any
            // rounding discrepancies are absorbed
            if ( column == rightMostColumn )
                newColWidth = viewableWidth - accumWidth;

            return newColWidth;
        }

        /// <summary>
        /// Sets a column's preferred width from the widest measured cell, and from its label when
        /// the label is shown. Does nothing for a null column, the None mode, a missing tree, or
        /// design mode.
        /// </summary>
        internal void PerformAutoResize(UltraTreeNodeColumn column, UIElement element, ColumnAutoSizeMode autoSizeMode)
        {
            if ( column == null || autoSizeMode == ColumnAutoSizeMode.None)
                return;

			UltraTree tree = this.columnSet.Control;

			// these shouldn't happen but to avoid an exception we'll return
			if (null == tree)
				return;

			// in design time the auto-fit is not done
			if (tree.IsDesignMode)
				return;

            bool visibleNodesOnly = autoSizeMode == ColumnAutoSizeMode.VisibleNodes; 
            bool includedCollapsedNodes = autoSizeMode == ColumnAutoSizeMode.AllNodesWithDescendants;
            int maxWidth = 0;
            System.Drawing.Rectangle viewableArea = tree.ViewableArea;
            int viewableAreaHeight = viewableArea.Height;

            // Save the header area height and account for it below
            // when calculating the max cell width
            bool isHeadersInSeparateArea = this.columnSet.SettingsResolved.HeadersInSeparateArea;
            Size headerAreaSize          = this.columnSet.LayoutManager.HeaderAreaSize;
            int headerAreaHeight         = headerAreaSize.Height;

            bool isViewStyleOutlookExpress = tree.IsViewStyleOutlookExpress;
            bool isExpansionIndicatorColumn = isViewStyleOutlookExpress ? column.IsExpansionIndicatorColumn : false;

            // In this view style with a separate header area, the header area height is excluded
            // from the space visible nodes can fill.
            if ( isHeadersInSeparateArea && isViewStyleOutlookExpress )
                viewableAreaHeight -= headerAreaHeight;

            if ( visibleNodesOnly )
            {
                ArrayList visibleNodesArray          = tree.VisibleNodesArray;
                int topNodeVisibleIndex              = tree.TopNode == null ? 0 : tree.TopNode.VisibleIndex;
                int cummulativeHeight                = 0;

                // Only the nodes from the top node down, until their heights overflow the view,
                // are measured. The node that overflows is still measured.
                for (int i = topNodeVisibleIndex; i < visibleNodesArray.Count; i++ )
                {
                    UltraTreeNode node = visibleNodesArray[i] as UltraTreeNode;

                    int cellWidth = this.GetCellWidth(tree, node, column, isExpansionIndicatorColumn);

                    maxWidth = Math.Max(maxWidth, cellWidth);

                    // Stop once the nodes no longer fit in the viewable area
                    cummulativeHeight += node.ItemHeightResolvedWithSpacing;

                    // A node that shows a header area uses that extra height as well.
                    if ( node.DisplaysHeaderArea )
                        cummulativeHeight += headerAreaHeight;

                    if ( cummulativeHeight > viewableAreaHeight )
                        break;
                }
            }
            else
            {
				int capacity = includedCollapsedNodes ? 100 : 10;

				ArrayList nodesCollections = new ArrayList( capacity );

				// If this is the outlook express view style and the root nodes use
				// this column set then check all the nodes collections otherwise
				// just check the collections that are associated with this column set
				if ( isViewStyleOutlookExpress 
					&&  columnSet == tree.Nodes.ColumnSetResolved	)
				{
					nodesCollections = tree.GetAllNodesCollections(includedCollapsedNodes);
				}
				else
				{
					tree.GetAssociatedNodesCollections(ref nodesCollections, null, columnSet, includedCollapsedNodes);
				}

				if (null != nodesCollections)
				{
					for (int i = 0; i < nodesCollections.Count; i++)
					{
						TreeNodesCollection nodes = nodesCollections[i] as TreeNodesCollection;

						for (int j = 0; j < nodes.Count; j++)
						{
							UltraTreeNode node = nodes[j];
							int cellWidth = this.GetCellWidth(tree, node, column, isExpansionIndicatorColumn);

							maxWidth = Math.Max(maxWidth, cellWidth);
						}
					}
				}

				// Nodes associated with this column set individually are measured as well, in
				// addition to the collections above.
				int keyCount = tree.TreeNodeKeys.Count;

				ArrayList nodeList = new ArrayList( keyCount );

				tree.GetAssociatedNodes(ref nodeList, null, columnSet);

				if ( nodeList != null )
				{ 
					// go thru each associated node 
					for (int i = 0; i < nodeList.Count; i++ )
					{
						UltraTreeNode node = nodeList[i] as UltraTreeNode;
						int cellWidth = this.GetCellWidth(tree, node, column, isExpansionIndicatorColumn);

						maxWidth = Math.Max(maxWidth, cellWidth);
					}
				}
            }

            // Reinitialize the value of maxWidth after header width is calculated.
            NodeLayoutLabelPosition labelPosition = column.SettingsResolved.LabelPosition;

            System.Drawing.Size labelSize = column.Metrics.HeaderMetrics.DefaultHeaderSize;
            int labelWidth                = labelSize.Width;

            // A shown label in a separate header area sets a lower bound for the width, so the
            // cells are never narrower than the default header width.
            if ( isHeadersInSeparateArea && labelPosition != NodeLayoutLabelPosition.None)                
            {
                maxWidth = Math.Max(maxWidth, labelWidth);
            }

            bool buttonDeterminesWidth = column.SettingsResolved.LabelDeterminesWidth;

            // Cache a boolean that indicates that the label width
            // follows the max width
            bool skipLabelWidth = isHeadersInSeparateArea && labelPosition != NodeLayoutLabelPosition.None;

            if ( skipLabelWidth )
                labelWidth = System.Math.Max(maxWidth, labelWidth);

            // Determine whether we want to resize the cell or the label.
            // If we are over a cell resize the cell else the button.
            //
            bool isOverCell   = element is UltraTreeNodeColumnHeaderUIElement ? false : (element is UltraTreeNodeCellUIElement ? true : false );
            bool isOverHeader = element is UltraTreeNodeColumnHeaderUIElement ? true : (element is UltraTreeNodeCellUIElement ? false : false );

            LayoutItemType? layoutItemType = null;
            
            if ( isOverHeader )
				layoutItemType = LayoutItemType.Header;
            else if ( isOverCell )
                layoutItemType = LayoutItemType.Cell;

            Size preferredCellSize   = column.LayoutInfo.PreferredCellSize;
            Size preferredLabelSize  = column.LayoutInfo.PreferredLabelSize;

            Size prefSizeOfItem  = Size.Empty;
            Size newPrefSizeOfItem  = Size.Empty;
            Size itemSize = Size.Empty;

            if ( layoutItemType != null )
            {   
                prefSizeOfItem = layoutItemType == LayoutItemType.Header ? preferredLabelSize : preferredCellSize;
                newPrefSizeOfItem = layoutItemType == LayoutItemType.Header ? new Size( labelWidth, preferredLabelSize.Height ) : new Size( maxWidth, preferredCellSize.Height);
 
                BeforeNodeLayoutItemResizeEventArgs e = new BeforeNodeLayoutItemResizeEventArgs(
                                                        null,
                                                        column,
                                                        prefSizeOfItem,
                                                        newPrefSizeOfItem,
                                                        true );

                tree.FireEvent( TreeEventIds.BeforeNodeLayoutItemResize, e );

                if ( e.Cancel )
                    return;

                // Listeners may replace the proposed width of the item.
                if ( layoutItemType == LayoutItemType.Header )
                    labelWidth = e.NewSize.Width;
                else
                    maxWidth = e.NewSize.Width;
            }
            
            // Left and Right labels keep their own width and the cell gets maxWidth. Top, Bottom
            // and LabelOnly set the label, and the cell follows the label when
            // LabelDeterminesWidth is set.
            switch ( labelPosition )
            {   
                case NodeLayoutLabelPosition.None:
                case NodeLayoutLabelPosition.Left:
                case NodeLayoutLabelPosition.Right:
                {
                    if ( NodeLayoutLabelPosition.None != labelPosition )
                        column.LayoutInfo.SetPreferredLabelSizeHelper( new Size(labelWidth, column.LayoutInfo.PreferredLabelSize.Height ), true );

                    // Resize the column's width to the max width of its cells.
                    //
                    column.LayoutInfo.SetPreferredCellSizeHelper( new Size(maxWidth, column.LayoutInfo.PreferredCellSize.Height ), true );
                            
                    break;
                }

                case NodeLayoutLabelPosition.Top:
                case NodeLayoutLabelPosition.Bottom:
                case NodeLayoutLabelPosition.LabelOnly:
                {
                    column.LayoutInfo.SetPreferredLabelSizeHelper( new Size(labelWidth, column.LayoutInfo.PreferredLabelSize.Height ), true );

                    if ( buttonDeterminesWidth )
                        column.LayoutInfo.SetPreferredCellSizeHelper( new Size(labelWidth, column.LayoutInfo.PreferredCellSize.Height ), true );
                    else if ( labelPosition != NodeLayoutLabelPosition.LabelOnly )
                        column.LayoutInfo.SetPreferredCellSizeHelper( new Size(maxWidth, column.LayoutInfo.PreferredCellSize.Height), true );
                    break;
                }

            }
            

            if ( layoutItemType != null )
            {
                itemSize = layoutItemType == LayoutItemType.Header ? column.LayoutInfo.PreferredLabelSize : column.LayoutInfo.PreferredCellSize;
                
                // AfterNodeLayoutItemResize fires only when the targeted item's width actually
                // changed.
                if ( itemSize.Width != prefSizeOfItem.Width )
                {
                    AfterNodeLayoutItemResizeEventArgs fe = new AfterNodeLayoutItemResizeEventArgs(
                                                                            null,
                                                                            column,
                                                                            true );

                    tree.FireEvent( TreeEventIds.AfterNodeLayoutItemResize, fe );
                }
            }
        }

        /// <summary>
        /// Returns 0 when the column is not in the node's display column set, so such a node never
        /// widens the column.
        /// </summary>
        private int GetCellWidth(UltraTree treeControl, UltraTreeNode node, UltraTreeNodeColumn column, bool hasExpansionIndicator)
        {
            if (!node.DisplayColumnSetResolved.Columns.Contains(column))
                return 0;

            UltraTreeNodeCell cell = node.HasCells && node.Cells.HasCell(column) ? node.Cells[column] : null;

            EmbeddableEditorBase editor = column.SettingsResolved.GetEditor(cell);

            // Measure the cell if there is one, otherwise the node
            object editorContext = node;

            if (cell != null)
                editorContext = cell;

            UltraTreeNodeColumn dataCol = node.GetDataColumnFromDisplayColumn(column);

            // The width is measured with the editor and context of the node's data column, and the
            // cell's left and right border widths are added to it.
            System.Drawing.Size sizeOfCell = editor.GetSize(dataCol.EditorOwner, editorContext, false, true, false);
            int maxWidth = sizeOfCell.Width;

            UIElementBorderStyle borderStyleCell = column.SettingsResolved.BorderStyleCell;

            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderStyleCell );

            maxWidth += borderWidths.Left + borderWidths.Right;

			// The expansion indicator column also holds the indentation for the node's depth; for
			// example, level 2 with an indent of 16 adds 48 px.
			if ( hasExpansionIndicator )
				maxWidth += (node.Level + 1) * treeControl.IndentResolved;

            return maxWidth;
        }

        #endregion //Public Methods (internal)

        #region Private Methods
        // Adjusts the rect of an item when the preferred node height
        // was increased to make it an even number
        internal void AdjustRectForEvenHeight( ref Rectangle rect, ILayoutItem item )
        {
			// only needed if the preferred node size was adjusted
			if (!this.preferredNodeSizeAdjusted)
				return;

            ColumnSetSettingsResolved   columnSettings  = this.columnSet.SettingsResolved;

            NodeLayoutLabelPosition     labelPosition   = columnSettings.LabelPosition;

            bool isLabelItem = item is HeaderLayoutItem ? true : false;

            bool adjustellHeight = false;

            switch( labelPosition )
            {
                case NodeLayoutLabelPosition.None:
                case NodeLayoutLabelPosition.Left:
                case NodeLayoutLabelPosition.Right:
                case NodeLayoutLabelPosition.LabelOnly:
                    adjustellHeight = true;
                    break;
                case NodeLayoutLabelPosition.Top:
                case NodeLayoutLabelPosition.Bottom:
                    adjustellHeight = isLabelItem ? false : true;
                    break;
            }

            if ( adjustellHeight )			
                rect.Height++;
		}
        #region LayoutSizeCalculator Class

        /// <summary>
        /// Helper class to obtain sizing info.
        /// </summary>
        private class LayoutSizeCalculator : ILayoutContainer
        {
            Rectangle containerRect = Rectangle.Empty;

            internal LayoutSizeCalculator( Rectangle containerRect )
            {
                this.containerRect = containerRect;
            }

            #region ILayoutContainer Members

            void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
            {
            }

            Rectangle ILayoutContainer.GetBounds(object containerContext)
            {
                return this.containerRect;
            }
            #endregion
        }
        #endregion //LayoutSizeCalculator Class

        #region LayoutPositionCalculator Class

        /// <summary>
        /// Helper class to obtain layout positioning info.
        /// </summary>
        internal class LayoutPositionCalculator : ILayoutContainer
        {
            UltraTreeNode node              = null;
            System.Collections.Hashtable cellPositions = null;
            System.Collections.Hashtable labelPositions = null;
            int                          versionNumber  = 0;

            Rectangle						containerRect = Rectangle.Empty;

			/// <summary>
			/// Builds the cell and label rectangles for a single node. The container is the node's
			/// size minus its indentation, so every rectangle is relative to the node's content
			/// area and not to the node's full bounds.
			/// </summary>
			internal LayoutPositionCalculator(UltraTreeNode node)
            {
                if ( node == null )
                    throw new ArgumentNullException();

                this.node = node;

				// The layout area is based on the node size less
				// the node's indentation.
				//
				Size size = node.Size;

				size.Width -= node.Indentation;

				this.containerRect = new Rectangle(Point.Empty, size);
            }

            #region ILayoutContainer Members

            /// <summary>
            /// Records the rectangle the grid bag computes for each cell or label, keyed by its
            /// owning column. A table that has not been created yet is skipped; the accessors
            /// create both tables together, so one pass fills both.
            /// </summary>
            void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
            {
				if ( item is CellLayoutItem && this.cellPositions != null )
                {
                    LayoutItemBase lib = item as LayoutItemBase;

                    UltraTreeNodeColumn column = lib.OwningColumn;

                    // Check to see if the item is on an edge that needs to be resized
                    if ( column.ColumnSet != null && 
                         column.ColumnSet.CanMergeAdjacentBorders( column.SettingsResolved.BorderStyleCell ) )
                        NodeLayoutContainer.AdjustRectForBorderSides(ref rect, item, containerRect);

                    // Hashtable.Add throws on a duplicate key, so each column must reach this
                    // point at most once per layout pass. Both tables are cleared just before every
                    // LayoutContainer call for that reason.
                    cellPositions.Add( column, rect );
                }

                if ( item is HeaderLayoutItem && this.labelPositions != null )
                {
                    LayoutItemBase lib = item as LayoutItemBase;

                    UltraTreeNodeColumn column = lib.OwningColumn;

                    // Check to see if the item is on an edge that needs to be resized
                    if ( column.ColumnSet != null && 
                         column.ColumnSet.CanMergeAdjacentBorders( column.SettingsResolved.BorderStyleColumnHeader ) )
                        NodeLayoutContainer.AdjustRectForBorderSides( ref rect, item, containerRect);

                    labelPositions.Add( column, rect );
                }
            }

            Rectangle ILayoutContainer.GetBounds(object containerContext)
            {
                return this.containerRect;
            }
            #endregion

            /// <summary>
            /// Rebuilt lazily when the tree's MetricsVersion changes. With no tree the version is
            /// treated as unchanged and the existing table is returned as it stands.
            /// </summary>
            internal System.Collections.Hashtable CellPositions
            {
                get
                {
                    UltraTreeColumnSet columSet = node.DisplayColumnSetResolved;

                    if ( columSet != null )
                    {
                        VisibleColumnsCollection visibleColumnsCollection = columSet.VisibleColumns;

                        // Created on first use, sized to the visible column count as a capacity
                        // hint. Both tables are created together, since one layout pass fills both.
                        if ( cellPositions == null )
                            cellPositions = new System.Collections.Hashtable( visibleColumnsCollection.Count);

                        if ( labelPositions == null )
                            labelPositions = new System.Collections.Hashtable( visibleColumnsCollection.Count);

                        UltraTree tree = columSet.Control;
                        int deb = tree == null ? versionNumber : tree.MetricsVersion;

                        // If the underlying positions have changed then
                        // recalc the positions
                        if ( versionNumber != deb )
                        {
                            // The version is stored before the layout runs so a re-entrant read of
                            // this property does not trigger a second layout.
                            versionNumber = tree.MetricsVersion;                            

                            this.cellPositions.Clear();
                            this.labelPositions.Clear();

                            // Resize the cells to account for any items that have changed their positions
                            //
                            columSet.LayoutManager.NodeLayoutManager.LayoutContainer(this, null);
                        }
                    }

                    return cellPositions;
                }
            }

            /// <summary>
            /// Rebuilt lazily under the same version rule as CellPositions, through the same node
            /// layout manager.
            /// </summary>
            internal System.Collections.Hashtable LabelPositions
            {
                get
                {
                    UltraTreeColumnSet columSet = node.DisplayColumnSetResolved;

                    if ( columSet != null )
                    {
                        VisibleColumnsCollection visibleColumnsCollection = columSet.VisibleColumns;

                        if ( cellPositions == null )
                            cellPositions = new System.Collections.Hashtable( visibleColumnsCollection.Count);

                        if ( labelPositions == null )
                            labelPositions = new System.Collections.Hashtable( visibleColumnsCollection.Count);

                        UltraTree tree          = columSet.Control;
                        int               afterVersion = tree == null ? versionNumber : tree.MetricsVersion;

                        // If the underlying positions have changed then
                        // recalc the positions
                        if ( versionNumber != afterVersion )
                        {
                            // The version is stored before the layout runs so a re-entrant read of
                            // this property does not trigger a second layout.
                            versionNumber = tree.MetricsVersion;                            

                            this.cellPositions.Clear();
                            this.labelPositions.Clear();

                            // Resize the labels to account for any items that have changed their positions
                            //
                            columSet.LayoutManager.NodeLayoutManager.LayoutContainer(this, null);
                        }
                    }

                    return labelPositions;
                }
            }

            /// <summary>
            /// Returns the cached rectangle for a column's label or cell. Returns Rectangle.Empty
            /// when that column has no entry, for example a hidden column or a label that is not
            /// part of the node layout.
            /// </summary>
            internal System.Drawing.Rectangle this[UltraTreeNodeColumn column, LayoutItemType layoutItemType]
            {
                get
                {
                    switch( layoutItemType )
                    {
                        case LayoutItemType.Header:
                        {
                            System.Collections.Hashtable labelPos = this.LabelPositions;

                            if ( labelPos.ContainsKey(column) )
                                return (Rectangle)labelPos[column];

                            break;
                        }

                        case LayoutItemType.Cell:
                        {
                            System.Collections.Hashtable cellPos = this.CellPositions;

                            if ( cellPos.ContainsKey(column) )
                                return (Rectangle)cellPos[column];

                            break;
                        }
                    }

                    return Rectangle.Empty;
                }
            }
        }
        #endregion //LayoutPositionCalculator Class

        #endregion Private Methods

        #endregion //Methods
    }

}
