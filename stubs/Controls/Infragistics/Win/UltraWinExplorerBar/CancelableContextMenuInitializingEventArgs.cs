// Stand-in for the absent part of the controls library: the data of the event raised before the explorer bar shows one of its context menus.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before the explorer bar shows one of its context menus.</summary>
	public class CancelableContextMenuInitializingEventArgs : CancelEventArgs
	{
		private ContextMenu contextMenu;

		public CancelableContextMenuInitializingEventArgs(UltraExplorerBar explorerBar, ContextMenu contextMenu, ClickArea clickArea, bool dummyContextMenu, UltraExplorerBarGroup group, UltraExplorerBarItem item)
		{
			this.contextMenu = contextMenu;
		}

		/// <summary>The menu to show; a handler may replace it, or set null to show none.</summary>
		public ContextMenu ContextMenu
		{
			get { return this.contextMenu; }
			set { this.contextMenu = value; }
		}
	}
}
