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
		private readonly UltraExplorerBar explorerBar;
		private readonly bool dummyContextMenu;
		private readonly UltraExplorerBarGroup group;
		private ContextMenu navigationContextMenu;
		private NavigationPaneClickArea clickArea;

		public CancelableNavigationContextMenuInitializingEventArgs(UltraExplorerBar explorerBar, ContextMenu navigationContextMenu, bool dummyContextMenu, UltraExplorerBarGroup group)
		{
			this.explorerBar = explorerBar;
			this.navigationContextMenu = navigationContextMenu;
			this.dummyContextMenu = dummyContextMenu;
			this.group = group;
		}

		/// <summary>The menu to show; a handler may replace it, or set null to show none.</summary>
		public ContextMenu NavigationContextMenu
		{
			get { return this.navigationContextMenu; }
			set { this.navigationContextMenu = value; }
		}

		public NavigationPaneClickArea ClickArea
		{
			get { return this.clickArea; }
		}

		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		internal void SetClickArea(NavigationPaneClickArea clickArea)
		{
			this.clickArea = clickArea;
		}
	}
}
