namespace Infragistics.Win.UltraWinToolbars
{

	#region CancelableToolbarEventArgs
	/// <summary>
	/// Contains information that is passed to the <see cref="UltraToolbarsManager.BeforeToolbarListDropdown"/> event.
	/// </summary>
	public class CancelableToolbarEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Set only by the constructor, so a handler can cancel the dropdown but cannot swap the
		/// toolbar it applies to.
		/// </summary>
		private		UltraToolbar	toolbar;

		/// <summary>
		/// Initializes a new <see cref="CancelableToolbarEventArgs"/> instance.
		/// </summary>
		/// <param name="toolbar">Reference to the UltraToolbar.</param>
		public CancelableToolbarEventArgs( UltraToolbar toolbar )
		{
			// Stored as given; a null toolbar is not rejected here and would surface as a null
			// Toolbar in the handler.
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Returns the related toolbar.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}

	} // end of CancelableToolbarEventArgs class
	#endregion CancelableToolbarEventArgs
}
