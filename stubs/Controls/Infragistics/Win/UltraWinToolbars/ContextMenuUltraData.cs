// Stand-in for the absent part of the controls library: the context menu that the manager shows for a control (its ContextMenuUltra extender property).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ContextMenuUltraData
	{
		private ContextMenuStrip menu;

		internal ContextMenuUltraData(ContextMenuStrip menu)
		{
			this.menu = menu;
		}

		internal ContextMenuStrip Menu
		{
			get { return this.menu; }
		}
	}
}
