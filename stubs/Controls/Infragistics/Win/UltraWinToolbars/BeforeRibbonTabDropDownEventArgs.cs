// Stand-in for the absent part of the controls library: the data of the event raised before the tab page of a minimized ribbon drops down.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before the tab page of a minimized ribbon drops down.</summary>
	public class BeforeRibbonTabDropDownEventArgs : CancelEventArgs
	{
		private RibbonTab tab;

		public BeforeRibbonTabDropDownEventArgs(RibbonTab tab)
		{
			this.tab = tab;
		}

		public RibbonTab Tab
		{
			get { return this.tab; }
		}
	}
}
