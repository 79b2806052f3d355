// Stand-in for the absent part of the controls library: the visible items of a group and their layout.
using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The visible and the activateable items of a group, in order, and their layout: one item per
	/// row (per cell of a row of large images with the text below), each as high as the explorer
	/// bar's item metrics say.
	/// </summary>
	internal class VisibleItemsManager
	{
		private readonly UltraExplorerBarGroup group;
		private readonly ItemArrayList visibleItems = new ItemArrayList();
		private readonly ItemArrayList activateableItems = new ItemArrayList();
		private readonly ArrayList rowHeights = new ArrayList();
		private bool visibleItemsDirty = true;
		private int totalHeight;
		private int layoutWidth = -1;
		private string layoutVersion;
		private bool verifying;

		public VisibleItemsManager(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		/// <summary>Set to have the lists and the layout made again on their next use.</summary>
		public bool VisibleItemsDirty
		{
			get { return this.visibleItemsDirty; }
			set { this.visibleItemsDirty = value; }
		}

		public ItemArrayList VisibleItems
		{
			get
			{
				this.VerifyVisibleItems();
				return this.visibleItems;
			}
		}

		public ItemArrayList ActivateableItems
		{
			get
			{
				this.VerifyVisibleItems();
				return this.activateableItems;
			}
		}

		/// <summary>The height of each row of items (ints), top to bottom.</summary>
		public ArrayList RowHeights
		{
			get
			{
				this.VerifyVisibleItems();
				return this.rowHeights;
			}
		}

		/// <summary>The height all the rows take.</summary>
		public int TotalHeight
		{
			get
			{
				this.VerifyVisibleItems();
				return this.totalHeight;
			}
		}

		/// <summary>Makes the lists and the layout again when they are dirty or the group's width changed.</summary>
		public void VerifyVisibleItems()
		{
			if (this.verifying)
				return;
			int width = this.LayoutWidth;
			string version = this.LayoutVersion;
			if (!this.visibleItemsDirty && width == this.layoutWidth && version == this.layoutVersion)
				return;
			this.verifying = true;
			try
			{
				this.visibleItemsDirty = false;
				this.layoutWidth = width;
				this.layoutVersion = version;
				this.Rebuild(width);
			}
			finally
			{
				this.verifying = false;
			}
		}

		/// <summary>The explorer bar's versions of its items' visibility, heights, positions and activateability.</summary>
		private string LayoutVersion
		{
			get
			{
				UltraExplorerBar explorerBar = this.group.ExplorerBar;
				if (explorerBar == null)
					return null;
				return explorerBar.VisibleItemsVersion + "." + explorerBar.ItemHeightVersion + "." + explorerBar.ItemPositionsVersion + "." + explorerBar.ActivateableItemsVersion;
			}
		}

		private int LayoutWidth
		{
			get
			{
				UltraExplorerBar explorerBar = this.group.ExplorerBar;
				if (explorerBar == null)
					return 0;
				int width = explorerBar.Width - explorerBar.MarginsResolved.Left - explorerBar.MarginsResolved.Right;
				Margins outer = this.group.SettingsResolved.ItemAreaOuterMargins;
				Margins inner = this.group.SettingsResolved.ItemAreaInnerMargins;
				return Math.Max(0, width - outer.Left - outer.Right - inner.Left - inner.Right);
			}
		}

		private void Rebuild(int width)
		{
			this.visibleItems.Clear();
			this.activateableItems.Clear();
			this.rowHeights.Clear();
			this.totalHeight = 0;

			UltraExplorerBar explorerBar = this.group.ExplorerBar;
			if (!this.group.ShouldSerializeItems() || explorerBar == null)
				return;

			foreach (UltraExplorerBarItem item in this.group.Items)
			{
				if (!item.Visible)
				{
					item.SetVisibleIndexes(-1, -1);
					continue;
				}
				int activateableIndex = -1;
				if (item.IsActivateable)
				{
					activateableIndex = this.activateableItems.Count;
					this.activateableItems.Add(item);
				}
				item.SetVisibleIndexes(this.visibleItems.Count, activateableIndex);
				this.visibleItems.Add(item);
			}

			// One item per row, except large images with the text below, which fill the rows
			// left to right in cells as wide as the widest image.
			int columns = 1;
			int cellWidth = width;
			if (this.group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
			{
				cellWidth = Math.Max(1, explorerBar.ImageSizeLarge.Width + 16);
				columns = Math.Max(1, width / cellWidth);
			}

			int row = -1;
			int rowTop = 0;
			int rowHeight = 0;
			for (int i = 0; i < this.visibleItems.Count; i++)
			{
				UltraExplorerBarItem item = this.visibleItems[i];
				if (i % columns == 0)
				{
					if (row >= 0)
					{
						this.rowHeights.Add(rowHeight);
						rowTop += rowHeight;
					}
					row++;
					rowHeight = 0;
				}
				int height = Math.Max(1, explorerBar.Metrics.Item.GetHeight(item));
				rowHeight = Math.Max(rowHeight, height);
				item.VirtualRow = row;
				item.VirtualRect = new Rectangle((i % columns) * cellWidth, rowTop, columns == 1 ? width : cellWidth, height);
			}
			if (row >= 0)
			{
				this.rowHeights.Add(rowHeight);
				rowTop += rowHeight;
			}
			this.totalHeight = rowTop;
		}
	}
}
