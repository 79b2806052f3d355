// Stand-in for the absent part of the controls library: the data of the event raised after the navigation pane flyout closed.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised after the navigation pane flyout closed.</summary>
	public class NavigationPaneFlyoutClosedEventArgs : EventArgs
	{
		private readonly bool committed;

		public NavigationPaneFlyoutClosedEventArgs(bool committed)
		{
			this.committed = committed;
		}

		/// <summary>Whether the flyout closed with its changes kept (false when it was cancelled).</summary>
		public bool Committed
		{
			get { return this.committed; }
		}
	}
}
