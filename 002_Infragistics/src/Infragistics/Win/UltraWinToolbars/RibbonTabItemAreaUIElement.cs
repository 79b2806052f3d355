using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the element which encapsulates all the <see cref="RibbonTabItem"/>s within
    /// a <see cref="Ribbon"/>.
    /// </summary>
    /// <seealso cref="Ribbon"/>
    /// <seealso cref="RibbonTabItem"/>
    /// <seealso cref="RibbonTabPage"/>
    public class RibbonTabItemAreaUIElement : Infragistics.Win.UltraWinTabs.TabGroupUIElement, IElementSupportsGlass
    {
        #region Members

        private Ribbon ribbon;        

        #endregion //Members

        #region Constructor

        /// <summary>
        /// The ribbon's TabManager is read before the base constructor runs, so ribbon must not be
        /// null.
        /// </summary>
        internal RibbonTabItemAreaUIElement( UIElement parent, Ribbon ribbon) :
            base(parent, ribbon.TabManager)
        {
            this.ribbon = ribbon;
        }

        #endregion //Constructor

        #region Base Class Overrides

            #region CreateTabRowUIElement

        /// <summary>
        /// Called when a new <see cref="TabRowUIElement"/> needs to be created.
        /// </summary>
        protected override Infragistics.Win.UltraWinTabs.TabRowUIElement CreateTabRowUIElement() 
        {
            return new RibbonTabRowUIElement( this );
        }
            #endregion //CreateTabRowUIElement

        #endregion //Base Class Overrides

        #region Public Members
        /// <summary>
        /// Returns the associated <see cref="Ribbon"/> object.
        /// </summary>
        public Ribbon Ribbon
        {
            get	{ return this.ribbon; }
        }
            #region UIRole

        /// <summary>
        /// (overridden)
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ribbon.ToolbarsManager;

                // There is no style role without a toolbars manager, so null is returned.
                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabItemArea);
            }
        }

            #endregion //UIRole
            #region IElementSupportsGlass
        
        bool IElementSupportsGlass.ShouldDrawTextWithGlow
        {
            get { return false; }
        }

        bool IElementSupportsGlass.SupportsGlass
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // Glass is never used at design time. The Fluent and Scenic styles opt out even
                // when the ribbon sits on a glass area.
                bool isOnGlassArea = !ribbon.IsDesignMode && ribbon.IsOnGlassArea;

                if (isOnGlassArea)
                {
                    switch(ribbon.Style)
                    {
                        case RibbonStyle.Fluent:
                        case RibbonStyle.Scenic:
                            isOnGlassArea = false;
                            break;
                    }
                }

                return isOnGlassArea;
            }
        } 

            #endregion //IElementSupportsGlass
            #region GetNonClientHitTestCode

        /// <summary>
        /// See <see cref="UIElement.GetNonClientHitTestCode"/>.
        /// </summary>
        /// <param name="point">The point relative to the upper left corner of this element.</param>
        /// <returns>A <see cref="NonClientArea"/> value which lets the parent UIElement know whether this point is an area where the element should allow default processing or one of the special regions of a window or it can return <see cref="NonClientArea.Error"/> to prevent default processing for the point specified.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override int GetNonClientHitTestCode(Point point)
        {
            // Only the Office 2010 toolbar style treats the empty strip to the right of the tabs
            // as a caption, so the window can be dragged from there.
            UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
            if (manager != null && 
                manager.StyleResolved == ToolbarStyle.Office2010)
            {
                // We will return HTCAPTION as long as the point is after the last tab

                Rectangle rectInsideBorders = this.RectInsideBorders;

                if (rectInsideBorders.Contains(point))
                {
                    // Get the Rectangle of the item.
                    Rectangle rectInsideGroup = this.RectInsideBorders;
                    int boundryStart = rectInsideGroup.Left;

                    // Get the last visible element.
                    ITabItem item = this.TabManager.LastVisibleTabItem;

                    TabItemUIElement itemElement = this.GetDescendant(typeof(TabItemUIElement), item) as TabItemUIElement;

                    // If the tab item element exists then get their rect,
                    // just in case the item has been scrolled.
                    while (null == itemElement)
                    {
                        item = this.TabManager.GetPreviousVisibleTabItem(item);
                        if (null == item)
                            break;

                        itemElement = this.GetDescendant(typeof(TabItemUIElement), item) as TabItemUIElement;
                    }

                    // Get the right most edge of the item element.
                    if (null != itemElement)
                    {
                        Rectangle itemRect = itemElement.Rect;
                        boundryStart = Math.Max(itemRect.Right, boundryStart);
                    }

                    if (point.X > boundryStart)
                        return NonClientArea.HTCAPTION;
                }
            }

            return base.GetNonClientHitTestCode(point); 
        }

            #endregion //GetNonClientHitTestCode
        #endregion //Public Members
    }
}
