namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains information passed to the event handler for the <see cref="UltraToolbarsManager.ToolbarModified"/> event.
    /// </summary>
	/// <seealso cref="UltraToolbarsManager.ToolbarModified"/>
    public class ToolbarModifiedEventArgs : ToolbarEventArgs
    {
        #region _ToolbarModifiedEventArgs

        #region Private Variables

        /// <summary>
        /// Describes the kind of change; the toolbar itself comes from the ToolbarEventArgs base.
        /// </summary>
        private ToolbarChangeType m_toolbarChangeType;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ToolbarModifiedEventArgs"/>
        /// </summary>
        /// <param name="toolbar">
        /// The toolbar on which the change occurred.
        /// </param>
        /// <param name="toolbarChangeType">
        /// The type of change that occurred.
        /// </param>
        public ToolbarModifiedEventArgs( 
            UltraToolbar toolbar, 
            ToolbarChangeType toolbarChangeType ) : base( toolbar ) 
        {
            // Fixed at construction, so every handler of one raise sees the same change type.
            this.m_toolbarChangeType = toolbarChangeType;
        }

        #endregion Constructor

        #region ToolbarChangeType

		/// <summary>
		/// Returns the <see cref="ToolbarChangeType"/> of the modification. 
		/// </summary>
        public ToolbarChangeType ToolbarChangeType
        {
            get 
            {
				return this.m_toolbarChangeType;
            }
        }

        #endregion ToolbarChangeType

        #endregion _ToolbarModifiedEventArgs
    }
}
