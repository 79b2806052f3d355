// Stand-in for the absent part of the controls library: the element of a toolbar (plain: toolbars show as tool strips, so it lays out nothing).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolbarUIElement : UIElement
	{
		private UltraToolbarBase toolbar;
		private Control container;

		internal ToolbarUIElement(UIElement parent, UltraToolbarBase toolbar, Control container) : base(parent)
		{
			this.toolbar = toolbar;
			this.container = container;
		}

		internal void InitializeElement(UltraToolbarBase toolbar)
		{
			this.toolbar = toolbar;
		}
	}
}
