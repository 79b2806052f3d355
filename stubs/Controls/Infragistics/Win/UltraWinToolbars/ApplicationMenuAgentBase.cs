// Stand-in for the absent part of the controls library: the base of the agents that drop down the ribbon's file menus.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The base of the agents that drop down the ribbon's file menus.</summary>
	internal abstract class ApplicationMenuAgentBase : MenuAgentBase
	{
		private readonly ApplicationMenuBase fileMenu;

		internal ApplicationMenuAgentBase(ApplicationMenuBase fileMenu)
			: base(null)
		{
			this.fileMenu = fileMenu;
		}

		internal ApplicationMenuBase FileMenu
		{
			get { return this.fileMenu; }
		}

		/// <summary>The manager of the menu's ribbon; the ribbon may join a manager after the agent is made.</summary>
		internal override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.fileMenu.Ribbon;
				return ribbon == null ? null : ribbon.ToolbarsManager;
			}
		}

		/// <summary>The file menu button on screen, or an empty rectangle when it doesn't show.</summary>
		internal System.Drawing.Rectangle GetRectForApplicationMenuButton()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			UIElement element = manager == null ? null : manager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null);
			if (element == null || element.Control == null)
				return System.Drawing.Rectangle.Empty;

			return element.Control.RectangleToScreen(element.Rect);
		}
	}
}
