using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Wraps a ApplicationMenuControl
	/// </summary>
	public class ApplicationMenuControlUIElement : ControlUIElementBase
	{
        #region Member Variables

        private ApplicationMenuButtonUIElement buttonElement;
        private ApplicationMenu fileMenu;
        private ApplicationMenuHeaderUIElement headerElement;
        private ApplicationMenuMainAreaUIElement mainElement;
        private ScenicApplicationMenuButtonUIElement scenicButtonElement;
        private ApplicationMenuSideBarUIElement sideBarLeftElement;
        private ApplicationMenuSideBarUIElement sideBarRightElement;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// The menu control supplies both the owning toolbars manager and the application menu that
        /// all layout reads from.
        /// </summary>
        internal ApplicationMenuControlUIElement(ApplicationMenuControl menuControl) : base(menuControl, menuControl.ToolbarsManager)
        {
            this.fileMenu = menuControl.ApplicationMenu;
            // Setting the control as primary context lets GetContext queries for its type resolve
            // to it.
            this.PrimaryContext = menuControl;
        }

        #endregion // Constructor

        #region Properties

        #region Private/Internal Properties

        private ApplicationMenuButtonUIElement ButtonElement
        {
            // Child elements are created on first use and then reused across layout passes, so
            // each keeps its identity while the menu stays open.
            get { 
                if (null == this.buttonElement)
                    this.buttonElement = new ApplicationMenuButtonUIElement(this);

                return this.buttonElement;
            }
        }

        private ApplicationMenuHeaderUIElement HeaderElement
        {
            get
            {
                if (null == this.headerElement)
                    this.headerElement = new ApplicationMenuHeaderUIElement(this);

                return this.headerElement;
            }
        }

        private ApplicationMenuMainAreaUIElement MainElement
        {
            get
            {
                if (null == this.mainElement)
                    this.mainElement = new ApplicationMenuMainAreaUIElement(this, this.fileMenu);

                return this.mainElement;
            }
        }

        private ScenicApplicationMenuButtonUIElement ScenicButtonElement
        {
            get
            {
                if (null == this.scenicButtonElement)
                    this.scenicButtonElement = new ScenicApplicationMenuButtonUIElement(this);

                return this.scenicButtonElement;
            }
        }

        private ApplicationMenuSideBarUIElement SideBarLeftElement
        {
            get
            {
                if (null == this.sideBarLeftElement)
                    this.sideBarLeftElement = new ApplicationMenuSideBarUIElement(this);

                return this.sideBarLeftElement;
            }
        }

        private ApplicationMenuSideBarUIElement SideBarRightElement
        {
            get
            {
                if (null == this.sideBarRightElement)
                    this.sideBarRightElement = new ApplicationMenuSideBarUIElement(this);

                return this.sideBarRightElement;
            }
        }

        #endregion // Private/Internal Properties

        #region Public Base Class Overrides

        /// <summary>
        /// Gets the border side s.
        /// </summary>
        public override Border3DSide BorderSides
        {
            // Border sides and style come from the menu agent, so the dropdown frame matches what
            // the agent defines.
            get { return this.fileMenu.MenuAgent.DropDownBorderSides; }
        }

        /// <summary>
        /// Gets the border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.fileMenu.MenuAgent.DropDownBorderStyle; }
        }


        #endregion // Public Base Class Overrides

        #endregion // Properties

        #region Methods

        #region Public Base Class Overrides

        /// <summary>
        /// Perform drawing
        /// </summary>
        /// <param name="drawParams">Parameters for drawing</param>
        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            // Children are drawn first so the rounded border and the button below are painted on
            // top of them.
            base.DrawChildElements(ref drawParams);

            if (this.fileMenu.Ribbon.Style == RibbonStyle.Fluent)
            {
                using (Pen gooeyPen = new Pen(Office2007ColorTable.Colors.ApplicationMenuBorderColor2))
                {
                    // The inner Fluent border is drawn one pixel inside the element rect, within
                    // the outer border coloured in InitAppearance.
                    DrawUtility.DrawRounded1Border(drawParams.Graphics, Border3DSide.All, gooeyPen, Rectangle.Inflate(this.Rect, -1, -1), drawParams.InvalidRect, Corners.All, true);
                }
            
                // Draw the button in case we are scrolling the main area and the button must appear over the main area
                this.ButtonElement.DrawElement(ref drawParams);
            }
        }

		/// <summary>
		/// Returns context on the specified type if it exists otherwise null
		/// </summary>
		/// <param name="type">The type of context that is being requested</param>
		/// <param name="checkParentElementContexts">True to have parent elements check their contexts</param>
		/// <returns>The context instance or null if the type is not found</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// A null type skips both checks and goes straight to the base lookup.
			if (null != type)
			{
				// check to see if they are asking for the application menu
				if (type.IsAssignableFrom(this.fileMenu.GetType()))
					return this.fileMenu;

				// check to see if they are asking for the ribbon
				if (type.IsAssignableFrom(typeof(Ribbon)))
					return this.fileMenu.Ribbon;
			}

			return base.GetContext(type, checkParentElementContexts);
		}

		/// <summary>
		/// Initialize appearance object with defaults for the UIElement
		/// </summary>
		/// <param name="appearance">The appearance object that should be initialized</param>
		/// <param name="requestedProps">The properties that are being requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The border colour is resolved here per ribbon style; other requested properties are
			// left to the base class.
			if (0 != (AppearancePropFlags.BorderColor & requestedProps))
			{
				switch (this.fileMenu.Ribbon.Style)
				{
					case RibbonStyle.Fluent:
						appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuBorderColor;
						break;

					case RibbonStyle.Office2010:
						appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010BorderColor;
						break;

					case RibbonStyle.Scenic:
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuBorderColor;
						break;

					// Styles without their own table fall back to the Office 2007 border colour,
					// the same as Fluent.
					default:
						appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuBorderColor;
						break;	
				}

				// remove the border color from the properties that are requested
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			// call the base class implementation to take care of the rest
			base.InitAppearance(ref appearance, ref requestedProps);
		}


		/// <summary>
		/// Adjusts the positionings of the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
            // Children are rebuilt from scratch on every layout pass, so a closed menu ends up
            // with no children at all.
            this.ChildElements.Clear();

            // don't bother adding child elements if the main menu is not open
            if (!this.fileMenu.IsOpen && !this.fileMenu.IsOpening)
                return;

            // get the client rect (without borders)
            Rectangle rect = this.RectInsideBorders;

            // get the height of the header
            int headerHeight = this.fileMenu.HeaderHeight;

            // get the width of the left and right side bar
            int leftWidth = this.fileMenu.SidebarWidthLeft;
            int rightWidth = this.fileMenu.SidebarWidthRight;

            // header element spans the width and height of the dropdown less the footer height
            Rectangle headerRect = rect;
            // The header keeps the full client width and top; only its height is set.
            headerRect.Height = headerHeight;

            this.HeaderElement.Rect = headerRect;
            this.ChildElements.Add(this.HeaderElement);

            // main area spans the width of the dropdown (less the sidebar) and the drop dropdowns height
            // less the height of the footer (if any) and the height of the header (if any)
            Rectangle mainAreaRect = rect;
            mainAreaRect.X += leftWidth;
            // Width loses both side bars, so the main area is what sits between them; a 400 wide
            // client rect with a 60 left and 0 right bar gives a main area 340 wide starting 60
            // in.
            mainAreaRect.Width -= leftWidth + rightWidth;
            mainAreaRect.Y += headerHeight;
            // Height loses both the footer dock area and the header; with a 300 pixel client rect,
            // a 40 pixel header and a 30 pixel footer, the main area is 230 high and starts 40
            // below the top.
            mainAreaRect.Height -= this.fileMenu.FooterDockArea.Height + headerHeight;

            this.MainElement.Rect = mainAreaRect;
            this.ChildElements.Add(this.MainElement);

            // only add the sidebar if it has a width
            if (leftWidth > 0)
            {
                // sidebar spans the entire width and height of the main area rect except minus the width 
                Rectangle sideBarLeftRect = mainAreaRect;
                // The left bar takes the main area's top and height, so it sits beside the main
                // area only, below the header and above the footer, in the strip the main area
                // gave up.
                sideBarLeftRect.X -= leftWidth;
                sideBarLeftRect.Width = leftWidth;

                this.SideBarLeftElement.Rect = sideBarLeftRect;
                this.ChildElements.Add(this.SideBarLeftElement);
            }

            // only add the sidebar if it has a width
            if (rightWidth > 0)
            {
                // sidebar spans the entire width and height of the main area rect except minus the width 
                Rectangle sideBarRightRect = mainAreaRect;
                // The right bar starts where the main area ends, filling the strip removed from
                // the main area's width.
                sideBarRightRect.X = mainAreaRect.Right;
                sideBarRightRect.Width = rightWidth;

                this.SideBarRightElement.Rect = sideBarRightRect;
                this.ChildElements.Add(this.SideBarRightElement);
            }

            switch (this.fileMenu.Ribbon.Style)
            {
                case RibbonStyle.Fluent:
                default:
                    // Fluent and any unlisted style copy the ribbon's own application menu button;
                    // if none is found or it is out of view, the method returns early and no
                    // button is added.
                    ApplicationMenuButtonUIElement button = this.fileMenu.Ribbon.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElement), null) as ApplicationMenuButtonUIElement;

                    if (button == null)
                        return;

                    // Get the button's rect by converting the rect since this element may be from a different form and
                    // PointToClient or PointToScreen may not work.
                    Rectangle buttonRect = this.Control.RectangleToClient( button.Control.RectangleToScreen( button.Rect ) );

                    // only draw the button if the button is in view
                    Rectangle r = this.Rect;
                    
                    // Only the rect intersection is tested here, so a partly visible button is
                    // still added.
                    if ( !r.IntersectsWith( buttonRect ))
                        return;

                    // NOTE: need to set this in case we are scrolled
                    this.ButtonElement.Rect = buttonRect;

                    this.ChildElements.Add(this.ButtonElement);
                    break;
                case RibbonStyle.Scenic:
                case RibbonStyle.Office2010:
                    ScenicApplicationMenuButtonUIElement scenicButton = this.fileMenu.Ribbon.ToolbarsManager.GetUIElement(typeof(ScenicApplicationMenuButtonUIElement), null) as ScenicApplicationMenuButtonUIElement;
                    if (scenicButton == null)
                            return;

                    // Get the button's rect by converting the rect since this element may be from a different form and
                    // PointToClient or PointToScreen may not work.
                    System.Windows.Forms.Control thisControl = this.Control;
                    System.Windows.Forms.Control scenicButtonControl = scenicButton.Control;
                    Rectangle scenicButtonRect = scenicButton.Rect;
                    // The location is mapped to screen and back because the ribbon button may
                    // belong to another form, so a point in its client coordinates means nothing
                    // here.
                    Point buttonLocation = thisControl.PointToClient( scenicButtonControl.PointToScreen( scenicButtonRect.Location ) );

                    // only draw the button if the button is in view
                    Rectangle viewRect = this.Rect;
                    
                    // Only the button's top-left corner is tested, so the button is dropped when
                    // that corner lies outside this element even if the rest would show.
                    if ( !viewRect.Contains( buttonLocation ) )
                        return;

                    // The Scenic/Office2010 button takes only its X from the ribbon button; its
                    // top and height follow the header, one pixel short of it, and its width comes
                    // from the ribbon metrics, so it stays inside the header band.
                    Rectangle rectScenicButton = new Rectangle(buttonLocation.X, headerRect.Y, this.fileMenu.Ribbon.Metrics.ScenicApplicationMenuButtonWidth, headerRect.Height - 1);

                    // NOTE: need to set this in case we are scrolled
                    this.ScenicButtonElement.Rect = rectScenicButton;

                    this.ChildElements.Add(this.ScenicButtonElement);
                    break;
            }
		}
        #endregion // Public Base Class Overrides

        #endregion // Methods
    }
}
