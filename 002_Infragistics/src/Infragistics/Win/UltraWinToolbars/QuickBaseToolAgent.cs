/*
 * Holds the quick access toolbar's quick-customize drop-down agent and the abstract base shared by
 * quick-customize popup tools. A base tool is bound to one toolbar at construction, and its agent
 * may host a toolbar of bumped tools above the menu items. Accessibility and key tips both
 * enumerate those bumped tools, and accessibility lists them before the menu items.
 * QatQuickCustomizeMenuAgent adjusts the base agent's dock area sizing and invalidates the tool's
 * element when the popup opens or closes. It also rebuilds the bumped toolbar on every
 * ReInitialize, which is what the base tool's RefreshDropDownContents triggers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Always shows the add/remove check column, hides images, and styles itself with the
    /// QatQuickCustomizeToolbar role.
    /// </summary>
    internal class QatQuickCustomizeMenuAgent : QuickCustomizeAgentBase
    {
        internal QatQuickCustomizeMenuAgent( QatQuickCustomizeTool tool )
            : base( tool )
        {
        }


        protected override Size CalculateDockAreaSizeHelper(Size baseSize)
        {
            // With no menu items, the width handed to the base sizing is widened to the screen's
            // working area, so the bumped toolbar is measured against the full screen width; the
            // base then keeps the toolbar's own width, because stretching to the menu width
            // applies only when items exist.
            if (this.MenuItems.Count == 0)
            {
                Size effectiveAreaSize = SystemInformation.WorkingArea.Size;
                baseSize.Width = effectiveAreaSize.Width;
            }
            return base.CalculateDockAreaSizeHelper(baseSize);
        }

        protected internal override void AfterDropDown()
        {
            // Invalidates the tool's button element so it repaints in the dropped-down state
            // before base processing runs.
            UIElement uiElement = this.PopupTool.UIElement;
            if (null != uiElement)
                uiElement.Invalidate();

            base.AfterDropDown();
        }

        protected internal override void OnPopupClosed(object sender, System.EventArgs e)
        {
            // PopupTool is checked for null before its element is invalidated.
            UIElement uiElement = this.PopupTool == null ? null : this.PopupTool.UIElement;
            if (uiElement != null)
                uiElement.Invalidate();

            base.OnPopupClosed(sender, e);
        }
        

        protected internal override void ReInitialize()
        {
            // Base reinitialization runs first, then the bumped toolbar is rebuilt; that rebuild
            // only acts when GetPopupControl has already created a dock area and toolbar.
            base.ReInitialize();
            this.ReinitializeBumpedToolbar();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Method has to be non-static because it overrides base class method.")]
        protected internal override bool ShouldShowAddRemoveCheckColumn( object context )
        {
            return true;
        }


        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Method has to be non-static because it overrides base class method.")]
        protected internal override bool ShouldShowImages( object context )
        {
            return false;
        }

        internal override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Returns null when the agent has no toolbars manager.
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.QatQuickCustomizeToolbar);
            }
        }
    }

    // FXCop will look for a default format constructor
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
    internal abstract class QuickCustomizeToolBase : PopupToolBase, IKeyTipContainer
    {
        /// <summary>
        /// Toolbar this tool is bound to; fixed at construction and read by the agent to obtain the
        /// bumped tools toolbar.
        /// </summary>
        private UltraToolbarBase toolbar;

        
        internal QuickCustomizeToolBase( UltraToolbarBase toolbar )
            : base( "" )
        {
            this.toolbar = toolbar;
            // toolbar.Tools is dereferenced here, so the toolbar must not be null.
            this.OnAddedToCollection( toolbar.Tools );
            this.SharedProps.InternalSetRootTool( this );
        }


        internal UltraToolbarBase Toolbar
        {
            get
            {
                return this.toolbar;
            }
        }


        internal virtual void CancelPendingDropDowns()
        {
            // Asks the manager's dropdown close-up manager to drop any queued open request for
            // this tool's agent; ToolbarsManager must be set.
            this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.MenuAgent );
        }

        #region Base Overrides


        protected internal override int AccessibleChildCount
        {
            get
            {
                if (this.IsOpen == false)
                    return 0;

                // Bumped tools are counted before menu items, matching the index order in
                // GetAccessibleChild; e.g. 3 bumped tools and 5 items give 8.
                int count = 0;
                MenuAgentBase agent = this.MenuAgent;

                if (agent != null && agent.BumpedToolsToolbar != null)
                    count += agent.BumpedToolsToolbar.Tools.Count;

                if (agent != null)
                    count += agent.MenuItems.Count;

                return count;
            }
        }

        protected internal override ArrowUIElement.ArrowSize ArrowSize
        {
            get
            {
                // We need to consider whether the toolbar is floating.
                if ( null != this.Toolbar && this.Toolbar.IsFloating )
                    return ArrowUIElement.ArrowSize.Medium;
                else if ( this.UseLargeImagesOnToolbarResolved )
                    return ArrowUIElement.ArrowSize.ExtraLarge;
                else
                    return ArrowUIElement.ArrowSize.Small;
            }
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

        protected internal override AccessibleObject GetAccessibleChild(int index)
        {
            if (this.IsOpen == false)
                return null;

            MenuAgentBase agent = this.MenuAgent;

            if (agent != null &&
                 agent.BumpedToolsToolbar != null)
            {
                if (index >= 0 && index < agent.BumpedToolsToolbar.Tools.Count)
                    return agent.BumpedToolsToolbar.Tools[index].AccessibilityObject;

                // Indexes below the bumped tool count map to bumped tools; the rest are shifted
                // down by that count into the menu items, so with 3 bumped tools index 4 returns
                // menu item 1.
                index -= agent.BumpedToolsToolbar.Tools.Count;
            }

            if (agent != null &&
                index >= 0 &&
                index < agent.MenuItems.Count)
            {
                return agent.MenuItems[index].AccessibilityObject;
            }
            
            return null;
        }

        /// <summary>
        /// Invoked when the tool is deactivated.
        /// </summary>
        protected internal override void OnDeactivate()
        {
            this.DirtyOwnerElements();
        }

        // Add support for updating the menu w/o closing it
        //
        protected internal override void RefreshDropDownContents()
        {
            // Does nothing until an agent has been created.
            if (this.MenuAgent == null)
                return;

            this.MenuAgent.ReInitialize();
        }


        internal override string KeyTipResolvedInternal
        {
            get 
            {
                return SR.GetString("QuickCustomizeToolKeyTip");
            }
        }

        void IKeyTipContainer.Deactivate()
        {
            // Leaving key tip mode closes the drop-down through the agent, which must already
            // exist.
            this.MenuAgent.CloseDropDown(false, false);
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            // With no bumped toolbar there are no key tip providers to return.
            if (this.MenuAgent.BumpedToolsToolbar == null)
                return new IKeyTipProvider[0];

            // The array matches the bumped tool count, so every bumped tool becomes a key tip
            // provider; menu items are not included.
            IKeyTipProvider[] keyTipProviders = new IKeyTipProvider[this.MenuAgent.BumpedToolsToolbar.Tools.Count];

            this.MenuAgent.BumpedToolsToolbar.Tools.CopyTo(keyTipProviders, 0);

            return keyTipProviders;
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return true; }
        }        




        #endregion //Base Overrides
    }
}
