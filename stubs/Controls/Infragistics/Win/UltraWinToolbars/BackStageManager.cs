// Stand-in for the absent part of the controls library: keeps the content shown in the backstage view of the 2010 application menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Keeps the content shown in the backstage view of the 2010 application menu: the popup
	/// tool selected in the navigation menu, shown as a column of the content area, and the
	/// drop-down events of that tool.
	/// </summary>
	internal class BackStageManager : IDisposable
	{
		#region Nested types

		/// <summary>Handles a change of the popup tool shown in the backstage.</summary>
		internal delegate void PopupToolHandler(BackStageManager sender, PopupToolBase popupTool);

		/// <summary>A popup tool shown as a column of the backstage content area.</summary>
		internal class MenuInfo
		{
			private PopupToolBase tool;

			internal MenuInfo(PopupToolBase tool)
			{
				this.tool = tool;
			}

			internal PopupToolBase Tool
			{
				get { return this.tool; }
			}

			/// <summary>The plain column takes the room the content area gives it.</summary>
			internal Size PreferredSize
			{
				get { return Size.Empty; }
			}

			internal UIElement GetUIElement(UIElement parent)
			{
				return new BackStageContentAreaMenuUIElement(parent, this.tool.MenuAgent);
			}
		}

		#endregion Nested types

		#region Private Vars

		private ApplicationMenu2010 menu;
		private List<MenuInfo> menuInfoList;
		private Size backStageSize = Size.Empty;

		#endregion Private Vars

		internal BackStageManager(ApplicationMenu2010 menu)
		{
			this.menu = menu;
		}

		#region Events

		/// <summary>Raised when a popup tool of the navigation menu opens in the backstage.</summary>
		internal event PopupToolHandler ActiveContentToolOpened;

		/// <summary>Raised when the popup tool that shows is clicked again.</summary>
		internal event PopupToolHandler ActiveContentToolClickedWhileOpen;

		#endregion Events

		#region Properties

		/// <summary>The popup tool of the navigation menu that shows in the backstage.</summary>
		internal PopupToolBase ActiveContentTool
		{
			get { return this.menu.HasNavigationMenu ? this.menu.NavigationMenu.ActiveContentTool : null; }
		}

		internal List<MenuInfo> MenuInfoList
		{
			get
			{
				if (this.menuInfoList == null)
				{
					this.menuInfoList = new List<MenuInfo>();
					this.RefreshMenuList();
				}

				return this.menuInfoList;
			}
		}

		internal bool HasMenuInfoList
		{
			get { return this.menuInfoList != null && this.menuInfoList.Count > 0; }
		}

		/// <summary>The size the backstage needs: at least the menu's minimum form size.</summary>
		internal Size BackStageSize
		{
			get
			{
				if (this.backStageSize.IsEmpty)
					this.backStageSize = this.menu.MinimumFormSize;

				return this.backStageSize;
			}
		}

		#endregion Properties

		#region Methods

		private UltraToolbarsManager ToolbarsManager
		{
			get { return this.menu.Ribbon == null ? null : this.menu.Ribbon.ToolbarsManager; }
		}

		/// <summary>Shows the first popup tool of the navigation menu when none shows yet.</summary>
		internal void AssignDefaultContentTool()
		{
			if (this.ActiveContentTool != null || !this.menu.HasNavigationMenu)
				return;

			foreach (ToolBase tool in this.menu.NavigationMenu.Tools)
			{
				PopupToolBase popupTool = tool as PopupToolBase;
				if (popupTool != null && popupTool.VisibleResolved && popupTool.EnabledResolved)
				{
					this.menu.NavigationMenu.ActiveContentTool = popupTool;
					break;
				}
			}

			this.RefreshMenuList();
		}

		/// <summary>Lists the popup tool that shows as the content area's only column.</summary>
		internal void RefreshMenuList()
		{
			if (this.menuInfoList == null)
				this.menuInfoList = new List<MenuInfo>();

			this.menuInfoList.Clear();

			PopupToolBase activeTool = this.ActiveContentTool;
			if (activeTool != null)
				this.menuInfoList.Add(new MenuInfo(activeTool));

			this.DirtyBackStageSize();
		}

		internal bool RemovePopupToolFromActiveContentList(PopupToolBase popupTool)
		{
			if (this.menuInfoList == null)
				return false;

			return this.menuInfoList.RemoveAll(delegate(MenuInfo info) { return info.Tool == popupTool; }) > 0;
		}

		internal bool ContainsTool(ToolBase tool)
		{
			if (this.menuInfoList == null)
				return false;

			foreach (MenuInfo info in this.menuInfoList)
			{
				if (info.Tool == tool || info.Tool.MenuAgent.ContainsTool(tool))
					return true;
			}

			return false;
		}

		internal void DirtyBackStageSize()
		{
			this.backStageSize = Size.Empty;
		}

		/// <summary>The key tips of the tools in the content area's columns.</summary>
		internal IKeyTipProvider[] GetKeyTipProviders(bool includeContentTools)
		{
			List<IKeyTipProvider> providers = new List<IKeyTipProvider>();
			if (includeContentTools && this.menuInfoList != null)
			{
				foreach (MenuInfo info in this.menuInfoList)
				{
					foreach (MenuItemBase menuItem in info.Tool.MenuAgent.MenuItems)
						providers.AddRange(menuItem.GetKeyTipProviders());
				}
			}

			return providers.ToArray();
		}

		/// <summary>Raises BeforeToolDropdown for the tool about to show; true when a handler cancelled.</summary>
		internal bool FireBeforeDropDownEvents(PopupToolBase tool)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (tool == null || manager == null)
				return false;

			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(tool);
			manager.FireEvent(ToolbarEventIds.BeforeToolDropdown, e);
			return e.Cancel;
		}

		internal void FireAfterDropDownEvents(PopupToolBase tool)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (tool == null || manager == null)
				return;

			manager.FireEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(tool, manager.DockWithinContainer));

			PopupToolHandler handler = this.ActiveContentToolOpened;
			if (handler != null)
				handler(this, tool);
		}

		internal void FireCloseUpEvents(PopupToolBase tool)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (tool == null || manager == null)
				return;

			manager.FireEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(tool, manager.DockWithinContainer));
		}

		/// <summary>Tells the backstage that the tool that shows was clicked again.</summary>
		internal void OnActiveContentToolClicked(PopupToolBase tool)
		{
			PopupToolHandler handler = this.ActiveContentToolClickedWhileOpen;
			if (handler != null)
				handler(this, tool);
		}

		public void Dispose()
		{
			this.ActiveContentToolOpened = null;
			this.ActiveContentToolClickedWhileOpen = null;
			this.menuInfoList = null;
		}

		#endregion Methods
	}
}
