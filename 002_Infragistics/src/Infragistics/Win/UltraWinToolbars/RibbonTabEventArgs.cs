using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.RibbonTabSelected"/> and 
	/// <see cref="UltraToolbarsManager.RibbonTabClosed"/> event.
	/// </summary>
	public class RibbonTabEventArgs : EventArgs
	{
		/// <summary>
		/// Shared by the tab selected and tab closed events; the tab reference is never changed
		/// after construction.
		/// </summary>
		private	RibbonTab	tab;

		/// <summary>
		/// Initializes a new <see cref="RibbonTabEventArgs"/> instance.
		/// </summary>
		/// <param name="tab">Reference to the RibbonTab.</param>
		public RibbonTabEventArgs( RibbonTab tab ) : base()
		{
			this.tab = tab;
		}

		/// <summary>
		/// Returns the RibbonTab.
		/// </summary>
		public RibbonTab Tab
		{
			get
			{
				return tab;
			}
		}
	}
}
