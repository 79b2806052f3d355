// Stand-in for the absent part of the controls library: the register of containers whose edges dockable areas share (plain: the register is kept, nothing else uses it).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public static class DockingAreaManager
	{
		private static readonly List<Control> parents = new List<Control>();

		public static void RegisterDockingAreaParent(Control parent)
		{
			if (parent != null && !parents.Contains(parent))
				parents.Add(parent);
		}

		public static void UnregisterDockingAreaParent(Control parent)
		{
			parents.Remove(parent);
		}
	}
}
