// Stand-in for the absent part of the controls library: the explorer bar's designer dialog.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The explorer bar's designer dialog: a property grid of the explorer bar (its groups and items are edited through it).</summary>
	internal class DesignerDialog : Form
	{
		public DesignerDialog(UltraExplorerBar explorerBar, DesignerDialogTab initialTab)
		{
			PropertyGrid grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.SelectedObject = explorerBar;
			this.Controls.Add(grid);
			this.Text = explorerBar.Name;
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
