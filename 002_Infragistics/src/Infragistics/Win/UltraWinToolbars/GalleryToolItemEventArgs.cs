using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information for the following events. 
	/// <p class="body">
	/// <br><see cref="UltraToolbarsManager.BeforeToolDropdown">BeforeToolDropdown</see></br>
	/// <br><see cref="UltraToolbarsManager.ItemMouseEnter">ItemMouseEnter</see></br>
	/// <br><see cref="UltraToolbarsManager.ItemMouseLeave">ItemMouseLeave</see></br>
	/// <br><see cref="UltraToolbarsManager.ItemClick">ItemClick</see></br>
	/// </p>
	/// <seealso cref="UltraToolbarsManager.BeforeToolDropdown"/>
	/// <seealso cref="UltraToolbarsManager.ItemMouseEnter"/>
	/// <seealso cref="UltraToolbarsManager.ItemMouseLeave"/>
	/// <seealso cref="UltraToolbarsManager.ItemClick"/>
	/// </summary>
	public class GalleryToolItemEventArgs : ToolEventArgs
	{
		#region Member Variables

		/// <summary>
		/// Group and item are stored as passed, so either may be null when the event concerns no
		/// particular item.
		/// </summary>
		private	GalleryToolItemGroup	group = null;
		private GalleryToolItem			item = null;
		/// <summary>
		/// Tells handlers which area of the gallery raised the event, since the same item type can
		/// appear in more than one place.
		/// </summary>
		private GalleryArea				itemLocation;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GalleryToolItemEventArgs"/> instance.
		/// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
		/// <param name="group"><see cref="Group"/></param>
		/// <param name="item"><see cref="Item"/></param>
		/// <param name="itemLocation"><see cref="ItemLocation"/></param>
		public GalleryToolItemEventArgs(PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item, GalleryArea itemLocation)
			: base(tool)
		{
			// All three values are fixed at construction; no property below has a setter.
			this.group = group;
			this.item = item;
			this.itemLocation = itemLocation;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the <see cref="PopupGalleryTool"/> for which the event ocurred.
		/// </summary>
		public PopupGalleryTool GalleryTool { get { return this.Tool as PopupGalleryTool; } }

		/// <summary>
		/// Gets a reference to the <see cref="GalleryToolItemGroup"/> of the item for which the event occoured.
		/// </summary>
		/// <seealso cref="Item"/>
		public GalleryToolItemGroup Group { get { return this.group; } }

		/// <summary>
		/// Gets a reference to the item for which the event occurred.
		/// </summary>
		/// <seealso cref="Group"/>
		public GalleryToolItem Item { get { return this.item; } }

		/// <summary>
		/// Gets the position in the gallery for which the event occured.
		/// </summary>
		public GalleryArea ItemLocation { get { return this.itemLocation; } }

		#endregion // Properties

		#region Base Class Overrides

		// hide from intellisense
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ToolBase Tool { get { return base.Tool; } }

		#endregion // Base Class Overrides
	}
}
