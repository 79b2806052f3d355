// Stand-in for the absent part of the controls library: one row of toolbars in a dock area.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class DockRow
	{
		private UltraToolbarsDockArea dockArea;
		private List<UltraToolbarBase> toolbars = new List<UltraToolbarBase>();

		internal DockRow(UltraToolbarsDockArea dockArea)
		{
			this.dockArea = dockArea;
		}

		internal List<UltraToolbarBase> Toolbars
		{
			get { return this.toolbars; }
		}
	}
}
