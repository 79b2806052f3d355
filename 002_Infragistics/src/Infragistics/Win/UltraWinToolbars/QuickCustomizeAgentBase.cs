/*
 * Manages a quick-customize popup that can show a toolbar of bumped tools inside a dock area above
 * the regular menu items. GetPopupControl creates the popup and disposes any previous bumped
 * toolbar. It then asks the owning toolbar for a fresh one and, if one exists, builds a
 * free-standing dock area for it inside the popup. CalculateRequiredDropDownSize and
 * CalculateDockAreaSizeHelper derive sizes from the base menu size and the bumped toolbar's
 * metrics. When the popup closes or a pending dropdown is cancelled, PerformCleanup clears an
 * active tool owned by the bumped toolbar and disposes the dock area and toolbar. A weak reference
 * to the disposed toolbar lets the next BeforeDropDown empty its tools.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
    internal abstract class QuickCustomizeAgentBase : Infragistics.Win.UltraWinToolbars.PopupToolAgentBase
    {
        /// <summary>
        /// Tool that owns this agent; its Toolbar supplies the bumped tools and the owning toolbar
        /// for capture.
        /// </summary>
        private QuickCustomizeToolBase quickCustomizeTool;
        /// <summary>
        /// Bumped tools toolbar for the current popup, or null when the owning toolbar returned
        /// none or after cleanup.
        /// </summary>
        private UltraToolbar bumpedToolsToolbar;
        /// <summary>
        /// Dock area hosting bumpedToolsToolbar inside the popup; created only in GetPopupControl
        /// and set back to null by DisposeBumpedToolbar.
        /// </summary>
        private UltraToolbarsDockArea bumpedToolsDockArea;
        /// <summary>
        /// Weak reference to the last disposed bumped toolbar, held until the next BeforeDropDown
        /// empties its tools; being weak, it does not keep that toolbar alive.
        /// </summary>
        private WeakReference disposedBumpedToolsToolbar;

        /// <summary>
        /// Initializes a new <see cref="QuickCustomizeAgentBase"/>.
        /// </summary>
        /// <param name="quickCustomizeTool"></param>
        public QuickCustomizeAgentBase(QuickCustomizeToolBase quickCustomizeTool)
            : base(quickCustomizeTool)
        {
            this.quickCustomizeTool = quickCustomizeTool;
        }

        #region Base Overrides


        /// <summary>
        /// Called to display the <see cref="MenuControl"/>.
        /// </summary>
        /// <param name="cancel">Indicates whether the dropdown should be cancelled. Setting this property to true, will cancel the operation.</param>
        protected internal override void BeforeDropDown(ref bool cancel)
        {
            //	Removed tools from a disposed bumped tools toolbar

            this.RemoveDisposedBumpedToolbarTools();
			
            // The tooltip is hidden and the active tool cleared before the popup opens.
            quickCustomizeTool.HideToolTip();

            this.ToolbarsManager.InternalSetActiveTool(null, false, true, true);

            // The dropdown is cancelled while the manager is in edit mode; otherwise the owning
            // toolbar becomes the tool owner with capture.
            if (this.ToolbarsManager == null || this.ToolbarsManager.IsInEditMode)
            {
                cancel = true;
            }
            else
            {
                this.ToolbarsManager.ToolOwnerWithCapture = this.Toolbar;
            }

            // Base is called even when cancel has been set, so it sees the cancel flag.
            base.BeforeDropDown(ref cancel);
        }

        protected internal override UltraToolbar BumpedToolsToolbar
        {
            get { return this.bumpedToolsToolbar; }
        }

        internal override void CalculateRequiredDropDownSize(
            out Size minSize,
            out Size preferredMinSize,
            out Size size,
            out Size maxSize
            )
        {
            base.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out size, out maxSize);

            if (this.bumpedToolsToolbar != null)
            {
                // e.g. toolbar metrics 150x28 become 152x30; with items, a 180x100 menu, border 1
                // and separator 5, the width stretches to 178 and the height becomes 30 + 100 + 5
                // = 135, then the width grows by 2 borders to 180.
                Size dockAreaSize = this.CalculateDockAreaSizeHelper(size);

                // Add the size of the menu itself.
                //
                if (this.MenuItems.Count > 0)
                    dockAreaSize.Height += size.Height + this.ToolbarsManager.Metrics.MenuitemSeparatorHeight;
                else
                    dockAreaSize.Height += 2 * ToolbarsManager.Metrics.MenuBorderThickness;

                // Add the space for the toolbars border thickness also.
                //
                dockAreaSize.Width += 2 * ToolbarsManager.Metrics.MenuBorderThickness;

                size = dockAreaSize;
                // Min, preferred min and max are all set to the same value, so the popup keeps
                // exactly this size.
                minSize = preferredMinSize = maxSize = size;
            }
        }

        internal override bool ContainsTool(ToolBase tool)
        {
            // Null is never contained; otherwise a tool belongs here if it lives on the bumped
            // toolbar or maps to a menu item.
            if (tool == null)
                return false;
            if (tool.IsWithinOwner(this.BumpedToolsToolbar))
                return true;
            if (null != GetMenuItemFromTool(tool))
                return true;
            return false;
        }

        /// <summary>
        /// Create a clone of <see cref="MenuControl"/>.
        /// </summary>
        /// <returns>An instance of <see cref="MenuControl"/> that can used to display DropDownChildren.</returns>
        protected internal override PopupControlBase GetPopupControl()
        {
            QuickCustomizePopupControl popup = QuickCustomizePopupControl.Create(this);
            // Any leftover bumped toolbar is disposed before a fresh one is fetched, so the size
            // computed next already includes the new toolbar.
            this.DisposeBumpedToolbar();
            this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar();
            popup.Size = this.CalculateRequiredDropDownSize();

            if (this.bumpedToolsToolbar != null)
            {
                Size minSize, preferredMinSize, size, maxSize;
                // The dock area is measured from the base menu size, not from the combined size
                // set on the popup.
                base.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out size, out maxSize);

                Size controlSize = this.CalculateDockAreaSizeHelper(size);
                // DockStyle.None keeps the dock area free-standing inside the popup; it is linked
                // to the manager before the toolbar is added at position 0, 0.
                this.bumpedToolsDockArea = new UltraToolbarsDockArea(DockStyle.None);
                this.bumpedToolsDockArea.Size = controlSize;
                this.bumpedToolsDockArea.ToolbarsManager = this.ToolbarsManager;
                this.bumpedToolsDockArea.AddToolbar(this.bumpedToolsToolbar, 0, 0);
                // The toolbar's floating size is set to the same size as its dock area.
                this.bumpedToolsToolbar.InternalSetFloatingSize(controlSize);

                // Offset by the menu border thickness so the dock area sits inside the popup
                // border.
                this.bumpedToolsDockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness);
                popup.Controls.Add(this.bumpedToolsDockArea);
            }

            return popup;
        }

        /// <summary>
        /// Returns true if the menu can be displayed.
        /// </summary>
        protected internal override bool OkToDropDown
        {
            get
            {
                // The popup may open with no menu items as long as the owning toolbar reports
                // bumped tools.
                return

                        MenuItems.Count > 0 ||
                        this.QuickCustomizeTool.Toolbar.ToolsHaveBeenBumped;
            }
        }

        /// <summary>
        /// Called when a pending dropdown is cancelled.
        /// </summary>
        protected internal override void OnPendingDropDownCancelled()
        {
            base.OnPendingDropDownCancelled();
            this.PerformCleanup();
        }

        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            // On close, cleanup runs before base handling; for a cancelled pending dropdown, base
            // runs first. In both cases the bumped toolbar and dock area are released.
            this.PerformCleanup();
            base.OnPopupClosed(sender, e);
        }


        #endregion //Base Overrides

        internal UltraToolbarsDockArea BumpedToolsDockArea
        {
            get { return this.bumpedToolsDockArea; }
        }

        internal QuickCustomizeToolBase QuickCustomizeTool
        {
            get { return this.quickCustomizeTool; }
        }

        internal UltraToolbarBase Toolbar
        {
            get { return this.quickCustomizeTool.Toolbar; }
        }

        internal virtual UltraToolbarBase[] RootToolbars
        {
            get
            {
                // With a bumped toolbar its RootToolbars are returned; otherwise the result is a
                // one-element array holding the owning toolbar.
                if (this.bumpedToolsToolbar != null)
                    return this.bumpedToolsToolbar.RootToolbars;
                return new UltraToolbarBase[] { this.Toolbar };
            }
        }

        // This code is shared by the qat agent and the
        // application toolbar agent.
        //
        protected void ReinitializeBumpedToolbar()
        {
            // Rebuilds only when a popup has already created both the dock area and toolbar; the
            // old toolbar is remembered weakly, removed from the dock area and disposed, then a
            // fresh one is fetched and sized.
            if (null != this.bumpedToolsDockArea
                && null != this.bumpedToolsToolbar)
            {
                if (null != this.bumpedToolsToolbar)
                {
                    this.disposedBumpedToolsToolbar = new WeakReference(this.bumpedToolsToolbar);

                    this.bumpedToolsDockArea.RemoveToolbar(this.bumpedToolsToolbar);

                    this.bumpedToolsToolbar.Dispose();
                    this.bumpedToolsToolbar = null;
                }

                // The new toolbar may be null, which leaves the dock area without a toolbar.
                this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar();

                if (this.bumpedToolsToolbar != null)
                {
                    // The size passed in is the agent's required drop-down size, computed after
                    // the new toolbar has been assigned.
                    Size size =
                        this.CalculateDockAreaSizeHelper(this.CalculateRequiredDropDownSize());
                    this.bumpedToolsDockArea.Size = size;
                    this.bumpedToolsDockArea.AddToolbar(this.bumpedToolsToolbar, 0, 0);
                    this.bumpedToolsToolbar.InternalSetFloatingSize(size);
                }
            }
        }

        protected virtual Size CalculateDockAreaSizeHelper(Size baseSize)
        {
            // Returns Size.Empty when there is no bumped toolbar.
            if (this.bumpedToolsToolbar == null)
                return Size.Empty;

            // Pass in the size of the popup as the size constraint.
            // 
            Size size = this.bumpedToolsToolbar.GetMetrics(baseSize, Size.Empty).Size;
            // The popup size is the layout constraint passed to GetMetrics, and the result then
            // grows by 2 in each direction, e.g. 150x28 becomes 152x30.
            size.Height += 2;
            size.Width += 2;

            // When there are menu items, the dock area fills the available
            // width of the popup.
            //
            if (this.MenuItems.Count > 0)
            {
                // e.g. a 180-wide menu with border 1 stretches a 152-wide toolbar to 178; a wider
                // toolbar keeps its own width.
                size.Width =
                    Math.Max(baseSize.Width - 2 * ToolbarsManager.Metrics.MenuBorderThickness, size.Width);
            }

            return size;
        }

        private void DisposeBumpedToolbar()
        {
            if (this.bumpedToolsDockArea != null)
            {
                // ReparentContainedControls is called with false, then the area is hidden and
                // disposed; clearing the field makes later calls skip this block.
                this.bumpedToolsDockArea.ReparentContainedControls(false);
                this.bumpedToolsDockArea.Hide();
                this.bumpedToolsDockArea.Dispose();
                this.bumpedToolsDockArea = null;
            }

            if (this.bumpedToolsToolbar != null)
            {
                // The disposed toolbar is remembered weakly so that BeforeDropDown can later clear
                // its tools collection.
                this.disposedBumpedToolsToolbar = new WeakReference(this.bumpedToolsToolbar);
                this.bumpedToolsToolbar.Dispose();
                this.bumpedToolsToolbar = null;
            }
        }

        private void PerformCleanup()
        {
            // An active tool owned by the bumped toolbar is cleared first, so no active tool
            // points into a toolbar that is about to be disposed.
            if (this.bumpedToolsToolbar != null &&
                this.ToolbarsManager.ActiveTool != null && 
                this.ToolbarsManager.ActiveTool.UltimateOwner == this.bumpedToolsToolbar)
            {
                this.ToolbarsManager.InternalSetActiveTool(null, false, false);
            }

            this.DisposeBumpedToolbar();
        }

        // Removed tools from a disposed bumped tools toolbar
        private void RemoveDisposedBumpedToolbarTools()
        {
            if (null != this.disposedBumpedToolsToolbar)
            {
                // Nothing is cleared if the toolbar has already been collected; the reference is
                // dropped either way, so this runs at most once per disposal.
                if (this.disposedBumpedToolsToolbar.IsAlive)
                {
                    UltraToolbar disposedTB = this.disposedBumpedToolsToolbar.Target as UltraToolbar;
                    if (null != disposedTB)
                        disposedTB.Tools.ClearInternal();
                }
                this.disposedBumpedToolsToolbar = null;
            }
        }
    }
}
