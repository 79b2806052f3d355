using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for Tool
	/// </summary>
	public class ButtonToolUIElement : ImageAndTextButtonUIElement
	{

		#region Private Members

		private DateTime				lastClickProcessedTime = DateTime.MinValue;
		private ToolBase				tool				   = null;
		private bool					mouseDownSinceLastClick= false;
		private TextUIElement			textElementLine1       = null;
		private TextUIElement			textElementLine2       = null;

		#endregion Private Members

		#region Constructor

		internal ButtonToolUIElement( UIElement parent, ToolBase tool, UIElementButtonType buttonType ) : base( parent, buttonType )
		{
			this.InitializeElement( tool );
		}

		#endregion Constructor

		#region Base Class Overrides

		#region BorderSides

		/// <summary>
		/// Returns the sides where we want borders to draw.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Since the borderstyle does no borders at the top now we 
				// do not want to use the parent's sides for the dropdown.
				// If its a dropdown then we only want to use the Top, Left, and Bottom.
				// For a flat dropdown tool we want to use the left, top, right, and bottom
				//
				// The system menu button has no border sides.
				//
				if ( this.tool is SystemMenuTool )
					return (Border3DSide)0;
				
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager != null && tool != null )
				{
					PopupToolBase popupTool = this.tool.PopupTool;

					// A segmented dropdown has its own arrow element with its own borders, so the
					// shared-border rules apply only to a non-segmented arrow or to any dropdown
					// while it is open.
					if ( popupTool != null && popupTool.DisplayDropDownArrow &&
						( popupTool.DisplayDropDownArrowSegmented == false || popupTool.IsOpen ) )
					{
						switch (this.ButtonStyle)
						{
							case UIElementButtonStyle.Office2007RibbonButton:
							case UIElementButtonStyle.ScenicRibbonButton:
							case UIElementButtonStyle.Office2010Button:
								// The ribbon styles keep the parent's four sides. Other non-Office
								// 2000 styles drop the right side so the button and its arrow read
								// as one bordered unit.
								return this.Parent.BorderSides & (Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
							default:
								if ( manager.IsNonOffice2000Style )
									return this.Parent.BorderSides & ( Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom );
								else
									return this.Parent.BorderSides;
						}
					}
				}

				return base.BorderSides;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style of the element. Can be overridden in a derived class.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null != this.tool )
				{
					UltraToolbarsManager tm = this.ToolbarsManager;

					if ( tm == null )
						return UIElementBorderStyle.Default;

					if ( this.tool is SystemMenuTool )
						return UIElementBorderStyle.None;
					
					// The SystemActionTools for SystemMenus/SystemButtons that are
					// on the toolbar still use the tool's border style.
					//
					if ( this.tool is SystemActionTool && this.tool.OwnerIsToolbarInternal )
					{
						return UIElementBorderStyle.Raised;
					}
                    
					// The scenic ribbon uses solid borders in high contrast
					if ( tm.StyleResolved == ToolbarStyle.ScenicRibbon && Utilities.IsHighContrast )
					{
						return UIElementBorderStyle.Solid;
					}

					PopupToolBase popupTool = this.tool.PopupTool;
					// While a popup is open the button takes the parent's border style, so it
					// matches the open dropdown frame.
					if ( popupTool != null && popupTool.IsOpen )
					{
						if ( tm.IsNonOffice2000Style )
							return this.Parent.BorderStyle;
						else	
							// use InsetSoft as some subclasses expect something other
							// than default
							//
							return UIElementBorderStyle.InsetSoft;
					}
				}
				return base.BorderStyle;

			}
		}

		#endregion BorderStyle

		#region ButtonClick

		/// <summary>
		/// Overridden. Called when button is clicked. Returns true if the button
		/// was processed (and no further processing is needed by caller).
		/// </summary>
		/// <returns>True if the button was processed (and no further processing is needed by caller).</returns>
		protected override bool ButtonClick()
		{
			// call our button click logic
			//
			this.DoClickProcessing( null );

			// return true so we don't decrement our 'Pressed' count
			//
			return true;
		}
		#endregion ButtonClick

		#region ButtonState

		/// <summary>
		/// Gets or sets the button state.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			set
			{
				base.ButtonState = value;
			}
			get
			{
				// We do not want to report the hot or down states on the systemmenutool.
				//
				if ( tool is SystemMenuTool )
					return base.ButtonState & ~( UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown );

				// The old style 3d buttons keep the button state unmodified.
				//
				if ( this.ButtonStyle == UIElementButtonStyle.Button3DOldStyle )
					return base.ButtonState;

				PopupToolBase popupTool = this.tool.PopupTool;
				// An open or active popup forces the hot state so the button half stays
				// highlighted while its dropdown is shown.
				if ( popupTool != null && ( popupTool.IsOpen || popupTool.DrawAsActive ) )
					return base.ButtonState | UIElementButtonState.MouseOver;

				bool drawAsActive = this.tool.DrawAsActive;

				if ( drawAsActive )
				{
					// Since some ribbon buttons (app menus and qat items) can be in a
					// "down" state where the mouse is not over them, we need to preserve
					// that "down" state.
					//
					if ( ( this.tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
							this.tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton ||
							this.tool.ButtonStyle == UIElementButtonStyle.Office2010Button ) &&
						( base.ButtonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown )
						return base.ButtonState;

					return base.ButtonState | UIElementButtonState.MouseOver;
				}

				// remove the mouse over from a disabled tool so it doesn't
				// draw its appearance as if it were hot
				//
				if ( this.IsMouseOver && !this.tool.EnabledResolved )
					this.buttonStateValue ^= UIElementButtonState.MouseOver;

				// Without DrawAsActive the hot state is never reported, so hot drawing follows the
				// manager's active tool and not raw mouse position.
				return base.ButtonState & ~UIElementButtonState.MouseOver;
			}
		}

		#endregion ButtonState

		#region ButtonStyle
		/// <summary>
		/// Gets the resolved button style for this element
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.tool.ButtonStyle;
			}
		}
		#endregion //ButtonStyle

		#region ClipSelf

		/// <summary>
		/// Returns true if and children elements should be clipped to our rect
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Rounded buttons clip their children so images and text do not paint over the cut
				// corners.
				Corners roundCorners = CalculateRoundCorners();
				if (roundCorners != Corners.None)
					return true;

				return base.ClipSelf;
			}
		}

		#endregion ClipSelf

		#region DrawBackColor
		/// <summary>
		/// Called to draw the elements background fill.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			ToolBase tool = this.tool;
			PopupToolBase popupTool = tool as PopupToolBase;

			// The system menu should not preserve any fill since we
			// do not want a border around the system menu.
			//
			if ( tool is SystemMenuTool )
				return;

			bool drawDefault = true;
			Rectangle rect = this.Rect;

			if (popupTool != null)
			{
				if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
				{
					PopupToolUIElement popupUI = parentElement as PopupToolUIElement;

					if (popupUI != null)
					{
						drawParams.DrawBackColor(drawParams.InvalidRect);

						bool isPopupOpen = popupTool.IsOpen || popupTool.IsOpening;
						bool isOver = isPopupOpen ? false : this.IsMouseOver;

						bool isStateButtonVersion = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton;
						bool isChecked = isStateButtonVersion ? popupTool.Checked : false;

						// Highlights the whole segmented Vista split button when the pointer is
						// over the popup's arrow part rather than this half, and nothing is
						// pressed, checked or open.
						if (popupTool.IsSegmentedDropDownArrowStyle &&
							!isPopupOpen && 
							popupTool.DrawAsActive &&
							popupUI.IsMouseOver &&
							! isOver &&
							! isChecked &&
							! this.IsMouseDown &&
							this.Enabled)
						{
							// draw the whole button to highlight it
							DrawUtility.DrawWindowsVistaToolbarButtonOverlay(
								ref drawParams, 
								true, 
								this.IsMouseDown, 
								popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton,
								isChecked,
								popupUI.IsMouseOver);

							// now highlight the top half of the area
							using(SolidBrush sb = new SolidBrush(WindowsVistaColorTable.Colors.SplitButtonExtraHightlightOverlayColor))
							{
								Rectangle topHalfRect = this.Rect;
								// Integer division; an odd height leaves the extra pixel in the
								// lower half.
								topHalfRect.Height = topHalfRect.Height / 2;
								drawParams.Graphics.FillRectangle(sb, topHalfRect);
							}
						}
						// The Vista style under a popup element never falls through to the default
						// fill or glows.
						return;
					}
				}
				else if (tool.ButtonStyle != UIElementButtonStyle.Office2007RibbonButton &&
					tool.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton &&
					tool.ButtonStyle != UIElementButtonStyle.Office2010Button)
				{
					// Non-ribbon popup buttons paint a background only while pressed and never
					// while their dropdown is open, where the popup frame draws instead.
					if (!tool.IsPressed && !this.IsMouseDownAndOver)
						return;

					if (popupTool.IsOpen)
						return;
				}
				else
				{
					PopupToolUIElement popupUIe = parentElement as PopupToolUIElement;

					if (popupTool != null && this.parentElement is PopupToolUIElement && tool.IsLargeRibbonTool)
					{
						// Large popup buttons fill the whole popup element when
						// checked or pressed.
						//                            
						bool isMouseDown = this.IsMouseDown;
						bool isChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton ? popupTool.Checked : false;

						if (isChecked || isMouseDown)
						{
							// Large ribbon popup buttons fill the parent popup element's rect,
							// covering the arrow area as well, when checked or pressed.
							rect = popupUIe.Rect;
							drawParams.DrawBackColor( ref drawParams.AppearanceData, rect, drawParams.InvalidRect, this.Enabled );
							drawDefault = false;
						}
					}
				}
			}

			if ( drawDefault )
				base.DrawBackColor( ref drawParams );

			Color c = drawParams.AppearanceData.BackColor;

			// Glows are only layered over a fully opaque back colour; a partly transparent one
			// would show the glow through.
			if (c.A == 255 && this.tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton && this.tool.EnabledResolved)
			{
				if (!this.IsInButtonGroup && !Utilities.IsHighContrast)
				{
					Color tintingColor = Color.Empty;

					if (this.IsMouseDownAndOver)
						tintingColor = Office2007ColorTable.Colors.ButtonPressedGlow;
					else if ((!this.IsPressed))
					{
						if ((this.tool.DrawAsActive || this.IsMouseOver || this.IsMouseDown))
							tintingColor = Office2007ColorTable.Colors.ButtonHighlightGlow;
					}
					else if (this.IsPressed)
					{
						if (this.IsMouseOver)
							tintingColor = Office2007ColorTable.Colors.ButtonHighlightCheckedGlow;
						else
							tintingColor = Office2007ColorTable.Colors.ButtonCheckedGlow;
					}

					// we should not apply any glow if there is not tintingcolor.
					//
					if (tintingColor.IsEmpty)
						return;
					
						DrawUtility.DrawGlowGradient(rect, GlowOrientation.Bottom, drawParams.Graphics, tintingColor, ToolBase.OuterGlowColor, 50, 0, 100);
				}
			}

            if (this.tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
            {
                bool drawShadow = false;
                if (this.tool is StateButtonTool)
                    drawShadow = (this.tool as StateButtonTool).Checked && (this.tool as StateButtonTool).ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Button;
                else if (popupTool != null)
                    drawShadow = popupTool.Checked && !popupTool.IsOpen;

                if (drawShadow)
                    ButtonToolUIElement.DrawScenicRibbonPressedShadow(ref drawParams, this.Rect);
            }

			c = drawParams.AppearanceData.BackColor;
			if (c.A == 255 && this.tool.ButtonStyle == UIElementButtonStyle.Office2010Button && this.tool.EnabledResolved)
			{
				if (!this.IsInButtonGroup && !Utilities.IsHighContrast)
				{
					Color tintingColor = Color.Empty;

					if ((!this.IsPressed))
					{
						if ((this.tool.DrawAsActive || this.IsMouseOver || this.IsMouseDown))
							tintingColor = Office2010ColorTable.Colors.ButtonHighlightGlow;
					}

					if (tintingColor.IsEmpty)
						return;

				    System.Drawing.Color opaqueColor = Color.Transparent;                

					// Large ribbon buttons start the glow lower (19 against 70) so it covers only
					// the bottom of the taller button.
					if (this.Tool.IsLargeRibbonTool)
						DrawUtility.DrawGlowGradient(rect, GlowOrientation.Bottom, drawParams.Graphics, tintingColor, opaqueColor, 19, 55, 100);
					else
						DrawUtility.DrawGlowGradient(rect, GlowOrientation.Bottom, drawParams.Graphics, tintingColor, opaqueColor, 70, 55, 100);
				}
			}

		}
		#endregion DrawBackColor
		#region DrawBorders
		/// <summary>
		/// Called to draw to element's borders.
		/// </summary>
		/// <param name="drawParams">The structure containing draw parameters.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// The system menu should not draw any borders.
			//
			if ( this.tool is SystemMenuTool )
				return;

			PopupToolBase popupTool = this.tool.PopupTool;
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.WindowsVistaToolbarButton:
					if (this.ShouldDrawRoundedBorders)
						DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, this.CalculateRoundCorners());
					return;
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.ScenicRibbonButton:
					// the Office 2007 style keeps its ribbon borders in high contrast
					if (buttonStyle == UIElementButtonStyle.Office2007RibbonButton || !Utilities.IsHighContrast)
					{
						if (this.ShouldDrawRoundedBorders)
						{
							UIElementButtonState state = this.ButtonState;
							Corners roundCorners = this.CalculateRoundCorners();

							if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
								DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, state, roundCorners);
							else if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
								DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, state, this.tool.EnabledResolved, roundCorners);
							else
							{
								DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, state, this.tool.EnabledResolved, roundCorners);
								// A normal-state footer button gets a second border pass with
								// fixed border colours, since footer tools always draw rounded
								// borders.
								if ((state == UIElementButtonState.Normal) && (this.tool.Owner is ApplicationMenuFooterToolbar))
								{
									DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, roundCorners, Office2007ColorTable.Colors.ButtonBorderColor, Office2007ColorTable.Colors.ButtonBorderColor, Color.Transparent);
								}
							}
							
							// fall out to draw group separators after the
							// rounded buttons are drawn
						}
						if (this.ShouldDrawGroupButtonSeparators)
						{
							RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement();

							// just to make sure this is correct
							//
							if (null != groupElem)
							{
								// Position in the group comes from edges matching the group's
								// rect; the last button draws no right separator and the first no
								// left one.
								bool isBeginningButton = this.Rect.Left == groupElem.Rect.Left;
								bool isEndingButton = this.Rect.Right == groupElem.Rect.Right;

								Rectangle rect = this.RectInsideBorders;
								Graphics g = drawParams.Graphics;								

								bool isScenicRibbon = this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;
								bool isOffice2010 = this.Tool.ButtonStyle == UIElementButtonStyle.Office2010Button;

								if (!isEndingButton)
								{
									Pen dark;
									Pen right;
									Point p1, p2;

									if (isScenicRibbon)
									{
										dark = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorDark);
										p1 = new Point(rect.Right - 1, rect.Top + 2);
										p2 = new Point(rect.Right - 1, rect.Bottom - 3);
									}
									else if (isOffice2010)
									{
										dark = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorDark);
										p1 = new Point(rect.Right - 1, rect.Top + 2);
										p2 = new Point(rect.Right - 1, rect.Bottom - 3);
									}
									else
									{
										dark = drawParams.GetPen(DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorDark);
										// Office 2007 separators run one pixel longer at each end
										// than the Scenic and Office 2010 ones, and have no light
										// line on the right.
										p1 = new Point(rect.Right - 1, rect.Top + 1);
										p2 = new Point(rect.Right - 1, rect.Bottom - 2);
									}

									g.DrawLine(dark, p1, p2);

									if (isScenicRibbon)
									{
										right = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);										
										p1 = new Point(rect.Right - 2, rect.Top + 2);
										p2 = new Point(rect.Right - 2, rect.Bottom - 3);
										g.DrawLine(right, p1, p2);
									}
									else if (isOffice2010)
									{
										right = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);										
										p1 = new Point(rect.Right - 2, rect.Top + 2);
										p2 = new Point(rect.Right - 2, rect.Bottom - 3);
										g.DrawLine(right, p1, p2);
									}
								}

								// When the group holds only buttons the left light line moves in
								// one pixel.
								int offsetForBeginningButton = groupElem.HasOnlyButtons ? 1 : 0;
								if (!isBeginningButton)
								{
									Pen left;
									Point p1, p2;

									if (isScenicRibbon)
									{
										left = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);										
										p1 = new Point(rect.Left + offsetForBeginningButton, rect.Top + 2);
										p2 = new Point(rect.Left + offsetForBeginningButton, rect.Bottom - 3);
									}
									else if (isOffice2010)
									{
										left = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);										
										p1 = new Point(rect.Left + offsetForBeginningButton, rect.Top + 2);
										p2 = new Point(rect.Left + offsetForBeginningButton, rect.Bottom - 3);
									}
									else
									{
										left = drawParams.GetPen(DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorLight);										
										p1 = new Point(rect.Left + offsetForBeginningButton, rect.Top + 1);
										p2 = new Point(rect.Left + offsetForBeginningButton, rect.Bottom - 2);
									}

									g.DrawLine(left, p1, p2);
								}
							}
						}
						break;
					}
					goto default;
				default:

                if ( popupTool != null && popupTool.IsOpen )
					{
					UltraToolbarsManager manager = this.ToolbarsManager;
					if ( manager != null && manager.IsNonOffice2000Style )
						drawParams.DrawBorders();
					else
							base.DrawBorders( ref drawParams );
					}
					else
						// call the base class
						//
						base.DrawBorders( ref drawParams );
						break;
            }
    }
		#endregion DrawBorders
		#region DrawImageBackground

		/// <summary>
		/// Called to draw an element's background.
		/// </summary>
		/// <param name="drawParams">The structure containing draw parameters.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// System tools and popup tools draw no image background; popup tool backgrounds come
			// from the popup element.
			if ( this.tool is SystemMenuTool || this.tool is SystemActionTool )
				return;

			if ( this.tool != null && this.tool.PopupTool != null )
				return;

			base.DrawImageBackground( ref drawParams );
		}

		#endregion DrawImageBackground

		#region DrawForeground

		/// <summary>
		/// Called to draw to element's foreground.
		/// </summary>
		/// <param name="drawParams">The structure containing draw parameters.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// The system menu should not draw a foreground.
			//
			if ( this.tool is SystemMenuTool )
				return;

			base.DrawForeground( ref drawParams );

			// For popup tools the customizing selection and insertion bar are drawn by the popup
			// element, not here.
			if ( this.tool != null && this.tool.PopupTool != null )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			if ( manager.CustomizingTool( this.tool ) )
				manager.DrawToolSelectionRect( this, ref drawParams, this.tool );

			if ( this.tool != null )
				this.tool.DrawToolInsertionBar( this, ref drawParams );
		}

		#endregion DrawForeground

		#region DrawTheme
		/// <summary>
		/// Called to draw the theme background.
		/// </summary>
		/// <param name="drawParams">The structure containing draw parameters.</param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Always false, so the themed renderer is never used and the button styles above do
			// all the drawing.
			return false;
		}
		#endregion DrawTheme
		#region InitAppearance

		/// <summary>
		/// Called to set the initial appearance structure.
		/// </summary>
		/// <param name="appearance">The appearance structure to init. The caller passes the values from our primary context, or the default UI element appearance if we don't have a primary context. </param>
		/// <param name="requestedProps">The new values for the appearance to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// this appearance is different that most, it has a default border
			// even for the down state, providing an up appearance for pressed buttons
			//
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			// set the attributes for a pressed down Office 2000 button
			//
			if ( manager.StyleResolved == ToolbarStyle.Office2000 && 
				!( this.tool is SystemMenuTool ) && this.IsStateButtonDown && 
				!this.IsMouseOver && !this.IsMouseOver )
			{
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2 = Color.White;
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps = requestedProps & ~( AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );
			}

			// resolve the button state
			//
			UIElementButtonState state = this.ButtonState;

			bool drawActive = this.tool.DrawAsActive;

			object context = null;

			if ( this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton || 
				this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton   ||
				this.ButtonStyle == UIElementButtonStyle.Office2010Button )
			{
				// Make sure that the mouse over state doesn't cause the theme appearance
				// to use the active button appearance.
				//
				if (drawActive && this.IsMouseDown && !this.IsMouseOver)
					drawActive = false;

				PopupToolBase popupTool = this.tool == null ? null : this.tool.PopupTool;
				PopupToolUIElement popupElement = this.parentElement as PopupToolUIElement;
				if (popupTool != null && popupElement != null)
				{
					bool isPopupOpen = popupTool.IsOpen || popupTool.IsOpening;
					bool popupResolvedDrawAsActive = popupTool.DrawAsActive || isPopupOpen;
					drawActive = popupResolvedDrawAsActive;
					bool isOver = isPopupOpen ? false : this.IsMouseOver;
					bool isButtonMouseDown = this.IsMouseDown;

					bool isStateButtonVersion = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton;
					bool isChecked = isStateButtonVersion ? popupTool.Checked : false;
					
					// True when the pointer is over the arrow part of a segmented popup, or the
					// popup is open, so this button half shows only a light top highlight; never
					// for the Scenic style here.
					bool isTopHalfOf = popupTool.IsSegmentedDropDownArrowStyle && popupResolvedDrawAsActive && ( popupElement.IsMouseOver || isPopupOpen ) && !isOver &&
						this.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton;

					// An open segmented Scenic popup always uses the top-half look.
					if (!isTopHalfOf && popupTool.IsOpen && popupTool.IsSegmentedDropDownArrowStyle && popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
						isTopHalfOf = true;

					if (isChecked && (!isTopHalfOf || popupTool.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton))
					{
						if (!isOver)
						{
							// we ignore the mouseover
							state &= ~UIElementButtonState.MouseOver;
						}

						context = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, state);
					}
					else if ( isButtonMouseDown )
					{
						context = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, state );
					}
					else if ( isTopHalfOf )
					{
						// Each override applies only when the prop was requested and not already
						// set by an appearance, and clears the request so ResolveAppearance leaves
						// it alone.
						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
								 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
								appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonHighlightLightenColor;
                            else if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
								appearance.BackColor = Office2010ColorTable.Colors.ButtonHighlightBorderInner;
							else
								appearance.BackColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
                                 
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						
						if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) == AppearancePropFlags.BackHatchStyle &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackHatchStyle ) )
						{
							appearance.BackHatchStyle = BackHatchStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
						}
					}
					else
					{ 
						// Draw transparent by default for other 'states' of the popup button
						//
						if ( ( requestedProps & AppearancePropFlags.BackColorAlpha ) == AppearancePropFlags.BackColorAlpha &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
						{
							// Other states of a ribbon popup button draw transparent so the popup
							// element's background shows through.
							appearance.BackColorAlpha = Alpha.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
						}
					}
				}
			}

			// Create a context object to attach to the appearance
			// 
			if ( context == null )
			{
				// Without the active state the hot bit is dropped, so the context never asks for a
				// hot appearance.
				if ( !drawActive )
					state &= ~ UIElementButtonState.MouseOver;

				context = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, state );
			}
			// Resolve the appearance using the appropriate tool method.
			//
			// We want to use the button state for the state button
			// in the button's state and not just the isMouseOver & isActuallyPressed 
			// for the state button tool.
			//
			bool isMouseDown    = this.IsMouseDownAndOver;
			bool isActuallyPressed = this.tool.IsPressed;

			// In high contrast the border colors are supplied here unless
			// they have already been set.
			if ( Utilities.IsHighContrast )
			{
				if ((requestedProps & AppearancePropFlags.BorderColor) != 0
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					if ( isActuallyPressed && ! isMouseDown )
					{
						appearance.BorderColor = Color.Transparent;
						// XOR clears the flag, since the enclosing test proves it is set.
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
					}
					else if ( isMouseDown )
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
					}
					else if (this.IsHotTracked)
					{
						appearance.BorderColor = SystemColors.HighlightText;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
					}
				}

				if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					if (isActuallyPressed && !isMouseDown)
					{
						// A toggled-on button with no mouse down gets a transparent outer border;
						// a mouse down replaces both border colours with ControlDark.
						appearance.BorderColor2 = Color.Transparent;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
					}
					if ( isMouseDown )
					{
						appearance.BorderColor2 = SystemColors.ControlDark;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
					}
				}
			}
			this.tool.ResolveAppearance(	false, ref appearance, ref requestedProps, 
				drawActive, 
				isMouseDown || isActuallyPressed,
				context );


			// Don't use the parent controls' hottrack colors for the
			// ribbon and vista button styles.
            //
            switch (this.Tool.ButtonStyle)
            {
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2010Button:
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.WindowsVistaToolbarButton:
                    break;
                default:
				if ( drawActive && manager.IsNonOffice2000Style )
				{
					// The mouse down color for non-office 2000 styles is set 
					// to a lighter color. When right clicking on a Toolbar 
					// Tool the color is reset. So the appearance is wrong. 
					// Instead of the lighter mouse down color, it defaults 
					// to the hightlight color. 
					//
					if ( isMouseDown || ( this.IsMouseOver && isActuallyPressed && tool.PopupTool == null ) )
					{
						// XP highlight colours map to the mouse-down colour; other colours are
						// darkened, by 30 for Visual Studio 2005 and 25 for other styles.
						if(appearance.BackColor.Equals(((object)XPItemColor.HighlightMouseOver)) == true || appearance.BackColor.Equals(((object)XPItemColor.HighlightStateToolPressed)) == true)
							appearance.BackColor= XPItemColor.HighlightMouseDown;
						else if (manager.StyleResolved != ToolbarStyle.VisualStudio2005)
							appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 25 );
						else
							appearance.BackColor = UltraToolbarsManager.DarkenColor(appearance.BackColor, 30);
					}
				}
				break;
			}


			// Office 2007 QAT-specific appearance logic
			QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
			if (qat != null && qat.Location == QuickAccessToolbarLocation.AboveRibbon)
			{
				// A QAT above the ribbon gets no back colour alpha from the resolve, whatever was
				// resolved earlier.
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
			}
		}

		#endregion InitAppearance

		#region IsShadowImageSupported

		/// <summary>
		/// Indicates whether shadow images are supported for this element based on its context.
		/// </summary>
		protected override bool IsShadowImageSupported
		{
			get
			{
				// If the tool is being used on a task pane toolbar
				// then draw the tool image without a shadow.
				ToolBase tool = this.tool;
				if (tool != null && 
					tool.OwnerIsToolbarInternal &&
					tool.OwningToolbarInternal.OwningTaskPaneToolbar != null)
					return false;

				return true;		
			}
		}

		#endregion IsShadowImageSupported

		#region OnClick

		/// <summary>
		/// Called when an element is clicked.
		/// </summary>
		/// 
		internal protected override void OnClick()
		{
			base.OnClick();
		}

		#endregion OnClick

		#region OnDoubleClick
		/// <summary>
		/// Called when a double click occurs.
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the mouse cursor is over an area of the element that allows the user to resize</param>
		/// <remarks>
		/// <p class="body">For most UI Element double-click actions have been implemented as two single-click actions. This avoids an undesired effect of generating two single-click events at the same time as the double-click event. However, it is recommended that OnDBLClick only be used where single-click is not an alternative, since the event will otherwise have no effect.</p>
		/// </remarks>
		internal protected override void OnDoubleClick(bool adjustableArea)
		{
			bool toolEnabled = true;
			if (this.tool != null)
				toolEnabled = this.tool.EnabledResolved;

			if ( toolEnabled == false)
				return;

			base.OnDoubleClick(adjustableArea);
		}
		#endregion OnDoubleClick
		#region OnAfterDraw
		/// <summary>
		/// Called after an element has been drawn
		/// </summary>
		/// <param name="drawParams">The structure containing draw parameters.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			if ( this.tool != null && this.tool.PopupTool != null )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			if ( manager.CustomizingTool( this.tool ) )
				manager.DrawToolSelectionRect( this, ref drawParams, this.tool );

			if ( this.tool != null )
            this.tool.DrawToolInsertionBar( this, ref drawParams );
		}
		#endregion OnAfterDraw
		#region OnButtonStateChange
		/// <summary>
		/// Called when an element's button state changes
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// call the base class
			//
			base.OnButtonStateChange();

			// State buttons are left out; for others the parent is dirtied so a repaint picks up
			// the new state, but not while drawing, which would loop.
			if (!(this.tool.UnderlyingTool is StateButtonTool) && !this.IsDrawing)
			{
				// force the parent to be dirtied so our paint will come to do the actual
				// drawing
				//
				this.Parent.DirtyChildElements( this.tool.PopupTool != null );
			}
		}

		#endregion OnButtonStateChange

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse button is pressed over the the element area
		/// </summary>
		/// <param name="e">not used</param>
		/// <param name="captureMouseForElement">element that is to receive further mouse messages</param>
		/// <param name="adjustableArea">is always false in this method</param>
		internal protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.mouseDownSinceLastClick = true;

			// if we are in customization mode then there is nothing for here to do
			//
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if (toolbarsManager == null || toolbarsManager.Customizing )
				return true;

			// if disabled then bail out
			//
			if ( this.tool.EnabledResolved == false )
				return true;

			// if the tool is not already active then activate it
			//
			if ( toolbarsManager.ActiveTool != this.tool )
				toolbarsManager.InternalSetActiveTool( this.tool, true, true, true );

			// If the tool is part of a 'bundle', we want the buddy to consume the
			// MouseDown and set the mouse capture and active tool instead of the current element, just as it does for MouseOver events.
			PopupToolBase popupTool = this.tool.PopupTool;
			// Non-segmented popups treat the button and arrow as one unit, so the popup element
			// takes the mouse down and capture.
			if (popupTool != null && !popupTool.DisplayDropDownArrowSegmented)
			{
				PopupToolUIElement popupElement = this.Parent as PopupToolUIElement;
				if (popupElement != null)
					return popupElement.ForwardOnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion OnMouseDown
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters the element area
		/// </summary>
		internal protected override void OnMouseEnter()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null || toolbarsManager.Customizing )
				return;

			// Popup tools are handled by the PopupToolUIElement.
			//
			if ( this.tool != null && this.tool.PopupTool != null )
			{
				base.OnMouseEnter();
				return;
			}

			// The tooltip is shown even for disabled tools.
			this.tool.DisplayToolTip();
			// is the tool enabled?
			//
			if ( this.tool.EnabledResolved )
			{
				// set the tool as active on the toolbar's manager
				//
				toolbarsManager.InternalSetActiveTool(this.tool, true, false);

				// exit if the tool didn't get activated
				//
				ToolBase activeTool = toolbarsManager.ActiveTool;
				// Activation can be refused, so nothing below may run unless this tool is now the
				// active one.
				if (activeTool == null || !activeTool.Equals(this.tool))
					return;

				// While popping up menus, ignore the toolbarsmanager capture release
				// mechanism during mouse entry, in case we wind up closing this
				// main menu, as well as other menus up the chain.
				toolbarsManager.AllowToolbarCaptureRelease = false;

				try
				{
					// If the tool is open, leave it open unless we are 
					// moving to another tool

					// is it a top level tool?
					//
					if ( this.tool.OwnerIsToolbarInternal )
					{
						// Check for open QuickCustomizeTool 
						if (this.tool.OwningToolbarInternal.QuickCustomizeTool != null && this.tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen)
						{
							this.tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);
						}
						else
						{
							this.tool.OwningToolbarInternal.CloseOpenSubmenuTools(this.tool, true);
						}

					} // end if
				}
				finally
				{
					toolbarsManager.AllowToolbarCaptureRelease = true;
				}

				base.OnMouseEnter();
			}
		}
		#endregion OnMouseEnter
		#region OnMouseHover
		/// <summary>
		/// Called when the mouse is sitting idle for some time inside the element area
		/// </summary>
		internal protected override void OnMouseHover()
		{
			// Don't process this if the buttondown is pressed.
			if ( this.IsMouseDown )
				return;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if (toolbarsManager == null)
				return;

			toolbarsManager.ImmediateToolTipDisplayMode = true;

			// On hover the tooltip is shown directly only when no tool is active; an active tool
			// shows it from mouse move.
			if ( toolbarsManager.ActiveTool == null )
				this.tool.DisplayToolTip();

		}
		#endregion OnMouseHover
		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse is moved out of the element area
		/// </summary>
		internal protected override void OnMouseLeave()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.Customizing )
			{
				base.OnMouseLeave();
				return;
			}

			ToolBase tool = this.tool;

			if ( tool != null && tool.PopupTool != null )
			{
				base.OnMouseLeave();
				return;
			}

			// this would not do any harm if ShowInPopup was not set for the
			// tool
			//
			if ( tool != null )
				tool.ForceDrawAsActive = false;

			// Reached only with a non-null tool in practice; the popup check above already
			// dereferences it when it is set.
			tool.HideToolTip();

			toolbarsManager.ImmediateToolTipDisplayMode = false;

			// is the tool enabled?
			//
			if ( tool.EnabledResolved == false )
				return;

			// is this the active tool?
			//
			base.OnMouseLeave();

			if ( tool.EnabledResolved )
			{
				ToolBase activeTool = toolbarsManager.ActiveTool;

				// The 2nd condition is to cover the case where a button is on 
				// a toolbar and a popup menu at the same time. In this case 
				// the same tool is represented twice, once in the toolbar, and 
				// once in the popup menu.
				//
				if ( activeTool == tool || activeTool == tool.UnderlyingTool)
				{
					// Deactivate the tool unless its owner still has
					// the capture.
					//
					tool.DeactivateToolUnlessOwnerHasCapture();
				}
			}
		}

		#endregion OnMouseLeave

		#region OnMouseMove
		/// <summary>
		/// Called when the mouse cursor is moved within the element's area
		/// </summary>
		/// <param name="e">MouseEvent with left, top, x and y members, in pixels</param>
		internal protected override void OnMouseMove(MouseEventArgs e)
		{
			// if we are in customization mode then there is nothing for here to do
			//
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null || toolbarsManager.Customizing )
				return;

			ToolBase activeTool = toolbarsManager.ActiveTool;
			// if there is no active tool only show the tooltip
			//
			if ( activeTool == null )
			{
				this.tool.DisplayToolTip();
				return;
			}
			else if ( false == activeTool.Equals( this.tool ) )
				return;
										   
			this.tool.DisplayToolTip();

			base.OnMouseMove (e);
		}

		#endregion OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Called for MouseUp events over an element
		/// </summary>
		/// <returns>True if element cause a click</returns>
		/// <param name="e">not used</param>
		internal protected override bool OnMouseUp(MouseEventArgs e)
		{

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// In the design env., toolbarsManager is NULL so need to get out. 
			if ( toolbarsManager == null )
				return true;

			// if we are in customization mode then there is nothing for here to do
			//
			if ( toolbarsManager.Customizing )
				return true;

			// if disabled then bail out
			//
			if ( this.tool.EnabledResolved == false )
				return true;

			Rectangle rect = this.Rect;

			// is the mouse up over our element?
			//
			if (rect.Contains( new Point(e.X, e.Y)) == false)
				return base.OnMouseUp( e );

			return DoClickProcessing(e);
		}
		#endregion OnMouseUp
		#region PositionChildElements

		/// <summary>
		/// Lays out the logical children of this element.
		/// </summary>
		/// <remarks>This method is called immediately before the UIElement's rect is set. Overriding methods must call the base class implementation first.</remarks>
		protected override void PositionChildElements()
		{
			// call the base class that adds our image UI element if we should be
			// showing an image
			//
			base.PositionChildElements();

			// For large tools, we will display the caption below the image.
			//
			ToolBase tool = this.tool;
			if (tool == null || !tool.IsLargeRibbonTool)
				return;

			PopupToolBase popupTool = tool.PopupTool;

			// if the tool has a dropdown then leave out the space.
			if (popupTool != null && popupTool.DropDownArrowStyleResolved != DropDownArrowStyle.None)
				return;

			// Get the text child element so we can adjust its
            // size. This is need for correct hit tests.
			//
			ImageAndTextUIElement textElement = this.GetDescendant( typeof ( ImageAndTextUIElement ) ) as ImageAndTextUIElement;

			// return if for some reason we can't find it
			//
			if ( textElement == null )
				return;

            // get the text metrics from the appearance
            //
  			ToolBase.LargeRibbonButtonTextInfoCache textMetrics = this.tool.LargeRibbonButtonTextInfo;

			if ( textMetrics == null )
				return;

			// we want to hide the text element because we are going to use 
			// our own child elements due to the fact that the size is constrained
			// by the fact that an image will also be drawn in our rect
			//
			this.UseTextPlacement = false;

			this.Text = null;

			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( this.ButtonStyle, UIElementButtonState.Normal, this.BorderSides, this, true ); 

			Size imageSize = tool.ImageSizeResolved;

			// The 4 is fixed padding around the image, on top of the top and bottom border widths.
			int imageReqHeight = imageSize.Height + 4 + borderWidths.Top + borderWidths.Bottom;

			Size totalTextSize =  textMetrics.TotalTextSize;
	
			// Adds the left and right border widths to a height, not top and bottom; the 2 is
			// fixed padding for the caption.
			int textReqHeight  = totalTextSize.Height + 2 +	borderWidths.Left + borderWidths.Right;

			Rectangle rect = this.Rect;

			Rectangle adjustedImageRect = rect;

			Rectangle textRect = rect;

			// Spare vertical space once both the image area and the text area are satisfied. Half
			// of it is taken back from the text area so the image and caption sit nearer the
			// middle. Example: Rect height 70, imageReqHeight 40, textReqHeight 20 gives 10 spare;
			// the text gets 70 - 40 - 5 = 25 and the image area 45.
			int imageHeightAdjustment = rect.Height - ( imageReqHeight + textReqHeight ) ;

			textRect.Height = rect.Height - imageReqHeight;
			if (imageHeightAdjustment > 0)
				textRect.Height -= imageHeightAdjustment  / 2;

			textRect.Y = rect.Bottom - textRect.Height;

			adjustedImageRect.Height -= textRect.Height;

			// Set the rect on the text child element to match the image 
			// sized area.
			//
			textElement.Rect = adjustedImageRect ;

			// don't bother laying out the caption if we have no text to display
			//
			if ( textMetrics.LineCount == 0 )
				return;

			Rectangle totalTextRect = new Rectangle ( Point.Empty, totalTextSize);

			DrawUtility.AdjustHAlign(HAlign.Center, ref totalTextRect, textRect);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref totalTextRect, textRect);

			// compute size of the first line
			//
			Rectangle line1Rect = new Rectangle ( Point.Empty, textMetrics.Line1Size);

			DrawUtility.AdjustHAlign(HAlign.Center, ref line1Rect, totalTextRect);
			DrawUtility.AdjustVAlign(VAlign.Top, ref line1Rect, totalTextRect);

            Rectangle line2Rect = new Rectangle(Point.Empty, textMetrics.Line2Size);

            DrawUtility.AdjustHAlign(HAlign.Center, ref line2Rect, totalTextRect);
            // Line 2 is bottom-aligned inside the total text block and line 1 top-aligned, so
            // together they fill the measured block height.
            DrawUtility.AdjustVAlign(VAlign.Bottom, ref line2Rect, totalTextRect);

			this.TextElementLine1.Text = textMetrics.Line1;
			this.TextElementLine1.Rect = line1Rect;

			// add first line to child element list
			//
			this.ChildElements.Add( this.TextElementLine1 );

			if ( textMetrics.LineCount == 2 )
			{
				this.TextElementLine2.Text = textMetrics.Line2;
				this.TextElementLine2.Rect = line2Rect;

				// add second line to child element list
				//
				this.ChildElements.Add( this.TextElementLine2 );
			} // end if
		}
		#endregion PositionChildElements

		#region Region

		/// <summary>
		/// Returns the Region that this element occupies.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
                Corners roundCorners = this.CalculateRoundCorners();

                // Rounded buttons report a Rounded1 border region, so hit tests and clipping match
                // the cut corners.
                if (roundCorners != Corners.None)
               return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, roundCorners);
            

				return base.Region;
			}
		}

		#endregion Region

		#region WantsMouseHoverNotification

		protected override bool WantsMouseHoverNotification
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( toolbarsManager == null || toolbarsManager.Customizing )
					return false;

				// Popup tools get hover notification from their popup element instead.
				if ( this.tool != null )
					return this.tool.PopupTool == null;

				return true;
			}
		}

		#endregion WantsMouseHoverNotification

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				ToolBase tool = this.tool;
				// The app style role depends on whether the tool sits on a ribbon group or on a
				// toolbar; with no tool there is no role.
				return tool != null ? ( tool.OwnerIsRibbonGroup 
					? tool.UIRoleOnRibbonGroups
					: tool.UIRoleOnToolbars ) :
					null;
			}
		}
		#endregion //UIRole

		#endregion Base Class Overrides

		#region Internal Methods/Properties
		internal void ClearMouseOver()
		{

			this.ResetButtonState();

			// dirty the element so it will be repositioned
			//
			this.Parent.DirtyChildElements();

			// Clears the mouse state and dirties the parent before running the leave logic, which
			// deactivates the tool if it is active.
			this.OnMouseLeave();

		}

        internal static void DrawScenicRibbonPressedShadow(ref UIElementDrawParams drawParams, Rectangle rect)
        {
            // The gradient runs from 60 alpha black to clear across a 4 pixel band starting one
            // pixel above the rect, and only a 2 pixel strip inside it is filled. The strip
            // therefore gets the middle of the fade, a soft inner shadow under the top edge.
            Rectangle rect1a = new Rectangle(rect.X + 1, rect.Y - 1, rect.Width - 2, 4);
            using (LinearGradientBrush brush1a = new LinearGradientBrush(rect1a, Color.FromArgb(60, Color.Black), Color.FromArgb(0, Color.Black), LinearGradientMode.Vertical))
            {
                Rectangle rect2 = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, 2);
                drawParams.Graphics.FillRectangle(brush1a, rect2);
            }
        }

		/// <summary>
		/// Performs the initialization for this element.
		/// </summary>
		/// <param name="tool">ToolBase associated with this element.</param>
		internal void InitializeElement( ToolBase tool )
		{
			// The tool is also the primary context, so appearance resolution is keyed to it.
			this.PrimaryContext = tool;
			
			this.tool = tool;
		} // end of InitializeElement

		private Corners CalculateRoundCorners()
		{
			if (!this.ShouldDrawRoundedBorders)
				return Corners.None;

			Corners roundCorners = Corners.All;

			switch (this.ButtonStyle)
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
					{
						PopupToolBase popupTool = this.tool.PopupTool;
						bool beginningOfGroup = false;
						bool endOfGroup = false;

						RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement();
						if (groupElem != null)
						{
							// In a button group only the group's outer ends are rounded; a last
							// button that is a popup leaves its right side to the arrow element.
							roundCorners = Corners.None;

							beginningOfGroup = this.Rect.Left == groupElem.Rect.Left;
							if (beginningOfGroup)
								roundCorners |= Corners.Left;

							endOfGroup = this.Rect.Right == groupElem.Rect.Right;
							if (endOfGroup && popupTool == null)
								roundCorners |= Corners.Right;
						}
						else
						{
							if (popupTool != null)
							{
								// A lone split button rounds only the side away from its arrow:
								// left for a small one, with the arrow on the right, and top for a
								// large one, with the arrow below.
								if (popupTool.IsLargeRibbonTool == false)
									roundCorners = Corners.Left;
								else
									roundCorners = Corners.Top;
							}
						}
					}
					break;
			}

			return roundCorners;
		}

        /// <summary>
        /// Runs the click for both a mouse-up (e set) and a ButtonClick call (e null); a null e
        /// skips the base mouse-up but can still raise the tool click. Returns true only when the
        /// tool click fired and the control is still alive afterwards.
        /// </summary>
        private bool DoClickProcessing(MouseEventArgs e)
        {
            bool clickWasRaised = false;

            DateTime timeNow = DateTime.Now;
            DateTime lastTime = this.lastClickProcessedTime;

            // Only a left-button press counts as a click; any other button returns false before
            // the click time or the mouse-down flag are touched.
            if (!this.leftButtonDown)
                return clickWasRaised;

            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            if (toolbarsManager == null)
                return false;

            // The finally block always stamps the click time and clears the mouse-down flag, even
            // on the early returns for disabled, customizing or system menu tools, so the
            // double-click guard measures from the last attempt.
            try
            {
                // If disabled we should *not* raise the click but we don't
                // need to take it out of the circle.
                //
                if (toolbarsManager.Customizing ||
                    this.tool.EnabledResolved == false ||
                    this.tool is SystemMenuTool ||
                    (this.tool.PopupTool != null && this.tool.PopupTool.DisplayDropDownArrow &&
                     this.tool.PopupTool.DisplayDropDownArrowSegmented == false))
                {
                    return clickWasRaised;
                }

                // is the mouse up over our element _and_ was the mouse 
                // down 
                //
                if (e != null)
                    clickWasRaised = base.OnMouseUp(e);

                // If the mouse went up over the button without a mouse down
                // since the last click, only raise the click once the double
                // click time has passed.
                if (!this.mouseDownSinceLastClick)
                {
                    // Example: with a DoubleClickTime of 500 ms, a second mouse-up 300 ms after
                    // the last processed click, with no mouse-down between them, is swallowed; at
                    // 600 ms it raises the click.
                    TimeSpan tsSinceLast = timeNow.Subtract(lastTime);

                    if (tsSinceLast.TotalMilliseconds < SystemInformation.DoubleClickTime)
                        return clickWasRaised;
                }

                this.tool.IncrementClickCount();

                // if the tool is not already active then activate it
                //
                if (toolbarsManager.ActiveTool != this.tool)
                {
                    toolbarsManager.InternalSetActiveTool(this.tool, true, true, true);

                    // Activation can be refused, for example by a handler, and then no click is
                    // raised.
                    if (toolbarsManager.ActiveTool != this.tool)
                        return clickWasRaised;
                }

                // Close popup tools before firing the click. The
                // reason is that the click action is most likely to
                // pup up a new window etc.
                //
                toolbarsManager.PopupManager.CloseAllPopups( true, true );

                this.DirtyChildElements();

                // call the event handler
                //
                this.tool.OnToolClick();

                clickWasRaised = true;

                // The click handler may dispose the control, so nothing touching the element or
                // control may run after this point without this check.
                if (toolbarsManager == null || this.Control == null ||
                    this.Control.IsDisposed)
                    return false;

                this.ResetButtonState();

                // check to see if this tool is the active tool. If it still is then
                // we need to update it because the event may have popped up a window.
                //
                if (toolbarsManager.ActiveTool == this.tool)
                {
                    Control ctrl = this.Control;
                    if (ctrl != null)
                    {
                        if (false == ctrl.IsDisposed && false == ctrl.Disposing)
                        {
                            // Mouse coordinates are taken in the control's client space and
                            // compared with this element's Rect; if the handler moved focus or
                            // opened a window and the cursor is no longer over the button, the
                            // tool is deactivated.
                            Point mousePositionInToolbarSpace = ctrl.PointToClient(Control.MousePosition);
                            Rectangle areaInNonClientSpace = Rect;

                            if ( !areaInNonClientSpace.Contains( mousePositionInToolbarSpace ) )
                                toolbarsManager.InternalSetActiveTool( this.tool, false, true );
                        }
                    }
                }
            }
            finally
            {
                this.lastClickProcessedTime = DateTime.Now;
                this.mouseDownSinceLastClick = false;
            }

            return clickWasRaised;
        }

		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement()
		{
			UIElement parent = this.Parent;
			if (parent is RibbonButtonGroupUIElement)
				return (RibbonButtonGroupUIElement)parent;

			if (parent == null)
				return null;

			// The group is looked for only on the parent and grandparent, covering a button placed
			// directly in the group or inside a popup element in the group.
			parent = parent.Parent;

			return parent as RibbonButtonGroupUIElement;
		}

		/// <summary>
		/// Returns the tool for who's state we show our state.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		/// <summary>
		/// Returns the associated UltraToolbarManager.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.tool.ToolbarsManager;
			}
		}
		#endregion Internal Methods/Properties

		#region Private Properties
		private bool IsInButtonGroup
		{
			get
			{
				RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement();
				return null != groupElem;
			}
		}

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				ToolBase tool = this.tool;

				if (tool == null)
					return false;

				bool isStateButtonDown = this.IsStateButtonDown;

				switch (   tool.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2010Button:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
						if (Utilities.IsHighContrast)
							return false;
						break;

					default:
						return false;
				}

				PopupToolBase popupTool = this.tool.PopupTool;

				if (popupTool != null)
				{
					if (!popupTool.IsSegmentedDropDownArrowStyle)
						return false;

					// A segmented popup draws rounded borders while open or opening even when not
					// active.
					if (popupTool.IsOpen || popupTool.IsOpening)
						return true;
				}

				// If the tool is on the application menu footer then we always want
				// to draw a rounded border
				//
				if ( tool.Owner is ApplicationMenuFooterToolbar )
					return true;

				if (tool.DrawAsActive || isStateButtonDown)
					return true;

				return false;
			}
		}

		internal bool ShouldDrawGroupButtonSeparators
		{
			get
			{
				ToolBase tool = this.tool;

				if (tool == null)
					return false;

				switch (tool.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2010Button:
						break;

					default:
						return false;
				}

				if (!this.IsInButtonGroup)
					return false;

				// ChangingState is masked out so a transition does not hide the separators; any
				// hot, pressed or checked state does.
				UIElementButtonState state = this.ButtonState & ~UIElementButtonState.ChangingState;

				// if I'm hot, checked or having a mouse down then return
				if (state != UIElementButtonState.Normal)
					return false;

				if (tool != null && null != tool.PopupTool)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Returns/creates a child element object
		/// </summary>
		/// <remarks>Need this property to allow lazy creation.</remarks>
		private TextUIElement TextElementLine1
		{
			get
			{
				if (this.textElementLine1 == null)
				{
					this.textElementLine1 = new TextUIElement(this, null);
					this.textElementLine1.HotkeyPrefix = this.tool.HotkeyPrefix;
					this.textElementLine1.MultiLine = true;
				}
				
				return this.textElementLine1;
			}
		}

		/// <summary>
		/// Returns/creates a child element object
		/// </summary>
		/// <remarks>Need this property to allow lazy creation.</remarks>
		private TextUIElement TextElementLine2
		{
			get
			{
				if (this.textElementLine2 == null)
				{
					this.textElementLine2 = new TextUIElement(this, null);
					// Line 2 is left-aligned inside its own rect, which is already centred under
					// line 1.
					this.textElementLine2.TextHAlign = HAlign.Left;
					this.textElementLine2.HotkeyPrefix = this.tool.HotkeyPrefix;
					this.textElementLine2.MultiLine = true;
				}
				
				return this.textElementLine2;
			}
		}
		#endregion Private Properties
	}
}
