using System;

using System.Collections.Generic;

using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// An abstract base class for a UI element that represents an area on a menu that contains 
    /// <see cref="MenuItemBase"/> derived ui elements.
    /// </summary>
    /// <seealso cref="ApplicationMenuLeftAreaUIElement"/>
    /// <seealso cref="ApplicationMenuRightAreaUIElement"/>
	public abstract class MenuItemAreaUIElement : UIElement
    {
        #region Private Members

        private const int SCROLL_ITEM_HEIGHT = 12;

        private MenuAgentBase menuAgent;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="menuAgent">The MenuAgentBase that owns this UIElement</param>               
        internal MenuItemAreaUIElement(UIElement parent, MenuAgentBase menuAgent)
            : base(parent)
        {
            this.menuAgent = menuAgent;
        }

        #endregion Constructor

        #region UIElement Overrides

        #region ClipChildren

        /// <summary>
        /// Overridden. Indicates whether the ui element's child elements should be clipped to its
        /// clip region when rendering its child elements.
        /// </summary>
        /// <returns>True if the ui element's child elements should be clipped to its clip region 
        /// when rendering its child elements.</returns>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        #endregion ClipChildren

        #endregion UIElement Overrides

        #region Private/Internal Methods

        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.InitAppearance( ref appearance, ref requestedProps );
        }

        #region PositionMenuItems

        internal void PositionMenuItems(MenuItemsCollection menuItems, int firstItemIndex)
        {
            // Start from the top border and position the ui elements for each menu item,
            // making sure to adhere to the space between the menu items and separators values.
            //
            Rectangle rect = this.RectInsideBorders;
            MenuAgentBase agent = this.MenuAgent;
            int spaceBetween = agent.Metrics.PaddingBetweenMenuItems;

            UIElementsCollection originalChildElements = this.ChildElements;
            // Detaching the old children lets the loop below reuse their elements through
            // ExtractExistingElement, so scroll, separator, item and chevron elements survive a
            // relayout. Any element left unextracted is dropped with the old collection.
            this.childElementsCollection = null;

            int top = rect.Top;
            if ( agent.IncludePaddingAroundMenuItems )
                top += agent.Metrics.PaddingAroundMenuitem;

            // Scroll up item
            //
            if (firstItemIndex != 0)
            {
                // The scroll item is reused by type for both directions. InitializeElement resets
                // the direction, because an element that scrolled down last time may be taken
                // here.
                PopupMenuScrollItemUIElement uiElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement(originalChildElements, typeof(PopupMenuScrollItemUIElement), true);

                if (uiElement == null)
                    uiElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollUp);
                else
                    uiElement.InitializeElement(ScrollDirection.ScrollUp);

                Rectangle scrollRect = rect;
                if (agent.IncludePaddingAroundMenuItems)
                {
                    scrollRect.X += agent.Metrics.PaddingAroundMenuitem;
                    scrollRect.Width -= (2 * agent.Metrics.PaddingAroundMenuitem);
                }

                scrollRect.Y = top;
                // Scroll buttons have a fixed height of 12 pixels, not a metric. The later fit
                // checks reserve the same SCROLL_ITEM_HEIGHT for the scroll down button.
                scrollRect.Height = SCROLL_ITEM_HEIGHT;
                uiElement.Rect = scrollRect;

                this.ChildElements.Add(uiElement);

                top += scrollRect.Height;
            }

            // The number of elements added is tracked separately, because
            // the first item may have been skipped if it had a separator.
            int itemsAdded = 0;

            // This is the first top below the scroll up button. The overflow path restarts from
            // here when it lays the children out again.
            int visibleTop = top;
            bool hiddenItems = false;
            bool allItemsDisplayed = true;

            // Defer adding elements to ChildElements until we know
            // whether we need to render a scroll down or the more
            // items chevron button since we won't know what the vertical
            // position will be until we do that.
            List<UIElement> childrenToAdd 
                = new List<UIElement>(menuItems.Count); // childrenToAdd collection will never be larger than the number of menu items.

            // See if we need to hide any items
            if ( agent.HideNonRecentlyUsedItems )
            {
                // This loop scans every item, not just those from firstItemIndex on. A menu
                // scrolled past all its non-recent items still shows the more-items chevron.
                for ( int i = 0; i < menuItems.Count; i++ )
                {
                    MenuItemBase item = menuItems[i];
                    if ( item.RecentlyUsed == false )
                    {
                        hiddenItems = true;

                        // If we know the items will be hidden, just break
                        //
                        break;
                    }
                }
            }

            // Collect the items that can be resized and note the element of the
            // first one, which is used as the anchor for resizing.
            List<MenuItemBase> itemsThatCanResize = new List<MenuItemBase>();
            UIElement minimumSizeItemUIElement = null;

            for (int i = firstItemIndex; i < menuItems.Count; i++)
            {
                MenuItemBase item = menuItems[i];

                // With HideNonRecentlyUsedItems on, items that are not recently used get no
                // element and take no space.
                if (!agent.HideNonRecentlyUsedItems || item.RecentlyUsed)
                {
                    if (item.AllowResize == true)
                        itemsThatCanResize.Add(item);

                    // Check to see if there are any separators that need to be drawn
                    //
                    PopupMenuSeparatorItemUIElement separator = null;
                    // A group start gets a separator only when an item has already been added. The
                    // first visible item never has a separator above it, even when it opens a
                    // group.
                    if (item.IsFirstInGroupResolved && itemsAdded > 0)
                    {
                        separator = (PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement(originalChildElements, typeof(PopupMenuSeparatorItemUIElement), true);

                        if (separator == null)
                            separator = new PopupMenuSeparatorItemUIElement(this, item);
                        else
                            separator.Initialize(item);

                        Rectangle separatorRect = rect;
                        separatorRect.Y = top;
                        separatorRect.Height = agent.Metrics.MenuitemSeparatorHeight;
                        agent.Metrics.AdjustSeparatorRect(ref separatorRect);

                        // Whether the separator is actually drawn is decided later,
                        // when we know if the item will fit.
                        top += separatorRect.Height;

                        separator.Rect = separatorRect;
                    }

                    AppearanceData appeardata = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

                    // Only font data is resolved here. The rect calculations below need it to
                    // measure the item text.
                    item.ResolveAppearance( ref appeardata, ref requestedProps, item.DrawAsActive );

                    // Create the menu item element as well
                    //
                    UIElement existingMenuUIElement = UIElement.ExtractExistingElement(originalChildElements, item.GetMenuUIElementType(), true, item);
                    UIElement menuUIElement = item.GetMenuItemUIElement(this, existingMenuUIElement);

                    if (menuUIElement != null)
                    {
                        menuUIElement.Enabled = item.Enabled;

                        // The element rect is the area that the item will be drawn in.
                        // The top padding is 0 because we previously made sure there 
                        // is room for the separator and we want it (the separator) drawn
                        // right next to the element.
                        Rectangle elementRect = rect;

                        if (agent.IncludePaddingAroundMenuItems)
                        {
                            elementRect.X += agent.Metrics.PaddingAroundMenuitem;
                            elementRect.Width -= (2 * agent.Metrics.PaddingAroundMenuitem);
                        }

                        // A resizable item is measured at its minimum size. Any leftover space is
                        // added later, and only to the first resizable item.
                        if (itemsThatCanResize.Contains(item))
                        {
                            item.CalculateMinimumMenuItemRect(ref elementRect, top, ref appeardata);

                            // Save off the UIElement of the first resizable item, which is
                            // used as an anchor for filling the remaining space.
                            if (minimumSizeItemUIElement == null)
                                minimumSizeItemUIElement = menuUIElement;
                        }
                        else
                            item.CalculateMenuItemRect(ref elementRect, top, ref appeardata);

                        // When items are hidden, room for the chevron is reserved below every
                        // item. For example, with a chevron height of 20 and rect.Bottom of 300,
                        // an item must end at 280 or above to fit.
                        int moreItemsChevronHeightIfNecessary =
                            hiddenItems
                            ? agent.Metrics.MoreItemsChevronHeight
                            : 0;

                        // A ShowPartially item is kept if its top starts above the reserved
                        // bottom, even though its bottom overflows. The check that follows still
                        // ends the loop after it.
                        if ( elementRect.Bottom + moreItemsChevronHeightIfNecessary <= rect.Bottom ||
                            ( item.ShowPartially &&
                              top + moreItemsChevronHeightIfNecessary < rect.Bottom) )
                        {

                            menuUIElement.Rect = elementRect;

                            if (separator != null)
                            {
                                childrenToAdd.Add(separator);
                            }

                            childrenToAdd.Add(menuUIElement);
                            itemsAdded++;

                            top += elementRect.Height;
                        }

                        // This runs whether or not the item was added. The first item that
                        // overflows stops the loop and marks the menu as needing a scroll down
                        // button.
                        if (elementRect.Bottom + moreItemsChevronHeightIfNecessary > rect.Bottom)
                        {
                            allItemsDisplayed = false;
                            break;
                        }

                        // Spacing goes only between items, so none is added after the last one. It
                        // is also added after non-recent items that were skipped, because i
                        // indexes the full list.
                        if (i + 1 < menuItems.Count)
                        {
                            top += spaceBetween;
                        }
                    }
                }
            }

            bool displayedOnBackStage = false;
            if ( !allItemsDisplayed )
            {
                // Back stage menus never scroll. Overflowing items are added as they are, and no
                // scroll down button is created.
                if ( agent is BackStageMenuAgent ||
                    ( agent.PopupTool != null && agent.PopupTool.IsOnBackStage ) )
                    displayedOnBackStage = true;
            }

            if ( allItemsDisplayed || displayedOnBackStage )
            {
                if ( itemsThatCanResize.Count > 0 )
                {
                    // Expand the first resizable item to fill the remaining vertical space.
                    int usedBottom = top +
                        ( hiddenItems
                        ? agent.Metrics.MoreItemsChevronHeight + 2 * agent.Metrics.MenuItemBorderThickness
                        : 0 );

                    // The leftover height is what remains below the last item after the chevron
                    // band and the bottom padding. For example, with rect.Bottom 400, top 300 and
                    // a chevron band of 24, 76 pixels go to the first resizable item.
                    int extraHeight = rect.Bottom - usedBottom;
                    if ( agent.IncludePaddingAroundMenuItems )
                        extraHeight -= agent.Metrics.PaddingAroundMenuitem;

                    if ( extraHeight > 0 )
                    {
                        Rectangle resizedRect = minimumSizeItemUIElement.Rect;
                        resizedRect.Height += extraHeight;
                        minimumSizeItemUIElement.Rect = resizedRect;

                        // Fix the heights of each one
                        //
                        if ( !agent.ToolbarsManager.Customizing )
                        {
                            // The first resizable item keeps the stretched size. Each other
                            // resizable item has its current element height stored as its size.
                            itemsThatCanResize[0].SetSizeInternal( resizedRect.Size );

                            for ( int j = 1; j < itemsThatCanResize.Count; j++ )
                            {
                                itemsThatCanResize[j].SetSizeInternal( itemsThatCanResize[j].UIElement.Rect.Size );
                            }
                        }

                        // Reposition the elements below the resized one
                        //
                        bool pastResizedElement = false;

                        // Only elements after the stretched one move down. The stretched element
                        // itself and everything above it keep their position.
                        foreach ( UIElement element in childrenToAdd )
                        {
                            if ( !pastResizedElement )
                            {
                                if ( element == minimumSizeItemUIElement )
                                    pastResizedElement = true;
                                continue;
                            }

                            Rectangle elementRect = element.Rect;
                            elementRect.Offset( 0, extraHeight );
                            element.Rect = elementRect;
                        }
                    }
                }

                foreach ( UIElement element in childrenToAdd )
                    this.ChildElements.Add( element );
            }
            else
            {
                // Fill in the popup with as many menuitems as can fit.

                top = visibleTop;

                for ( int j = 0; j < childrenToAdd.Count; j++ )
                {
                    UIElement element = childrenToAdd[j];
                    int sepHeight = 0;
                    UIElement sepElement = null;
                    // In childrenToAdd a separator is always directly followed by its item. The
                    // pair is consumed together, so a separator never shows without its item.
                    if ( element is PopupMenuSeparatorItemUIElement )
                    {
                        Rectangle sepRect = element.Rect;
                        sepHeight = sepRect.Height;
                        sepElement = element;
                        j++;

                        element = childrenToAdd[j];
                    }

                    int heightIfNecessary = ( hiddenItems ? agent.Metrics.MoreItemsChevronHeight : 0 ) + SCROLL_ITEM_HEIGHT;

                    // make sure there is room for the menu item and the scroll down button (if needed).
                    //
                    PopupMenuItemUIElement popupMenuItem = element as PopupMenuItemUIElement;
                    bool showPartially = popupMenuItem != null ? popupMenuItem.MenuItem.ShowPartially : false;

                    if ( top + element.Rect.Height + heightIfNecessary + sepHeight > rect.Bottom )
                    {
                        // A partial item is shown only if its top, plus its separator and the
                        // reserved buttons, still starts above the bottom. Otherwise the loop
                        // stops here.
                        if ( false == showPartially || top + heightIfNecessary + sepHeight >= rect.Bottom )
                            break;
                    }

                    if ( sepElement != null )
                        this.ChildElements.Add( sepElement );

                    if ( popupMenuItem != null )
                    {
                        if ( popupMenuItem.MenuItem.ResizeWhenPartial )
                        {
                            Rectangle itemRect = element.Rect;
                            if ( itemRect.Bottom + heightIfNecessary > rect.Bottom )
                            {
                                // The item is cut so that its bottom meets the reserved band. For
                                // example, with rect.Bottom 300, a band of 12 and an item bottom
                                // of 310, the height shrinks by 22.
                                itemRect.Height -= ( itemRect.Bottom - ( rect.Bottom - heightIfNecessary ) );
                                element.Rect = itemRect;
                            }
                        }
                    }

                    this.ChildElements.Add( element );
                    // The rects from the first pass are kept here. Only the running top changes,
                    // and it is used later to place the scroll down button.
                    top += element.Rect.Height + sepHeight;
                }
            }
    
            // Scroll down
            //
            if (!allItemsDisplayed && !displayedOnBackStage)
            {
                PopupMenuScrollItemUIElement uiElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement(originalChildElements, typeof(PopupMenuScrollItemUIElement), true);

                if (uiElement == null)
                    uiElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollDown);
                else
                    uiElement.InitializeElement(ScrollDirection.ScrollDown);

                Rectangle scrollRect = rect;
                if (agent.IncludePaddingAroundMenuItems)
                {
                    scrollRect.X += agent.Metrics.PaddingAroundMenuitem;
                    scrollRect.Width -= (2 * agent.Metrics.PaddingAroundMenuitem);
                }

                int bottom = rect.Bottom;
                if (hiddenItems)
                {
                    bottom -= (agent.Metrics.MoreItemsChevronHeight + 2 * agent.Metrics.MenuItemBorderThickness);
                }

                // The scroll down button starts right after the last shown item, but never less
                // than 12 pixels above the chevron band. It stretches down to that band.
                scrollRect.Y = Math.Min(top, bottom - SCROLL_ITEM_HEIGHT);
                scrollRect.Height = bottom - scrollRect.Y;
                uiElement.Rect = scrollRect;

                this.ChildElements.Add(uiElement);
            }
            else if (this.MenuAgent.GetScrollDirection(this) == ScrollDirection.ScrollDown)
                this.MenuAgent.StopScroll(this);

            // More items chevron button
            //
            if (hiddenItems)
            {
                PopupMenuChevronItemUIElement uiElement = (PopupMenuChevronItemUIElement)UIElement.ExtractExistingElement(originalChildElements, typeof(PopupMenuChevronItemUIElement), true);

                if (uiElement == null)
                    uiElement = new PopupMenuChevronItemUIElement(this);

                Rectangle chevronRect = rect;

                if (agent.IncludePaddingAroundMenuItems)
                {
                    chevronRect.X += agent.Metrics.PaddingAroundMenuitem;
                    chevronRect.Width -= (2 * agent.Metrics.PaddingAroundMenuitem);
                }

                // The chevron band always sits at the bottom of the area, with room for both item
                // borders. The spacing above it and the placement of the scroll button both use
                // this same height.
                chevronRect.Y = rect.Bottom - agent.Metrics.MoreItemsChevronHeight - 2 * agent.Metrics.MenuItemBorderThickness;
                chevronRect.Height = agent.Metrics.MoreItemsChevronHeight + 2 * agent.Metrics.MenuItemBorderThickness;
                uiElement.Rect = chevronRect;

                this.ChildElements.Add(uiElement);
            }

        }
        #endregion //PositionMenuItems
        #endregion Private/Internal Methods


        #region Properties

        #region MenuAgent

        internal MenuAgentBase MenuAgent { get { return this.menuAgent; } }

        #endregion MenuAgent

        #endregion Properties
    }

    /// <summary>
    /// Represents the left area of an application menu.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>Note:</b>This component is <i>only</i> relevant when the parent <see cref="UltraToolbarsManager.Ribbon">Ribbon</see> property's
    /// <see cref="RibbonStyle"/> property is set to <b>Office2007</b>.</para>
    /// </remarks>
    /// <seealso cref="ApplicationMenuLeftArea"/>
    /// <seealso cref="ApplicationMenu"/>
    /// <seealso cref="ApplicationMenu.ApplicationMenuAgent"/>
    /// <seealso cref="ApplicationMenuRightAreaUIElement"/>
    /// 
	public class ApplicationMenuLeftAreaUIElement : MenuItemAreaUIElement
    {
        #region Private Members

        private ApplicationMenuLeftArea toolArea;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="toolArea">The application menu left area to represent</param>               
        internal ApplicationMenuLeftAreaUIElement(UIElement parent, ApplicationMenuLeftArea toolArea)
            : base(parent, toolArea.ApplicationMenu.MenuAgent)
        {
            this.toolArea = toolArea;

            this.PrimaryContext = toolArea;
        }

        #endregion Constructor

        #region UIElement Overrides

        #region BorderSides

        /// <summary>
        /// The sides that borders are visible on if the <see cref="UIElement.BorderStyle">BorderStyle</see> is 
        /// <see cref="UIElementBorderStyle.Solid">Solid</see> or <see cref="UIElementBorderStyle.Dashed">Dashed</see> or
        /// for 3D elements. This value can be a combination of values. Borders can only be specified on four sides, there is no
        /// Center border.
        /// </summary>
        /// <value>
        /// A value that indicates the border sides.
        /// </value>
        public override Border3DSide BorderSides
        {
            get
            {
                return toolArea.BorderSides;
            }
        }

        #endregion BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style for the ui element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.toolArea.BorderStyle;
            }
        }

        #endregion BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <paramref name="appearance"/> structure with the attribute information for the element
        /// </summary>
        /// <param name="appearance">A structure that properties are to be added to</param>
        /// <param name="requestedProps">The properties needed by the caller</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            toolArea.ResolveAppearance(toolArea.UIRole, ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region UIRole

		/// <summary>
		/// Returns the current UI role
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{ 
				return this.toolArea.UIRole;
			}
		}

		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the object.
		/// </summary>
		protected override void PositionChildElements()
		{
			ApplicationMenuAgent agent = toolArea.ApplicationMenu.ApplicationMenuAgent;

			// The left and right areas share this layout, but each passes its own item list and
			// its own scroll offset from the agent.
			this.PositionMenuItems( agent.MenuItemsLeft, agent.FirstItemIndexLeft );
		}

		#endregion //PositionChildElements

        #endregion UIElement Overrides

        #region Private/Internal Methods

        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }

        #endregion Private/Internal Methods
    }

    /// <summary>
    /// Represents the whole displayed area of an application menu.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>Note:</b>This component is <b>only</b> relevant when the <see cref="UltraToolbarsManager.Ribbon">Ribbon</see>
    /// <see cref="Ribbon.Style"/> property is set to <b>Office2007</b>.</para>
    /// </remarks>
    /// <seealso cref="Ribbon.ApplicationMenu"/>
    /// <seealso cref="ApplicationMenu.ApplicationMenuAgent"/>
    /// <seealso cref="ApplicationMenuMainAreaInnerUIElement"/>
    /// <seealso cref="ApplicationMenuLeftAreaUIElement"/>
    /// <seealso cref="ApplicationMenuRightAreaUIElement"/>
    /// 
	public class ApplicationMenuMainAreaUIElement : UIElement
    {
        private ApplicationMenuMainAreaInnerUIElement innerElement;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="applicationMenu">The application menu to represent</param>               
        internal ApplicationMenuMainAreaUIElement(UIElement parent, ApplicationMenu applicationMenu)
            : base(parent)
        {
            this.PrimaryContext = applicationMenu;
        }

        #endregion //Constructor

        #region UIElement Overrides

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // The single inner element is cached, then cleared and added back on every layout, so
            // there is always just one child.
            this.ChildElements.Clear();

            Rectangle mainRect = this.RectInsideBorders;

            this.InnerElement.Rect = mainRect;
            this.ChildElements.Add(this.InnerElement);
        }

        #endregion PositionChildElements

        #endregion // UIElement Overrides

        #region Properties

        #region ApplicationMenu

        /// <summary>
        /// Gets the <see cref="ApplicationMenu"/> instance to which this application menu related <b>UIElement</b> belongs.
        /// </summary>
        /// <remarks>
        /// <para class="body"><b>Note:</b> This property is typically only valid when the parent <see cref="Ribbon"/>. <see cref="Ribbon.Style">Style</see> 
        /// property is set to <b>Office2007</b>.</para>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.Ribbon"/>
        /// <seealso cref="Ribbon.Style"/>
        /// <seealso cref="Ribbon.ApplicationMenu"/>
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                return this.PrimaryContext as ApplicationMenu;
            }
        }

        #endregion //ApplicationMenu

        private ApplicationMenuMainAreaInnerUIElement InnerElement
        {
            get
            {
                if (this.innerElement == null)
                {
                    this.innerElement = new ApplicationMenuMainAreaInnerUIElement(this, this.ApplicationMenu);
                }

                return this.innerElement;
            }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Represents the header portion of an application menu.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>Note:</b>This component is <b>only</b> relevant when the parent <see cref="UltraToolbarsManager.Ribbon">Ribbon</see>.
    /// <see cref="Ribbon.Style">Style</see> property is set to <b>Office2007</b>.</para>
    /// </remarks>
    /// 
	public class ApplicationMenuHeaderUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        internal ApplicationMenuHeaderUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region UIElement Overrides

        #region BorderStyle

        /// <summary>
        /// Returns the border style for the ui element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                ApplicationMenu appMenu = this.ApplicationMenu;

                if (null != appMenu)
                    if (appMenu.Ribbon.Style == RibbonStyle.Scenic || appMenu.Ribbon.Style == RibbonStyle.Office2010)
                        return UIElementBorderStyle.Solid;

                return base.BorderStyle;
            }
        }
        #endregion // BorderStyle

        #region BorderSides

        /// <summary>
        /// The sides that borders are visible on if the <see cref="UIElement.BorderStyle">BorderStyle</see> is 
        /// <see cref="UIElementBorderStyle.Solid">Solid</see> or <see cref="UIElementBorderStyle.Dashed">Dashed</see> or
        /// for 3D elements. This value can be a combination of values. Borders can only be specified on four sides, there is no
        /// Center border.
        /// </summary>
        /// <value>
        /// A value that indicates the border sides.
        /// </value>
        public override Border3DSide BorderSides
        {
            get
            {
                ApplicationMenu appMenu = this.ApplicationMenu;

                if (null != appMenu)
                    if (appMenu.Ribbon.Style == RibbonStyle.Scenic || appMenu.Ribbon.Style == RibbonStyle.Office2010)
                        return Border3DSide.Bottom;

                return base.BorderSides;
            }
        }
        #endregion //BorderSides

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <paramref name="appearance"/> structure with the attribute information for the element
        /// </summary>
        /// <param name="appearance">A structure that properties are to be added to</param>
        /// <param name="requestedProps">The properties needed by the caller</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Fluent is the default when no application menu is found in the context chain, so the
            // header gets its colors even without one.
            RibbonStyle ribbonStyle = RibbonStyle.Fluent;
            ApplicationMenu appMenu = this.ApplicationMenu;

            if (null != appMenu)
                ribbonStyle = appMenu.Ribbon.Style;

            switch (ribbonStyle)
            {
                case RibbonStyle.Fluent:
                    // Each property that is set is also removed from requestedProps, so later
                    // resolution stages do not overwrite it.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientDark;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientLight;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
                    {
                        Office2007ColorScheme scheme = Office2007ColorTable.ColorSchemeResolved;

                        // In the Fluent style the gradient depends on the Office 2007 color scheme
                        // currently resolved. Black is drawn flat.
                        switch ( scheme )
                        {
                            case Office2007ColorScheme.Black:
                                appearance.BackGradientStyle = GradientStyle.None;
                                break;

                            case Office2007ColorScheme.Silver:
                                appearance.BackGradientStyle = GradientStyle.GlassTop37;
                                break;

                            default:
                                appearance.BackGradientStyle = GradientStyle.GlassTop50;
                                break;
                        }

                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    break;
                case RibbonStyle.Scenic:
                    // Assign the coloring setup in the color table to the appearance
                    //
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientLight;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientDark;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderBorderBottom;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    break;
                case RibbonStyle.Office2010:
                    // Assign the coloring setup in the color table to the appearance
                    //
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientLight;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientDark;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010BorderColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
                    
                    break;
            }
        }

        #endregion InitAppearance

        #endregion UIElement Overrides

        #region Properties

        #region ApplicationMenu

        /// <summary>
        /// Returns the open <see cref="ApplicationMenu"/> instance where the <b>UIElement</b> resides.
        /// </summary>
        /// <remarks>
        /// <para class="body"><b>Note:</b> This property is only valid when the parent <see cref="UltraToolbarsManager.Ribbon">Ribbon</see>. 
        /// <see cref="Ribbon.Style">Style</see> property is set to <b>Office2007</b>.</para>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.Ribbon"/>
        /// <seealso cref="Ribbon.ApplicationMenu"/>
        /// <seealso cref="Ribbon.IsApplicationMenuDropped"/>
        /// <seealso cref="Ribbon.DroppedDown"/>
        /// <seealso cref="Ribbon.Style"/>
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                return this.GetContext(typeof(ApplicationMenu)) as ApplicationMenu;
            }
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// Represents the inner portion of the main area of an application menu, which contains
    /// the left and right areas.
    /// </summary>
    /// <seealso cref="ApplicationMenuMainAreaUIElement"/>
    /// <seealso cref="ApplicationMenuLeftAreaUIElement"/>
    /// <seealso cref="ApplicationMenuRightAreaUIElement"/>
    /// 
	public class ApplicationMenuMainAreaInnerUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="applicationMenu">The application menu to represent</param>               
        internal ApplicationMenuMainAreaInnerUIElement(UIElement parent, ApplicationMenu applicationMenu)
            : base(parent)
        {
            this.PrimaryContext = applicationMenu;
        }

        #endregion //Constructor

        #region UIElement Overrides

        #region BorderStyle

        /// <summary>
        /// Returns the border style for the ui element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                RibbonStyle ribbonStyle = RibbonStyle.Fluent;
                ApplicationMenu appMenu = this.ApplicationMenu;

                if (null != appMenu)
                    ribbonStyle = appMenu.Ribbon.Style;

                switch (ribbonStyle)
                {
                    case RibbonStyle.Scenic:
                    case RibbonStyle.Office2010:
                        return UIElementBorderStyle.None;

                    default:
                        return UIElementBorderStyle.TwoColor;
                }
            }
        }

        #endregion // BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <paramref name="appearance"/> structure with the attribute information for the element
        /// </summary>
        /// <param name="appearance">A structure that properties are to be added to</param>
        /// <param name="requestedProps">The properties needed by the caller</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor2;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
            {
                appearance.BorderColor2 = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
            }

            // The border colors are set first. The base class only fills in the properties still
            // requested.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            Rectangle remainingRect = this.RectInsideBorders;

            // Left area
            //
            ApplicationMenuLeftAreaUIElement leftElement = (ApplicationMenuLeftAreaUIElement)this.ApplicationMenu.ToolAreaLeft.GetUIElement(this);
            // These area elements are cached on the tool areas and may be handed out with another
            // parent. They are reparented to this element before being added.
            leftElement.SetParentInternal(this);

            Size leftSize = this.ApplicationMenu.ToolAreaLeft.CalculateRequiredSize();
            // The left area's width comes from its required size and its height from the full
            // inner rect. The right area gets whatever width is left, which may be zero or less.
            Rectangle leftRect = new Rectangle(remainingRect.Location, new Size(leftSize.Width, remainingRect.Height));

            remainingRect.X += leftRect.Width;
            remainingRect.Width -= leftRect.Width;

            leftElement.Rect = leftRect;
            this.ChildElements.Add(leftElement);

            // Right area takes up the rest
            //
            ApplicationMenuRightAreaUIElement rightElement = (ApplicationMenuRightAreaUIElement)this.ApplicationMenu.ToolAreaRight.GetUIElement(this);
            rightElement.SetParentInternal(this);

            rightElement.Rect = remainingRect;
            this.ChildElements.Add(rightElement);
        }

        #endregion PositionChildElements

        #endregion // UIElement Overrides

        #region Properties

        #region ApplicationMenu

        /// <summary>
        /// Gets the <see cref="ApplicationMenu"/> instance to which this application menu related <b>UIElement</b> belongs.
        /// </summary>
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                return this.PrimaryContext as ApplicationMenu;
            }
        }

        #endregion //ApplicationMenu

        #endregion // Properties
    }

    /// <summary>
    /// Represents the side bar of an application menu.
    /// </summary>
    /// 
	public class ApplicationMenuSideBarUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        internal ApplicationMenuSideBarUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region UIElement Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <paramref name="appearance"/> structure with the attribute information for the element
        /// </summary>
        /// <param name="appearance">A structure that properties are to be added to</param>
        /// <param name="requestedProps">The properties needed by the caller</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientDark;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
            {
                appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientLight;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }
        }

        #endregion InitAppearance

        #endregion UIElement Overrides
    }

    /// <summary>
    /// Represents the right area of an application menu.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>Note:</b>This component is <i>only</i> relevant when the parent <see cref="UltraToolbarsManager.Ribbon">Ribbon</see>. 
    /// <see cref="Ribbon.Style">Style</see> property is set to <b>Office2007</b>.</para>
    /// </remarks>
    /// <seealso cref="ApplicationMenuRightArea"/>
    /// <seealso cref="ApplicationMenu"/>
    /// <seealso cref="ApplicationMenu.ApplicationMenuAgent"/>
    /// <seealso cref="ApplicationMenuLeftAreaUIElement"/>
    /// 
	public class ApplicationMenuRightAreaUIElement : MenuItemAreaUIElement
    {
        #region Private Members

        private ApplicationMenuRightArea toolArea;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        /// <param name="toolArea">The application menu right area to represent.</param>               
        internal ApplicationMenuRightAreaUIElement(UIElement parent, ApplicationMenuRightArea toolArea)
            : base(parent, toolArea.ApplicationMenu.MenuAgent)
        {
            this.toolArea = toolArea;

            this.PrimaryContext = toolArea;
        }

        #endregion Constructor

        #region UIElement Overrides

        #region InitAppearance

        /// <summary>
        /// Initializes the specified <paramref name="appearance"/> structure with the attribute information for the element
        /// </summary>
        /// <param name="appearance">A structure that properties are to be added to</param>
        /// <param name="requestedProps">The properties needed by the caller</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            toolArea.ResolveAppearance(toolArea.UIRole, ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region UIRole

		/// <summary>
		/// Returns the current UI role
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{ 
				return this.toolArea.UIRole;
			}
		}

		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			ApplicationMenuAgent agent = toolArea.ApplicationMenu.ApplicationMenuAgent;

			this.PositionMenuItems( agent.MenuItemsRight, agent.FirstItemIndexRight );
		}

        #endregion //PositionChildElements

        #endregion UIElement Overrides

        #region Private/Internal Methods

        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }

        #endregion Private/Internal Methods
    }
}
