// Stand-in for the absent part of the controls library: the expand/collapse button of a group header.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The expand/collapse button of a group header in the explorer bar style: a click expands or collapses the group. Drawing is plain.</summary>
	public class ExpansionButtonUIElement : ButtonUIElementBase
	{
		public ExpansionButtonUIElement(UIElement parent) : base(parent)
		{
		}

		protected override bool ButtonClick()
		{
			UltraExplorerBarGroup group = (UltraExplorerBarGroup)this.GetContext(typeof(UltraExplorerBarGroup), true);
			if (group == null || !group.EnabledResolved || !group.CanBeModified)
				return false;
			group.Expanded = !group.Expanded;
			return true;
		}
	}
}
