// Stand-in for the absent part of the controls library: the data of the event raised before a ribbon tab is selected; setting Cancel keeps the selected tab.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before a ribbon tab is selected; setting Cancel keeps the selected tab.</summary>
	public class BeforeRibbonTabSelectedEventArgs : CancelEventArgs
	{
		private RibbonTab tab;

		public BeforeRibbonTabSelectedEventArgs(RibbonTab tab)
		{
			this.tab = tab;
		}

		public RibbonTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>Handles the event that BeforeRibbonTabSelectedEventArgs describes.</summary>
	public delegate void BeforeRibbonTabSelectedEventHandler(object sender, BeforeRibbonTabSelectedEventArgs e);
}
