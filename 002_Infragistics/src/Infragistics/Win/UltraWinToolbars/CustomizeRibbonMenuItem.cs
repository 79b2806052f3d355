/*
 * Adds a popup menu entry that opens the ribbon customization dialog, plus the UI element that
 * renders it. When the menu is laid out, GetMenuUIElement reuses the previous
 * CustomizeRibbonUIElement if there is one, otherwise creates one, and then re-initializes it
 * either way. On click, open toolbar submenus and the drop-down are closed and ribbon focus is
 * cleared, and only then is the dialog shown. Enabling and group separation come from
 * RibbonMenuItemBase.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeRibbonMenuItem

    internal class CustomizeRibbonMenuItem : RibbonMenuItemBase
    {
        internal CustomizeRibbonMenuItem(bool isFirstInGroup) : base(isFirstInGroup) { }

        #region Base overrides

        protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
        {
            // A previous element of any other type gives null from the 'as' cast, so a new element
            // is built instead of reusing a mismatched one.
            CustomizeRibbonUIElement element = previousElement as CustomizeRibbonUIElement;

            if (null == element)
                element = new CustomizeRibbonUIElement(parentElement, this);

            // Runs for both reused and new elements, so a recycled element is always rebound to
            // this item and the current parent.
            element.InitializeElement(this, parentElement);

            return element;
        }

        protected internal override Type GetMenuUIElementType()
        {
            return typeof(CustomizeRibbonUIElement);
        }

        protected internal override void OnClick()
        {
            this.ToolbarsManager.CloseAllOpenToolbarSubmenus();
            this.MenuAgent.CloseDropDown(false);
            this.ToolbarsManager.Ribbon.ClearItemWithFocus();

            // RibbonCustomizationType.Ribbon is passed to select the ribbon form of the
            // customization dialog.
            this.ToolbarsManager.Ribbon.ShowRibbonCustomizationDialog(RibbonCustomizationType.Ribbon);
        }

        protected internal override string Text { get { return UltraToolbarsManager.CustomizeTheRibbonLiteral; } }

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
                // Without a manager there is nothing to look up the style role in, so null is
                // returned before StyleUtils is called.
                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemCustomizeRibbon);
            }
        }
        #endregion UIRole
    }

    #endregion // CustomizeRibbonMenuItem

    #region UIElement classes

    #region CustomizeRibbonUIElement

    /// <summary>
    /// The UIElement which corresponds to a CustomizeRibbonMenuItem.
    /// </summary>
    public class CustomizeRibbonUIElement : PopupMenuItemUIElement
    {
        internal CustomizeRibbonUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem)
        {
        }
    }

    #endregion // CustomizeRibbonUIElement

    #endregion // UIElement classes
}
