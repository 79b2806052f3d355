using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="UIElement"/> derived class representing the UI of a <see cref="PopupToolBase"/>.
	/// </summary>
	public class PopupToolUIElement : ToolUIElement, IPopupElement
	{
		#region Constants

		// Win32 non client hit test codes
		private const int HTCLIENT = 1;
		private const int HTSYSMENU = 3;

		#endregion Constants

		#region Member Variables

		private bool mouseDownSinceLastClick;

		private DateTime	lastClickProcessedTime	= DateTime.MinValue;
		private bool		ignoreNextClick			= false;
		private bool		isMouseOver = false;

		#endregion Member Variables

		#region Constructor
		
		internal PopupToolUIElement( UIElement parent, ToolBase popupTool ) : base( parent, popupTool )
		{
			if (popupTool.OwnerIsToolbarInternal == false && popupTool.OwnerIsRibbonGroup == false)
			{
				Debug.Assert(false, "The popup element should only be created for tools on a toolbar or a ribbon group.");
			}
		}

		#endregion Constructor

		#region Base Overrides

			#region BorderSides

		/// <summary>
		/// Overridden. Returns the sides of the element that should have borders drawn on them.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// get the manager instance
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return (System.Windows.Forms.Border3DSide)0;

				// if the tool is being moved or in design mode showing handles. Draw 
				// the borders around the tool so the tool isn't drawn with handles around it, 
				// but instead with sizing borders
				if ( manager.CustomizingTool( this.Tool ) )
					return System.Windows.Forms.Border3DSide.All;

				// if the underlying tool is the system menu tool don't draw borders on 
				// its element
				if ( this.Tool is SystemMenuTool )
					return (Border3DSide)0;

				return base.BorderSides;
			}
		}

			#endregion // BorderSides

			#region BorderStyle

		/// <summary>
		/// Overridden. Returns the style to be used when drawing the border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// if this is the system menu tool, don't show any 3-D borders on it
				if ( this.Tool is SystemMenuTool )
					return UIElementBorderStyle.None;

				// get the manager instance
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return UIElementBorderStyle.Default;

				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon || this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
				{
					if ( Utilities.IsHighContrast )
						return UIElementBorderStyle.Solid;
				}

				// get the tool of the element
				PopupToolBase tool = this.Tool.PopupTool;

				// if the tool is currently dropped down, show a special border for it
				if ( tool != null && tool.IsOpen )
				{
					// A menu style toolbars manager doesn't draw the inset soft border style like
					// all the other styles, it draws a solid border
					if ( manager.IsNonOffice2000Style )
						return UIElementBorderStyle.Solid;
					else
						return UIElementBorderStyle.InsetSoft;
				}

				// otherwise just return the base style
					return base.BorderStyle;
			}
		}

			#endregion // BorderStyle

			#region ClipSelf

		internal bool ClipSelfInternal
		{
			get { return this.ClipSelf; }
		}
		/// <summary>
		/// Determines if this element's children should clipped. If true, any children that are outside
		/// of this element's rect boundaries will be clipped.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Rounded corners need child clipping, or children would paint over the cut-away
				// corners.
				Corners roundCorners = this.CalculateRoundCorners();

				if (roundCorners != Corners.None)
					return true;
					
				return base.ClipSelf;
			}
		}

			#endregion //ClipSelf
			
			#region DrawBackColor

		/// <summary>
		/// Overridden. Draws the background color for the element. This is called by Draw
		/// before FinalizeDrawParams is invoked.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure</param>
		/// <remarks>
		/// 
		/// <para class="body">If no drawParams.Graphics specified only the drawParam's
		/// brush property are setup. This is to allow you to 
		/// query brushes when determing how to color text for example.
		/// DrawParams.FinalizeDrawParams must be called to prepare the drawParams structure.
		/// </para>
		/// </remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor(ref drawParams);

			PopupToolBase popupTool = this.Tool.PopupTool;

			// Vista buttons draw an overlay over their background.
			if (popupTool != null && popupTool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
			{
				UIElementButtonState buttonState = this.ButtonState;
				bool isOpen = (popupTool.IsOpen || popupTool.IsOpening);
				bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;

				// A segmented state button passes its checked state so the overlay can draw the
				// state part pressed.
				bool isDropDownButton = (popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton);
				bool isStateButtonDown = isDropDownButton && popupTool.Checked;

				// An open or opening Vista button draws no overlay.
				if (isOpen == false)
					DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams, this.Enabled, isMouseDown, isDropDownButton, isStateButtonDown, this.IsMouseOver);
			}

			// The rounded glow is drawn only over an opaque back color.
			Color backColorResolved = drawParams.AppearanceData.BackColor;

			// If the back color is fully opaque, we might need to apply the rounding corners
			if (backColorResolved.A == 255)
			{
                // For the ribbon button styles the glow is drawn over the background
                // unless the button is inside a button group.
                if ((popupTool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
                     popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton ||
                     popupTool.ButtonStyle == UIElementButtonStyle.Office2010Button) &&
                    popupTool.EnabledResolved &&
                    !this.IsInButtonGroup)
				{
					// Be sure the styles are not HC.
					if ( !Utilities.IsHighContrast )
					{
						Color backGlowColor = Color.Empty;

						// Determine which color to use for the backcolor
                        switch (popupTool.DropDownArrowStyleResolved)
						{
							case DropDownArrowStyle.SegmentedStateButton:
							case DropDownArrowStyle.RoundedSegmentedArrow:
								{
									bool checkedButtonState = (this.ButtonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
									if ( checkedButtonState )
									{
										backGlowColor = Office2007ColorTable.Colors.ButtonCheckedGlow;
									}
                                    else if (popupTool.DrawAsActive)
									{
										backGlowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;
									}
								}
								break;
							default:
								break;
						}

						// Insure we have a color
						if ( !backGlowColor.IsEmpty )
						{
							// Paint the background
							DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, backGlowColor, ToolBase.OuterGlowColor, 50, 0, 100);
						}
					}
				}
            }

			// An open scenic ribbon button without a segmented arrow is drawn with a pressed shadow
			if ( popupTool != null && 
				popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton && 
				!popupTool.IsSegmentedDropDownArrowStyle && 
				popupTool.IsOpen )
			{
				ButtonToolUIElement.DrawScenicRibbonPressedShadow( ref drawParams, this.Rect );
			}
		}

			#endregion // DrawBackColor

			#region DrawBorders

		/// <summary>
		/// Overridden. Draws the borders of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			// In high contrast the scenic and Office 2010 styles use the plain base border, which
			// matches the solid style returned by BorderStyle.
			if ( manager != null &&
				( manager.StyleResolved == ToolbarStyle.ScenicRibbon || manager.StyleResolved == ToolbarStyle.Office2010 ) &&
				Utilities.IsHighContrast )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;

			if ( buttonStyle == UIElementButtonStyle.Office2007RibbonButton ||
				buttonStyle == UIElementButtonStyle.ScenicRibbonButton ||
				buttonStyle == UIElementButtonStyle.Office2010Button )
			{
				if ( this.ShouldDrawRoundedBorders( true ) )
				{
					Corners roundCorners = this.CalculateRoundCorners();

					if ( buttonStyle == UIElementButtonStyle.ScenicRibbonButton )
						DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, this.ButtonState, roundCorners );
					else if ( buttonStyle == UIElementButtonStyle.Office2010Button )
						DrawUtility.DrawOffice2010ButtonBorders( ref drawParams, this.ButtonState, this.Tool.EnabledResolved, roundCorners );
					else
						DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, this.ButtonState, this.Tool.EnabledResolved, roundCorners );
				}

				if ( this.ShouldDrawGroupButtonSeparators )
				{
					RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement( );

					if ( groupElem != null )
					{
						// Edge positions decide group membership: separators are drawn only
						// between buttons, never on the group's outer edges.
						bool isFirstInGroup = this.Rect.Left == groupElem.Rect.Left;
						bool isLastInGroup = this.Rect.Right == groupElem.Rect.Right;
						Rectangle innerRect = this.RectInsideBorders;
						Graphics graphics = drawParams.Graphics;

						// draw the dark separator on the right side
						if ( !isLastInGroup )
						{
							Pen darkPen = drawParams.GetPen( DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorDark );
							graphics.DrawLine( darkPen, 
								new Point( innerRect.Right - 1, innerRect.Top + 1 ), 
								new Point( innerRect.Right - 1, innerRect.Bottom - 2 ) );
						}

						// Groups made only of buttons shift the light line 1 pixel right so it
						// clears the dark line of the previous button.
						int leftOffset = groupElem.HasOnlyButtons ? 1 : 0;

						// draw the light separator on the left side
						if ( !isFirstInGroup )
						{
							Pen lightPen = drawParams.GetPen( DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorLight );
							graphics.DrawLine( lightPen, 
								new Point( innerRect.Left + leftOffset, innerRect.Top + 1 ), 
								new Point( innerRect.Left + leftOffset, innerRect.Bottom - 2 ) );
						}
					}
				}

				return;
			}

			if ( buttonStyle == UIElementButtonStyle.WindowsVistaToolbarButton )
			{
				if ( this.ShouldDrawRoundedBorders( true ) )
					DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, this.CalculateRoundCorners( ) );

				return;
			}

			base.DrawBorders( ref drawParams );
		}

			#endregion // DrawBorders

			#region GetNonClientHitTestCode

		/// <summary>
		/// Returns the non client hit test code for the specified point.
		/// </summary>
		/// <param name="point">The point being tested.</param>
		/// <returns>The hit test code for the point.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode( Point point )
		{
			PopupToolBase popupTool = this.PopupTool;

			// the system menu tool on a ribbon tab toolbar reports the system menu code
			if ( popupTool is SystemMenuTool && popupTool.Owner is RibbonTabItemToolbar )
				return HTSYSMENU;

			return HTCLIENT;
		}

			#endregion // GetNonClientHitTestCode

			#region OnDraw

			/// <summary>
			/// Overridden. Called after the element has been drawn.
			/// </summary>
			/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance that can be used to custom draw the element</param>
			protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return;

				if ( manager.CustomizingTool( this.Tool ) )
					manager.DrawToolSelectionRect( this, ref drawParams, this.Tool );							

				// draw any tool insertion bar that this tool needs
				if ( this.Tool != null )
					this.Tool.DrawToolInsertionBar(this, ref drawParams);
			}

			#endregion // OnDraw

			#region OnClick

		/// <summary>
		/// Called when the <see cref="UIElement"/> asociated with this control is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			this.DoClickProcessing();
		}

			#endregion // OnClick

			#region OnDoubleClick

		/// <summary>
		/// Called when the <see cref="UIElement"/> asociated with this control is double clicked.
		/// </summary>
		/// <param name="adjustableArea">A flag passed by whatever element called this that indicates whether 
		/// or not the mouse was pressed within the adjustable area. 
		/// If true the mouse was pressed in the 'adjustable' area</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// Let the base OnDoubleClick run. If it is a docking button, it will restore its dock area.
			base.OnDoubleClick(adjustableArea);

			this.DoClickProcessing();
		}

			#endregion // OnDoubleClick

			#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed down while over the element. 
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">A flag passed by whatever element called this that indicates whether 
		/// or not the mouse was pressed within the adjustable area. 
		/// If true the mouse was pressed in the 'adjustable' area</param>
		/// <param name="captureMouseForElement">Out param indicating what element should
		/// have mouse capture. To prevent an element from being given mouse
		/// capture, set this property to null before returning.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.ToolbarsManager == null )
				return true;

			// Recorded before the Customizing check, so click processing sees the left-button
			// state even while customizing.
			this.ToolbarsManager.LeftButtonDownOnMenuItem = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;

			// Tells DoClickProcessing that a real press came before the next click, so that click
			// bypasses the double-click-time filter.
			this.mouseDownSinceLastClick = true;
            
			// When a toolbar is being customized, it forwards all MouseDown notifications to the 
			// design button, so we shouldn't handle it here.
			if ( this.ToolbarsManager.Customizing )
				return true;

			// if the left button is pressed
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left &&
				this.PopupTool != null )
			{
				// if the tool is dropped down just close it. 
				if ( this.PopupTool.IsOpen )
				{
					// Clicking an open tool closes its menu. The flags set below keep the matching
					// mouse up from reopening it.
					this.PopupTool.ClosePopup( );

					// If the toolbars manager's active tool is the current tool and 
					// and the tool's owner is a toolbar then set a flag on the 
					// toolbar that will cause the next MouseUp event that occurs to 
					// be ignored. This will cause the menu to stay absent if the subsequent
					// mouse up is on the same tool.
					if ( this.ToolbarsManager.ActiveTool == this.Tool && ( this.Tool.OwnerIsToolbarInternal || this.Tool.OwnerIsRibbonGroup ))
					{
						((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;
						this.ignoreNextClick = true;
					}
				}
				else
				{
					// make the tool the active tool
					if ( this.ToolbarsManager.ActiveTool != this.Tool )
						this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

					// if the tool is the active tool then drop it down.
					if ( this.ToolbarsManager.ActiveTool == this.Tool )
					{
						// Opens immediately (no delay) and closes again if already open. Setting
						// the active tool first matters, because DropDownPopupMenu returns early
						// when this tool is not the active tool.
						this.DropDownPopupMenu( false, true, true );

						// If the tool's owner is a toolbar or a ribbon group then set a flag on the 
						// toolbar that will cause the next MouseUp event that occurs to 
						// be ignored. This will cause the menu to stay present if the subsequent
						// mouse up is on the same tool.
						if ( this.Tool.OwnerIsToolbarInternal || this.Tool.OwnerIsRibbonGroup )
						{
							((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;
							this.ignoreNextClick = true;
						}
					}
				}
			}

			// pass through the right mouse button to the base so a context
			// menu can be displayed
			// We still need to eat the left mouse so a parent element doesn't 
			// inadvertantly display its context menu.
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
            
			// Returning false for the left button keeps the press from reaching a parent element,
			// which could otherwise show its own context menu.
			return false;
        }

			#endregion // OnMouseDown
            
			#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the element. 
		/// <P>Note: No OnMouseHover is called while the mouse is captured.</P>
		/// Note: The WantsMouseHoverNotification property must be set in order for this to be called.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			if ( this.Tool != null && this.Tool.ShouldDisplayToolTip )
			{
				// set a flag that tells the tooltip manager to display the tooltip immediately.
				this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

				this.Tool.DisplayToolTip();
			}
		}

			#endregion // OnMouseHover

			#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element's rect. 
		/// Note: the Control will automatically be invalidated so 
		/// there is no need to invalidate the rect occupied by the 
		/// element in this method.
		/// <P>Note: No OnMouseLeave is called while a toolbar has
		/// capture.</P>
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.isMouseOver = false;

			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
				return;

			// hide any tooltip
			this.Tool.HideToolTip();

			// clear the immediate tooltip display mode flag so the next tool has to wait its turn
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			// call the base
			base.OnMouseLeave();
		}

			#endregion // OnMouseLeave
            
			#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element's rect. 
		/// Note: the Control will automatically be invalidated so 
		/// there is no need to invalidate the rect occupied by the 
		/// element in this method.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
            this.isMouseOver = true;

            if (this.ToolbarsManager.Customizing)
                return;

			// if an edit control is displayed don't allow hot tracking (unless the manager says so)
			if (this.ToolbarsManager.ToolBeingEdited != null && ! this.ToolbarsManager.CanHotTrackWhileInEditMode )
				return;

			// if the tool's owning toolbar is the one capture then all tools should be
			// 'triggered'
			if ( this.Tool.OwnerIsToolbarInternal &&
				this.Tool.OwningToolbarInternal.Equals( this.ToolbarsManager.ToolbarWithCapture ))
			{
				// Prevent the toolbar capture from being released while the submenus are unloaded.
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;

				// Set when an open Quick Customize menu was closed. It is passed as the delay flag
				// below, so the new menu drops down with a delay instead of at once.
				bool isTriggered = false;
				try
				{
					// close up any menus that are currently displayed
					this.Tool.OwningToolbarInternal.CancelPendingSubmenuDropDowns( );

					// If the owning toolbar has an associated Quick Customize menu that is open, then 
					// close it.
					//
					if ( null != this.Tool.OwningToolbarInternal.QuickCustomizeTool &&
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
					{
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
						isTriggered = true;
					}
					else
					{
						this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.Tool );
					}
				}
				finally
				{
					// Restored in finally so that an exception while closing submenus cannot leave
					// the toolbar unable to release capture.
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}
				
				// if the toolbar's autodrop mode is true
				if ( this.Tool.OwningToolbarInternal.AutoDropDownMode )
				{
					// cancel any pending closeups
                    if (this.PopupTool != null && this.PopupTool.IsMenuAgentCreated )
						this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup( this.PopupTool.MenuAgent );                    

					// display the menu but arm the pending dropdown but use delay but only
					// if the tool is not already dropped down.
					if ( this.PopupTool == null || ! this.PopupTool.IsOpen )
						this.DropDownPopupMenu( isTriggered, false, true );
				}
			}

			// call the base
			base.OnMouseEnter( );
		}

			#endregion // OnMouseEnter

			#region OnMouseMove

		/// <summary>
		/// Called when the mouse moves over the element's rect. 
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager == null)
                return;

            if (manager.Customizing)
                return;

            if ( this.Tool != null )
                this.Tool.DisplayToolTip();

            base.OnMouseMove(e);
		}

			#endregion // OnMouseMove

			#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released while the mouse is over the element.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		/// <returns>True if the element should remain captured after this call. False if the element no 
		/// longer needs to be captured.</returns>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			Rectangle rect = this.Rect;

			if ( rect.Contains ( new Point( e.X, e.Y ) ) )
			{
				this.DoClickProcessing();
			}
			// The base is called whether or not the release fell inside the rect.
			return base.OnMouseUp( e );
		}

			#endregion // OnMouseUp

			#region Region

		/// <summary>
		/// Overridden. Returns the region of the element, which is rounded when the element has round corners.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				Corners roundCorners = this.CalculateRoundCorners();

				if ( roundCorners != Corners.None )
					return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, roundCorners );

				return base.Region;
			}
		}

			#endregion // Region

			#region WantsMouseHoverNotification

		/// <summary>
		/// Overridden. Returns true if the element should receive mouse hover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null || manager.Customizing )
					return false;

				if ( this.PopupTool != null )
					return this.PopupTool.ShouldDisplayToolTip;

				return false;
			}
		}

			#endregion // WantsMouseHoverNotification

        #endregion Base Overrides

		#region Properties Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes an appearance structure with the resolved appearance property values.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize</param>
		/// <param name="requestedProps">The flags indicating which properties need to be resolved</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            if (this.Tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
                this.Tool.ButtonStyle == UIElementButtonStyle.Office2010Button  ||
				this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
            {
                object resolveClientInfo = null;

                UIElementButtonType buttonType = UIElementButtonType.PushButton;
                UIElementButtonState buttonState = this.ButtonState;

                DropDownArrowStyle dropDownArrowStyle = this.PopupTool.DropDownArrowStyleResolved;
                switch (dropDownArrowStyle)
                {
                    case DropDownArrowStyle.SegmentedStateButton:
                    case DropDownArrowStyle.RoundedSegmentedArrow:
                        buttonType = UIElementButtonType.Toggle;

                        // In the ToggleButton style rendering, if the button is in the ToggleDown
                        //  state while the mouse is over it, the rendering attempts to provide a 
                        //  toggled and an untoggled view simultaneously, so the state button down
                        //  flag is cleared while a scenic ribbon tool is dropped down.
                        if (this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton && this.PopupTool.IsOpen)
                            buttonState &= ~UIElementButtonState.StateButtonDown;
                        break;
                    case DropDownArrowStyle.NoArrow:
                    case DropDownArrowStyle.SegmentedArrow:
                        buttonType = UIElementButtonType.PushButton;
                        break;
                }

                resolveClientInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo(buttonType, buttonState);
                //
                // resolve the tool's appearance according to whether it's drawn as active
                // or not. Popup tools are drawn as active when dropped down.
                bool drawAsActive = this.Tool.DrawAsActive || this.PopupTool.IsOpen;
                this.Tool.ResolveAppearance(false, ref appearance, ref requestedProps, drawAsActive, this.PopupTool.Checked, resolveClientInfo);
            }
            else if (this.PopupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton)
            {
                // We need to pass down whether or not we are checked to the tool's Initialize method so it can
                // affect the duplicate tool as well
                bool checkedState = this.PopupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton
                                  && this.Tool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton
                                  && this.PopupTool.Checked;

                this.Tool.ResolveAppearance(ref appearance, ref requestedProps, this.Tool.DrawAsActive, checkedState);
            }
			else
			{
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			// Ribbon buttons on the QAT don't paint their dark glow, so we will remove it here.
			QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
			// Only a QAT placed below the ribbon drops the image back glow.
			if ( qat != null && qat.Location == Infragistics.Win.UltraWinToolbars.QuickAccessToolbarLocation.BelowRibbon )
				requestedProps &= ~AppearancePropFlags.ImageBackGlowColor;
		} 
	

		#endregion // InitAppearance

		#endregion // Properties Overrides

		#region Methods

		#region ShowDropdown

		/// <summary>
		/// Drops down only when not customizing, and with closeIfAlreadyOpen set.
		/// </summary>
		void IPopupElement.ShowDropdown( bool delay )
		{
			// Don't drop down when not in Customize mode.
			//
			this.DropDownPopupMenu( delay, true, ! this.ToolbarsManager.Customizing );
		}
		
		#endregion // ShowDropdown

		#region PositionChildElements

		/// <summary>
		/// Overridden. Called when the rect of the element has changed or when the div's rect has changed.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( manager == null )
			{
				this.ChildElements.Clear( );
				return;
			}

			PopupToolBase tool = this.PopupTool;

			if ( tool == null )
				return;

			bool isUsingSegmentedArrow = tool.DisplayDropDownArrow && 
				tool.DisplayDropDownArrowSegmented;

			ToolBase localTool = this.Tool;
			bool isLargeRibbonTool = localTool.IsLargeRibbonTool;

			// The rect of the button should not include the border because 
			// we want the border to disappear when the button is not hovered over. 
			// This does not apply is the tool is active, dropped down or uses a segmented arrow.
			// 
			Rectangle rect = localTool.DrawAsActive == false && isUsingSegmentedArrow == false && localTool.PopupTool.IsOpen == false
				? this.RectInsideBorders
				: this.Rect;

			Rectangle textAreaRect = Rectangle.Empty;
			Rectangle arrowRect = Rectangle.Empty;
			Rectangle buttonRect = Rectangle.Empty;
			Rectangle arrowButtonRect = Rectangle.Empty;

			Size arrowImageSize = Size.Empty;

			UIElementsCollection oldElements = this.ChildElements;

			// The old children are detached here and reused through ExtractExistingElement. Any
			// old element that is not extracted is dropped when the new collection is filled.
			this.childElementsCollection = null;

			TextUIElement textElem = null;
			ArrowUIElement arrowElem = null;
			ButtonToolUIElement buttonToolElem = null;
			PopupToolDropDownButtonUIElement popupToolDropDownButton = null;

			bool isVertical = localTool.IsVertical;
			if ( isUsingSegmentedArrow == false && localTool.InstanceDisplaysImage == false && localTool.InstanceDisplaysText )
			{
				// attempt to reuse an existing element
				textElem = (TextUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( TextUIElement ), true );

				// if we couldn't get one to use create a new one
				if ( textElem == null )
					textElem = new TextUIElement( this, localTool.CaptionResolved );
				else
					// otherwise just initialize the text
					textElem.Text = localTool.CaptionResolved;

				textElem.HotkeyPrefix = localTool.HotkeyPrefix;
				textElem.Vertical = isVertical;
				textElem.MultiLine = true;

				if ( tool.DisplayDropDownArrow )
				{
					// get the image size
					ArrowUIElement.ArrowOrientation arrowOrientation = isVertical
						? ArrowUIElement.ArrowOrientation.Left
						: ArrowUIElement.ArrowOrientation.Down;

					// attempt to reuse an existing element
					arrowElem = (ArrowUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( ArrowUIElement ), true );

					// if we couldn't get one to use create a new one
					if ( arrowElem == null )
						arrowElem = new ArrowUIElement( this, manager, arrowOrientation, tool.ArrowSize );
					else
						arrowElem.Initialize( arrowOrientation, tool.ArrowSize );

					arrowImageSize = arrowElem.Image.Size;

					if ( isVertical )
					{
						textAreaRect = rect;
						textAreaRect.Height -= arrowImageSize.Width;

						arrowRect = rect;
						arrowRect.Width = arrowImageSize.Width;
						arrowRect.Height = arrowImageSize.Height;
						// Places the arrow near the end of the text area, pulled back 5 pixels.
						// For example, with a 30-pixel height and an 8-pixel arrow,
						// textAreaRect.Height becomes 22 and the arrow starts at Y + 17.
						arrowRect.Y += textAreaRect.Height - (4 + 1);
						arrowRect.X += ( rect.Width - arrowRect.Width ) / 2; // center the arrow
					}
					else
					{
						textAreaRect = rect;
						textAreaRect.Width -= arrowImageSize.Width;

						arrowRect = rect;
						arrowRect.Height = arrowImageSize.Height;
						arrowRect.Width = arrowImageSize.Width;
						arrowRect.X += textAreaRect.Width - (4 + 1);
						arrowRect.Y += ( rect.Height - arrowRect.Height ) / 2; // center the arrow
					}
				}
				else
				{
					textAreaRect = rect;
				}
			}
			else
			{
				// The popup tool may be in the pressed state, but the tool UI element that we are going
				// to recycle may not be, so we should store the option here.
				bool isPressed = localTool.IsPressed;

				// attempt to reuse an existing element
				buttonToolElem = (ButtonToolUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( ButtonToolUIElement ), true );

				// if we couldn't get one to use create a new one
				if ( buttonToolElem == null )
					buttonToolElem = new ButtonToolUIElement( this, localTool, UIElementButtonType.PushButton );
				else
				{
					if ( buttonToolElem.IsMouseDownAndOver == true )
						isPressed = true;

					// otherwise just initialize the element
					buttonToolElem.InitializeElement( localTool );
					buttonToolElem.ButtonType = UIElementButtonType.PushButton;
				}

				// The system menu tool's button is borderless.
				if ( localTool is SystemMenuTool )
					buttonToolElem.Style = UIElementButtonStyle.Borderless;

                if (tool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton)
                {
                    buttonToolElem.InitializeCheckState(tool.Checked);
                    buttonToolElem.ButtonType = UIElementButtonType.Toggle;
                }
                else
                {
                    buttonToolElem.InitializeCheckState(false);
                    buttonToolElem.ButtonType = UIElementButtonType.PushButton;
                }

				buttonToolElem.MultiLine = true;

				buttonRect = rect;

                if (tool.DisplayDropDownArrow)
				{
					// attempt to reuse an existing element
					popupToolDropDownButton = (PopupToolDropDownButtonUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( PopupToolDropDownButtonUIElement ), true );

					// if we couldn't get one to use create a new one
					if ( popupToolDropDownButton == null )
						popupToolDropDownButton = new PopupToolDropDownButtonUIElement( this, localTool );
					else
						popupToolDropDownButton.InitializeElement( localTool );

					arrowImageSize = manager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, tool.ArrowSize ).Size;

					arrowButtonRect = rect;

					// Adjust drop down button for rendering so the border is still visible
					if(!isLargeRibbonTool)
					{
						// The small-tool arrow button is the arrow width plus 4 pixels of border
						// room and sits at the right edge. The main button gives up that width.
						arrowButtonRect.Width = arrowImageSize.Width + 4;
						arrowButtonRect.X = rect.Right - arrowButtonRect.Width;

						buttonRect.Width -= arrowButtonRect.Width;
					}
					else
					{
						// Make the dropdown as tall as the remaining space below the image and the text
						// of the large tool.
						UIElementBorderWidths widths = DrawUtility.CalculateButtonBorderWidths(this.Tool.ButtonStyle, 
							(UIElementButtonState)0, 
							this.BorderSides, 
							this, 
							true);

						Size imageHeight = localTool.ImageSizeResolved;

						// In a large ribbon tool the arrow button fills the height below the
						// image, and half of any spare height is taken back from it. For example,
						// with rect height 66, image offset 40 and text offset 20, yAdjustment is
						// 6, so the arrow height is 26 − 3 = 23.
						int imageButtonYOffset = imageHeight.Height + 4 + widths.Top + widths.Bottom;
						Size totalTextSize = localTool.LargeRibbonButtonTextInfo.TotalTextSize;
						int textButtonYOffset = totalTextSize.Height + 2 + widths.Left + widths.Right;
						int yAdjustment = rect.Height - (imageButtonYOffset + textButtonYOffset);

						arrowButtonRect.Height = rect.Height - imageButtonYOffset;
						if (yAdjustment > 0)
							arrowButtonRect.Height -= yAdjustment / 2;

						arrowButtonRect.Y = rect.Bottom - arrowButtonRect.Height;
						buttonRect.Height -= arrowButtonRect.Height;
					}

					// the button overlaps the drop down button by one pixel in the non Office2000 styles
					if ( manager.IsNonOffice2000Style )
					{
						if ( this.Tool.IsLargeRibbonTool )
							buttonRect.Height += 1;
						else
							buttonRect.Width += 1;
					}
				}

				// Large ribbon tools with an arrow leave the text to the drop-down button part, so
				// the main button shows no text.
				bool useTextPlacement = localTool.InstanceDisplaysText && ( !isLargeRibbonTool || tool.DisplayDropDownArrow == false );
				buttonToolElem.UseTextPlacement = useTextPlacement;
				if ( useTextPlacement )
				{
					buttonToolElem.Text = localTool.CaptionResolved;
					buttonToolElem.TextPlacement = localTool.CaptionPlacement;
					buttonToolElem.HotkeyPrefix = localTool.HotkeyPrefix;
					buttonToolElem.Vertical = isVertical;
					buttonToolElem.ImageAndTextElement.TranslateAlignments = buttonToolElem.Vertical;
				}
				else
					buttonToolElem.Text = null;

				// Cleared first, so the image from a reused element never survives when this tool
				// shows no image.
				buttonToolElem.Image = null;

				if ( localTool.InstanceDisplaysImage == true )
				{
					AppearanceData appearance = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign  | AppearancePropFlags.Image;

                    Image buttonImage = null;                    
                    localTool.ResolveAppearance(ref appearance, ref requestedProps, localTool.DrawAsActive, isPressed);
                  
                    if (appearance.Image != null)
                    {
                        // Use the GetImage method which uses a cache
                        buttonImage = appearance.GetImage( localTool.ImageList );
                    }
                   
                    // Fall back to the default image when the tool shows no text
                    if (buttonImage == null && localTool.InstanceDisplaysText == false)
                        buttonImage = localTool.DefaultImage;                            

                    if (buttonImage != null)
                    {
                        buttonToolElem.Image = buttonImage;

                        if (localTool is SystemMenuTool)
                            buttonToolElem.ImagePadding = Size.Empty;
                        else if (localTool.OwnerIsRibbonGroup)
                            buttonToolElem.ImagePadding = new Size(1, 2);
                        else
                            buttonToolElem.ImagePadding = new Size(2, 2);

                        if (localTool is SystemMenuTool)
                        {
                            buttonToolElem.ScaleImage = ScaleImage.Never;
                        }
                        else
                        {
                            buttonToolElem.ScaledImageSize = localTool.ImageSizeResolved;
                            if (manager.ShouldScaleImage(buttonImage.Size, buttonToolElem.ScaledImageSize) == true)
                                buttonToolElem.ScaleImage = ScaleImage.Always;
                            else
                                buttonToolElem.ScaleImage = ScaleImage.Never;
                        }

						if ( localTool.EnabledResolved )
						{
							// The system menu tool does not reserve the shadow space.
							buttonToolElem.ReserveShadowSpace = manager.ShouldToolImagesReserveShadowSpace
								&& localTool is SystemMenuTool == false;

							if ( buttonToolElem.ReserveShadowSpace )
								buttonToolElem.ShadowImage = tool.IsOpen || tool.DrawAsActive;
							else
								buttonToolElem.ShadowImage = false;
						}
						else
						{
							// Do not reserve shadow space or draw it when the image is disabled
							buttonToolElem.ReserveShadowSpace = false;
							buttonToolElem.ShadowImage = false;
						}

						buttonToolElem.ImageAndTextElement.ImageElement.ColorMaps
							= localTool.GetColorRemapTable( appearance.Image, true, false );
					}
				} 
			}

			// Each rect is assigned before its element is added. Unused rects stay Rectangle.Empty
			// because their element is null.
			if ( textElem != null )
				textElem.Rect = textAreaRect;

			if ( arrowElem != null )
				arrowElem.Rect = arrowRect;

			if ( buttonToolElem != null )
				buttonToolElem.Rect = buttonRect;

			if ( popupToolDropDownButton != null )
				popupToolDropDownButton.Rect = arrowButtonRect;

			if ( textElem != null )
				this.ChildElements.Add( textElem );

			if ( arrowElem != null )
				this.ChildElements.Add( arrowElem );

			if ( buttonToolElem != null )
				this.ChildElements.Add( buttonToolElem );

			if ( popupToolDropDownButton != null )
				this.ChildElements.Add( popupToolDropDownButton );

			// if the menu is dropped down sync the drop down's rect with the 
			// the tool's rect.
			if ( tool.IsOpen )
			{
                // It's possible that the control has been disposed, so we want to check this before going
                // on to prevent possible exceptions.
				System.Windows.Forms.Control control = this.Control;
                if (control == null || control.IsDisposed || control.Disposing)
					return;

				Rectangle exclusionRect = control.RectangleToScreen( this.Rect );

				if ( this.PopupTool.OverlapMenuBorders )
					exclusionRect = GetMenuDropDownExclusionRect( exclusionRect, this.GetMenuDropDownPosition( ) );

                tool.RepositionDropDown( this.GetMenuDropDownPoint( ), exclusionRect );
			}
		}

		#endregion // PositionChildElements

		#region ShouldDrawRoundedBorders

		private bool ShouldDrawRoundedBorders( bool checkSegmentedStyle )
		{
            ToolBase localTool = this.Tool;

			if ( localTool == null )
				return false;

            bool isVistaButtonStyle = Tool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton;
			bool isRibbonButtonStyle = Tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton;
			bool isScenicButtonStyle = Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;
			bool isOffice2010ButtonStyle = Tool.ButtonStyle == UIElementButtonStyle.Office2010Button;

			if (!isRibbonButtonStyle && !isScenicButtonStyle && !isOffice2010ButtonStyle && !isVistaButtonStyle)
				return false;

			if ( isScenicButtonStyle || isOffice2010ButtonStyle )
			{
				if ( Utilities.IsHighContrast )
					return false;
			}

			// Vista buttons on the main menu bar are not rounded
			if (isVistaButtonStyle && localTool.IsOnMainMenuBar)
				return false;

            PopupToolBase localPopup = localTool.PopupTool;

            if (localPopup == null)
                return false;

			// Have the border only while drawn as active and hot track
			if ( checkSegmentedStyle == false || this.PopupTool.IsSegmentedDropDownArrowStyle == false )
			{
				UIElementButtonState buttonState = this.ButtonState;

				if ( ( localPopup.DrawAsActive &&
					( buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown ) ||
					( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				{
					return true;
				}
			}

			if ( localPopup is PopupRibbonGroupTool )
				return true;

			return false;
		}

		#endregion // ShouldDrawRoundedBorders

		#region ForwardOnMouseDown

		internal bool ForwardOnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return this.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion // ForwardOnMouseDown

		#region CalculateRoundCorners

		private Corners CalculateRoundCorners( )
		{
			if ( !this.ShouldDrawRoundedBorders( false ) )
				return Corners.None;

			PopupToolBase localPopup = this.PopupTool;
			Corners roundCorners = Corners.None;

			RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement( );

			if ( groupElem == null )
			{
				// A segmented scenic button rounds only its left corners, because its right side
				// joins the arrow part.
				if ( localPopup.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton && localPopup.IsSegmentedDropDownArrowStyle )
					roundCorners = Corners.Left;
				else
					roundCorners = Corners.All;
			}
			else
			{
				// Inside a button group only the outer ends round. The first button rounds its
				// left side. The right-side test needs localPopup to be null, but localPopup
				// cannot be null here because ShouldDrawRoundedBorders already returned false for
				// that case.
				roundCorners = Corners.None;

				bool isFirstInGroup = this.Rect.Left == groupElem.Rect.Left;
				if ( isFirstInGroup )
					roundCorners |= Corners.Left;

				bool isLastInGroup = this.Rect.Right == groupElem.Rect.Right;
				if ( isLastInGroup && localPopup == null )
					roundCorners |= Corners.Right;
			}

			return roundCorners;
		}

		#endregion // CalculateRoundCorners

		#region DropDownPopupMenu

		private void DropDownPopupMenu( bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown )
		{			
			PopupToolBase localPopup = this.PopupTool;

			if ( localPopup == null )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( manager == null )
				return;

			// if the manager is customizing only allow popup menus to be dropped down. This is
			// a user convinience thing
			if ( manager.Customizing )
			{
				if ( ! ( this.Tool is PopupMenuTool ) )
					return;
			}
			else
			{								
				// if the tool is not the active tool then simulate the behavior 
				// of a mouse down and set it as the active tool.
				if ( manager.ActiveTool != this.Tool )
				{
					// Don't immediately drop the menu down. 
					manager.InternalSetActiveTool( this.Tool, true, false );
				}

				// if the tool is still not the active tool then return
				if ( manager.ActiveTool != this.Tool )
					return;
			}
			
			// Runs before the drop-down owner is resolved and the menu is shown.
			this.Tool.AttachToUnderlyingTool( );
 
			
			Control owner = null;

			owner = localPopup.GetDropDownOwner( this );

			Control control = this.Control;

			// Both the element's control and the drop-down owner must be live, because the screen
			// rect is computed from the control and the menu is shown through the owner.
			if ( control == null || control.IsDisposed || control.Disposing )
				return;

			if ( owner == null || owner.IsDisposed || owner.Disposing )
				return;

			Rectangle exclusionRect = control.RectangleToScreen( this.Rect );
			if ( this.PopupTool.OverlapMenuBorders )
				exclusionRect = GetMenuDropDownExclusionRect( exclusionRect, this.GetMenuDropDownPosition( ) );

			localPopup.DropDown( owner, this.GetMenuDropDownPoint(  ), exclusionRect, this.GetMenuDropDownPosition(  ), delay, closeIfAlreadyOpen, manager.RightAlignedMenusResolved, autocloseDropdown, null );
		}

		#endregion // DropDownPopupMenu

		#region GetMenuDropDownExclusionRect

		/// <summary>
		/// If the overlapping of menu borders is turned off, this method enlarges the exclusion
		/// rect passed into DropDown method by 1 pixel on appropriate edge so the menus overlap
		/// their borders. For example, if the menu is going to be displayed below a dropdown, the
		/// borfders will overlap the top edges of the borders hence the exclusion rect will be 
		/// enlarged along bottom so the menu will position itself to span over the top edge starting
		/// from 1 pixel along the bottom. Otherwise, if menus are not allowed to mix with the
		/// borders of the editing control that caused the dropdown, two separate borders which will
		/// be side-by-side will span both of the edit controls.
		/// </summary>
		/// <param name="rect">Exclusion rectangle which has a valid width and height.</param>
		/// <param name="dropdownPosition">Where the dropdown will be located relative to
		/// the exclusion rectangle.</param>
		/// <returns></returns>
		internal static Rectangle GetMenuDropDownExclusionRect( Rectangle rect, DropDownPosition dropdownPosition )
		{
			// The method will enarges the appropriate edge
			return DropDownPosition.BelowExclusionRect == dropdownPosition
				? Rectangle.Inflate( rect, 0, -1 )
				: Rectangle.Inflate( rect, -1, 0 )	;
		}

		#endregion // GetMenuDropDownExclusionRect

		#region GetMenuDropDownPoint

		private Point GetMenuDropDownPoint( )
		{
			Control control = this.Control;

			// We need to check the control for null as well.
			if ( null != control && ! control.IsDisposed && ! control.Disposing )
			{
				bool overlapMenuBorders = this.PopupTool.OverlapMenuBorders;

				if ( this.PopupTool is TaskPaneToolbarMenuTool )
				{
					// the menu is right aligned with the tool
					int left = this.Rect.Right - this.PopupTool.MenuAgent.CalculateRequiredDropDownSize( ).Width;

					if ( !overlapMenuBorders )
						return control.PointToScreen( new Point( left, this.Rect.Bottom ) );
					else
						return control.PointToScreen( new Point( left, this.Rect.Bottom - 1  ) );
				}
				else
				{
					Point retVal = this.PopupTool.GetDropDownPoint( this.Rect );

					// GetDropDownPoint returns the client pt relative to the toolbar.
					retVal = control.PointToScreen( retVal );

					return retVal;
				}
			}

			// Point.Empty is returned only when the control is null or disposed. Callers at that
			// point have already returned on a dead control.
			return Point.Empty;
		}

		#endregion // GetMenuDropDownPoint

		#region GetMenuDropDownPosition

		private DropDownPosition GetMenuDropDownPosition( )
		{
			// Vertical tools open to the side, on the left when menus are right-aligned, and below
			// otherwise.
			if (this.Tool.IsArrangedVertically)
			{
				bool isRightAligned = this.ToolbarsManager.RightAlignedMenusResolved;
				
				return isRightAligned
			                ? DropDownPosition.LeftOfExclusionRect
			                : DropDownPosition.RightOfExclusionRect;
			}
			
			return DropDownPosition.BelowExclusionRect;
		}

		#endregion // GetMenuDropDownPosition

		#region GetRibbonButtonGroupUIElement

		/// <summary>
		/// This method will look to see if the buttonui element is parented to a 
		/// RibbonButtonGroupUIElement
		/// </summary>
		/// <returns></returns>
		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement ( )
		{
			// Embedded tools may be in the ChildElements collection, but have a grand-parent
			// element that is in group
            UIElement parentElement = this.Parent;

            RibbonButtonGroupUIElement retVal = parentElement as RibbonButtonGroupUIElement;

            if (retVal != null)
                return retVal;

            if (parentElement == null)
                return null;

            // Looks only one level up: an embedded tool whose grandparent is a group is found, but
            // deeper nesting is not.
            parentElement = parentElement.Parent;

            return parentElement as RibbonButtonGroupUIElement;
		} 

		#endregion // GetRibbonButtonGroupUIElement

		#region DoClickProcessing

		/// <summary>
		/// Runs for click, double-click and mouse up, so one physical click can arrive here more
		/// than once. It acts only if a left-button mouse down on a menu item was recorded, and it
		/// clears that flag at once so later calls for the same press do nothing.
		/// </summary>
		private void DoClickProcessing( )
		{
			// If the tool is already dropped down, clicking on the tool should not 
			// first close and then again open the dropdown.
			if ( this.PopupTool == null )
				return;
			DateTime curTime = DateTime.Now;

			// Store the time off so we can continue to use it after we re-set it below
			DateTime myLastClickProcessedTime = lastClickProcessedTime;

			if ( this.ToolbarsManager == null )
				return;

			// if the left button is not pressed this message is not for us
			if ( !this.ToolbarsManager.LeftButtonDownOnMenuItem )
				return;

			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
 
			try
			{
				// With no mouse down since the last processed click, a click that comes within the
				// system double-click time of the previous one is dropped. This keeps a menu that
				// was just opened from being closed by a repeated notification. For example, with
				// a 500 ms double-click time, a call 200 ms after the last one returns here.
				if ( !this.mouseDownSinceLastClick )
				{
					// If the mouse down processing of the PopupTool
					// happened within the SystemInformation.DoubleClickTime
					// the mouse click is ignored.
					// This way submenu items stay dropped down.
					TimeSpan elapsed = curTime.Subtract( myLastClickProcessedTime );
					if ( elapsed.TotalMilliseconds < SystemInformation.DoubleClickTime )
						return;
				}

                // The drop-down is closed only if it is open, the click was not flagged to be
                // ignored by the mouse down that opened or closed it, and the owning toolbar (or
                // ribbon group) holds capture or is a popup toolbar.
                if (this.Tool.OwnerIsToolbarInternal)
                {
                    if( !this.ignoreNextClick &&
                    this.PopupTool.IsOpen &&
                        (this.Tool.OwningToolbarInternal.Equals(this.ToolbarsManager.ToolbarWithCapture) ||
                        this.Tool.OwningToolbarInternal.ToolbarType == ToolbarType.Popup ) )
                        this.PopupTool.MenuAgent.CloseDropDown(false);
                }
                else if (this.Tool.OwnerIsRibbonGroup &&
                         this.ignoreNextClick == false && 
                         this.PopupTool.IsOpen &&
                         this.Tool.OwningRibbonGroup.Equals(this.ToolbarsManager.RibbonGroupWithCapture))
                {
                    this.PopupTool.MenuAgent.CloseDropDown(false);
                }
			}
			finally
			{
				// Store the last click time
				this.lastClickProcessedTime = DateTime.Now;

				// This runs even on the early return above, so the time and the mouse-down flag
				// are always reset once the left-button flag has been consumed.
				this.mouseDownSinceLastClick = false;
			}

			// Cleared only on the paths that reach this point; the early returns above leave
			// ignoreNextClick set, so it still applies to the next click processed.
			this.ignoreNextClick = false;
		}    

		#endregion // DoClickProcessing

		#endregion // Methods

		#region Properties

		#region PopupTool

		/// <summary>
		/// Returns the tool of the element as a popup tool(a statebutton, popup menu, or popup gallery)
		/// </summary>
		public PopupToolBase PopupTool
		{
			get { return this.Tool.PopupTool; }
		}

			#endregion // PopupTool

			#region ButtonState

		private UIElementButtonState ButtonState
		{
			get
			{
				PopupToolBase popup = this.PopupTool;

				UIElementButtonState buttonState = 0;
				if ( null != popup )
				{
                    // A menu can be dropped down without going through the toolbars manager,
                    // so the state button down state is determined here.
                    switch (popup.DropDownArrowStyleResolved)
					{
						case DropDownArrowStyle.SegmentedStateButton:
						case DropDownArrowStyle.RoundedSegmentedArrow:
							// Segmented tools show a pressed state button while their menu is open
							// or opening, even if it was opened without going through the toolbars
							// manager.
							if ( popup.IsOpen ||
								 popup.IsOpening )
								buttonState |= UIElementButtonState.StateButtonDown;
							break;
					}

					// Use DrawAsActive property as well as IsOpen since the menu might be popped up by 
					// simply hovering the mouse (autodrop mode).
					// 
					if ( popup.DrawAsActive ||
						popup.IsOpen || popup.IsOpening )
						buttonState |= UIElementButtonState.MouseOver;
				}
				return buttonState;
			}
		}

			#endregion // ButtonState

		#region IsInButtonGroup

		private bool IsInButtonGroup
		{
			get
			{				
				RibbonButtonGroupUIElement groupElem = this.GetRibbonButtonGroupUIElement( );
				return null != groupElem;
			}
		}

			#endregion // IsInButtonGroup

            #region IsMouseOver
            internal bool IsMouseOver
            {
                get { return this.isMouseOver; }
            }
            #endregion //IsMouseOver

		#region ShouldDrawGroupButtonSeparators

		internal bool ShouldDrawGroupButtonSeparators
		{
			get
			{
				PopupToolBase localPopup = this.PopupTool;
				if ( localPopup == null )
					return false;

				// We only want to do some special rendering on Ribbon-style buttons
				UIElementButtonStyle buttonStyle = localPopup.ButtonStyle;
                if (buttonStyle != UIElementButtonStyle.Office2007RibbonButton &&
                    buttonStyle != UIElementButtonStyle.ScenicRibbonButton &&
                    buttonStyle != UIElementButtonStyle.Office2010Button)
                {
                    return false;
                }

				// Skip if not in a ribbon button group
				if ( IsInButtonGroup == false )
					return false;

				// Skip separator if this button will render like a native ribbon button
				if ( (ButtonState & ~UIElementButtonState.MouseOver) != 0 )
					return false;

				return true;
			}
		}

		#endregion // ShouldDrawGroupButtonSeparators

		#endregion // Properties
	}

}
