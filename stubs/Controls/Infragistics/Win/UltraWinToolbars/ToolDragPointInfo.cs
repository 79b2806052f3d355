// Stand-in for the absent part of the controls library: where a tool being dragged in customize mode would be dropped.
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ToolDragPointInfo
	{
		internal Point DragPoint;
		internal bool DrawInsertionPointAtFarEnd;
		internal bool IsOverNoDropZone;
		internal bool IsOverToolBeingDragged;
		internal VirtualTool VToolContainingInsertionPoint;
		internal VirtualTool VToolUnderDragPoint;
	}
}
