/*
 * Provides the small drop-down button on the ribbon's quick access toolbar that opens its
 * customize menu. The tool is bound to one toolbar at construction, adds itself to that toolbar's
 * tools collection and becomes its own root tool, so a clone is built by running the same
 * constructor. Each time a menu agent is requested, CreateMenuAgent makes a QatCustomizeMenuAgent
 * and has the ribbon's QuickAccessToolbar fill it. RefreshDropDownContents refills the same agent
 * in place and restores the item that was active. The button is sized from the manager's customize
 * bitmap, drawn by QatCustomizeMenuToolUIElement, and while open exposes the menu items as its
 * accessible children.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class QatCustomizeMenuTool : PopupToolBase
    {
        /// <summary>
        /// Toolbar this tool is bound to; set only in the constructor, then handed to clones and to
        /// GetCustomize2007Bitmap for sizing.
        /// </summary>
        private UltraToolbarBase toolbar;

        internal QatCustomizeMenuTool( UltraToolbarBase toolbar )
            : base( "" )
        {
            this.toolbar = toolbar;
            // The constructor dereferences toolbar.Tools here, so a null toolbar cannot be passed;
            // registration happens before the shared properties are rooted.
            this.OnAddedToCollection( toolbar.Tools );
            // Makes the shared properties report this instance as the root tool.
            this.SharedProps.InternalSetRootTool( this );
        }

        internal UltraToolbarBase Toolbar
        {
            get
            {
                return this.toolbar;
            }
        }

        private void AddMenuItemsToAgent(MenuAgentBase menuAgent)
        {
            // Filling is delegated to the ribbon's quick access toolbar through ToolbarsManager,
            // so the tool must belong to a manager with a ribbon whenever the menu is built or
            // refreshed.
            this.ToolbarsManager.Ribbon.QuickAccessToolbar.AddQatMenuItems(menuAgent, this);
        }

        #region Base Overrides

        protected internal override int AccessibleChildCount
        {
            get
            {
                // Children are reported only while the drop-down is open and the agent is a
                // QatCustomizeMenuAgent; otherwise the count is 0, matching GetAccessibleChild,
                // which returns null in those same cases.
                if (this.IsOpen)
                {
                    QatCustomizeMenuAgent agent = this.MenuAgent as QatCustomizeMenuAgent;

                    if (agent != null)
                        return agent.MenuItems.Count;
                }

                return 0;
            }
        }

        protected internal override ArrowUIElement.ArrowSize ArrowSize
        {
            get
            {
                return ArrowUIElement.ArrowSize.Small;
            }
        }

        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            Image image = manager.GetCustomize2007Bitmap(this.Toolbar);

            // Leave a padding of 2 pixels on each side of the glyph.
            int width = image.Width + 4;
            // Height takes the larger of glyph height and resolved image height, so the button is
            // never shorter than the image size; e.g. a 16x16 glyph with a 20-pixel image height
            // gives 20 wide and 24 high, or 22 wide when MSColors is set.
            int height = Math.Max(image.Height, this.ImageSizeResolved.Height) + 4;

            if (manager.MSColors != null)
                width += 2;

            return new Size(width, height);
        }

        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // Cloning goes through the constructor so the copy is registered on the same toolbar
            // and rooted before InitializeFrom copies the settings.
            QatCustomizeMenuTool tool = new QatCustomizeMenuTool(this.toolbar);
            tool.InitializeFrom(this, cloneNewInstance);
            return tool;
        }

        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal override MenuAgentBase CreateMenuAgent()
        {
            QatCustomizeMenuAgent agent = new QatCustomizeMenuAgent(this);
            // Each request builds a fresh agent; its items come from the quick access toolbar, not
            // from this tool's own tools.
            this.AddMenuItemsToAgent(agent);
            return agent;
        }

        protected override AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return System.Windows.Forms.AccessibleRole.ButtonMenu;
            }
        }

        /// <summary>
        /// Returns the standard <see cref="DropDownArrowStyle"/> for this tool.
        /// </summary>
        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get
            {
                return Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            }
        }

        internal override string DefaultToolTipText
        {
            get
            {
                return UltraToolbarsManager.QatQuickCustomizeToolTip;
            }
        }

        protected internal override AccessibleObject GetAccessibleChild(int index)
        {
            if (this.IsOpen == false)
                return null;

            QatCustomizeMenuAgent agent = this.MenuAgent as QatCustomizeMenuAgent;

            // A closed menu, a different agent type or an out-of-range index yields null instead
            // of throwing.
            if (agent != null && index >= 0 && index < agent.MenuItems.Count)
                return agent.MenuItems[index].AccessibilityObject;

            return null;
        }

        protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            QatCustomizeMenuToolUIElement element = null;

            // The previous element is reused only when its exact type matches, not a subclass, and
            // it has the same parent; otherwise a new element is created.
            if (previousElement != null && previousElement.GetType() == typeof(QatCustomizeMenuToolUIElement))
                element = previousElement as QatCustomizeMenuToolUIElement;

            if (element == null || element.Parent != parentElement)
                element = new QatCustomizeMenuToolUIElement(parentElement, this);
            else
                element.Initialize(this);

            return element;
        }

        protected internal override Type GetToolbarUIElementType()
        {
            return typeof(QatCustomizeMenuToolUIElement);
        }

        protected internal override bool IsVisibleOnVerticalToolbars
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Invoked when the tool is deactivated.
        /// </summary>
        protected internal override void OnDeactivate()
        {
            // Only marks the owner elements dirty, so the button is redrawn after losing
            // activation.
            this.DirtyOwnerElements();
        }

        protected internal override void RefreshDropDownContents()
        {
            // Captured before ReInitialize because the items are re-added afterwards, so the old
            // active item is later found with IsSameMenuItem rather than by reference.
            MenuItemBase activeMenuItem = this.MenuAgent.ActiveMenuItem;

            this.MenuAgent.ReInitialize();
            this.AddMenuItemsToAgent(this.MenuAgent);

            // Layout and repaint happen only while the popup is open; when closed, only the items
            // are rebuilt.
            if (this.IsOpen)
            {
                // Reactivate the item that was active before the items were recreated.
                if (activeMenuItem != null && this.MenuAgent.ActiveMenuItem == null)
                {
                    foreach (MenuItemBase menuItem in this.MenuAgent.MenuItems)
                    {
                        if (menuItem.IsSameMenuItem(activeMenuItem))
                        {
                            menuItem.Activate();
                            break;
                        }
                    }
                }

                // Size is recalculated first so the popup fits the new item list, then child
                // elements are dirtied and Update forces an immediate repaint.
                this.MenuAgent.RecalculateDropdownSize();
                this.MenuAgent.PopupControl.ControlElement.DirtyChildElements(true);
                this.MenuAgent.PopupControl.Update();
            }
        }

        /// <summary>
        /// No app-styling role is used on menus or ribbon groups; only the toolbar placement
        /// resolves one.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return null;
            }
        }

        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                return null;
            }
        }

        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                // Uses ToolbarsManagerInControl and returns null when the tool is not hosted by a
                // manager control, so no style role is applied.
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.QatCustomizeMenu);
            }
        }

        #endregion //Base Overrides
    }
}
