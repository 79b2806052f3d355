using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the UIElement which contains the <see cref="RibbonTabItem"/>s and the
    /// <see cref="RibbonTabPage"/>.
    /// </summary>
    public class RibbonTabAreaUIElement : UIElement
    {

        #region Fields


        /// <summary>
        /// Nothing prevents this from being null; the property getters and InitAppearance guard
        /// against a null ribbon, but Initialize can replace it after construction.
        /// </summary>
        private Ribbon ribbon;

        private UIElement tabItemAreaElement;
        private RibbonTabPageUIElement tabPageElement;

        private RibbonPagerAreaUIElement pagerAreaElement;
        private Infragistics.Win.UltraWinTabs.TabLineUIElement lineElement;
        private RibbonTabPageShadowUIElement tabPageShadowElement;



        private ScenicApplicationMenuButtonUIElement scenicApplicationMenuButtonElement;

        #endregion //Fields

        #region Constructors

        internal RibbonTabAreaUIElement(UIElement parent, Ribbon ribbon)
            : base(parent)
        {
            this.ribbon = ribbon;
        }

        #endregion //Constructors

        #region Properties

        #region Private Properties

        /// <summary>
        /// The line element is created once and reused. Every later read resets it against the
        /// ribbon's current TabManager, so a swapped tab manager is picked up without rebuilding
        /// the element.
        /// </summary>
        private Infragistics.Win.UltraWinTabs.TabLineUIElement LineElement
        {
            get
            {
                if (this.lineElement == null)
                {
                    this.lineElement = new Infragistics.Win.UltraWinTabs.TabLineUIElement(this, this.Ribbon.TabManager);
                }
                else
                {
                    this.lineElement.Reset(this.ribbon.TabManager);
                }

                return this.lineElement;
            }
        }

        /// <summary>
        /// The pager is created once and given the tab item area as its content at that point.
        /// PositionChildElements assigns the content again on every layout, because the tab item
        /// area may have been recreated since.
        /// </summary>
        internal RibbonPagerAreaUIElement PagerAreaElement
        {
            get
            {
                if (this.pagerAreaElement == null)
                {
                    this.pagerAreaElement = new RibbonPagerAreaUIElement(this, this.ribbon);
                    this.pagerAreaElement.ContentElement = this.TabItemAreaElement;
                }

                return this.pagerAreaElement;
            }
        }

        /// <summary>
        /// Returns the associated <see cref="Ribbon"/> object.
        /// </summary>
        public Ribbon Ribbon
        {
            get { return this.ribbon; }
        }

        private ScenicApplicationMenuButtonUIElement ScenicApplicationMenuButtonElement
        {
            get
            {
                if (this.scenicApplicationMenuButtonElement == null)
                {
                    this.scenicApplicationMenuButtonElement = new ScenicApplicationMenuButtonUIElement(this);
                }

                return this.scenicApplicationMenuButtonElement;
            }
        }

        /// <summary>
        /// The tab item area is rebuilt when it is missing, disposed, or a
        /// RibbonTabItemAreaUIElement that belongs to a different Ribbon. That can happen after
        /// Initialize points this element at another ribbon. It is parented to the pager's content
        /// area, so the pager element must exist first.
        /// </summary>
        private UIElement TabItemAreaElement
        {
            get
            {
                if (this.tabItemAreaElement == null || tabItemAreaElement.Disposed ||
                    ((this.tabItemAreaElement is RibbonTabItemAreaUIElement) && ((RibbonTabItemAreaUIElement)tabItemAreaElement).Ribbon != ribbon))
                {
                    this.tabItemAreaElement = ribbon.TabManager.CreateTabAreaUIElement(PagerAreaElement.ContentAreaElement);
                }

                return this.tabItemAreaElement;
            }
        }

        internal RibbonTabPageUIElement TabPageElement
        {
            get
            {
                if (this.tabPageElement == null)
                {
                    this.tabPageElement = new RibbonTabPageUIElement(this);
                }

                return this.tabPageElement;
            }
        }

        internal RibbonTabPageShadowUIElement TabPageShadowElement
        {
            get
            {
                if (this.tabPageShadowElement == null)
                {
                    this.tabPageShadowElement = new RibbonTabPageShadowUIElement(this);
                }

                return this.tabPageShadowElement;
            }
        }



        #endregion //Private Properties

        #endregion //Properties

        #region Methods

        #region Internal Methods

        #region Initialize
        /// <summary>
        /// This only swaps the ribbon reference. Cached child elements are refreshed lazily by
        /// their getters or on the next PositionChildElements call.
        /// </summary>
        internal void Initialize(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }
        #endregion //Initialize

        #region CalculateWidthOfTabShappedFileMenuButton
        /// <summary>
        /// Caculates the width of the scenic application menu button based on the contents.
        /// </summary>
        internal void CalculateWidthOfTabShappedFileMenuButton()
        {
            // -1 is stored only if measuring throws. In that case the finally block runs and the
            // metric is never written.
            int menuButtonWidth = -1;
            // The font is created here and owned by this method, so it is disposed in the finally
            // block.
            Font font = this.ribbon.CreateTabMetricsFont();
            try
            {
                AppearanceData appData = new AppearanceData();
                int widthFromState = 0;
                int widthBasedOnCaptionSize = 0;

                // The ribbon is dereferenced for CreateTabMetricsFont before this null check, so
                // the check only guards a null ToolbarsManager.
                UltraToolbarsManager manager = this.ribbon == null ? null : this.ribbon.ToolbarsManager;
                if (manager != null)
                {
                    //Default button width of "WWWW"
                    Size size = manager.MeasureString(ref appData, font, "WWWW");
                    // The measured "WWWW" width acts as a minimum button width, so a short or
                    // missing caption still gives a usable button.
                    widthBasedOnCaptionSize = size.Width;
                    
                    if (this.ribbon.FileMenuButtonCaption != null)
                    {
                        size = this.ribbon.ToolbarsManager.MeasureString(ref appData, font, this.ribbon.FileMenuButtonCaption);
                        widthFromState = size.Width;
                    }
                }

                // If there is a small image, add its size
                Image img = this.ScenicApplicationMenuButtonElement.GetImageForFileMenuButton();
                // The image width is added only to the caption-based width, not to the minimum.
                // For example, a 30px caption with a 16px image gives 46px, and Max against a 40px
                // minimum leaves 46px.
                if (img != null)
                    widthFromState = widthFromState + img.Width;

                menuButtonWidth = System.Math.Max(widthFromState, widthBasedOnCaptionSize);
            }
            finally
            {
                if (font != null)
                    font.Dispose();
            }
            // PositionChildElements reads this metric right after calling this method to size the
            // button rectangle.
            this.ribbon.Metrics.ScenicApplicationMenuButtonWidth = menuButtonWidth;

        }
        #endregion //CalculateWidthOfTabShappedFileMenuButton

        #endregion //Internal Methods

        #region Protected Methods

        #region ContinueDescendantSearch
        /// <summary>
        /// Called when a search is being done for a descendant element.        
        /// </summary>
        /// <param name="type">Target type being searched for.</param>
        /// <param name="contexts">Current descendant context object to check (e.g. item or column). If this parameter is null then the callback is being invoked from GetContext which already checks the element's context.</param>
        /// <returns>True if the 
        /// target element was not found at the level being checked. Return false if 
        /// no further searching for descendant elements should be performed.</returns>
        protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
        {
            // Do not search individual ToolbarElements, since they may be inside a 
            // TaskPaneToolbarElement. 
            if (type == typeof(TaskPaneToolbarUIElement))
                return false;

            // The RibbonCaption may "hang" over the tab area element,
            // so we need to terminate the search at this level if there is one.
            if (type == typeof(RibbonCaptionAreaUIElement))
                return false;

            // A null contexts array means GetContext is already checking this element's own
            // context, so none of the tool rules below apply.
            if (contexts != null)
            {
                for (int i = 0; i < contexts.Length; i++)
                {
                    if (contexts[i] is ToolBase)
                    {
                        ToolBase tool = (ToolBase)contexts[i];

                        // Since there may be a Scenic Style App Menu in the tab area,
                        // we check the tool owner.
                        object owner = tool.Owner;

                        // The first ToolBase in the array decides the result. Only tools owned by
                        // a ribbon group or by the tab item toolbar can live under this element,
                        // so tools from the tab-shaped application menu stop the search here.
                        return owner is RibbonGroup || owner is RibbonTabItemToolbar;
                    }
                    else if (contexts[i] is RibbonTabItemToolbar)
                    {
                        return true; 
                    }
                }

                // If no conditions above were met, see if the desired type is the
                // ToolbarUIElement. If so, we don't want to continue the search.
                if ( typeof( ToolbarUIElement ) == type)
                    return false; 
            }
            return true;
        }
        #endregion //ContinueDescendantSearch

        #region InitAppearance
        /// <summary>
        /// Called to allow the element to populate the appearance based on its properties, context and to resolve the AppearancePropFlags.
        /// </summary>
        /// <param name="appearance">AppearanceData to populate - when this method is called all the properties are set to their default values.</param>
        /// <param name="requestedProps">AppearancePropFlags specifying the properties that need to be resolved. Bits are reset only if appearance for the corresponding property is found.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;

            if (ribbon != null)
                ribbon.ResolveTabAreaAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Called to allow an element to position its child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;

            // The existing toolbar element is pulled out before Clear so it can be reinitialized
            // instead of recreated on every layout.
            ToolbarUIElement toolbarElement = UIElement.ExtractExistingElement((ArrayList)childElementsCollection, typeof(ToolbarUIElement), true) as ToolbarUIElement;

            // Clear the collection...
            this.ChildElements.Clear();

            // Layout stops only when both dimensions are empty. A zero width with a positive
            // height still lays out.
            if (rectInsideBorders.Width <= 0 && rectInsideBorders.Height <= 0)
                return;

            Ribbon ribbon = this.Ribbon;
            if (ribbon == null || ribbon.RibbonContainer == null)
                return;

            int tabItemToolbarWidth = 0;
            int tabItemElementHeight = ribbon.Metrics.TabItemAreaElementHeight;
            
            // The ribbon null check here is redundant, since a null ribbon has already returned
            // above.
            bool is2010Style = ribbon != null && ribbon.Style == RibbonStyle.Office2010;

            bool displayFileMenuButton = ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped;

            bool scenicApplicationMenuButtonAlreadyAdded = false;

            if (displayFileMenuButton)
            {
                int horizontalOffset = 0;

                if (ribbon.Style == RibbonStyle.Office2010)
                    horizontalOffset = ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;

                // In the non-2010 styles the button is one pixel shorter than the tab row.
                int itemHeight = is2010Style
                    ? tabItemElementHeight
                    : tabItemElementHeight - 1;

                CalculateWidthOfTabShappedFileMenuButton();
                this.ScenicApplicationMenuButtonElement.Rect = new Rectangle(rectInsideBorders.X + horizontalOffset, rectInsideBorders.Y, ribbon.Metrics.ScenicApplicationMenuButtonWidth, itemHeight);

                // In the Office 2010 style the button is added after the other elements
                if (is2010Style)
                {
                    scenicApplicationMenuButtonAlreadyAdded = true;
                }
                else
                {
                    this.ChildElements.Add(this.ScenicApplicationMenuButtonElement);
                }


                // The size of the popup shouldnt include the height of the tab area element
                this.Ribbon.ApplicationMenu.OffsetFromButton = new Point(0, -tabItemElementHeight);
            }

            // The quick-access toolbar is right-aligned inside the borders at its metric width. It
            // overlaps the right end of the row; the pager rectangle is not narrowed for it.
            if (ribbon.IsTabItemToolbarVisible)
            {
                if (toolbarElement == null) 
                    toolbarElement = new ToolbarUIElement(this, ribbon.TabItemToolbar, ribbon.RibbonContainer);
                else
                    toolbarElement.InitializeElement(ribbon.TabItemToolbar);

                tabItemToolbarWidth = ribbon.Metrics.TabItemToolbarWidth;

                Rectangle toolbarRect = rectInsideBorders;
                toolbarRect.X = toolbarRect.Right - tabItemToolbarWidth;
                toolbarRect.Width = tabItemToolbarWidth;
                toolbarRect.Height = tabItemElementHeight;

                toolbarElement.Rect = toolbarRect;                
                this.ChildElements.Add(toolbarElement);
            }


            Rectangle tabItemAreaRect = rectInsideBorders;
            tabItemAreaRect.Height = tabItemElementHeight;

            // Adjust the left for the Office 2010 style so the button appears like its in the same
            // bounding box as the items
            //
            if (displayFileMenuButton && ribbon.Style == RibbonStyle.Office2010)
                tabItemAreaRect.X += ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;

            tabItemAreaRect.X += ribbon.TabItemElementHorizontalInsetLeft;
            tabItemAreaRect.Width -= ( ribbon.TabItemElementHorizontalInsetLeft + ribbon.TabItemElementHorizontalInsetRight );
            
            // The pager gets the visible, inset width. The tab item area gets the full
            // MaxAvailableTabAreaSize width below, so the pager can scroll content wider than
            // itself.
            this.PagerAreaElement.Rect = tabItemAreaRect;

            Size size = ribbon.Metrics.MaxAvailableTabAreaSize;
            tabItemAreaRect.Width = size.Width;

            // Don't just call our TabItemAreaElement, because we may need to recreate it
            this.TabItemAreaElement.Rect = tabItemAreaRect;

            if (ribbon.Style == RibbonStyle.Scenic)
                this.PagerAreaElement.BorderStyleRegion = UIElementBorderStyle.Rounded1;
            else
                this.PagerAreaElement.BorderStyleRegion = ribbon.Metrics.TabPageBorderStyle;

            this.PagerAreaElement.ScrollHandler = ribbon.TabItemAreaScrolledCallback;

            this.PagerAreaElement.ContentElement = this.TabItemAreaElement; 
            

            // Everything from here on is laid out below the tab row.
            rectInsideBorders.Height -= tabItemAreaRect.Height;
            rectInsideBorders.Y += tabItemAreaRect.Height;

            int tabPageVerticalOverlap = ribbon.Metrics.TabPageVerticalOverlap;

            if (ribbon.IsTabPageVisibleInTabArea)
            {
                Rectangle tabPageRect = rectInsideBorders;

                // Added adjustment for vertical overlap.
                tabPageRect.Height = ribbon.Metrics.TabPageHeight;
                // The tab page is moved up by the overlap so its top edge sits under the tabs. The
                // remaining rectangle then shrinks by the height minus the overlap. For example, a
                // 90px page with a 2px overlap consumes 88px.
                tabPageRect.Y -= tabPageVerticalOverlap;

                rectInsideBorders.Height -= ( tabPageRect.Height - tabPageVerticalOverlap );
                rectInsideBorders.Y += ( tabPageRect.Height - tabPageVerticalOverlap );

                tabPageRect.Width -= ribbon.Metrics.TabAreaInsetHorizontal * 2;
                tabPageRect.X += ribbon.Metrics.TabAreaInsetHorizontal;
                
                // One pixel is reserved for the shadow, which is offset by one pixel down and
                // right from the page.
                rectInsideBorders.Height -= 1;
                Rectangle shadowRect = tabPageRect;
                shadowRect.Y += 1;
                shadowRect.X += 1;
                // The shadow is added before the page, so the page is drawn over it.
                this.TabPageShadowElement.Rect = shadowRect;
                this.ChildElements.Add(this.TabPageShadowElement);

                this.TabPageElement.Initialize(ribbon.SelectedTab);
                this.TabPageElement.Rect = tabPageRect;
                this.ChildElements.Add(this.TabPageElement);
            }
            else
            {
                // We need to make sure the line is not too wide when we are collapsed. 
                // Fiddle with the bounds a little bit. 
                Rectangle lineRect = rectInsideBorders;


                lineRect.Height = tabPageVerticalOverlap;
                // When no page is shown, a line as tall as the overlap is drawn at the bottom of
                // the remaining area. It is inset only while the tab page is in view.
                lineRect.Y = rectInsideBorders.Bottom - tabPageVerticalOverlap;
                if (ribbon.IsTabPageInView)
                {
                    lineRect.X += ribbon.Metrics.TabItemAreaHorizontalInsetExpanded;
                    lineRect.Width -= (2 * ribbon.Metrics.TabItemAreaHorizontalInsetExpanded);
                }

                this.LineElement.Rect = lineRect;
                this.ChildElements.Add(this.LineElement);

            }


            // The pager is added after the page and the line, so the tabs draw over the page's top
            // edge inside the overlap.
            this.ChildElements.Add(this.PagerAreaElement);
            
            // Okay, we have to ensure that the FileMenuButton gets added after the
            // tab item and tab page elements, because we don't want it to get obscured
            // when it's hidden
            //
            if (scenicApplicationMenuButtonAlreadyAdded)
                this.ChildElements.Add(this.ScenicApplicationMenuButtonElement);
        }

        #endregion //PositionChildElements

        #endregion //Protected Methods

        #endregion //Methods
    }
}
