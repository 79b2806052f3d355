using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.GalleryToolFilterChange"/> event.
	/// </summary>
	public class GalleryToolFilterChangeEventArgs : ToolEventArgs
	{
		#region Member Variables

		/// <summary>
		/// Read-only after construction; the handler sees which filter changed but cannot replace
		/// it.
		/// </summary>
		private GalleryToolItemGroupFilter filter;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GalleryToolFilterChangeEventArgs"/> instance.
		/// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"/></param>
		/// <param name="filter"><see cref="Filter"/></param>
		public GalleryToolFilterChangeEventArgs(PopupGalleryTool tool, GalleryToolItemGroupFilter filter) : base(tool)
		{
			// The tool itself is kept by the base class, and GalleryTool later recovers it by
			// cast.
			this.filter = filter;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The gallery tool for which the change in item visibility occured.
		/// </summary>
		public PopupGalleryTool GalleryTool { get { return this.Tool as PopupGalleryTool; } }
		/// <summary>
		/// The item filter that changed
		/// </summary>
		public GalleryToolItemGroupFilter Filter { get { return this.filter; } }
		// hide from intellisense
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ToolBase Tool { get { return base.Tool; } }

		#endregion // Properties
	}
}
