// Stand-in for the absent part of the controls library: the events a tab manager raises around scrolling its tabs.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>Raised before the tabs scroll; setting Cancel keeps them where they are.</summary>
	public class TabScrollingEventArgs : CancelEventArgs
	{
	}

	/// <summary>Raised after the tabs scrolled.</summary>
	public class TabScrolledEventArgs : EventArgs
	{
	}

	public delegate void TabScrollingEventHandler(object sender, TabScrollingEventArgs e);

	public delegate void TabScrolledEventHandler(object sender, TabScrolledEventArgs e);
}
