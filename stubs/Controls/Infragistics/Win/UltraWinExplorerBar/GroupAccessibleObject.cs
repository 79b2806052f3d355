// Stand-in for the absent part of the controls library: the accessible object of an explorer bar group.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The accessible object of a group: its text, expanded state and its items as children.</summary>
	internal class GroupAccessibleObject : AccessibleObjectWrapper
	{
		private readonly UltraExplorerBarGroup group;

		public GroupAccessibleObject(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		public override string Name
		{
			get { return this.group.Text; }
		}

		public override AccessibleRole Role
		{
			get { return AccessibleRole.Grouping; }
		}

		public override AccessibleStates State
		{
			get
			{
				AccessibleStates state = AccessibleStates.Focusable;
				state |= this.group.ExpandedResolved ? AccessibleStates.Expanded : AccessibleStates.Collapsed;
				if (this.group.Active)
					state |= AccessibleStates.Focused;
				if (!this.group.EnabledResolved)
					state |= AccessibleStates.Unavailable;
				return state;
			}
		}

		public override int GetChildCount()
		{
			return this.group.VisibleItems.Count;
		}

		public override AccessibleObject GetChild(int index)
		{
			return this.group.VisibleItems[index].AccessibilityObject;
		}
	}
}
