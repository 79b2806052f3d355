// Stand-in for the absent part of the controls library: keeps the menus a manager has open, so that they can be closed together.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class PopupManager
	{
		private UltraToolbarsManager manager;
		private List<MenuAgentBase> openAgents = new List<MenuAgentBase>();

		internal PopupManager(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		internal void PopupOpened(MenuAgentBase agent, Control sourceControl)
		{
			if (agent != null && !this.openAgents.Contains(agent))
				this.openAgents.Add(agent);
		}

		internal void CloseAllPopups()
		{
			this.CloseAllPopups(false, false);
		}

		internal void CloseAllPopups(bool closeImmediately)
		{
			this.CloseAllPopups(closeImmediately, false);
		}

		/// <summary>Closes the open menus, the last opened first.</summary>
		internal void CloseAllPopups(bool closeImmediately, bool exitHotkeyMode)
		{
			List<MenuAgentBase> agents = new List<MenuAgentBase>(this.openAgents);
			this.openAgents.Clear();
			for (int i = agents.Count - 1; i >= 0; i--)
			{
				if (agents[i].IsOpen)
					agents[i].CloseDropDown(!closeImmediately, true);
			}
			if (exitHotkeyMode)
				this.manager.ExitHotkeyMode();
		}
	}
}
