// Stand-in for the absent part of the controls library: the splitter bar between the navigation pane's group area and its headers.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The splitter bar between the navigation pane's current group area and its group headers;
	/// the explorer bar is told when a drag of it begins and ends. Drawing is plain.
	/// </summary>
	public class NavigationSplitterBarUIElement : UIElement
	{
		public NavigationSplitterBarUIElement(UIElement parent) : base(parent)
		{
		}

		private UltraExplorerBar ExplorerBar
		{
			get { return this.Control as UltraExplorerBar; }
		}

		public override Cursor Cursor
		{
			get { return Cursors.SizeNS; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar != null)
				explorerBar.ResolveNavigationSplitterAppearance(ref appearance, ref requestedProps);
		}

		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || (e.Button & MouseButtons.Left) != MouseButtons.Left)
				return false;
			explorerBar.OnDragSplitterBegin();
			captureMouseForElement = this;
			return true;
		}

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar != null)
				explorerBar.OnDragSplitterEnd();
			return true;
		}
	}
}
