/*
 * Base class for ribbon-related popup menu items. It stores whether an item starts a new group and
 * enables items only while the ribbon resolves as visible. Any two items of the same concrete type
 * count as the same item.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	internal abstract class RibbonMenuItemBase : SpecialCommandMenuItemBase
	{
		private bool isFirstInGroup;

		internal RibbonMenuItemBase(bool isFirstInGroup) : base()
		{
			this.isFirstInGroup = isFirstInGroup;
		}

		protected internal override bool Enabled { get { return this.ToolbarsManager.Ribbon.VisibleResolved; } }

		protected internal override bool IsFirstInGroup { get { return this.isFirstInGroup; } }

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			RibbonMenuItemBase rmib = menuItem as RibbonMenuItemBase;

			if (null != rmib)
				return rmib.GetType() == this.GetType();

			return false;
		}
	}
}
