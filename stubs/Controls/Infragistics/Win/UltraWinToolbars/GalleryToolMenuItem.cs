// Stand-in for the absent part of the controls library: the menu item that shows a gallery in a menu.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The menu item that shows a gallery tool in a menu.</summary>
	internal class GalleryToolMenuItem : MenuItemBase
	{
		private PopupGalleryTool galleryTool;

		internal GalleryToolMenuItem(PopupGalleryTool galleryTool)
		{
			this.galleryTool = galleryTool;
		}

		internal PopupGalleryTool GalleryTool
		{
			get { return this.galleryTool; }
		}

		protected internal override ToolBase Tool
		{
			get { return this.galleryTool; }
		}
	}
}
