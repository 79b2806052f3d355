// Stand-in for the absent part of the controls library: delayed opening and closing of menus under the mouse (plain: menus open and close at once, so nothing is pending).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class DropdownCloseupManager : IDisposable
	{
		private UltraToolbarsManager manager;

		internal DropdownCloseupManager(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		internal void CancelPendingDropdownRequest(MenuAgentBase agent)
		{
		}

		internal void CancelPendingCloseup(MenuAgentBase agent)
		{
		}

		public void Dispose()
		{
			this.manager = null;
		}
	}
}
