// Stand-in for the absent part of the controls library: the window of a floating toolbar (plain: a tool window holding the toolbar's dock area).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class FloatingToolbarWindowBase : Form
	{
		private UltraToolbar toolbar;
		private UltraToolbarsDockArea dockArea;

		internal FloatingToolbarWindowBase(UltraToolbarsManager manager, UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.dockArea = new UltraToolbarsDockArea(manager, DockedPosition.Floating);
			this.dockArea.Dock = DockStyle.Fill;
			this.Controls.Add(this.dockArea);
		}

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		internal UltraToolbarsDockArea DockArea
		{
			get { return this.dockArea; }
		}

		internal void DirtyChildElements()
		{
			this.dockArea.DirtyChildElements();
		}
	}
}
