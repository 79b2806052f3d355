using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryPreviewButtonAreaUIElement

	/// <summary>
	/// Represents the UI element that encompasses the Gallery Preview Buttons (Scroll Up, Scroll Down, and DropDown)
	/// </summary>
	public class GalleryPreviewButtonAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes an instance of the <see cref="GalleryPreviewButtonAreaUIElement"/> class.
		/// </summary>
		/// <param name="parentElement"></param>
		public GalleryPreviewButtonAreaUIElement(UIElement parentElement)
			: base(parentElement)
		{
		}

		/// <summary>
		/// Returns a value indicatint hte sides of the element that are to be drawn ina lighter color. Overridden.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			// Left is omitted so the area joins the gallery preview next to it without a border
			// line between them.
			get { return System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom | System.Windows.Forms.Border3DSide.Top; }
		}

		/// <summary>
		/// Gets the <see cref="UIElementBorderStyle"/> to use when drawing the element's border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Draws the backcolor of the element. Overridden.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null)
				return;

			// The shadow gradient is drawn only for these two styles; other styles get the plain
			// base back color.
			if (manager.StyleResolved == ToolbarStyle.ScenicRibbon || manager.StyleResolved == ToolbarStyle.Office2010)
			{
				Rectangle shadowRect = this.Rect;
				// The brush rect is 4 pixels wide starting one pixel to the left, so the 3-pixel
				// fill fades from alpha 45 toward 0 slightly before its right edge.
				Rectangle rect = new Rectangle(shadowRect.X - 1, shadowRect.Y, 4, shadowRect.Height);
                using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
					Color.FromArgb(45, Color.Black), Color.FromArgb(0, Color.Black), System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
				{
					Rectangle innerRect = new Rectangle(shadowRect.X, shadowRect.Y, 3, shadowRect.Height);
					// With a rect at X=100, the brush spans 99 to 103 and the fill covers 100 to
					// 102.
					drawParams.Graphics.FillRectangle(brush, innerRect);
				}
			}
		}

		/// <summary>
		/// Overrides the base class implementation of InitAppearance. If we are in scenic style
		/// we want to set our default backcolor to a gradient so that we match the look of the 
		/// Office 2007 Toolbar Area
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Without a gallery tool there is no manager, so no defaults are supplied and the base
			// resolution is left untouched.
			UltraToolbarsManager manager = ToolbarsManager;
			if (manager == null)
				return;

            switch (manager.StyleResolved)
            {
				case ToolbarStyle.ScenicRibbon:
                   // Each flag is cleared after it is set so later resolution does not overwrite
                   // the value chosen here.
                   if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                   {
                       appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
                       requestedProps &= ~AppearancePropFlags.BackColor;
                   }

                   if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                   {
                       appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientDark;
                       requestedProps &= ~AppearancePropFlags.BackColor2;
                   }

                   if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                   {
                       appearance.BackGradientStyle = GradientStyle.Vertical;
                       requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                   }

                    break;

				case ToolbarStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.GalleryPreviewButtonAreaGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					break;

                default:
                   // Other styles get a transparent, ungradiented back; BackColor2 is left for
                   // others to resolve.
                   if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                   {
                       appearance.BackColor = Color.Transparent;
                       requestedProps &= ~AppearancePropFlags.BackColor;
                   }

                   if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                   {
                       appearance.BackGradientStyle = GradientStyle.None;
                       requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                   }

                    break;
           }
		}

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Get a reference to the existing child elements and clear it out
            //
            UIElementsCollection oldChildElements = this.ChildElements;
            // Children are rebuilt from scratch; existing elements are reused through
            // ExtractExistingElement to avoid reallocating them.
            this.childElementsCollection = null;

			bool styleIsOffice2010OrScenicRibbon = false;
			// Unlike DrawBackColor, this also treats Office2007 as a ribbon style; a null manager
			// would throw here since it is not checked.
			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.ScenicRibbon:
				case ToolbarStyle.Office2007:
				case ToolbarStyle.Office2010:
					styleIsOffice2010OrScenicRibbon = true;
					break;
			}

			// Ribbon styles lay the buttons over the full rect, borders included; other styles
			// stay inside the borders.
			Rectangle rect = styleIsOffice2010OrScenicRibbon ? this.Rect : this.RectInsideBorders;

			// Integer division: a height of 50 gives 16 per scroll button.
			int buttonHeight = rect.Height / 3;

			GalleryPreviewScrollUpButtonUIElement scrollUpUIElement = (GalleryPreviewScrollUpButtonUIElement)
                 ExtractExistingElement(oldChildElements, typeof(GalleryPreviewScrollUpButtonUIElement), true);

            if (scrollUpUIElement == null)
                scrollUpUIElement = new GalleryPreviewScrollUpButtonUIElement(this);

			Rectangle scrollUpButtonRect = new Rectangle(rect.Left, rect.Top, rect.Width, buttonHeight);
            scrollUpUIElement.Rect = scrollUpButtonRect;
            ChildElements.Add(scrollUpUIElement);

            // Now check for a scroll down ButtonArea element
            //
			GalleryPreviewScrollDownButtonUIElement scrollDownUIElement = (GalleryPreviewScrollDownButtonUIElement)
                 ExtractExistingElement(oldChildElements, typeof(GalleryPreviewScrollDownButtonUIElement), true);

            if (scrollDownUIElement == null)
				scrollDownUIElement = new GalleryPreviewScrollDownButtonUIElement(this);

			Rectangle scrollDownButtonRect = new Rectangle(rect.Left, scrollUpButtonRect.Bottom, rect.Width, buttonHeight);
            scrollDownUIElement.Rect = scrollDownButtonRect;
            ChildElements.Add(scrollDownUIElement);

            // Now check for a drop down ButtonArea element
            //
			GalleryPreviewDropDownButtonUIElement dropDownElement = (GalleryPreviewDropDownButtonUIElement)
                ExtractExistingElement(oldChildElements, typeof(GalleryPreviewDropDownButtonUIElement), true);
            
            if (dropDownElement == null)
				dropDownElement = new GalleryPreviewDropDownButtonUIElement(this);

			// The dropdown takes whatever is left, so rounding goes to it: with height 50 it gets
			// 18.
			Rectangle dropDowButtonRect = new Rectangle(rect.Left, scrollDownButtonRect.Bottom, rect.Width, rect.Bottom - scrollDownButtonRect.Bottom);
            dropDownElement.Rect = dropDowButtonRect;
            ChildElements.Add(dropDownElement);
        }

		/// <summary>
		/// Retrieves the Context of the element as a <see cref="PopupGalleryTool"/>
		/// </summary>
		private PopupGalleryTool GalleryTool
		{
			// Null when the element's context is not a PopupGalleryTool.
			get { return this.GetContext() as PopupGalleryTool; }
		}

		/// <summary>
		/// Retrieves the <see cref="UltraToolbarsManager"/> that owns this element..
		/// </summary>
		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupGalleryTool tool = this.GalleryTool;
				if (tool == null)
					return null;

				return tool.ToolbarsManager;
			}
		}
    }
	#endregion // GalleryPreviewButtonAreaUIElement
}
