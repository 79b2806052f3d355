// Stand-in for the absent part of the controls library: the data of the event raised after the navigation pane flyout closed.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised after the navigation pane flyout closed.</summary>
	public class NavigationPaneFlyoutClosedEventArgs : EventArgs
	{
		public NavigationPaneFlyoutClosedEventArgs(bool committed)
		{
		}
	}
}
