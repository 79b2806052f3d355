/*
 * Works out how far an item in a band's grid-bag row layout may be resized, and applies such
 * resizes. GetLayoutItemFromElem maps a UI element to the layout manager of the row cell area,
 * band header area or summary footer that contains it, and GetLayoutResizeItems supplies that
 * manager plus two sets of item dimensions. GetLayoutItemResizeRange reads those dimensions to
 * bound a drag. ResizeLayoutItemHelper turns a delta or a target size into new preferred sizes
 * through SetLayoutItemPreferredSize, running several passes when auto-fit is on, and then adjusts
 * the row height or the card label width. Preferred sizes are stored on each column's
 * RowLayoutColumnInfo, and label and cell sizes are kept in step when headers are laid out in a
 * separate area.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Runtime.Versioning;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Data.SqlTypes;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand class

	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		/// <summary>
		/// Returns the current size of the resize item and its allowed width and height range. The
		/// range is computed as limits on the item's right and bottom edges, taken over every item
		/// that shares or overlaps those edges. The limits are then turned back into sizes relative
		/// to the item's left and top.
		/// </summary>
		internal void GetLayoutItemResizeRange( UIElement elem, ILayoutItem resizeItem, Size containerSize,
			ref int minWidth, ref int maxWidth, ref int minHeight, ref int maxHeight, out Size currSize )
		{
			// If no layout or dimensions are found, the method returns with every output zero; a
			// zero maxWidth or maxHeight means no upper limit.
			currSize = Size.Empty;
			minWidth = minHeight = maxWidth = maxHeight = 0;

			GridBagLayoutItemDimensionsCollection gblmItemDims = null, ultraGridItemDims = null;
			GridBagLayoutManager gblm = null;
			Size layoutContainerCalcSize = Size.Empty;

			this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
				out gblmItemDims, out ultraGridItemDims, false );

			// The resize item must have dimensions in the grid's own dimension set, since all the
			// edge math below is based on its origin and span.
			if ( ( null == gblm ) || ( null == gblmItemDims )
				|| ( null == ultraGridItemDims ) || ( null == resizeItem ) || ! ultraGridItemDims.Exists( resizeItem ) )
				return;

			GridBagLayoutItemDimensionsCollection itemDims = ultraGridItemDims;

			GridBagLayoutItemDimensions resizeItemDims = itemDims[resizeItem];
			int resizeItemOriginX = resizeItemDims.OriginX, resizeItemSpanX = resizeItemDims.SpanX;
			int resizeItemOriginY = resizeItemDims.OriginY, resizeItemSpanY = resizeItemDims.SpanY;

			currSize = resizeItemDims.Bounds.Size;

			// Start the edge limits from the item's own minimum size; the loop may only push
			// min_right and min_bottom further out.
			int min_right = resizeItemDims.Bounds.Left + resizeItem.MinimumSize.Width;
			int min_bottom = resizeItemDims.Bounds.Top + resizeItem.MinimumSize.Height;
			minWidth = resizeItem.MinimumSize.Width;
			minHeight = resizeItem.MinimumSize.Height;
			Size maxSize = GetLayoutItemMaxSize( resizeItem );
			// A maximum of zero or less means unbounded, and int.MaxValue marks that case so no
			// max output is written later.
			int max_right = maxSize.Width <= 0 ? int.MaxValue : resizeItemDims.Bounds.Left + maxSize.Width;
			int max_bottom = maxSize.Height <= 0 ? int.MaxValue : resizeItemDims.Bounds.Top + maxSize.Height;

			int count = gblm.LayoutItems.Count;
			// The loop also visits the resize item itself, which matches the shared-edge case and
			// adds its own right and bottom insets to its minimum.
			for ( int i = 0; i < count; i++ )
			{
				ILayoutItem item = gblm.LayoutItems[i];

				GridBagLayoutItemDimensions dims = itemDims.Exists( item )
					? itemDims[item] : null;

				if ( null != dims )
				{
					int x = dims.OriginX;
					int spanX = dims.SpanX;
					int y = dims.OriginY;
					int spanY = dims.SpanY;
					Insets layoutItemInsets = RowLayoutColumnInfo.GetItemInsetsHelper( item );

					Size itemMaxSize = this.GetLayoutItemMaxSize( item );

					// An item whose last column ends where the resize item's last column ends
					// moves with the resize item's right edge. Its minimum and maximum width, plus
					// its right inset, therefore limit that edge.
					if ( x + spanX == resizeItemOriginX + resizeItemSpanX )
					{
						min_right = Math.Max( min_right, dims.Bounds.Left + item.MinimumSize.Width + layoutItemInsets.Right );
						if ( itemMaxSize.Width > 0 )
							max_right = Math.Min( max_right, dims.Bounds.Left + itemMaxSize.Width + layoutItemInsets.Right );
					}
					else if ( x + spanX < resizeItemOriginX + resizeItemSpanX && x + spanX > resizeItemOriginX )
					{
						// An item ending strictly inside the resize item's column span cannot be
						// moved, so the resize item's right edge may not pass that item's right
						// bound plus inset.
						min_right = Math.Max( min_right, dims.Bounds.Right + layoutItemInsets.Right );
					}

					if ( y + spanY == resizeItemOriginY + resizeItemSpanY )
					{
						min_bottom = Math.Max( min_bottom, dims.Bounds.Top + item.MinimumSize.Height + layoutItemInsets.Bottom );
						if ( itemMaxSize.Height > 0 )
							max_bottom = Math.Min( max_bottom, dims.Bounds.Top + itemMaxSize.Height + layoutItemInsets.Bottom );
					}
					else if ( y + spanY < resizeItemOriginY + resizeItemSpanY && y + spanY > resizeItemOriginY )
					{
						min_bottom = Math.Max( min_bottom, dims.Bounds.Bottom + layoutItemInsets.Bottom );
					}
				}
			}

			Insets resizeInsets = RowLayoutColumnInfo.GetItemInsetsHelper( resizeItem );

			// Example: left 10, min_right 72, right inset 2 gives a minWidth of 60. A negative
			// result is clamped to 0.
			minWidth = Math.Max( 0, min_right - resizeItemDims.Bounds.Left - resizeInsets.Right );
			minHeight = Math.Max( 0, min_bottom - resizeItemDims.Bounds.Top - resizeInsets.Bottom );

			// While max_right is still int.MaxValue, maxWidth keeps the zero it was given at the
			// start, meaning no limit.
			if ( max_right != int.MaxValue )
				maxWidth = max_right - resizeItemDims.Bounds.Left - resizeInsets.Right;

			if ( max_bottom != int.MaxValue )
				maxHeight = max_bottom - resizeItemDims.Bounds.Top - resizeInsets.Bottom;
		}

		internal static Size GetLayoutItemPreferredSize( ILayoutItem item )
		{
			// Reads the item's current preferred size directly; ResizeLayoutItemHelper uses it as
			// the starting point before clamping to the delta.
			return item.PreferredSize;
		}

		internal void SetLayoutItemPreferredSize( ILayoutItem item, Size size, bool modifyWidth, bool modifyHeight )
		{
			this.SetLayoutItemPreferredSize( item, size, modifyWidth, modifyHeight, false );
		}

		/// <summary>
		/// Writes a preferred size for a header, a column or a per-row cell item. Only the flagged
		/// dimensions change; any dimension not flagged keeps the stored value. When
		/// onlySetAutoFitAllColumnsOverrideSize is true, header and column sizes go into the
		/// auto-fit override fields instead of the normal preferred sizes. Items of any other type
		/// are ignored.
		/// </summary>
		internal void SetLayoutItemPreferredSize( ILayoutItem item, Size size, bool modifyWidth, bool modifyHeight, bool onlySetAutoFitAllColumnsOverrideSize )
		{
			UltraGridColumn column = null;

			if ( item is HeaderBase )
			{
				RowLayoutColumnInfo rowLayoutColumnInfo = ((HeaderBase)item).RowLayoutColumnInfo;
				// Replace any dimension not being modified with the stored label size, so the
				// write below leaves it unchanged.
				if ( !modifyWidth )
					size.Width = rowLayoutColumnInfo.PreferredLabelSize.Width;
				if ( !modifyHeight )
					size.Height = rowLayoutColumnInfo.PreferredLabelSize.Height;

				if ( onlySetAutoFitAllColumnsOverrideSize )
					rowLayoutColumnInfo.autoFitAllColumns_preferredLabelSizeOverride = size;
				else
					rowLayoutColumnInfo.PreferredLabelSize = size;

				// When headers have their own layout area, the matching cell size must not exceed
				// the new label size. The check is on height in card view and on width otherwise,
				// and it is written with the same override choice.
				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size preferredCellSize = rowLayoutColumnInfo.PreferredCellSize;
					if ( this.CardView )
					{
						if ( modifyHeight && preferredCellSize.Height > size.Height )
						{
							// Ensure the cell is no taller than the label.
							preferredCellSize.Height = size.Height;
						}
					}
					else
					{
						if ( modifyWidth && preferredCellSize.Width > size.Width )
						{
							// Ensure the cell is no wider than the label.
							preferredCellSize.Width = size.Width;
						}
					}

					if ( onlySetAutoFitAllColumnsOverrideSize )
						rowLayoutColumnInfo.autoFitAllColumns_preferredCellSizeOverride = preferredCellSize;
					else
						rowLayoutColumnInfo.PreferredCellSize = preferredCellSize;
				}
			}
			else if ( item is UltraGridColumn )
			{
				column = (UltraGridColumn)item;

				// For a column item the cell size is the primary size, and the label size is
				// clamped to it below.
				if ( !modifyWidth )
					size.Width = column.RowLayoutColumnInfo.PreferredCellSize.Width;
				if ( !modifyHeight )
					size.Height = column.RowLayoutColumnInfo.PreferredCellSize.Height;

				if ( onlySetAutoFitAllColumnsOverrideSize )
					column.RowLayoutColumnInfo.autoFitAllColumns_preferredCellSizeOverride = size;
				else
					column.RowLayoutColumnInfo.PreferredCellSize = size;

				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size labelSize = column.RowLayoutColumnInfo.PreferredLabelSize;
					if ( this.CardView )
					{
						if ( modifyHeight && labelSize.Height > size.Height )
						{
							// Ensure generally the label is also less than or equal to the cell height.
							labelSize.Height = size.Height;
						}
					}
					else
					{
						if ( modifyWidth && labelSize.Width > size.Width )
						{
							// Ensure generally the label is also less than or equal to the cell width.
							labelSize.Width = size.Width;
						}
					}

					if ( onlySetAutoFitAllColumnsOverrideSize )
						column.RowLayoutColumnInfo.autoFitAllColumns_preferredLabelSizeOverride = labelSize;
					else
						column.RowLayoutColumnInfo.PreferredLabelSize = labelSize;
				}
			}
			else if ( item is RowAutoSizeLayoutManagerHolder.CellLayoutItem )
			{
				// A cell item sizes one row's cell. Its height goes to the item's own
				// PreferredSizeOverride, while its width goes to the column's PreferredCellSize,
				// which the whole column shares. The override flag is not used in this branch.
				RowAutoSizeLayoutManagerHolder.CellLayoutItem cellItem = (RowAutoSizeLayoutManagerHolder.CellLayoutItem)item;

				if ( modifyHeight )
				{
					Size cellItemSize = cellItem.PreferredSizeOverride;
					cellItemSize.Height = size.Height;
					cellItem.PreferredSizeOverride = cellItemSize;
				}

				if ( modifyWidth )
				{
					Size cellItemSize = cellItem.Column.RowLayoutColumnInfo.PreferredCellSize;
					cellItemSize.Width = size.Width;
					cellItem.Column.RowLayoutColumnInfo.PreferredCellSize = cellItemSize;
				}
			}
		}

		/// <summary>
		/// Finds the layout manager for the area containing elem and returns the layout item
		/// associated with elem. Areas are tried in order: row cell area, band headers, summary
		/// footer. Returns null when none is found. The gridBagLayoutManager output is null when
		/// the manager found is not a GridBagLayoutManager.
		/// </summary>
		internal ILayoutItem GetLayoutItemFromElem( UIElement elem, out GridBagLayoutManager gridBagLayoutManager,
			ILayoutItem layoutItem )
		{
			gridBagLayoutManager = null;
			LayoutManagerBase lm = null;

			// First see if the element is a cell element.
			//
			if ( null == lm )
			{
				// A cell element uses the layout manager of the row it belongs to.
				if ( elem.GetAncestor( typeof( RowCellAreaUIElementBase ) ) is RowCellAreaUIElementBase rcae
					                            && rcae.Row is UltraGridRow row )
				{
					if ( RowSizing.Sychronized != row.Band.RowSizingResolved
						&& RowSizing.Fixed != row.Band.RowSizingResolved )
					{
						RowAutoSizeLayoutManagerHolder holder = row.RowAutoSizeLayoutManagerHolder;
						lm = row.LayoutManager;
					}
					else
						lm = row.LayoutManager;
				}
			}

			if ( null == lm )
			{
				// Header elements use the header layout manager of the band that owns the headers
				// element.
				BandHeadersUIElement bndHdrElem = (BandHeadersUIElement)elem.GetAncestor( typeof( BandHeadersUIElement ) );
				if ( null != bndHdrElem && null != bndHdrElem.Band )
					lm = bndHdrElem.Band.HeaderLayoutManager;
			}

			if ( lm == null)
			{
				SummaryFooterUIElement summaryRowUIElement = (SummaryFooterUIElement)elem.GetAncestor( typeof(SummaryFooterUIElement) );

				if( summaryRowUIElement != null )
				{
					// A summary footer with no display area context uses the band's
					// SummaryLayoutManager; otherwise the manager is chosen per context.
					lm = summaryRowUIElement.SummaryDisplayAreaContext == null ?
						SummaryLayoutManager :
						this.GetSummaryLayoutManager( summaryRowUIElement.SummaryDisplayAreaContext );
				}
			}

			// The incoming layoutItem is passed to LayoutUtility.GetAssociatedLayoutItem together
			// with the manager and element, and the result replaces it.
			layoutItem = null == lm ? null : LayoutUtility.GetAssociatedLayoutItem( lm, elem, layoutItem );
			gridBagLayoutManager = lm as GridBagLayoutManager;
			return layoutItem;
		}

		/// <summary>
		/// Freezes the current laid-out size of every column-backed item except exception by
		/// writing its bounds as its preferred size. This way the next layout pass starts from what
		/// is displayed now. Items without dimensions or without a column are skipped.
		/// </summary>
		private void SetAutoFitColumnsPreferredSizeOverrides( GridBagLayoutManager gblm, GridBagLayoutItemDimensionsCollection itemDims,
			ILayoutItem exception, bool modifyWidth, bool modifyHeight, bool onlySetAutoFitAllColumnsOverrideSize )
		{
			foreach ( ILayoutItem item in gblm.LayoutItems )
			{
				if ( item != exception )
				{
					GridBagLayoutItemDimensions dims = itemDims.Exists( item ) ? itemDims[item] : null;

					RowLayoutColumnInfo rciInfo = null != RowLayoutColumnInfo.GetColumnFromLayoutItem( item ) ? RowLayoutColumnInfo.GetColumnFromLayoutItem( item ).RowLayoutColumnInfo : null;

					if ( rciInfo != null && dims != null )
						this.SetLayoutItemPreferredSize( item, dims.Bounds.Size, modifyWidth, modifyHeight, onlySetAutoFitAllColumnsOverrideSize );
				}
			}
		}

		// Overload that takes in the delta to resize the item by.
		//
		internal void ResizeLayoutItem( ILayoutItem resizeItem, Size containerSize, Point delta )
		{
			// With no element, the row-specific height handling in the helper is skipped.
			this.ResizeLayoutItem( null, resizeItem, containerSize, delta );
		}

		/// <summary>
		/// Resizes resizeItem toward itemTargetSize, or toward its current bounds plus delta when
		/// the target is empty. Items that end on the same column or row edge are stretched by the
		/// same amount. The Before and After resize events can be raised, and the row or card label
		/// size is then updated to match the new layout extent.
		/// </summary>
		internal void ResizeLayoutItemHelper( UIElement elem, ILayoutItem resizeItem, Size containerSize,
			Size itemTargetSize, Point delta,
			bool raiseResizeNotification, bool modifyWidthDimension, bool modifyHeightDimension )
		{
			// With neither dimension to change there is nothing to do, and no events are raised.
			if ( ! modifyHeightDimension && ! modifyWidthDimension )
				return;

			GridBagLayoutItemDimensionsCollection ultraGridItemDims = null, gblmItemDims = null;
			GridBagLayoutManager gblm = null;
			Size layoutContainerCalcSize = Size.Empty;
			this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
				out gblmItemDims, out ultraGridItemDims, false );
			// With synchronized row sizing and a synchronized height already set, the current item
			// heights are fixed as preferred heights first. The layout is then recalculated so the
			// height delta is applied to the displayed heights.
			if ( modifyHeightDimension && synchronizedRowHeight > 0 && RowSizingResolved == RowSizing.Sychronized )
			{
				this.SetAutoFitColumnsPreferredSizeOverrides( gblm, ultraGridItemDims,
					null, false, true, false );
				gblm.InvalidateLayout( );
				// Recalculate.
				this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
					out gblmItemDims, out ultraGridItemDims, true );

				this.ResizeRow(null, 0, false);
			}

			// For other row sizing modes, a resize started from a row's cell gets the same height
			// freeze and recalculation.
			if ( null != elem && modifyHeightDimension && RowSizing.Sychronized != this.RowSizingResolved )
			{
				if ( elem.GetAncestor( typeof( RowCellAreaUIElementBase ) ) is RowCellAreaUIElementBase rcae
					 && rcae.Row is UltraGridRow row )
				{
					this.SetAutoFitColumnsPreferredSizeOverrides( gblm, ultraGridItemDims,
						null, false, true, false );
					gblm.InvalidateLayout( );
					// Recalculate.
					this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
						out gblmItemDims, out ultraGridItemDims, true );
				}
			}

			if ( null == gblm || null == ultraGridItemDims || null == gblmItemDims
				|| null == resizeItem || ! ultraGridItemDims.Exists( resizeItem ) )
				return;

			GridBagLayoutItemDimensions resizeItemDims = ultraGridItemDims[resizeItem];
			int resizeItemOriginX = resizeItemDims.OriginX, resizeItemSpanX = resizeItemDims.SpanX;
			int resizeItemOriginY = resizeItemDims.OriginY, resizeItemSpanY = resizeItemDims.SpanY;
			Size currPreferredSize = resizeItemDims.Bounds.Size;
			// Example: bounds 100x20 with delta (15, 0) gives a target of 115x20.
			if ( itemTargetSize.IsEmpty )
			{
				itemTargetSize.Width = currPreferredSize.Width + delta.X;
				itemTargetSize.Height = currPreferredSize.Height + delta.Y;
			}

			if ( ! modifyWidthDimension )
				itemTargetSize.Width = currPreferredSize.Width;
			if ( ! modifyHeightDimension )
				itemTargetSize.Height = currPreferredSize.Height;

            UltraGridLayout layout = this.Layout;
			UltraGrid grid = layout.Grid as UltraGrid;
			// Handlers of the Before event can cancel the resize or replace the target size
			// through NewSize.
			if ( null != grid && raiseResizeNotification )
			{
				BeforeRowLayoutItemResizedEventArgs resizedEvent = new BeforeRowLayoutItemResizedEventArgs( resizeItem, currPreferredSize, itemTargetSize );
				grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, resizedEvent );
				if ( resizedEvent.Cancel )
					return;

				itemTargetSize = resizedEvent.NewSize;
			}

			// Designer change notifications and the row layout cache check are turned off during
			// the many preferred-size writes. The previous notification state is restored in the
			// finally block.
			bool oldDesignerChangeNotificationsDisabled = null != layout.Grid ? layout.Grid.DesignerChangeNotificationsDisabled : false;

			if ( null != layout.Grid )
				layout.Grid.DesignerChangeNotificationsDisabled = true;

			this.dontVerifyRowLayoutCache = true;
			try
			{
				bool autoFitAllColumns = layout.AutoFitAllColumns;

				// With auto-fit, resizing the width affects other items so the target may
				// have to be approached over several passes.
				//
				int numIterations = modifyWidthDimension && autoFitAllColumns ? 20 : 1;

				// Distances still needed to reach the target, measured against the current bounds.
				int deltaX = modifyWidthDimension ? ( itemTargetSize.Width - resizeItemDims.Bounds.Width ) : 0;
				int deltaY = modifyHeightDimension ? ( itemTargetSize.Height - resizeItemDims.Bounds.Height ) : 0;

				// Only the auto-fit width case runs more than once. A pass after the first
				// recalculates the layout, checks for the target width, then applies a new delta;
				// the final pass only recalculates and exits.
				for ( int iter = 0; iter < numIterations; iter++ )
				{
					// The dimensions from before this pass's recalculation are kept; they decide
					// which items share the resize edge and give the old sizes for the scale
					// factors.
					GridBagLayoutItemDimensionsCollection oldItemDims = ultraGridItemDims;
					if ( iter > 0 )
					{
						// Recalculate the layout.
						//
						gblm.InvalidateLayout( );
						this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
							out gblmItemDims, out ultraGridItemDims, true );

						// Under auto-fit, the recalculated widths are saved as auto-fit overrides
						// and the layout is computed again, so the next delta starts from the
						// sizes auto-fit actually produced.
						if ( autoFitAllColumns )
						{
							this.SetAutoFitColumnsPreferredSizeOverrides( gblm, ultraGridItemDims,
								null, true, false, true );
							gblm.InvalidateLayout( );
							this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gblm, out layoutContainerCalcSize,
								out gblmItemDims, out ultraGridItemDims, true );
						}

						resizeItemDims = ultraGridItemDims[resizeItem];

						// Stop once the target width is reached or on the last pass.
						//
						if ( itemTargetSize.Width == resizeItemDims.Bounds.Width || iter + 1 == numIterations )
							break;

						// If the remaining gap equals the last delta, the previous pass had no
						// effect, so the step is doubled. Example: target 120, still at 100 after
						// a delta of 20, so the next delta is 40.
						int newDeltaX = itemTargetSize.Width - resizeItemDims.Bounds.Width;
						if ( newDeltaX == deltaX )
							newDeltaX = deltaX * 2;

						deltaX = modifyWidthDimension ? newDeltaX : 0;
						deltaY = modifyHeightDimension ? ( itemTargetSize.Height - resizeItemDims.Bounds.Height ) : 0;
					}

					for ( int i = 0; i < gblm.LayoutItems.Count; i++ )
					{
						ILayoutItem currLayoutItem = gblm.LayoutItems[i];
						GridBagLayoutItemDimensions dims = oldItemDims.Exists( currLayoutItem ) ? oldItemDims[currLayoutItem] : null;

						if ( null != dims )
						{
							int originX = dims.OriginX, spanX = dims.SpanX;
							int originY = dims.OriginY, spanY = dims.SpanY;
							float xAdjust = 1f;
							float yAdjust = 1f;

							int currWidth = gblmItemDims[currLayoutItem].Bounds.Width;
							int currHeight = gblmItemDims[currLayoutItem].Bounds.Height;
							int oldWidth = dims.Bounds.Width;
							int oldHeight = dims.Bounds.Height;

							// Scale factors convert the delta between the grid's dimensions and
							// the layout manager's own dimensions for the same item. They stay 1
							// when the two sizes match.
							if ( currWidth != oldWidth )
								xAdjust = (float)currWidth / (float)oldWidth;
							if ( currHeight != oldHeight )
								yAdjust = (float)currHeight / (float)oldHeight;

							// Items that end where the resize item ends get extended along with it.
							//
							bool modWidthFill = 0 != deltaX && originX + spanX == resizeItemOriginX + resizeItemSpanX;
							bool modHeightFill = 0 != deltaY && originY + spanY == resizeItemOriginY + resizeItemSpanY;

							// Only items ending on the resize item's last column (for width) or
							// last row (for height) are changed, and that includes the resize item
							// itself.
							if ( modWidthFill || modHeightFill )
							{
								Size computedTargetSize = GetLayoutItemPreferredSize( currLayoutItem );
								Size minSize = currLayoutItem.MinimumSize;

								// A shrink may only lower the preferred width and a grow may only
								// raise it, then the result is clamped to the minimum. Example:
								// width 100, deltaX -30, preferred 110, minimum 80 gives min(110,
								// 70) = 70, raised to 80.
								if ( modWidthFill )
								{
									if ( deltaX < 0 )
										computedTargetSize.Width = Math.Min( computedTargetSize.Width, (int)( currWidth + deltaX * xAdjust ) );
									else
										computedTargetSize.Width = Math.Max( computedTargetSize.Width, (int)( currWidth + deltaX * xAdjust ) );

									if ( computedTargetSize.Width < minSize.Width )
										computedTargetSize.Width = minSize.Width;
								}

								if ( modHeightFill )
								{
									if ( deltaY < 0 )
										computedTargetSize.Height = Math.Min( computedTargetSize.Height, (int)( currHeight + deltaY * yAdjust ) );
									else
										computedTargetSize.Height = Math.Max( computedTargetSize.Height, (int)( currHeight + deltaY * yAdjust ) );

									if ( computedTargetSize.Height < minSize.Height )
										computedTargetSize.Height = minSize.Height;
								}

								// Written as a normal preferred size, not an auto-fit override,
								// and only in the dimensions that were filled.
								this.SetLayoutItemPreferredSize( currLayoutItem, computedTargetSize, modWidthFill, modHeightFill );
							}
						}
					}
				}

				Size origsize = layoutContainerCalcSize;
				// The change in the layout's preferred extent is compared with the container size
				// from the last calculation. That difference drives the card label width or row
				// height updates below.
				Size extent = gblm.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null );

				if ( this.CardView )
				{
					// In card view, a sizable, explicit label width absorbs the change in total
					// layout width.
					if ( CardSettings.LabelWidth > 0 && CardSettings.AllowLabelSizing )
						CardSettings.LabelWidth += ( extent.Width - origsize.Width );
				}
				else
				{
					if ( modifyHeightDimension && elem != null
						&& elem.GetAncestor( typeof( RowCellAreaUIElementBase ) ) is RowCellAreaUIElementBase rca
						&& rca.Row is UltraGridRow row )
					{
						RowSizing resolvedRowSizing = this.RowSizingResolved;
						if ( RowSizing.Sychronized != resolvedRowSizing )
						{
							// A row whose height was not set by hand is only marked for
							// recalculation. A hand-set height grows or shrinks by the extent
							// change unless sizing is Fixed; for example, an extent growing from
							// 50 to 60 adds 10.
							if ( ! row.heightSetManually )
								row.InternalDirtyRowHeight();
							else if ( resolvedRowSizing != RowSizing.Fixed )
								row.Height = row.Height + (extent.Height - origsize.Height);
						}
					}
				}
			}
			finally
			{
				// Runs even if a resize step throws, so the cache check and designer notifications
				// are never left switched off.
				this.dontVerifyRowLayoutCache = false;

				if ( null != layout.Grid )
					layout.Grid.DesignerChangeNotificationsDisabled = oldDesignerChangeNotificationsDisabled;
			}

			// The After event reports the requested target size, which can differ from the size
			// actually reached after clamping or when the pass limit ends the loop.
			if ( null != grid && raiseResizeNotification )
				grid.FireEvent( GridEventIds.AfterRowLayoutItemResized, new AfterRowLayoutItemResizedEventArgs( resizeItem, 
					RowLayoutItemResizeType.SizeChange, itemTargetSize ) );
		}

		/// <summary>
		/// Takes the delta from the element drag; an axis with zero delta is left unchanged, and
		/// resize events are raised.
		/// </summary>
		internal void ResizeLayoutItem( UIElement elem, ILayoutItem resizeItem, Size containerSize, Point delta )
		{
			this.ResizeLayoutItemHelper( elem, resizeItem, containerSize, Size.Empty, delta, true,
				0 != delta.X, 0 != delta.Y );
		}
	}

	#endregion // UltraGridBand class
}
