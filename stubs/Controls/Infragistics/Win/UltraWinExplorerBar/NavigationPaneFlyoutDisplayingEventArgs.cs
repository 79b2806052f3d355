// Stand-in for the absent part of the controls library: the data of the event raised before the collapsed navigation pane shows its flyout.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before the collapsed navigation pane shows its flyout.</summary>
	public class NavigationPaneFlyoutDisplayingEventArgs : CancelEventArgs
	{
		private Point location;

		public NavigationPaneFlyoutDisplayingEventArgs(Point location)
		{
			this.location = location;
		}

		/// <summary>Where the flyout shows, in the explorer bar's coordinates; a handler may move it.</summary>
		public Point Location
		{
			get { return this.location; }
			set { this.location = value; }
		}
	}
}
