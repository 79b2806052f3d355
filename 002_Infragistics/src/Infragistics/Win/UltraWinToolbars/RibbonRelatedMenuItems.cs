/*
 * Defines three ribbon context menu items and the popup UI elements that render them. Each item
 * reuses a previous element of its own type or creates one. On click, each item closes open
 * submenus and the drop-down before acting. The position item moves the QAT between above and
 * below the ribbon, the add/remove item toggles one tool's presence on the QAT, and the minimize
 * item flips the ribbon's minimized state. The two QAT items then raise
 * QuickAccessToolbarModified. All three inherit grouping and ribbon-visibility enabling from
 * RibbonMenuItemBase.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickAccessToolbarPositionMenuItem

	internal class QuickAccessToolbarPositionMenuItem : RibbonMenuItemBase
	{
		internal QuickAccessToolbarPositionMenuItem(bool isFirstInGroup) : base(isFirstInGroup) { }

		#region Base overrides

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			QuickAccessToolbarPositionUIElement element = previousElement as QuickAccessToolbarPositionUIElement;

			if (null == element)
				element = new QuickAccessToolbarPositionUIElement(parentElement, this);

			// Runs for reused and new elements alike, rebinding the element to this item and
			// parent.
			element.InitializeElement(this, parentElement);

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(QuickAccessToolbarPositionUIElement);
		}

		protected internal override void OnClick()
		{
			// Menus are closed and ribbon focus is cleared before the location changes.
			this.ToolbarsManager.CloseAllOpenToolbarSubmenus();
			this.MenuAgent.CloseDropDown(false);
			this.ToolbarsManager.Ribbon.ClearItemWithFocus();

			// Above the ribbon toggles to below; any other location goes to above.
			if (this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon)
				this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location = QuickAccessToolbarLocation.BelowRibbon;
			else
				this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location = QuickAccessToolbarLocation.AboveRibbon;

			// The event carries only the Location change kind and no tool.
			QuickAccessToolbarModifiedEventArgs eventArgs =
                new QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType.Location);

			this.ToolbarsManager.FireEvent(ToolbarEventIds.QuickAccessToolbarModified, eventArgs);
		}

		protected internal override string Text
		{
			get 
			{
				// The text names the location a click would move to, not the current one. Menus
				// driven by QatCustomizeMenuAgent or QatQuickCustomizeMenuAgent use the customize
				// wording. Example: with the QAT above the ribbon in the quick customize menu,
				// CustomizeQatBelowRibbonLiteral is shown.
				if (this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon)
                {                    
                    if ((this.MenuAgent is QatCustomizeMenuAgent) || (this.MenuAgent is QatQuickCustomizeMenuAgent))
                        return UltraToolbarsManager.CustomizeQatBelowRibbonLiteral;
                    else
                        return UltraToolbarsManager.QatBelowRibbonLiteral;
                }
	
                if ((this.MenuAgent is QatCustomizeMenuAgent) || (this.MenuAgent is QatQuickCustomizeMenuAgent))
                    return UltraToolbarsManager.CustomizeQatAboveRibbonLiteral;
                else
                    return UltraToolbarsManager.QatAboveRibbonLiteral;
			}
		}

		#endregion // Base overrides

		#region UIRole

		/// <summary>
		/// Returns the MenuItemModificationUIRole object (if any)  corresponding to 
		/// the menu item instance, provided is visible on the popup.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemQatPosition);
			}
		}
		#endregion UIRole
	}

	#endregion // QuickAccessToolbarPositionMenuItem

	#region QuickAccessToolbarAddRemoveMenuItem

	internal class QuickAccessToolbarAddRemoveMenuItem : RibbonMenuItemBase
	{
		#region Member variables

		/// <summary>
		/// The tool this item adds to or removes from the QAT. When it is null, the item is
		/// disabled and a click does nothing beyond closing the menus.
		/// </summary>
		private ToolBase tool;

		#endregion // Member variables

		internal QuickAccessToolbarAddRemoveMenuItem(bool isFirstInGroup, ToolBase tool) : base(isFirstInGroup)
		{
			this.tool = tool;
		}

		#region Base overrides

		protected internal override bool Enabled
		{
			get 
			{ 
				// Enabling requires a visible ribbon and a tool. A tool already on the QAT can
				// always be removed. A tool not on it can be added only if it allows QAT
				// placement, is not a special tool, and its key is not already in the QAT's tool
				// collection.
				if (base.Enabled && null != this.tool)
				{
					if (this.tool.IsOnQat)
						return true;
					else if (this.tool.CanAddToQuickAccessToolbar && !this.tool.IsSpecialTool && !this.ToolbarsManager.Ribbon.QuickAccessToolbar.Tools.Exists(this.tool.Key))
						return true;
				}

				return false;
			}
		}

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			QuickAccessToolbarAddRemoveUIElement element = previousElement as QuickAccessToolbarAddRemoveUIElement;

			if (null == element)
				element = new QuickAccessToolbarAddRemoveUIElement(parentElement, this);

			element.InitializeElement(this, parentElement);

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(QuickAccessToolbarAddRemoveUIElement);
		}

		protected internal override void OnClick()
		{
			this.ToolbarsManager.CloseAllOpenToolbarSubmenus();
			this.MenuAgent.CloseDropDown(false);

			if (null != this.tool)
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( null != manager )
				{
					// AddRemoveTool reports which change it made, and that kind is forwarded in
					// the event args together with the tool.
					QuickAccessToolbarChangeType changeType = manager.Ribbon.QuickAccessToolbar.AddRemoveTool( this.tool, -1 );
					QuickAccessToolbarModifiedEventArgs eventArgs = new QuickAccessToolbarModifiedEventArgs( changeType, this.tool );
					manager.FireEvent( ToolbarEventIds.QuickAccessToolbarModified, eventArgs );
				}
			}
		}

		protected internal override string Text
		{
			get 
			{ 
				// The remove text takes precedence when the tool is on the QAT. Otherwise a
				// PopupGalleryTool gets the gallery add text. A null tool falls through to the
				// plain add text, because 'is' is false for null.
				if (null != this.tool && this.tool.IsOnQat)
					return UltraToolbarsManager.RemoveFromQatLiteral;

				if ( this.tool is PopupGalleryTool )
					return UltraToolbarsManager.AddGalleryToQatLiteral;

				return UltraToolbarsManager.AddToQatLiteral;
			}
		}

		#endregion // Base overrides

		#region UIRole

		/// <summary>
		/// Returns the MenuItemModificationUIRole object (if any)  corresponding to 
		/// the menu item instance, provided is visible on the popup.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemQatAddRemove);
			}
		}
		#endregion UIRole
	}

	#endregion // QuickAccessToolbarAddRemoveMenuItem

	#region MinimizeRibbonMenuItem

	internal class MinimizeRibbonMenuItem : RibbonMenuItemBase
	{
		internal MinimizeRibbonMenuItem(bool isFirstInGroup) : base(isFirstInGroup) { }

		#region Base overrides

		/// <summary>
		/// The check mark mirrors the ribbon's current minimized state.
		/// </summary>
		protected internal override bool IsCheckedAsVisible { get { return this.ToolbarsManager.Ribbon.IsMinimized; } }

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			MinimizeRibbonUIElement element = previousElement as MinimizeRibbonUIElement;

			if (null == element)
				element = new MinimizeRibbonUIElement(parentElement, this);

			element.InitializeElement(this, parentElement);

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(MinimizeRibbonUIElement);
		}

		protected internal override void OnClick()
		{
			this.ToolbarsManager.CloseAllOpenToolbarSubmenus();
			this.MenuAgent.CloseDropDown(false);
			this.ToolbarsManager.Ribbon.ClearItemWithFocus();

			// A minimized ribbon is restored and a normal one is minimized. No QAT event is
			// raised, because the QAT itself does not change.
			this.ToolbarsManager.Ribbon.IsMinimized = !this.ToolbarsManager.Ribbon.IsMinimized;
		}

		protected internal override string Text { get { return UltraToolbarsManager.MinimizeRibbonLiteral; } }

		#endregion // Base overrides

        #region UIRole

        /// <summary>
        /// Returns the MenuItemModificationUIRole object (if any)  corresponding to 
        /// the menu item instance, provided is visible on the popup.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemMinimizeRibbon);
            }
        }
        #endregion UIRole
	}

	#endregion // MinimizeRibbonMenuItem

	#region UIElement classes

	#region MinimizeRibbonUIElement

	/// <summary>
	/// The UIElement which corresponds to a 
	/// MinimizeRibbonMenuItem.
	/// </summary>
	public class MinimizeRibbonUIElement : PopupMenuItemUIElement
	{
		/// <summary>
		/// These element types have no behavior of their own. Having separate types lets each
		/// GetMenuUIElement recognize a reusable previous element by its type.
		/// </summary>
		internal MinimizeRibbonUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem)
		{
		}
	}

	#endregion // MinimizeRibbonUIElement

	#region QuickAccessToolbarAddRemoveUIElement

	/// <summary>
	/// The UIElement which corresponds to a 
	/// QuickAccessToolbarAddRemoveMenuItem.
	/// </summary>
	public class QuickAccessToolbarAddRemoveUIElement : PopupMenuItemUIElement
	{
		internal QuickAccessToolbarAddRemoveUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem)
		{
		}
	}

	#endregion // QuickAccessToolbarAddRemoveUIElement

	#region QuickAccessToolbarPositionUIElement

	/// <summary>
	/// The UIElement which corresponds to a 
	/// QuickAccessToolbarPositionMenuItem.
	/// </summary>
	public class QuickAccessToolbarPositionUIElement : PopupMenuItemUIElement
	{
		internal QuickAccessToolbarPositionUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem)
		{
		}
	}

	#endregion // QuickAccessToolbarPositionUIElement

	#endregion // UIElement classes
}
