namespace Infragistics.Win.UltraWinToolbars
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    using Infragistics.Win;

    /// <summary>
    /// This is a specialized element for 'glyph' tools. 
    /// </summary>
    internal class GlyphToolUIElement : ButtonUIElementBase
        , IButtonDrawStateSource
    {
        /// <summary>
        /// The tool is stored as the primary context and read back by the Tool property with an
        /// as-cast.
        /// </summary>
        internal GlyphToolUIElement( UIElement parent, StateButtonTool tool ) : base( parent )
        {
            this.PrimaryContext = tool;
        }

        /// <summary>
        /// Returns a <see cref="UIElementButtonStyle"/> value indicating the kind of button look and feel..
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                return UIElementButtonStyle.Borderless;
            }
        }


        /// <summary>
        /// Created lazily and then reused across layouts, so positioning does not allocate a new
        /// element each time.
        /// </summary>
        CheckIndicatorUIElement CheckElement
        {
            get
            {
                if (this.checkElement == null)
                    this.checkElement = new CheckIndicatorUIElement(this, this);

                return this.checkElement;
            }
        }
        CheckIndicatorUIElement checkElement;


        ImageAndTextUIElementEx ImageAndTextElement
        {
            get
            {
                if (this.imageAndTextElement == null)
                    this.imageAndTextElement = new ImageAndTextUIElementEx(this);

                return this.imageAndTextElement;
            }
        }
        ImageAndTextUIElementEx imageAndTextElement;

        /// <summary>
        /// Used instead of the check element when the tool belongs to an option set.
        /// </summary>
        OptionButtonIndicatorUIElement RadioButtonElement
        {
            get
            {
                if (this.radioButtonElement == null)
                    this.radioButtonElement = new OptionButtonIndicatorUIElement(this, this);

                return this.radioButtonElement;
            }
        }
        OptionButtonIndicatorUIElement radioButtonElement;


        private StateButtonTool Tool
        {
            get
            {
                return this.PrimaryContext as StateButtonTool;
            }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // Assumes Tool is not null; a context that is not a StateButtonTool would throw
                // here.
                return this.Tool.ToolbarsManager;
            }
        }

        #region ButtonType

        /// <summary>
        /// Gets/sets a value indicating the button within the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the root behavior of
        /// the button. The <see cref="CheckMode"/> property determines the
        /// behavior of checked buttons.
        /// </p>
        /// </remarks>
        /// <seealso cref="CheckMode"/>
        public override UIElementButtonType ButtonType
        {
            get
            {
                // Always Toggle regardless of what was set; the setter only passes the value to
                // the base.
                return UIElementButtonType.Toggle;
            }
            set
            {
                base.ButtonType = value;
            }

        }

        #endregion // ButtonType


		/// <summary>
		/// Draws the backcolor of the element. Overridden.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false leaves themed drawing to the regular drawing path.
			return false;
		}


        /// <summary>
		/// Resolves the appearance for the element based on its properties and current state..
		/// </summary>
		/// <param name="appearanceData">An <see cref="AppearanceData"/> structure with members set to values based on the element's current <see cref="P:Infragistics.Win.UIElement.Appearance"/>.</param>
		/// <param name="requestedProps">Specifies which <see cref="T:Infragistics.Win.AppearancePropFlags">appearance attributes</see> should be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            object context = null;

            // only need to pass in the context for certain styles
            //
            ToolbarStyle style;
            UltraToolbarsManager manager = this.ToolbarsManager;
            if (manager != null)
            {
                style = manager.StyleResolved;
                switch (style)
                {
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.Office2010:
                        // Ribbon styles resolve as a normal push button rather than as a toggle.
                        context = new ToolBase.ResolveAppearanceRibbonButtonInfo(UIElementButtonType.PushButton, UIElementButtonState.Normal);
                        break;
                }
            }

            // Added new param to indicate that the tool appearance should be resolved for its instance
            //
            this.Tool.ResolveAppearance(false, ref appearanceData, ref requestedProps, false, false, context);

            // If the tool's owning toolbar is a QA toolbar at the top location, then turn off Button requested props
            if ( this.Tool.OwningToolbarBase is QuickAccessToolbar &&
                 ((QuickAccessToolbar)this.Tool.OwningToolbarBase).Location == QuickAccessToolbarLocation.AboveRibbon)
                requestedProps &= ~AppearancePropFlags.Button;
        }

        /// <summary>
        /// Draws the 'focus ' rect on top of the element's non-client border and content (if any).
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called by the framework after drawing the main element
        /// and its children (if neccessary) in order to draw the 'focus' rect. This ensures
        /// that it will not be overdrawn by the element content if the element paints outside
        /// its <see cref="UIElement.RectInsideBorders"/> rect.
        /// </p>
        /// </remarks>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            // Without a manager neither the selection rect nor the insertion bar is drawn.
            if (this.ToolbarsManager == null)
                return;

            // Tool is used here before the null check below, so that check does not guard this
            // call.
            if (this.ToolbarsManager.CustomizingTool(this.Tool))
            {
                // Call DrawToolSelectionRect which will determine if
                // an X button needs to be drawn within the rect
                this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.Tool );
            }

            if (this.Tool != null)
                this.Tool.DrawToolInsertionBar( this, ref drawParams );
        }

        internal void InitAppearanceInternal(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            this.InitAppearance(ref appearanceData, ref requestedProps);
        }

        #region OnCheckStateChange

        /// <summary>
        /// Called after the check state property has changed either by user interaction or due to the check state property being dynamically set.
        /// </summary>
        protected override void OnCheckStateChange()
        {

            UltraToolbarsManager manager = this.ToolbarsManager;

            // hide all the popup windows (this is so handling the instance
            // click event can show a local popup if desired)
            if (manager != null)
                manager.PopupManager.CloseAllPopups(true);

            switch (this.CheckState)
            {
                case CheckState.Unchecked:
                    // Set the tool to unchecked.
                    this.Tool.Checked = false;
                    // Force the checkbox back to its checked state if the tool stayed checked.
                    if (this.Tool.Checked)
                        this.InitializeCheckState(CheckState.Checked);
                    break;

                case CheckState.Checked:
                    this.Tool.Checked = true;
                    break;
            }
        }
        #endregion // OnCheckStateChange

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element.
        /// </summary>
        /// <remarks>
        /// If you wish to returns focus to the control that has focus you can change the <b>Focusable</b> property to false.
        /// </remarks>
        protected internal override void OnMouseEnter()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            // No tooltip or hot tracking while customizing.
            if (manager == null || manager.Customizing == true)
                return;

            this.Tool.DisplayToolTip();

            // The tooltip still shows for a disabled tool, but base hover handling only runs when
            // it is enabled.
            if (this.Tool.EnabledResolved)
                base.OnMouseEnter();
        }

        #endregion // OnMouseEnter

        /// <summary>
        /// Called when the mouse moves over the element.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            // Note that this method might get called if the mouse is captured when a new
            // element is displayed. For example, when combo is dropped down and the mouse
            // is captured by it, then if a new element gets displayed at mouse's current
            // location (which happens with scroll arrows when a combo is dropped down)
            // then the new element get into an infinite loop where it keeps calling events
            // like OnMouseEnter, OnMouseHover, etc... We should ignore such spurious events.
            // 
            if (this.IsMouseDown)
                return;


            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
                return;

            // Once one tool has hovered, tooltips of neighbouring tools show at once until the
            // mouse leaves.
            manager.ImmediateToolTipDisplayMode = true;

            // Tooltips are not shown while another tool is active.
            if (manager.ActiveTool == null)
                this.Tool.DisplayToolTip();
        }

        /// <summary>
        /// Called after the mouse moves off the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
                return;

            if (manager.Customizing)
            {
                // During customizing only the base handling runs; tooltip and activation state are
                // left alone.
                base.OnMouseLeave();
                return;
            }

            ToolBase tool = this.Tool;

                if (tool != null)
                    tool.ForceDrawAsActive = false;

            // Runs after the null check above without a guard of its own, so a null tool would
            // throw here.
            tool.HideToolTip();
            manager.ImmediateToolTipDisplayMode = false;

            // Disabled tools skip base handling and deactivation, matching OnMouseEnter.
            if (!(tool.EnabledResolved))
                return;

            base.OnMouseLeave();

            ToolBase activeTool = manager.ActiveTool;
            // Compares against both the tool and its underlying tool because either may be the
            // manager's active tool.
            if (activeTool == tool || activeTool == tool.UnderlyingTool)
                   tool.DeactivateToolUnlessOwnerHasCapture();
        }

        /// <summary>
        /// Positions any child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // For now just reposition all the elements
            this.ChildElements.Clear();

            // Children are cleared and re-added on every layout; the lazily created elements are
            // reused.
            Rectangle rectInsideBorders = this.RectInsideBorders;

				Rectangle glyphRect = new Rectangle(Point.Empty, this.Tool.GlyphSize );

            // Layout the check box or option button
            if ( !this.Tool.IsVertical )
            {
                DrawUtility.AdjustHAlign( HAlign.Left, ref glyphRect, rectInsideBorders );
                DrawUtility.AdjustVAlign( VAlign.Middle, ref glyphRect, rectInsideBorders );
                // The 5-pixel offset sets the glyph apart from the left edge; the text rect below
                // uses the same gap.
                glyphRect.X += 5;
            }
            else
            {
                DrawUtility.AdjustHAlign( HAlign.Center, ref glyphRect, rectInsideBorders );
                DrawUtility.AdjustVAlign( VAlign.Top, ref glyphRect, rectInsideBorders );
                // In vertical layout the glyph is centred at the top with the same 5-pixel gap
                // downward.
                glyphRect.Y += 5;
            }

			// A tool without an option set draws a check box; otherwise it draws an option button.
			if ( this.Tool.OptionSet == null )
			{
				this.CheckElement.Rect = glyphRect;
				this.ChildElements.Add( this.CheckElement );
			}
			else
			{
				this.RadioButtonElement.Rect = glyphRect;
				this.ChildElements.Add( this.RadioButtonElement );
			}


            // Initialize an AppearanceData structure with the resolved
            // appearance of the button
            //
            AppearanceData appData = new AppearanceData();
            // Only properties that will actually be used are requested, so resolution is skipped
            // when neither text nor image is shown.
            AppearancePropFlags requestedProps = 0;

            // only need to resolve certain props since we are going
            // to directly set the appearnace values
            if (this.Tool.InstanceDisplaysImage)
                requestedProps |= AppearancePropFlags.Image;

            if (this.Tool.InstanceDisplaysText)
                requestedProps |= AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

            if (requestedProps != 0)
                this.Tool.ResolveAppearance(ref appData, ref requestedProps);


            // First check if we are supposed to display the text for this
            // button instance
            //
            if (this.Tool.InstanceDisplaysText)
            {
                this.ImageAndTextElement.Text		=	this.Tool.CaptionResolved;
                this.ImageAndTextElement.TextHAlign	=	appData.TextHAlign;
                this.ImageAndTextElement.TextVAlign	=	appData.TextVAlign;
                this.ImageAndTextElement.ImageHAlign = appData.ImageHAlign;
                this.ImageAndTextElement.ImageVAlign = appData.ImageVAlign;
            }
            else
                this.ImageAndTextElement.Text = null;

            if (this.Tool.InstanceDisplaysImage)
            {
                ImageList imageList = this.Tool.ImageList;
                Image image = appData.GetImage(imageList);

                this.ImageAndTextElement.Image		=	image;
                if (image != null)
                {
                    Color oldColor = this.ToolbarsManager.ImageTransparentColor;
                    // Maps only an explicitly set, non-transparent color; otherwise any earlier
                    // color map is cleared so a stale one is not reused.
                    if (this.ToolbarsManager.ShouldSerializeImageTransparentColor() && oldColor != Color.Transparent)
                    {
                        ColorMap[] colorMaps = new ColorMap[1];
                        colorMaps[0] = new ColorMap();
                        colorMaps[0].NewColor = Color.Transparent;
                        colorMaps[0].OldColor = oldColor;

                        this.ImageAndTextElement.ImageElement.ColorMaps = colorMaps;
                    }
                    else
                        this.ImageAndTextElement.ImageElement.ColorMaps = null;
                }

            }
            else
                this.ImageAndTextElement.Image = null;
            

            Rectangle imageAndTextElementRect;

            if ( !this.Tool.IsVertical )
            {
                // The text rect starts 5 pixels right of the glyph; with the glyph ending at 21
                // and borders at 100, the width is 74, and it is not clamped, so it can go
                // negative on a narrow element.
                imageAndTextElementRect = new Rectangle(
                    glyphRect.Right + 5,
                    rectInsideBorders.Y,
                    rectInsideBorders.Right - (glyphRect.Right + 5),
                    rectInsideBorders.Height );
            }
            else
            {
                // Vertical layout puts the text below the glyph with the same 5-pixel gap.
                imageAndTextElementRect = new Rectangle(
                    rectInsideBorders.X,
                    glyphRect.Bottom + 5,
                    rectInsideBorders.Width,
                    rectInsideBorders.Bottom - (glyphRect.Bottom + 5) );
            }

            this.ImageAndTextElement.Vertical           = this.Tool.IsVertical;
            // Alignments are translated only in vertical mode, so horizontal alignment values keep
            // their meaning when rotated.
            this.ImageAndTextElement.TranslateAlignments= this.Tool.IsVertical;
            this.ImageAndTextElement.TextPlacement = this.Tool.CaptionPlacement;
            this.ImageAndTextElement.Rect = imageAndTextElementRect;
            this.ChildElements.Add(this.ImageAndTextElement);
        }

		/// <summary>
		/// Returns a boolean value indicating whether this instance wants mouse hover notifications.
		/// Overridden.
		/// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                // Hover notifications are turned off while customizing, matching OnMouseEnter.
                if (manager == null || manager.Customizing == true)
                    return false;


                return true;
            }
        }

        #region IButtonDrawStateSource Members

        // Code to expose ButtonState, CheckState and ElementButtonState 
        // to the borders
        //
        ButtonState IButtonDrawStateSource.ButtonDrawState
        {
            get
            {
                // Initialize to normal
                ButtonState state = System.Windows.Forms.ButtonState.Normal;

                // Pushed only when the mouse is both down and over the element, not merely down.
                if ((this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                    state |= System.Windows.Forms.ButtonState.Pushed;
                else
                    state = state;

                // A toggled-down state button draws as checked.
                if ((this.ButtonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
                    state |= System.Windows.Forms.ButtonState.Checked;

                if (this.Tool.EnabledResolved == false)
                    state |= System.Windows.Forms.ButtonState.Inactive;

                return state;
            }

        }

        CheckState IButtonDrawStateSource.CheckState
        {
            get
            {
                // Reports checked from the button state rather than from Tool.Checked, so the
                // glyph follows the element's visual state.
                if ((this.ButtonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
                    return CheckState.Checked;

                return CheckState.Unchecked;

            }
        }

        UIElementButtonState IButtonDrawStateSource.ElementButtonState
        {
            get
            {
                UIElementButtonState state = this.ButtonState;

                UltraToolbarsManager manager = this.ToolbarsManager;

                // remove the mouse pushed state if we are customizing the manager
                //
                if (manager == null || manager.Customizing)
                    state &= ~UIElementButtonState.MouseDown;

                return state;
            }
        }

        #endregion
    }
}
