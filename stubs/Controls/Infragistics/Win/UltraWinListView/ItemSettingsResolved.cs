// Stand-in for the absent part of the controls library: the list view's item settings with their defaults filled in.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The item settings of a list view with their defaults filled in (plain sizes, no style).</summary>
	internal class ItemSettingsResolved
	{
		private static readonly Size defaultImageSize = new Size(16, 16);
		private readonly UltraListView listView;
		private readonly ItemAppearanceManager appearanceManager;

		internal ItemSettingsResolved(UltraListView listView)
		{
			this.listView = listView;
			this.appearanceManager = new ItemAppearanceManager(listView);
		}

		public ItemAlignment Alignment
		{
			get { return ItemAlignment.TopToBottom; }
		}

		public ItemAppearanceManager AppearanceManager
		{
			get { return this.appearanceManager; }
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>The width of a column of the List view.</summary>
		public int ColumnWidthList
		{
			get { return 150; }
		}

		/// <summary>The editor of the items' values (the main column's).</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.listView.MainColumn.SettingsResolved.Editor; }
		}

		public bool FullRowSelect
		{
			get { return this.listView.View == UltraListViewStyle.Details && this.listView.ViewSettingsDetails.FullRowSelect; }
		}

		public bool HideSelection
		{
			get { return this.listView.ItemSettings.HideSelection; }
		}

		/// <summary>The size of the item images: the view settings' size, else the image list's, else 16 x 16.</summary>
		public Size ImageSize
		{
			get
			{
				UltraListViewDetailsSettings settings = this.listView.ViewSettingsDetails;
				if (settings.ImageSize.Width >= 0 && settings.ImageSize.Height >= 0)
					return settings.ImageSize;
				ImageList imageList = settings.ImageList;
				return imageList != null ? imageList.ImageSize : defaultImageSize;
			}
		}

		public bool IsMultiColumnList
		{
			get { return this.listView.View == UltraListViewStyle.List && this.listView.ViewSettingsList.MultiColumn; }
		}

		/// <summary>The size of an item in the iconic views.</summary>
		public Size ItemSize
		{
			get { return this.GetItemSizeIconic(false); }
		}

		public Size GetItemSizeIconic(bool excludePadding)
		{
			Size imageSize = this.ImageSize;
			return new Size(imageSize.Width + 64, imageSize.Height + this.listView.ItemMetrics.ItemTextHeight + (excludePadding ? 0 : 8));
		}

		/// <summary>Whether the item may be edited: it is enabled and editing is allowed (always for a call from code).</summary>
		public bool CanEditItem(UltraListViewItem item, bool observeAllowEdit)
		{
			if (!this.IsEnabled(item))
				return false;
			return !observeAllowEdit || this.listView.ItemSettings.AllowEdit == DefaultableBoolean.True;
		}

		public bool CanHotTrack(UltraListViewItem item)
		{
			if (item.HotTracking != DefaultableBoolean.Default)
				return item.HotTracking == DefaultableBoolean.True;
			return this.listView.ItemSettings.HotTracking;
		}

		public bool IsEnabled(UltraListViewItem item)
		{
			return this.listView.Enabled && item.Enabled;
		}

		public bool IsLassoSelectSupported(MouseButtons button)
		{
			LassoSelectMode mode = this.listView.ItemSettings.LassoSelectMode;
			return (mode == LassoSelectMode.LeftMouseButton && button == MouseButtons.Left)
				|| (mode == LassoSelectMode.RightMouseButton && button == MouseButtons.Right);
		}
	}
}
