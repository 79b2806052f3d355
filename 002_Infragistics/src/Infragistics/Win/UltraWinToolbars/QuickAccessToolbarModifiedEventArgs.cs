using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickAccessToolbarModifiedEventArgs
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.QuickAccessToolbarModified"/> event.
	/// </summary>
	public class QuickAccessToolbarModifiedEventArgs : EventArgs
	{
		/// <summary>
		/// Both fields are read-only after construction.
		/// </summary>
		private QuickAccessToolbarChangeType	quickAccessToolbarChangeType;
       	/// <summary>
       	/// Null when the one-argument constructor is used, so handlers must allow for no related
       	/// tool.
       	/// </summary>
       	private ToolBase  tool;

		/// <summary>
        /// Initializes a new <see cref="QuickAccessToolbarModifiedEventArgs"/> instance.
		/// </summary>
        /// <param name="quickAccessToolbarChangeType">
        /// Indicates the nature of the change to the QuickAccessToolbar.
        /// </param>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType) : this(quickAccessToolbarChangeType, null)
        { }

        /// <summary>
        /// Initializes a new <see cref="QuickAccessToolbarModifiedEventArgs"/> instance.
        /// </summary>
        /// <param name="quickAccessToolbarChangeType">
        /// Indicates the nature of the change to the QuickAccessToolbar.
        /// </param>
        /// <param name="tool">
        /// The <see cref="ToolBase"/> instance related to the modification of the quick access toolbar.
        /// </param>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType, ToolBase tool)
        {
			this.quickAccessToolbarChangeType = quickAccessToolbarChangeType;
            // Stored as given; a null tool is a valid value for this event.
            this.tool = tool;
		}
		
        /// <summary>
		/// Indicates the nature of the change to the QuickAccessToolbar.
		/// </summary>
		public QuickAccessToolbarChangeType QuickAccessToolbarChangeType
		{
			get
			{
				return this.quickAccessToolbarChangeType;
			}
		}

        /// <summary>
        /// Returns a reference to the <see cref="ToolBase"/> instance related to the modification.
        /// </summary>
        public ToolBase Tool
        {
            get
            {
                return this.tool;
            }
        }
	}
	#endregion QuickAccessToolbarModifiedEventArgs
}
