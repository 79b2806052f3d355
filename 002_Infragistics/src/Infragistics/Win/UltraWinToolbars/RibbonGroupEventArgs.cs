using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.BeforeRibbonGroupCollapsed"/> and 
	/// <see cref="UltraToolbarsManager.RibbonGroupCollapsed"/> event.
	/// </summary>
	public class RibbonGroupEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor; handlers of the Before and after collapse events both read
		/// the same group.
		/// </summary>
		private RibbonGroup		group;

		/// <summary>
		/// Initializes a new <see cref="RibbonGroupEventArgs"/> instance.
		/// </summary>
		/// <param name="group"><see cref="UltraToolbarsManager.RibbonGroupCollapsed"/></param>
		public RibbonGroupEventArgs( RibbonGroup group ) : base()
		{
			// No null check, so a null group passes straight through to the Group property.
			this.group = group;
		}

		/// <summary>
		/// Returns the RibbonGroup.
		/// </summary>
		public RibbonGroup Group
		{
			get
			{
				return this.group;
			}
		}
	}
}
