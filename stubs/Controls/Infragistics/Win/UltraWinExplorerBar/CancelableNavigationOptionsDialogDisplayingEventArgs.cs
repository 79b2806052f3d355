// Stand-in for the absent part of the controls library: the data of the event raised before the navigation pane options dialog shows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before the navigation pane options dialog shows.</summary>
	public class CancelableNavigationOptionsDialogDisplayingEventArgs : CancelEventArgs
	{
		public CancelableNavigationOptionsDialogDisplayingEventArgs(NavigationPaneOptionsDialog dialog, bool cancel) : base(cancel)
		{
		}
	}
}
