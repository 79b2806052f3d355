using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A UIElement that represents a ButtonGroup within a ribbon
    /// </summary>
    [Infragistics.Win.Utilities.InternalUseOnly]
    public class RibbonButtonGroupUIElement : UIElement
    {
        /// <summary>
        /// Can be null; HasOnlyButtons and GetContext handle that, but ButtonGroup and
        /// PositionChildElements read it directly.
        /// </summary>
        private ButtonGroupLayoutItem layoutItem;

        #region Constructors

        internal RibbonButtonGroupUIElement(UIElement parent, ButtonGroupLayoutItem layoutItem)
            : base(parent)
        {
            Initialize(layoutItem);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Returns the name of the button group represented by this element.
        /// </summary>
        public string ButtonGroup
        {
            // Also used as the string context and to match tools in ContinueDescendantSearch.
            get { return this.layoutItem.ButtonGroup; }
        }

        /// <summary>
        /// Returns the Office 2007 <b>MicrosoftColorTable</b> instance of the UltraToolbarsManager hosting the ribbon.
        /// </summary>
        private MicrosoftColorTable ColorTable
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? manager.MSColors : null;
            }
        }

        internal bool HasOnlyButtons
        {
            // An element with no layout item counts as having only buttons.
            get { return this.layoutItem == null ? true : this.layoutItem.HasOnlyButtons; }
        }

        /// <summary>
        /// Indicates whether the ribbon is using an Office 2007 style appearance.
        /// </summary>
        internal bool IsOffice2007
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? manager.StyleResolved == ToolbarStyle.Office2007 : false;
            }
        }

        /// <summary>
        /// Rounded borders are used only for the Office 2007, Scenic and Office 2010 styles, and
        /// never in high contrast mode. BorderStyle, ClipSelf and Region all depend on this value.
        /// </summary>
        private bool ShouldDrawRoundedBorders
        {
            get
            {
                if (Utilities.IsHighContrast)
                    return false;

                UltraToolbarsManager manager = this.ToolbarsManager;
                if (null == manager)
                    return false;

                ToolbarStyle overallToolbarStyle = manager.StyleResolved;
                switch (overallToolbarStyle)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                        return true;
                    default:
                        return false;
                }
            }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            // Null when the element is not yet in a control tree, or when the control is not a
            // toolbars manager.
            get { return this.ControlElement == null ? null : this.ControlElement.UltraControl as UltraToolbarsManager; }
        }

        #endregion Properties

        #region Methods

        #region Initialize

        internal void Initialize(ButtonGroupLayoutItem layoutItem)
        {
            this.layoutItem = layoutItem;
        }

	    #endregion // Initialize

        #endregion Methods

        #region Base Class Overrides

        #region BorderStyle
        /// <summary>
        /// Gets the <see cref="UIElementBorderStyle"/> of the UIElement.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Must stay consistent with Region, which builds its border region from this same
                // style.
                return this.ShouldDrawRoundedBorders
                    ? UIElementBorderStyle.Rounded1
                    : UIElementBorderStyle.Solid;
            }
        }
        #endregion //BorderStyle

        #region ClipSelf
        /// <summary>
        /// Determines if painting needs to be clipped to the element's rectangle. 
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Rounded corners need clipping to the element so child painting does not spill
                // past the corners.
                if (this.ShouldDrawRoundedBorders)
                    return true;

                return base.ClipSelf;
            }
        }
        #endregion //ClipSelf

        #region ContinueDescendantSearch
        /// <summary>
        /// Determines whether Element.GetDescendant should continue recursing on this branch of child elements.
        /// </summary>
        /// <param name="type">Type of element being requested. Can be null.</param>
        /// <param name="contexts">Set of contexts used to determine which elements are a potential match. Cannot be null.</param>
        /// <returns>True if recursion (within descendants of this element) should continue; otherwise false.</returns>
        /// <seealso cref="Infragistics.Win.UIElement.ContinueDescendantSearch"/>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            if (null != contexts)
            {
                for (int i = 0; i < contexts.Length; i++)
                {
                    // A tool context without instance props, or one from a different button group,
                    // stops the search here. This keeps hit testing from matching a same-named
                    // tool in a sibling group. Contexts that are not tools do not affect the
                    // result.
                    if (contexts[i] is ToolBase)
                    {
                        ToolBase tool = (ToolBase)contexts[i];

                        // Don't find children in another ButtonGroup
                        if (false == tool.HasInstanceProps || tool.InstanceProps.ButtonGroup != this.ButtonGroup)
                            return false;
                    }
                }
            }

            return true;
        }
        #endregion // ContinueDescendantSearch

        #region DrawBorders

        /// <summary>
        /// Draws the element borders.
        /// </summary>
        /// <param name="drawParams">Provides information about the drawing operation</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Office 2007 draws its own double border, outer gradient plus inner color, and
            // returns before the normal borders.
            if (this.IsOffice2007 && this.ShouldDrawRoundedBorders)
            {
                Color borderColor = drawParams.AppearanceData.BorderColor;
                Color borderColor2 = drawParams.AppearanceData.BorderColor2;
                Color borderInnerColor = Office2007ColorTable.Colors.ButtonGroupBorderInner;
                DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, Corners.All, borderColor, borderColor2, borderInnerColor);
                return;
            }

            drawParams.DrawBorders(this.BorderStyle, Border3DSide.All);

            UltraToolbarsManager manager = this.ToolbarsManager;
            if (null == manager)
                return;

            if (manager.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                // Scenic adds an inner highlight rectangle inset 1 px. DrawRectangle draws one
                // pixel past its width and height, so Width - 3 ends 2 px inside the right and
                // bottom edges.
                Rectangle innerBorderRect = new Rectangle(Rect.X + 1, Rect.Y + 1, Rect.Width - 3, Rect.Height - 3);
                Pen innerBorderPen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);
                drawParams.Graphics.DrawRectangle(innerBorderPen, innerBorderRect);
            }
            else if (manager.StyleResolved == ToolbarStyle.Office2010)
            {
                // Office 2010 draws a light rectangle from the top-left corner over the full
                // height, 3 px narrower than the element.
                Rectangle innerBorderRect = new Rectangle(Rect.X, Rect.Y, Rect.Width - 3, Rect.Height);
                Pen innerBorderPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);
                drawParams.Graphics.DrawRectangle(innerBorderPen, innerBorderRect);
            }
        } 

        #endregion //DrawBorders

        #region GetContext
        /// <summary>
        /// Gets a context associated with this element. Called (along with the other GetContext methods) when a descendant element does not have a valid reference to a given context (such as an instance of an <b>IAppearanceContainer</b> or <b>ISelectionStrategy</b>.)
        /// </summary>
        /// <param name="type">Type of context being requested which implements the desired object.</param>
        /// <param name="checkParentElementContexts">If true then check if any of the parent elements has the context it inherited and return that. Otherwise return only if the element's context is either <b>of the exact type specified</b> or implements <b>the interface specified</b>.</param>
        /// <returns>The object if it is available, otherwise null.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            if (null != type && this.layoutItem != null)
            {
                // Any request that a string satisfies, including object, gets the group name.
                if (type.IsAssignableFrom(typeof(string)))
                    return this.layoutItem.ButtonGroup;
            }

            return base.GetContext(type, checkParentElementContexts);
        }
        #endregion GetContext

        #region InitAppearance
        /// <summary>
        /// Called when the UIElement needs to get its initial appearance. Derived classes override to modify the appearance.
        /// </summary>
        /// <param name="appearance">The appearance data which should be filled with the element's resolved appearance information. Base implementation doesn't do anything with the params.</param>
        /// <param name="requestedProps">Flags representing the AppearanceData properties being requested. Base implementation doesn't do anything with this param.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
            {
                base.InitAppearance(ref appearance, ref requestedProps);
                return;
            }
            // The role is resolved only when the resolution order uses the app style before or
            // after. Its values then take priority over the style defaults below, because those
            // only fill properties not yet set.
            ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(manager);

            // If we're using role, resolve appearance now
            UIRole role = this.UIRole;
            if (role != null)
            {
                if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            if (manager.StyleResolved == ToolbarStyle.Office2007)
            {
                // Each default applies only when the property was requested and nothing earlier
                // has set it. Clearing the flag afterwards stops the base class from resolving it
                // again.
                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = Office2007ColorTable.Colors.ButtonGroupGradientDark;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor2))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = Office2007ColorTable.Colors.ButtonGroupGradientLight;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackGradientStyle))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassTop37;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BorderColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = Office2007ColorTable.Colors.ButtonGroupBorderColor;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                // Only Office 2007 supplies a BorderColor2 default, which its rounded border
                // drawing uses.
                if (0 != ((long)(requestedProps & AppearancePropFlags.BorderColor2))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    appearance.BorderColor2 = Office2007ColorTable.Colors.ButtonGroupBorderColor2;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }
            else if (manager.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonGroupGradientDark;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor2))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.ButtonGroupGradientLight;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackGradientStyle))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassTop37;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BorderColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.ButtonGroupBorderColor;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
            else if (manager.StyleResolved == ToolbarStyle.Office2010)
            {
                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = Office2010ColorTable.Colors.ButtonGroupGradientDark;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackColor2))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = Office2010ColorTable.Colors.ButtonGroupGradientLight;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BackGradientStyle))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    // Office 2010 uses a plain vertical gradient, while Office 2007 and Scenic use
                    // GlassTop37.
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (0 != ((int)(requestedProps & AppearancePropFlags.BorderColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = Office2010ColorTable.Colors.ButtonGroupBorderColor;
                    // Clear the appearance flag when we've resolved a value for it
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
            else
            {
                // Other styles set only the border color, using black when there is no color
                // table.
                MicrosoftColorTable cTable = this.ColorTable;

                if (0 != ((int)(requestedProps & AppearancePropFlags.BorderColor))
                    && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = cTable == null ? Color.Black : cTable.ToolBorder;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            // The base fills whatever flags are still set after the defaults above.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements

        /// <summary>
		/// Called to position child elements starting with the last element.
        /// </summary>
		protected override void PositionChildElements()
        {
            // We want to do our own positioning logic, so get off of the base element's list for now - we'll restore it as soon
            // as we're done doing our own positioning
            //
            ArrayList childElements = this.childElementsCollection;
            // Clearing the base collection first means the layout item, not the base class,
            // decides which children come back. The old list is passed in so existing elements can
            // be reused.
            this.childElementsCollection = null;

			Rectangle availRect = this.Rect;

			// The full Rect, not RectInsideBorders, is passed as the available area.
			this.layoutItem.LayoutContainer(availRect, this, childElements);
        } 

        #endregion //PositionChildElements

        #region Region
        /// <summary>
        /// Returns a region which outlines the UIElement's outer border. Derived classes can override this method in order to support non-rectangular shapes.
        /// </summary>
        public override Region Region
        {
            get
            {
                // Returns the rounded outline so hit testing and clipping follow the same shape as
                // the painted border.
                if (this.ShouldDrawRoundedBorders)
                    return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);

                return base.Region;
            }
        }
        #endregion //Region

        #region UIRole
        /// <summary>
        /// Gets the UIRole for the button group. Derived classes override to provide their own.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager == null
                    ? null
                    : StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemButtonGroup);
            }
        } 
        #endregion //UIRole

        #endregion Base Class Overrides
    }
}
