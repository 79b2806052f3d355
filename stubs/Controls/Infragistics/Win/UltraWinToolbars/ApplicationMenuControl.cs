// Stand-in for the absent part of the controls library: the control that shows the ribbon's application menu.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The control the application menu drops down in.</summary>
	internal class ApplicationMenuControl : Control
	{
		private ApplicationMenu applicationMenu;

		internal ApplicationMenuControl(ApplicationMenu applicationMenu)
		{
			this.applicationMenu = applicationMenu;
		}

		internal ApplicationMenu ApplicationMenu
		{
			get { return this.applicationMenu; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.applicationMenu.Ribbon;
				return ribbon == null ? null : ribbon.ToolbarsManager;
			}
		}
	}
}
