namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarEventArgs
	/// <summary>
	/// Contains information for the following events
	/// <p class="body">
	/// <br><see cref="UltraToolbarsManager.ToolbarCollapsed">ToolbarCollapsed</see></br>
	/// <br><see cref="UltraToolbarsManager.BeforeToolbarCollapsed">BeforeToolbarCollapsed</see></br>
	/// <br><see cref="UltraToolbarsManager.ToolbarExpanded">ToolbarExpanded</see></br>
	/// <br><see cref="UltraToolbarsManager.BeforeToolbarExpanded">BeforeToolbarExpanded</see></br>
	/// <br><see cref="UltraToolbarsManager.ToolbarListDropdown">ToolbarListDropdown</see></br>
	/// </p>
	/// </summary>
	public class ToolbarEventArgs : System.EventArgs
	{
		#region Private Members 

		/// <summary>
		/// Base for several toolbar events, including TearawayToolbarCreated and ToolbarModified,
		/// which add their own data on top.
		/// </summary>
		private		UltraToolbar	toolbar;

		#endregion // Private Members	

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ToolbarEventArgs"/> instance.
		/// </summary>
		/// <param name="toolbar">Reference to the UltraToolbar.</param>
		public ToolbarEventArgs( UltraToolbar toolbar )
		{
			// Stored as given; the toolbar cannot be changed by a handler.
			this.toolbar = toolbar;
		}
		#endregion Constructor	

		#region Toolbar
		/// <summary>
		/// Returns a reference to the related Toolbar.
		/// </summary>
		public UltraToolbar Toolbar											{ get { return this.toolbar; } }
		#endregion Toolbar
	}
	#endregion ToolbarEventArgs
}
