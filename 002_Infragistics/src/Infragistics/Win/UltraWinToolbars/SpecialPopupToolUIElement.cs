using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A specialized UIElement designed to handle common functionality of UIElements that correspond to PopupTools.
    /// </summary>
    public abstract class SpecialPopupToolUIElement : Infragistics.Win.UIElement
    {
        private PopupToolBase tool;

        /// <summary>
        /// Element for a popup tool's drop-down button; state is read from the tool each time, so
        /// the element holds no open or hover flags of its own.
        /// </summary>
        internal SpecialPopupToolUIElement(UIElement parent, PopupToolBase tool)
            : base(parent)
        {
            this.Initialize(tool);
        }

        /// <summary>
        /// True when hover may highlight this element: no tool is being edited, and if some owner
        /// holds capture, only when this tool lies within that owner. With no manager it is false.
        /// </summary>
        internal virtual bool ActiveBorders
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null && manager.ToolBeingEdited == null)
                {
                    if (manager.ToolOwnerWithCapture != null)
                    {
                        return this.tool != null && this.tool.IsWithinOwner(manager.ToolOwnerWithCapture);
                    }
            
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the border style for the UIElement
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null &&
                    manager.StyleResolved == ToolbarStyle.ScenicRibbon &&
                    Utilities.IsHighContrast)
                    return UIElementBorderStyle.Solid;

                return base.BorderStyle;
            }
        }

        /// <summary>
        /// Open or opening shows as pressed and hovered; active alone shows as hovered; otherwise
        /// the state is zero (normal).
        /// </summary>
        private UIElementButtonState ButtonState
        {
            get
            {
                UIElementButtonState state = 0;

                if (null != this.tool)
                {
                    if (this.tool.IsOpen || this.tool.IsOpening)
                        state |= UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown;
                    else if (this.tool.DrawAsActive)
                        state |= UIElementButtonState.MouseOver;
                }

                return state;
            }
        }

        private UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.Tool.ButtonStyle;
            }
        }

        private UIElementButtonType ButtonType
        {
            get
            {
                return UIElementButtonType.Toggle;
            }
        }

        /// <summary>
        /// Rounded borders apply only to the ribbon button styles and only outside high contrast;
        /// every other style, and high contrast on these styles, returns false before the state is
        /// checked.
        /// </summary>
        private bool ShouldDrawRoundedBorders
        {
            get
            {
                ToolBase tool = this.Tool;
                if (null == tool)
                    return false;

                UIElementButtonStyle style = this.Tool.ButtonStyle;

                switch (style)
                {
                    case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.ScenicRibbonButton:
                    case UIElementButtonStyle.Office2010RibbonFourStateButton:
                    case UIElementButtonStyle.Office2010RibbonButton:
                        if (!Utilities.IsHighContrast)
                            break;

                        return false;

                    default:
                        return false;
                }

                // The high contrast test in the condition below cannot be reached as true, since
                // high contrast already returned false in the switch above.
                UIElementButtonState state = this.ButtonState;

                if (((this.tool.DrawAsActive && (state & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
                    ||
                    (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver ||
                    Utilities.IsHighContrast))
                    return true;

                return false;
            }
        }

        internal PopupToolBase Tool
        {
            get { return this.tool; }
        }

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> associated with this UIElement. This property will return null if the associated UltraToolbarsManager could not be resolved.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupToolBase tool = this.tool;

                if (null == tool)
                    return null;
                
                return tool.ToolbarsManager;
            }
        }

        /// <summary>
        /// Called again when an element is reused for a new layout, so the tool and primary context
        /// are replaced rather than set only once.
        /// </summary>
        internal void Initialize(PopupToolBase tool)
        {
            this.tool = tool;

            // Set this primary context so it gets the discriptions from the associated tool.
            this.PrimaryContext = tool;
        }

        /// <summary>
        /// Indicates whether the element should clip its children parameters.
        /// </summary>
        protected override bool ClipSelf
        {
            // Clipping follows the rounded border so painting stays inside the rounded region
            // returned by Region.
            get
            {
                return this.ShouldDrawRoundedBorders;
            }
        }
        
        /// <summary>
        /// Overridden. Returns an integer specific to the location specified that indicates whether this button selected by a hit test.
        /// </summary>
        /// <param name="point">The coordinate to check.</param>
        /// <returns>The hit test code for that particular point.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override int GetNonClientHitTestCode(Point point)
        {
            // The toolbar is not resizable when the left/right/top/bottom is inside the
            // button.
            //
            return 1;
        }

        /// <summary>
        /// Called when a mouse down event occurs for the object.
        /// </summary>
        /// <param name="e">Event arguments for a mouse event.</param>
        /// <param name="adjustableArea">Set to true if the mouse position is within the adjustable border area of the element; otherwise false.</param>
        /// <param name="captureMouseForElement">Used to return the element with which capture mouse should be called. Setting this parameter to null prevents capturing the mouse for any element.</param>
        /// <returns>Indicates whether the message pump should continue processing messages.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Only an enabled tool handles a left click; other buttons and disabled tools fall
            // through to the base handler.
            if (e.Button == MouseButtons.Left && null != this.tool && this.tool.EnabledResolved)
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                // While customizing, the click falls through to the base so the designer can drag
                // or select the tool.
                if (null != manager && !manager.Customizing)
                {
                    // A click on an open tool closes it, so the button acts as a toggle.
                    if (this.tool.IsOpen)
                        tool.CloseDropDown();
                    else
                    {
                        ControlUIElementBase controlElement = this.ControlElement;
                        Control parentControl = null != controlElement ? controlElement.Control : null;

                        // RectangleToScreen needs a window handle; without one the drop-down is
                        // skipped but the click still counts as handled.
                        if (null != parentControl && parentControl.IsHandleCreated)
                        {
                            Rectangle rect = parentControl.RectangleToScreen(this.Rect);
                            Point pt = this.tool.GetDropDownPoint(rect);

                            this.tool.DropDown(parentControl,
                                                pt,
                                                rect,
                                                DropDownPosition.BelowExclusionRect,
                                                false,
                                                true,
                                                this.tool.ToolbarsManager.RightAlignedMenusResolved,
                                                true,
                                                null);

                            // Repaint so the pressed state from the now open tool shows at once.
                            this.Invalidate();
                        }
                    }

                    // Returning true stops the base handler, so a handled click never starts a
                    // mouse capture there.
                    return true;
                }
            }
			
            return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Called when the element is hovered over by the mouse.
        /// </summary>
        protected internal override void OnMouseHover()
        {
			
            if (null != this.Tool && this.Tool.ShouldDisplayToolTip)
            {
                // The manager's immediate mode is forced on only for this call and put back
                // afterwards, so other tools keep their own tooltip delay.
                bool showingToolTipInstantly = this.ToolbarsManager.ImmediateToolTipDisplayMode;

                // Just show tooltip instantly and temporarily regardless of the external environment.
                if (!showingToolTipInstantly)
                    this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

                this.Tool.DisplayToolTip();

                if (!showingToolTipInstantly)
                    this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
            }
            
        }

        /// <summary>
        /// Called when the mouse has been moved outside the boundaries of the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Cleared first so the tool stops drawing as active even when the manager is missing
            // or customizing.
            this.Tool.ForceDrawAsActive = false;
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null && !manager.Customizing)
            {
                this.Tool.HideToolTip();

                if (this.ActiveBorders)
                {
                    // Only deactivate when this tool is still the active one, so leaving does not
                    // clear a tool another element has since activated.
                    if (manager.ActiveTool == this.tool)
                        manager.InternalSetActiveTool(this.tool, false, false);

                    this.Invalidate();
                }
            }

            base.OnMouseLeave();
        }

        /// <summary>
        /// Called when the mouse has been moved inside the boundaries of the element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null && !manager.Customizing)
            {
                // In edit mode the tool is activated without taking focus, so the editor keeps it.
                if (manager.IsInEditMode)
                    manager.InternalSetActiveTool(this.tool, true, false);
                else if (this.ActiveBorders)
                {
                    // the true for capture focus tells us whether to set the focus to the toolbarmanager
                    // to which this button belongs if this is input target. this is necessary to generate
                    // tooltip messages.
                    manager.InternalSetActiveTool(this.tool, true, true);
                    this.Invalidate();

                    // This shouldn't be done when some dropdown is open.
                    // --------------------------------------------------
                    if (null == manager.ActiveTool ||
                            manager.ActiveTool == this.tool)
                    {
                        // We need to close the menus opened on the toolbars so long as they are
                        // not the same toolbar to which this tool belongs.
                        //
                        ToolbarsManager.AllowToolbarCaptureRelease = false;
                        // Capture release is blocked while other menus close and restored in
                        // finally, so an exception cannot leave it switched off.
                        try
                        {
                            // We only want to close the menu for root level tools, that is menus
                            // that belong to toolbars and not popup menu's within toolbars. E.g.
                            // if the tool is a menu item within a popup menu then that popup menu
                            // shouldn't close.
                            //
                            if (Tool.OwnerIsToolbarInternal)
                            {
                                if (null != Tool.OwningToolbarInternal.QuickCustomizeTool
                                    && Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen)
                                {
                                    // An open quick customize menu is closed only when this is a
                                    // different tool; hovering its own button must leave it open.
                                    if (Tool != Tool.OwningToolbarInternal.QuickCustomizeTool)
                                        Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);
                                }
                                else
                                    Tool.OwningToolbarInternal.CloseOpenSubmenuTools(Tool, true);
                            }
                        }
                        finally
                        {
                            ToolbarsManager.AllowToolbarCaptureRelease = true;
                        }
                    }
                    // --------------------------------------------------
                }
            }
			
            base.OnMouseEnter();
        }
		
        /// <summary>
        /// Called when the mouse is moved while it is within the boundaries of the element. 
        /// </summary>
        /// <param name="e">Event arguments pertinent to the.</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null && !manager.Customizing)
                this.Tool.DisplayToolTip();
            
            base.OnMouseMove (e);
        }

        /// <summary>
        /// Draws the borders for the element.
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="Infragistics.Win.UIElementDrawParams"/> structure indicating what needs to be drawn and where.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Ribbon styles draw their own rounded borders only when ShouldDrawRoundedBorders is
            // true and draw nothing otherwise; other styles use the base borders.
            switch (this.ButtonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                {
                    if (this.ShouldDrawRoundedBorders)
                    {
                        DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, this.ButtonState, this.Tool.EnabledResolved, Corners.All);
                    }

                    break;
                }

                case UIElementButtonStyle.Office2010RibbonButton:
                    {
                        // In high contrast the 2010 and Scenic styles fall to the base borders,
                        // which are solid in Scenic high contrast.
                        if (Utilities.IsHighContrast)
                            goto default;

                        if (this.ShouldDrawRoundedBorders)
                            DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, this.ButtonState, this.Tool.EnabledResolved, Corners.All);

                        break;
                    }

                case UIElementButtonStyle.ScenicRibbonButton:
                {
                    if (Utilities.IsHighContrast)
                        goto default;
					
                    if (this.ShouldDrawRoundedBorders)
                        DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, this.ButtonState, Corners.All);
                    
                    break;
                }

                default:
                {
                    base.DrawBorders(ref drawParams);
                    break;
                }
            }

        }

        /// <summary>
        /// Returns the resolved appearance for this element.
        /// </summary>
        /// <param name="appearance">Reference to new appearance structure.</param>
        /// <param name="requestedProps">Which properties to initialize.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (null != manager)
            {
                bool useButtonAppearance = false;

                // Only ribbon styles pass button type and state, so appearance resolves as a
                // ribbon toggle button.
                switch (manager.StyleResolved)
                {
                    case ToolbarStyle.Office2007Ribbon:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010Ribbon:
                        useButtonAppearance = true;
                        break;

                    default:
                        break;
                }
                
                object info = useButtonAppearance
                    ? new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, this.ButtonState)
                    : null;

                this.Tool.ResolveAppearance(false, ref appearance, ref requestedProps, this.Tool.DrawAsActive, this.Tool.IsPressed, info);
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        
        /// <summary>
        /// Returns the Region object that represents the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Region is used to understand the non-rectangular portion of an element that actually occupies space when positioning it.</p>
        /// </remarks>
        public override Region Region
        {
            get
            {
                // The region matches the rounded border so hit testing and clipping exclude the
                // corners.
                if (this.ShouldDrawRoundedBorders)
                    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, Corners.All);

                return base.Region;
            }
        }

        /// <summary>
        /// Returns a tool specific instance of the <see cref="Infragistics.Win.AppStyling.UIRole"/> enum.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                ToolBase tool = this.Tool;
                if (tool != null)
                {
                    if (tool.OwnerIsRibbonGroup)
                        return tool.UIRoleOnRibbonGroups;
                    else
                        return tool.UIRoleOnToolbars;
                }

                return null;
            }
        }

        /// <summary>
        /// Determines whether the element will be notified of mouse hover events
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // No hover notifications while customizing or without a manager, so no tooltip
                // shows then.
                return this.ToolbarsManager != null
                    ? !this.ToolbarsManager.Customizing
                    : false;
            }
        }
    }
}
