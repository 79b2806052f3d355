// Stand-in for the absent part of the controls library: the control side of item selection by mouse and keys.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The control side of item selection: a selection strategy asks it to select, unselect and
	/// drag items and to scroll while dragging.
	/// </summary>
	public interface ISelectionManager
	{
		bool ActivateItem(ISelectableItem item);
		void ClearInitialSelection();
		bool DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval);
		bool DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval);
		void DoDragScrollHorizontal(int timerInterval);
		void DoDragScrollVertical(int timerInterval);
		void EnterSnakingMode(ISelectableItem item);
		Control GetControl();
		ISelectableItem GetPivotItem(ISelectableItem item);
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);
		ISelectableItem ItemNearestPoint(Point point, ISelectableItem item);
		void OnDragEnd(bool cancelled);
		void OnDragMove(ref MouseMessageInfo msginfo);
		bool OnDragStart(ISelectableItem dragObject, Point mousePosition);
		void OnMouseUp(ref MouseMessageInfo msginfo);
		bool SelectItem(ISelectableItem item, bool forceToggle);
		bool SelectRange(ISelectableItem item, bool forceToggle);
		void SetInitialSelection(ISelectableItem item);
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
		void TranslateItem(ref ISelectableItem item);
		bool UnselectItem(ISelectableItem item, bool forceToggle);
		bool UnselectRange(ISelectableItem item, bool forceToggle);
	}
}
