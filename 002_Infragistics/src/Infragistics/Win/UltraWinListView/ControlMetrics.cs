using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Caches the item container size and column header height for one list view. DirtyCache or the
	/// Dirty methods must be called whenever items, groups, columns, fonts or the control size
	/// change, or stale sizes are returned.
	/// </summary>
	internal class ControlMetrics
	{
		#region Constants

		internal static readonly Size columnHeaderImagePadding = new Size(2, 2);
		internal static readonly Size columnHeaderTextPadding = new Size(3, 3);
		internal static readonly Size sortIndicatorSize = new Size(9, 5);
		internal static readonly Size sortIndicatorPadding = new Size(3, 3);
		internal static readonly int minimumColumnWidth = 10;

		#endregion // Constants

		#region Private Variables

		/// <summary>
		/// The owning control. Every measurement here reads its current view, settings and size, so
		/// results change as those change.
		/// </summary>
		private UltraListView listView;
		private Size containerSize = Size.Empty;
		private int columnHeaderAreaHeight;

		#endregion // Private Variables

		#region Constructor

		internal ControlMetrics(UltraListView listView)
		{
			this.listView = listView;
		}

		#endregion // Constructor

		#region Properties

		#region ControlSizeMinusBorders

		/// <summary>
		/// The control size with the main element's border widths removed from both sides. This is
		/// the area items and headers can use before scrollbars are subtracted.
		/// </summary>
		private Size ControlSizeMinusBorders
		{
			get
			{
				Size controlSize = this.listView.Size;
				UltraListViewUIElement mainElement = this.listView.UIElement;
				UIElementBorderStyle borderStyle = mainElement.BorderStyle;
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(borderStyle, System.Windows.Forms.Border3DSide.All);
				controlSize.Width -= borderWidths.Left + borderWidths.Right;
				controlSize.Height -= borderWidths.Top + borderWidths.Bottom;
				return controlSize;
			}
		}

		#endregion // ControlSizeMinusBorders

		#region ColumnHeaderAreaHeight

		/// <summary>
		/// Zero outside Details view, since only that view shows column headers. Otherwise cached
		/// after the first calculation until DirtyColumnHeaderHeight resets it.
		/// </summary>
		public int ColumnHeaderAreaHeight
		{
			get
			{
				if (this.listView.View != UltraListViewStyle.Details)
					return 0;

				// Zero doubles as "not yet measured", so a real height of zero would be measured
				// again on every call.
				if (this.columnHeaderAreaHeight == 0)
				{
					AppearanceData appDataTemp = new AppearanceData();
					AppearancePropFlags propFlags = AppearancePropFlags.FontData;
					this.listView.ResolveColumnHeaderAppearance(ref appDataTemp, ref propFlags);


					// Font
					//
					Font localFont = null;
					Font fontToUse = this.listView.Font;
					
					if (appDataTemp.HasFontData)
					{						
						localFont = appDataTemp.CreateFont(fontToUse);
						
						// If we have created a local font then we should use it instead
						// of the default font for measuring the string.
						//
						if (localFont != null)
							fontToUse = localFont;
					}

					// Get the font height and add padding
					//
					int height = (int)Math.Ceiling((float)fontToUse.Height);
					// Padding is added above and below the text, so a font height of 13 gives 13 +
					// 3 * 2 = 19.
					height += ControlMetrics.columnHeaderTextPadding.Height * 2;

					// The created font is only needed for its height. The control's own font is
					// not disposed here.
					if (localFont != null)
						localFont.Dispose();

					// Get the image line height and add padding
					//
					int imageHeight = this.listView.ViewSettingsDetails.ColumnHeaderImageSize.Height;
					// A 16 pixel image gives 16 + 2 * 2 = 20, so with the 19 above the header
					// height is 20.
					imageHeight += ControlMetrics.columnHeaderImagePadding.Height * 2;

					// We want to make sure there is enough room for the image and text
					// so figure out which height is greater and use that.
					//
					this.columnHeaderAreaHeight = Math.Max(height, imageHeight);

				}

				return this.columnHeaderAreaHeight;

			} // get
		}

		#endregion // ColumnHeaderAreaHeight

		#region ColumnHeaderAreaWidth

		/// <summary>
		/// The headers span at least the viewable width even when the items are narrower, so they
		/// fill the control.
		/// </summary>
		public int ColumnHeaderAreaWidth
		{
			get
			{
				// We might need to change the container size width value so that 
				// it always results in the control being wider than the control's
				// current client area.  This would be done so that our column 
				// headers always fill the control's width.
				//
				Size containerSize = this.ItemContainerSize;
				int 
				  columnHeaderAreaWidth = containerSize.Width;

				Size viewableAreaSize = this.ItemViewableAreaSize;

				// Determine which width is wider because our column headers will
				// always be displayed over the entire width.
				//
				columnHeaderAreaWidth = Math.Max(columnHeaderAreaWidth, viewableAreaSize.Width);

				return columnHeaderAreaWidth;
			}
		}

		#endregion // ColumnHeaderAreaWidth

		#region DummyColumnHeaderWidth

		/// <summary>
		/// The width of the filler header drawn after the last real column. For example, a viewable
		/// width of 500 and columns totalling 420 give 80, and wider columns give 0.
		/// </summary>
		public int DummyColumnHeaderWidth
		{
			get
			{
				if (this.listView.View != UltraListViewStyle.Details)
					return 0;

				// If the items are be smaller than the width of the column headers
				// then we need a dummy column header to display in the viewable
				// area after the last real column header.
				//
				Size containerSize = this.ItemContainerSize;
				int 
				  columnAreaToItemsWidth = containerSize.Width,
				  columnHeaderAreaWidth = this.ColumnHeaderAreaWidth;

				int dummyColumnHeaderReporting = Math.Max(columnHeaderAreaWidth - columnAreaToItemsWidth,0);

				return  dummyColumnHeaderReporting;
			}
		}

		#endregion // DummyColumnHeaderWidth

		#region ItemViewableAreaSize

		/// <summary>
		/// The area left for items after borders, any needed scrollbars and, in Details view, the
		/// header row. Each dimension is clamped at zero, so a tiny control never reports a
		/// negative size.
		/// </summary>
		public Size ItemViewableAreaSize
		{
			get
			{
				Size viewableAreaSize = this.ControlSizeMinusBorders;

				int horizontalScrollbarHeight = this.NeedsScrollbarHorizontal ?
					SystemInformation.HorizontalScrollBarHeight : 0;

				int verticalScrollbarWidth = this.NeedsScrollbarVertical ?
					SystemInformation.VerticalScrollBarWidth : 0;
				

				viewableAreaSize.Width -= verticalScrollbarWidth;
				viewableAreaSize.Height -= horizontalScrollbarHeight;

				if (this.listView.View == UltraListViewStyle.Details)
					viewableAreaSize.Height -= ColumnHeaderAreaHeight;

				viewableAreaSize.Width = Math.Max(viewableAreaSize.Width, 0);
				viewableAreaSize.Height = Math.Max(viewableAreaSize.Height, 0);

				return viewableAreaSize;
			}
		}

		#endregion // ItemViewableAreaSize

		#region ItemContainerSize

		/// <summary>
		/// Cached until DirtyContainerSize empties it. An empty size is the "not computed" marker,
		/// so a layout that truly measures 0 x 0 is computed again on every call.
		/// </summary>
		public Size ItemContainerSize
		{
			get
			{
				if (this.containerSize.IsEmpty)
				{
					Size controlSize = this.ControlSizeMinusBorders;
					int
						containerWidth = 0,
						containerHeight = 0;

					GroupMetrics groupMetrics = this.listView.GroupMetrics;
					bool isGrouped = this.listView.ShowGroupsResolved;

					if (this.listView.IsViewIconic)
					{
						#region Calculate size of iconic items/groups

						if (isGrouped)
						{
							VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
							int groupCount = visibleGroups.Count;
							Size itemSizeWithPadding = this.listView.ItemSettingsResolved.GetItemSizeIconic(false);

							// Measure the width of the container based on the group with 
							// the largest count of items 
							//

							containerWidth = 0;
							for (int i = 0; i < groupCount; i++)
							{
								UltraListViewGroup group = visibleGroups[i];

								int itemCount = group.VisibleItems.Count;

								// The widest group is taken as if all its items sat in one row,
								// for example 12 items at 80 pixels give 960. This only decides
								// whether a vertical scrollbar must be reserved.
								containerWidth = Math.Max(containerWidth, itemCount * itemSizeWithPadding.Width);
							}

							// We need to see if we can get away with doing a single
							// row when displaying groups.  Do this by measuring how
							// many items can fit in a single row.
							bool sameRowPossible = (containerWidth + SystemInformation.VerticalScrollBarWidth) > controlSize.Width;
							// When a single row would overflow, the scrollbar width is reserved
							// before working out how many items fit per row.
							int sameRowWidth = sameRowPossible ? controlSize.Width - SystemInformation.VerticalScrollBarWidth : controlSize.Width;
							int sameRowItemsPerGroup = sameRowWidth / itemSizeWithPadding.Width;
							// At least one item per row, so a control narrower than one item still
							// yields a finite row count.
							sameRowItemsPerGroup = Math.Max(sameRowItemsPerGroup, 1);

							// Now use the initial width to calculate the height of the container
							//
							for (int i = 0; i < groupCount; i++)
							{
								UltraListViewGroup group = visibleGroups[i];

								int itemCount = group.VisibleItems.Count;

								// Rows are rounded up, so 7 items at 3 per row take 3 rows.
								int rowCount = (int)Math.Ceiling((float)itemCount / (float)sameRowItemsPerGroup);
								int calculatedItemHeight = rowCount * itemSizeWithPadding.Height;

								int headerHeight = groupMetrics.GetGroupHeaderHeight(group);

								calculatedItemHeight += headerHeight;

								containerHeight += calculatedItemHeight;
							}

							// If the height of the container still does not exceed the control 
							// height then our work is done.
							//
							if (containerHeight < controlSize.Height && sameRowPossible)
							{
								// Reset everything so we treat the total height as wider than the control.
								//
								sameRowWidth = controlSize.Width;
								sameRowItemsPerGroup = sameRowWidth / itemSizeWithPadding.Width;
								sameRowItemsPerGroup = Math.Max(sameRowItemsPerGroup, 1);

								containerHeight = 0;
								for (int i = 0; i < groupCount; i++)
								{
									UltraListViewGroup group = visibleGroups[i];

									int itemCount = group.VisibleItems.Count;

									int rowCount = (int)Math.Ceiling((float)itemCount / (float)sameRowItemsPerGroup);
									int calculatedItemHeight = rowCount * itemSizeWithPadding.Height;

									int headerHeight = groupMetrics.GetGroupHeaderHeight(group);

									calculatedItemHeight += headerHeight;

									containerHeight += calculatedItemHeight;
								}
							}

							// Adds some padding making sure our reported width is not going
							// to cause an unnecessary horizontal scrollbar to show.
							//
							containerWidth = controlSize.Width - (containerHeight > controlSize.Height ? SystemInformation.VerticalScrollBarWidth : 0);

							this.containerSize = new Size(containerWidth, containerHeight);
						}
						else
							this.containerSize = this.GetContainerSizeIconic(this.listView.VisibleItems);

						#endregion // Calculate size of iconic items/groups
					}
					else
					{
						#region Calculate size of list items/groups

						if (isGrouped)
						{
							VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
							int groupCount = visibleGroups.Count;
							containerWidth = 0; // Reset the width.

							for (int i = 0; i < groupCount; i++)
							{
								UltraListViewGroup group = visibleGroups[i];

								// Each group is measured on its own. The width is the widest group
								// and the height is the sum of all groups plus their headers.
								Size groupContainerSize = this.GetContainerSizeList(group.VisibleItems, true);

								containerWidth = Math.Max(containerWidth, groupContainerSize.Width);
								containerHeight += groupContainerSize.Height;

								// Account for the height of the group header itself
								//
								int groupHeaderHeight = groupMetrics.GetGroupHeaderHeight(group);
								containerHeight += groupHeaderHeight;
							}

							this.containerSize = new Size(containerWidth, containerHeight);

						}
						else
							this.containerSize = this.GetContainerSizeList(this.listView.VisibleItems);

						#endregion // Calculate size of list items/groups
					}

				} // if (this.containerSize.IsEmpty)

				return this.containerSize;

			} // get
		}

		#endregion // ItemContainerSize

		#region NeedsScrollbarHorizontal

		/// <summary>
		/// In iconic view the container width is compared to the control width. A container exactly
		/// one item wide never scrolls horizontally. List and Details views use
		/// GetScrollbarVisibilityList.
		/// </summary>
		public bool NeedsScrollbarHorizontal
		{
			get
			{
				if (this.listView.IsViewIconic)
				{
					ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

					// If the alignment is left to right we can never have a horizontal scrollbar.
					//
					if (itemSettingsResolved.Alignment == ItemAlignment.LeftToRight)
						return false;

					Size containerSize = this.ItemContainerSize;
					Size controlSize = this.ControlSizeMinusBorders;

					int 
						containerWidth = containerSize.Width,
						viewableAreaWidth = controlSize.Width;

					// A single column of items never asks for a horizontal scrollbar, even when
					// that item is wider than the control.
					if (containerWidth == itemSettingsResolved.ItemSize.Width)
						return false;

					return (containerWidth > viewableAreaWidth);
				}
				else
				{
					bool horizontalNeeded = false;
					bool verticalNeeded = false;
					this.GetScrollbarVisibilityList(out horizontalNeeded, out verticalNeeded);

					return horizontalNeeded;
				}
			}

		} // NeedsScrollbarHorizontal

		#endregion // NeedsScrollbarHorizontal

		#region NeedsScrollbarVertical

		/// <summary>
		/// This mirrors NeedsScrollbarHorizontal on the height axis. In iconic view, a container
		/// exactly one item tall never asks for a vertical scrollbar.
		/// </summary>
		public bool NeedsScrollbarVertical
		{
			get
			{
				if (this.listView.IsViewIconic)
				{
					ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

					// If the alignment is top to bottom we can never have a vertical scrollbar.
					//
					if (itemSettingsResolved.Alignment == ItemAlignment.TopToBottom)
						return false;

					Size containerSize = this.ItemContainerSize;
					Size controlSize = this.ControlSizeMinusBorders;

					int
						containerHeight = containerSize.Height,
						viewableAreaHeight = controlSize.Height;

					if (containerHeight == itemSettingsResolved.ItemSize.Height)
						return false;

					return containerHeight > controlSize.Height;
				}
				else
				{
					bool horizontalNeeded = false;
					bool verticalNeeded = false;
					this.GetScrollbarVisibilityList(out horizontalNeeded, out verticalNeeded);

					return verticalNeeded;
				}
			}
		}

		#endregion // NeedsScrollbarVertical

		#region ItemBorderOverlap

		/// <summary>
		/// Item border styles that draw a line return 1 so that neighbouring item borders share a
		/// pixel. The value is added once to the list container height.
		/// </summary>
		public int ItemBorderOverlap
		{
			get
			{
				UIElementBorderStyle itemBorderStyle = this.listView.ItemSettingsResolved.BorderStyle;
				switch (itemBorderStyle)
				{
					case UIElementBorderStyle.Dotted:
					case UIElementBorderStyle.Dashed:
					case UIElementBorderStyle.Solid:
					case UIElementBorderStyle.Rounded1:
					case UIElementBorderStyle.TwoColor:
						return 1;
				}

				return 0;
			} // get
		}

		#endregion // ItemBorderOverlap

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Decides scrollbars for List and Details views. Because one scrollbar takes space from
		/// the other axis, it first checks each axis alone and then checks again with the other
		/// bar's space removed.
		/// </summary>
		private void GetScrollbarVisibilityList(out bool needsHorizontal, out bool needsVertical)
		{
			Size containerSize = this.ItemContainerSize;
			Size controlSize = this.ControlSizeMinusBorders;
			// The header row is not scrollable item space, so it is taken off before comparing
			// heights.
			controlSize.Height -= this.ColumnHeaderAreaHeight;

			needsHorizontal = false;
			needsVertical = false;

			int 
				deltaWidth = Math.Max(containerSize.Width - controlSize.Width, 0),
				deltaHeight = Math.Max(containerSize.Height - controlSize.Height, 0);

			int verticalScrollbarWidth = SystemInformation.VerticalScrollBarWidth;
			int horizontalScrollbarHeight = SystemInformation.HorizontalScrollBarHeight;

			// A single-column List view never scrolls horizontally, so the horizontal bar adds
			// nothing to the height check.
			bool disableHorizontal = this.listView.View == UltraListViewStyle.List && !this.listView.ViewSettingsList.MultiColumn;
			if (disableHorizontal)
				horizontalScrollbarHeight = 0;

			bool disablevertical = this.listView.View == UltraListViewStyle.Details ? this.listView.ViewSettingsDetails.AutoFitColumnsResolved : false;
			if (disablevertical)
				horizontalScrollbarHeight = 0;

			// Each axis overflow is compared against the other bar's thickness rather than zero.
			// Small overflows are handled below with the space recomputed.
			bool horizontalScrollbarNeeded = (deltaWidth > verticalScrollbarWidth);
			bool verticalScrollbarNeeded = (deltaHeight > horizontalScrollbarHeight);
			
			ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;
			// Just in case we are in a multi-column list and our columns are wider than
			// the viewable area, it is still a wide list so no horizontal scrollbar.
			//
			bool twoColumn = itemSettingsResolved.IsMultiColumnList;
			if (twoColumn)
			{
				int columnWidth = itemSettingsResolved.ColumnWidthList;
				int actualWidth = containerSize.Width;
			
				// Not needed if all the columns fit within the area or there is
				// only a single column.
				//
				if (controlSize.Width >= actualWidth || actualWidth == columnWidth)
				{
					needsHorizontal = false;
					needsVertical = false;
					return;
				}

				// Otherwise we don't allow vertical scrollbars
				//
				verticalScrollbarNeeded = false;
			}

			// Check for the obvious case.  They both are needed.
			//
			if (horizontalScrollbarNeeded && verticalScrollbarNeeded)
			{
				needsHorizontal = true;
				needsVertical = true;
				return;
			}

			// Check for the non-obvious cases.
			//
			else
			{
				if (horizontalScrollbarNeeded)
				{
					controlSize.Height -= horizontalScrollbarHeight;
				}

				if (verticalScrollbarNeeded)
				{
					controlSize.Width -= verticalScrollbarWidth;
				}

				int 
					extraHeight = controlSize.Height - containerSize.Height,
					extraWidth = controlSize.Width - containerSize.Width;

				bool wastesSpace = false;

				// Check for wasted space
				//
				if ( !( horizontalScrollbarNeeded || verticalScrollbarNeeded ) )
				{
					// If neither bar was needed at first but both axes are too tight to take the
					// other's bar, both are shown.
					if ((extraHeight < 0 || extraHeight < horizontalScrollbarHeight) &&
						(extraWidth < 0 || extraWidth < verticalScrollbarWidth) )
					{
						needsHorizontal = true;
						needsVertical = true;
						wastesSpace = true;
					}
				}

				if (!wastesSpace)
				{
					// Recomputed against the size left after subtracting any bar found above, so a
					// bar that takes space can make the other bar necessary.
					deltaWidth = Math.Max(containerSize.Width - controlSize.Width, 0);
					deltaHeight = Math.Max(containerSize.Height - controlSize.Height, 0);

					needsHorizontal = deltaWidth > 0;
					needsVertical = deltaHeight > 0;
				}
			}

			// These view restrictions override whatever the space calculation decided.
			if (twoColumn)
				needsVertical = false;
			else if (disableHorizontal)
				needsHorizontal = false;

			if (disablevertical)
				needsHorizontal = false;
		}

		/// <summary>
		/// Walks the layout to find the group or item at the given scroll position. pixelOffset is
		/// returned as a negative number, the part of that element already scrolled past. Returns
		/// null when there are no visible items.
		/// </summary>
		public object GetFirstVisibleGroupOrItem(int scrollPosition, out int pixelOffset)
		{
			pixelOffset = 0;

			Size containerSize = this.ItemContainerSize;
			ItemSettingsResolved itemSettings = this.listView.ItemSettingsResolved;
			bool viewIsIconic = this.listView.IsViewIconic;

			Size itemSize = Size.Empty;
			if (viewIsIconic)
				itemSize = itemSettings.GetItemSizeIconic(false);
			else
				itemSize = new Size(containerSize.Width, this.listView.ItemMetrics.ItemHeightList);

			ItemAlignment itemAlignment = itemSettings.Alignment;
			bool isGrouped = this.listView.ShowGroupsResolved;
			VisibleItemsCollection visibleItems = this.listView.VisibleItems;
			int 
			  itemCount = visibleItems.Count;

			if (itemCount == 0)
				return null;

			int 
			  itemsPerLine = 0,
			  itemLineHeight = 0;

			if (viewIsIconic)
			{
				if (itemAlignment == ItemAlignment.LeftToRight)
				{
					// Left-to-right iconic layout fills rows, so one line is one row of items.
					// Otherwise items fill columns and a line is one item wide.
					itemsPerLine = itemSize.Width <= 0 ? 0 : containerSize.Width / itemSize.Width;					
					itemLineHeight = itemSize.Height;
				}
				else
				{
					itemsPerLine = itemSize.Height <= 0 ? 0 : containerSize.Height / itemSize.Height;
					itemLineHeight = itemSize.Width;
				}
			}
			else
			{
				itemsPerLine = 1;
				itemLineHeight = this.listView.ItemMetrics.ItemHeightList;
			}

			// At least one item per line, so the divisions below never divide by zero.
			itemsPerLine = Math.Max(itemsPerLine, 1);

			object visibleGroupOrItem = null;

			if (isGrouped)
			{
				VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
				int visibleGroupCount = visibleGroups.Count;
				GroupMetrics groupMetrics = this.listView.GroupMetrics;

				int groupScrollPosition = scrollPosition;

				for (int i = 0; i < visibleGroupCount; i++)
				{
					UltraListViewGroup visibleGroup = visibleGroups[i] as UltraListViewGroup;

					int 
					  visibleGroupHeaderHeight = groupMetrics.GetGroupHeaderHeight(visibleGroup),
					  groupItemCount = visibleGroup.VisibleItems.Count,

					  groupListHeight = visibleGroupHeaderHeight,
					  groupIconicHeight = (int)Math.Ceiling((float)groupItemCount / (float)itemsPerLine) * itemLineHeight;

					groupListHeight += groupIconicHeight;

					// The first group whose extent passes the remaining scroll position is the one
					// shown first. The offset is taken within that group.
					if (groupScrollPosition < groupListHeight)
					{
						pixelOffset = groupScrollPosition;
						visibleGroupOrItem = visibleGroup;
						break;
					}

					groupScrollPosition = groupScrollPosition - groupListHeight;

				} // for
			}
			else
			{
				bool multiColumn = this.listView.ItemSettingsResolved.IsMultiColumnList;

				if (!multiColumn)
				{
					int offset = scrollPosition / itemLineHeight;

					if (offset > 0 && itemLineHeight > 0)
						pixelOffset = scrollPosition % (offset * itemLineHeight);
					else
						pixelOffset = scrollPosition;

					int arrayIndex = offset * itemsPerLine;
					// Clamped to the last item, so scrolling past the end still returns an item.
					arrayIndex = Math.Min(arrayIndex, itemCount - 1);

					visibleGroupOrItem = visibleItems[arrayIndex];

				}
				else
				{
					int tempItemsPerLine = Math.Max(containerSize.Height / itemLineHeight, 1);
					int columnWidth = this.listView.ItemSettingsResolved.ColumnWidthList;
					int columnIndex = scrollPosition / columnWidth;
					int arrayIndex = columnIndex * tempItemsPerLine;
					// In multi-column lists scrolling moves by whole columns, so the offset is
					// always zero and any position inside the first column maps to item 0.
					arrayIndex = scrollPosition < columnWidth ? 0 : Math.Min(arrayIndex, itemCount - 1);

					visibleGroupOrItem = visibleItems[arrayIndex];
					
					pixelOffset = 0;
				}
			}

			pixelOffset = pixelOffset * -1;

			return visibleGroupOrItem;
		}

		/// <summary>
		/// Lays out ungrouped iconic items along the alignment axis. If the result overflows the
		/// other axis, the layout is redone with room taken for that scrollbar. An empty collection
		/// gives Size.Empty.
		/// </summary>
		public Size GetContainerSizeIconic(VisibleItemsCollection visibleItemsCollection)
		{
			Size
				controlSize = this.ControlSizeMinusBorders,
				containerSize = Size.Empty;

			ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

			Size itemSize = itemSettingsResolved.GetItemSizeIconic(false);

			ItemAlignment itemAlignment = itemSettingsResolved.Alignment;

			int
			  itemCount = visibleItemsCollection.Count,
			  itemsPerLine = 0,
			  lineCount = 0,
			  measuredContainerSize = 0;

			if (itemCount != 0)
			{
				if (itemAlignment == ItemAlignment.LeftToRight)
				{
					containerSize.Width = controlSize.Width;
					itemsPerLine = itemSize.Width <= 0 ? 0 : containerSize.Width / itemSize.Width;
					itemsPerLine = Math.Max(itemsPerLine, 1);

					lineCount = itemsPerLine <= 0 ? 0 : (int)Math.Ceiling((float)itemCount / (float)itemsPerLine);
					measuredContainerSize = lineCount * itemSize.Height;
					containerSize.Height = measuredContainerSize;

					// Taking off the scrollbar width can lower the items per row and add a row, so
					// the height is measured again.
					if (containerSize.Height > controlSize.Height)
					{
						containerSize.Width -= SystemInformation.VerticalScrollBarWidth;
						itemsPerLine = itemSize.Width <= 0 ? 0 : containerSize.Width / itemSize.Width;
						itemsPerLine = Math.Max(itemsPerLine, 1);

						lineCount = itemsPerLine <= 0 ? 0 : (int)Math.Ceiling((float)itemCount / (float)itemsPerLine);
						measuredContainerSize = lineCount * itemSize.Height;
						containerSize.Height = measuredContainerSize;
					}
				}
				else
				{
					containerSize.Height = controlSize.Height;
					itemsPerLine = itemSize.Height <= 0 ? 0 : containerSize.Height / itemSize.Height;
					itemsPerLine = Math.Max(itemsPerLine, 1);

					lineCount = itemsPerLine <= 0 ? 0 : (int)Math.Ceiling((float)itemCount / (float)itemsPerLine);
					measuredContainerSize = lineCount * itemSize.Width;
					containerSize.Width = measuredContainerSize;

					if (containerSize.Width > controlSize.Width)
					{
						containerSize.Height -= SystemInformation.HorizontalScrollBarHeight;
						itemsPerLine = itemSize.Height <= 0 ? 0 : containerSize.Height / itemSize.Height;
						itemsPerLine = Math.Max(itemsPerLine, 1);

						lineCount = itemsPerLine <= 0 ? 0 : (int)Math.Ceiling((float)itemCount / (float)itemsPerLine);
						measuredContainerSize = lineCount * itemSize.Width;
						containerSize.Width = measuredContainerSize;
					}
				}
			}

			return containerSize;
		}

		public Size GetContainerSizeList(VisibleItemsCollection visibleItemsCollection)
		{
			return this.GetContainerSizeList(visibleItemsCollection, true);
		}
		
		/// <summary>
		/// Measures the list or details item area. Pass calculateWidth false when only the height
		/// is needed. ItemBorderOverlap is always added to the height.
		/// </summary>
		public Size GetContainerSizeList(VisibleItemsCollection visibleItemsCollection, bool calculateWidth)
		{
			Size
				controlSize = this.ControlSizeMinusBorders,
				containerSize = Size.Empty;

			ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

			int 
			  itemCount = visibleItemsCollection.Count,
			  itemHeight = this.listView.ItemMetrics.ItemHeightList;

			if (this.listView.View == UltraListViewStyle.Details)
			{
				// Measure the height.
				//
				if (itemCount != 0)
					containerSize.Height = itemHeight * itemCount;

				// Sometimes we don't need the width so don't waste the time.
				//
				if (calculateWidth)
				{
					// For autofit columns, col0 needs to take up the remainder
					// area of the area not used by the rest of the columns.  Our
					// best guess for that area needed is the container height,  
					// so we can use that to determine if it is larger than the 
					// control height and needs a scrollbar.
					//
					if (this.listView.ViewSettingsDetails.AutoFitColumnsResolved)
					{
						// With auto-fit columns the width depends on whether a vertical scrollbar
						// appears, so the full item height of all groups is estimated here.
						int areaHeight = 0;
						if (this.listView.ShowGroupsResolved)
						{
							VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
							for (int i = 0; i < visibleGroups.Count; i++)
							{
								UltraListViewGroup visibleGroup = visibleGroups[i];
								areaHeight += visibleGroup.VisibleItems.Count * itemHeight;
								areaHeight += this.listView.GroupMetrics.GetGroupHeaderHeight(visibleGroup);
							}
						}
						else
						{
							areaHeight = itemHeight * itemCount;
						}

						int headerHeight = this.ColumnHeaderAreaHeight;

						int verticalScrollbarWidth = (areaHeight > (controlSize.Height - headerHeight)) ? SystemInformation.VerticalScrollBarWidth : 0;

						containerSize.Width = controlSize.Width - verticalScrollbarWidth;
					}
					else
					{
						// If the columns do not use autofit then we need to add up
						// all the physical column widths.
						//
						VisibleColumnsCollection visibleColumns = this.listView.VisibleColumns;
						int visibleColumnCount = visibleColumns.Count;
						for (int i = 0; i < visibleColumnCount; i++)
						{
							UltraListViewColumnBase visibleColumn = visibleColumns[i] as UltraListViewColumnBase;
							containerSize.Width += visibleColumn.SettingsResolved.Width;
						}
					}
				}
			}
			else
			{
				// Check to see if multicolumn is on so we can calc some height/width
				// values.
				//
				if (this.listView.ViewSettingsList.MultiColumn)
				{
					// Get the width of the item.  This will be the width of each column.
					//
					int colWidth = itemSettingsResolved.ColumnWidthList;

					// Get the available height with all current scrollbars showing.
					//
					int availableHeight = controlSize.Height;

					// Get the number of items that can fit in a column.
					//
					int columnItemCount = itemHeight <= 0 ? 1 : availableHeight / itemHeight;
					columnItemCount = Math.Max(columnItemCount, 1);

					// Figure out how many columns this requires.
					//
					int columnCount = (int)Math.Ceiling((float)itemCount / (float)columnItemCount);

					// See if we are wider than the viewable area.  If we are then
					// we need to subtract the horizontal scrollbar height and redo
					// our column calculations since the item count per column decreased.
					//
					if ((columnCount * colWidth) > controlSize.Width)
					{
						// Now we know there is enough room for us to try and take off
						// the horzontal scrollbar height.
						//
						availableHeight = controlSize.Height - SystemInformation.HorizontalScrollBarHeight;
						
						columnItemCount = itemHeight <= 0 ? 1 : availableHeight / itemHeight;
						columnItemCount = Math.Max(columnItemCount, 1);

						columnCount = (int)Math.Ceiling((float)itemCount / (float)columnItemCount);
					}

					// Now see how wide our container needs to be to hold the items.
					//
					containerSize.Width = colWidth * columnCount;

					// If we are in multicolumn the height is always the available
					// height since we don't ever do vertical scrolling.
					//
					containerSize.Height = availableHeight;
				}
				else 
				{
					// Set the container height to the total height of the items.
					//
					containerSize.Height = itemHeight * itemCount;

					// Set the container width to be the visible controls width.
					//
					containerSize.Width = controlSize.Width;

					// If our container height is taller than the control, we need
					// to account for the vertical scrollbar.
					//
					if (containerSize.Height > controlSize.Height)
					{
						containerSize.Width = containerSize.Width - SystemInformation.VerticalScrollBarWidth;
					}

				}
			}

			containerSize.Height += this.ItemBorderOverlap;

			return containerSize;
		}

		/// <summary>
		/// Clears both cached measurements. Call it after any change that affects layout.
		/// </summary>
		public void DirtyCache()
		{
			this.DirtyContainerSize();
			this.DirtyColumnHeaderHeight();
		}

		public void DirtyContainerSize()
		{
			this.containerSize = Size.Empty;
			// Also marks the scroll manager dirty, since scroll ranges depend on the container
			// size.
			this.listView.ScrollManager.IsDirty = true;
		}

		public void DirtyColumnHeaderHeight()
		{			
			this.columnHeaderAreaHeight = 0;
		}

		public Size MeasureString(string text, ref AppearanceData appData)
		{
			return this.MeasureString(text, ref appData, 0, false);
		}

		/// <summary>
		/// Measures text in the appearance's font, or in the control's font when none is set, and
		/// rounds each dimension up. For example, 40.2 x 13.1 becomes 41 x 14. Wrapping applies
		/// only when wrapText is true and constrainingWidth is not zero.
		/// </summary>
		public Size MeasureString(string text, ref AppearanceData appData, int constrainingWidth, bool wrapText)
		{
			UltraListView ultraListView = this.listView;

			Font localFont = null;
			Graphics graphics = DrawUtility.GetCachedGraphics(ultraListView);

			Font fontToUse = ultraListView.Font;

			if (appData.HasFontData)
			{
				localFont = appData.CreateFont(fontToUse);

				// If we have created a local font then we should use it instead
				// of the default font for measuring the string.
				//
				if (localFont != null)
					fontToUse = localFont;
			}

			SizeF textSizeF = SizeF.Empty;
			
			// If we are not measureing by a constrained amount then use the faster
			// measurestring, because the measurestringwithformat is slow.
			//
			if (wrapText == false || constrainingWidth == 0)
				textSizeF = DrawUtility.MeasureString(graphics, text, fontToUse);
			else
			{
				textSizeF = DrawUtility.MeasureString(graphics, text, fontToUse, constrainingWidth);
			}

			if (localFont != null)
				localFont.Dispose();

			// The cached graphics is returned after measuring. Every path must release it.
			DrawUtility.ReleaseCachedGraphics(graphics);

			Size textSize = new Size((int)Math.Ceiling(textSizeF.Width), (int)Math.Ceiling(textSizeF.Height));

			return textSize;
		}

		#endregion // Methods
	}
}
