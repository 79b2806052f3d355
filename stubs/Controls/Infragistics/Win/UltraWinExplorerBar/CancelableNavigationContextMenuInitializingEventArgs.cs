// Stand-in for the absent part of the controls library: the data of the event raised before the navigation pane shows its context menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before the navigation pane shows its context menu.</summary>
	public class CancelableNavigationContextMenuInitializingEventArgs : CancelEventArgs
	{
		private ContextMenu navigationContextMenu;

		public CancelableNavigationContextMenuInitializingEventArgs(UltraExplorerBar explorerBar, ContextMenu navigationContextMenu, bool dummyContextMenu, UltraExplorerBarGroup group)
		{
			this.navigationContextMenu = navigationContextMenu;
		}

		/// <summary>The menu to show; a handler may replace it, or set null to show none.</summary>
		public ContextMenu NavigationContextMenu
		{
			get { return this.navigationContextMenu; }
			set { this.navigationContextMenu = value; }
		}

		/// <summary>Tells the args where the user clicked (nothing reads it, so it is not kept).</summary>
		internal void SetClickArea(NavigationPaneClickArea clickArea)
		{
		}
	}
}
