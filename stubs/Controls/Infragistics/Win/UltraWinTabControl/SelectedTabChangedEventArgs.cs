// Stand-in for the absent part of the controls library: the data of the tab control's SelectedTabChanged event.
using System;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The data of <see cref="UltraTabControl.SelectedTabChanged"/>: the tabs selected before and now.</summary>
	public class SelectedTabChangedEventArgs : EventArgs
	{
		private readonly UltraTab tab;

		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			this.tab = tab;
		}

		/// <summary>The tab selected now (null when none).</summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>Handles the tab control's SelectedTabChanged event.</summary>
	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
}
