// Stand-in for the absent part of the controls library: the main element of a toolbars dock area (plain: the dock area shows its toolbars as tool strips).
namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockAreaUIElement : ControlUIElementBase
	{
		private UltraToolbarsDockArea dockArea;

		internal UltraToolbarsDockAreaUIElement(UltraToolbarsDockArea dockArea) : base(dockArea, null)
		{
			this.dockArea = dockArea;
		}

		// Whether the area is a popup's (a floating area) rather than one docked at an edge.
		internal bool IsPopupArea
		{
			get { return this.dockArea.DockedPosition == DockedPosition.Floating; }
		}

		internal void TransferToolbarDragCapture(UltraToolbarsDockAreaUIElement newElement)
		{
			UltraToolbarsManager manager = this.dockArea.ToolbarsManager;
			if (manager != null && newElement != null)
				manager.DirtyChildElements();
		}
	}
}
