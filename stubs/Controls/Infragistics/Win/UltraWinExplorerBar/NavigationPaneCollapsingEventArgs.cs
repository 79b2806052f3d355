// Stand-in for the absent part of the controls library: the data of the event raised before the navigation pane collapses.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before the navigation pane collapses.</summary>
	public class NavigationPaneCollapsingEventArgs : CancelEventArgs
	{
		public NavigationPaneCollapsingEventArgs()
		{
		}
	}
}
