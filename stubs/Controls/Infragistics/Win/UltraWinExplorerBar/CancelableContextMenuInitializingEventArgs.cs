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
		private readonly UltraExplorerBar explorerBar;
		private readonly ClickArea clickArea;
		private readonly bool dummyContextMenu;
		private readonly UltraExplorerBarGroup group;
		private readonly UltraExplorerBarItem item;
		private ContextMenu contextMenu;

		public CancelableContextMenuInitializingEventArgs(UltraExplorerBar explorerBar, ContextMenu contextMenu, ClickArea clickArea, bool dummyContextMenu, UltraExplorerBarGroup group, UltraExplorerBarItem item)
		{
			this.explorerBar = explorerBar;
			this.contextMenu = contextMenu;
			this.clickArea = clickArea;
			this.dummyContextMenu = dummyContextMenu;
			this.group = group;
			this.item = item;
		}

		/// <summary>The menu to show; a handler may replace it, or set null to show none.</summary>
		public ContextMenu ContextMenu
		{
			get { return this.contextMenu; }
			set { this.contextMenu = value; }
		}

		public ClickArea ClickArea
		{
			get { return this.clickArea; }
		}

		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		public UltraExplorerBarItem Item
		{
			get { return this.item; }
		}
	}
}
