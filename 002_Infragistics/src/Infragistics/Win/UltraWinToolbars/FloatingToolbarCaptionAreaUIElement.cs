using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Drawing.Text;


namespace Infragistics.Win.UltraWinToolbars
{
	#region FloatingToolbarCaptionAreaUIElement

	/// <summary>
	/// UI element used to represent the caption area of an <see cref="Infragistics.Win.UltraWinToolbars.FloatingToolbarWindowBase"/> window.
	/// </summary>
	/// <remarks>
	/// <para class="note"><b>Note:</b> This class encapsulates a portion of the user-interface generically known as the <b>Framework</b> of an application.
	/// As such it is used internally by the control and typically does not have members that are of interest to the end-user.</para>
	/// </remarks>
	public class FloatingToolbarCaptionAreaUIElement : UIElement
	{
		/// <summary>
		/// Caption strip of a floating toolbar window: drags the toolbar, re-docks it on a left
		/// double-click, and hosts the optional close and quick-customize buttons.
		/// </summary>
		private FloatingToolbarWindowBase floatingToolbarWindow;
		private FloatingToolbarCloseButtonUIElement closeBtn;
		private QuickCustomizeToolUIElement quickCustomizeElement;

		/// <summary>
		/// Used by the framework to detect which mouse button was clicked during the mouse up or down event.
		/// </summary>
		private MouseButtons lastMouseUpOrDownButton = MouseButtons.None;

		internal FloatingToolbarCaptionAreaUIElement( UIElement parent, FloatingToolbarWindowBase floatingToolbarWindow ) : base( parent )
		{
			this.floatingToolbarWindow = floatingToolbarWindow;
		}

		// Implementing this so the base class can associate its element array
		// with a capacity to avoid unnecessary ArrayList copies
		// 
		protected override int ChildElementArrayCapacity 
		{ 
			// Up to three children: close button, quick-customize button and caption text.
			get { return 3; } 
		}

		#region Cursor

		/// <summary>
		/// Gets the cursor associated with the element.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				// Always show the pan cursor when we have the mouse captured
				if (this.ControlElement.ElementWithMouseCapture == this)
					return Cursors.SizeAll;

				return base.Cursor;
			}
		}

		#endregion Cursor

		#region InitAppearance

		/// <summary>
		/// Invoked when the element requires appearance properties to be resolved.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked just prior to painting an element or when
		/// <see cref="GetAppearanceData"/> is called with unresolved properties.</p>
		/// <p class="body">Note that this method exposes the underlying
		/// <see cref="AppearanceData"/> structure directly so that resolution overhead is
		/// minimal when resolving the property.</p>
		/// </remarks>
		/// <param name="appearance">AppearanceData structure to be modified.</param>
		/// <param name="requestedProps">Value indicating which properties need to be resolved.</param>
		/// <seealso cref="AppearanceData"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if (null == mgr)
				return;

			// Style roles may run before or after the defaults below; a font property set by the
			// role clears the matching flag, so the Tahoma 8.25pt bold default does not overwrite
			// it.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(mgr);

			bool fontName = true;
			bool fontSize = true;
			bool fontBold = true;

			// Evaluate all the appearances meant to be applied before or after. Try to ask 
			// for the properties we are interested in.
			// 
			if (order.UseStyleBefore || order.UseStyleAfter)
			{
				//we directly get the font props from the role so we can be smart if the bold is resolved but
				//not the font name or font size
				//SwapResolutionOrder is not setup for this.
				UIRole uiRole = this.UIRole;

				// Resolving the role here uses requestedProps, so a property the role supplies
				// drops out of the request and the defaults below leave it alone.
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

				if (0 == (requestedProps & AppearancePropFlags.FontName) &&
					appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
				{
					fontName = false;
				}

				if (0 == (requestedProps & AppearancePropFlags.FontSize) &&
					appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
				{
					fontSize = false;
				}

				if (0 == (requestedProps & AppearancePropFlags.FontBold) &&
					appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
				{
					fontBold = false;
				}
			}

            // Visual styles count only when not printing and when the control, the OS and the
            // application all have themes on.
            bool useVisualStyles = !this.ControlElement.IsPrint &&
                                    this.ControlElement.UltraControl.SupportThemes && 
                                    XPThemes.ThemesSupported &&
                                    XPThemes.AppControlsThemeThemed;

			if (((requestedProps & AppearancePropFlags.BackColor) != 0) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				// Priority for the back color: Office2000 uses the active caption color, then the
				// manager's MS color table if present, otherwise ControlDark.
				if ( ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
				}
				else if ( null != ToolbarsManager.MSColors )
				{
					appearance.BackColor = ToolbarsManager.MSColors.FloatingToolbarCaption;
				}
				else if ( useVisualStyles )
				{
					// If there are visual styles involved, the header
					// back color should be 3dshadow.
					// 
					appearance.BackColor = System.Drawing.SystemColors.ControlDark;
				}
				else
					appearance.BackColor = System.Drawing.SystemColors.ControlDark;

					
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// ForeColor chosen so that it looks good with Windows Classic
			if (((requestedProps & AppearancePropFlags.ForeColor) != 0) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				// Fore color priority: Office2000 caption text, then the color table, then
				// OfficeXP white, otherwise a lightened ControlText.
				if ( ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
				}
				else if ( null != ToolbarsManager.MSColors )
				{
					appearance.ForeColor = ToolbarsManager.MSColors.FloatingToolbarCaptionText;
				}
				else if ( ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
				{
					appearance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
				}
				else if ( useVisualStyles )
				{
					// If there are visual styles involved, the header
					// back color should be 3dshadow and hence the fore color 
					// should be a lighter shade of the control text.
					// 
					appearance.ForeColor = ControlPaint.Light( SystemColors.ControlText );
				}
				else
				{
					appearance.ForeColor = ControlPaint.Light( SystemColors.ControlText );
				}
					
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if (((requestedProps & AppearancePropFlags.TextVAlign) != 0) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Bottom;

				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if (((requestedProps & AppearancePropFlags.TextHAlign) != 0) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;

				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			// The font defaults are applied even when not requested, but only when no style role
			// supplied that property.
			if (fontBold)
				appearance.FontData.Bold = DefaultableBoolean.True;

			if (fontName)
				appearance.FontData.Name = "Tahoma";

			if (fontSize)
				appearance.FontData.SizeInPoints = 8.25F;
		}

		#endregion //InitAppearance

		#region OnCaptureAborted

		/// <summary>
		/// Called automatically when focus is switched to a different element or 
		/// to a different control.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// if this is the element which was responsible for starting the toolbar drag ...
			//
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
			{
				// ... then we need to call OnDragToolbarEnd, in case the capture was aborted
				//
				this.ToolbarsManager.OnDragToolbarEnd();
			}

			// call the base class method
			//
			base.OnCaptureAborted();
		}

		#endregion OnCaptureAborted	
	
		#region OnDispose

		/// <summary>
		/// called when the elemenet collection is being disposed.
		/// </summary>
		protected override void OnDispose()
		{			
			if ( this.closeBtn != null )
			{
				// unhook the close button's click handler
				//
				this.closeBtn.ElementClick -=
					new UIElementEventHandler( this.OnClose );
			}

			base.OnDispose();
		}

		#endregion OnDispose	

		#region OnDoubleClick

		/// <summary>
		///  Called when the left mouse button has been double clicked while 
		///  the pointer was over this element.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// We need to check what mouse button is currently clicked.  We'll only perform 
			// special action when the user double left clicks.  If they right double click, 
			// we won't do anything.
			// -----------------------------------------------------------------------------
			if ( ( this.lastMouseUpOrDownButton & MouseButtons.Left ) == MouseButtons.Left )
			{
				this.ProcessDoubleClick();
			}
		}
	
		#endregion OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse has been pressed while over the element.
		/// </summary>
		protected internal override bool OnMouseDown(
			System.Windows.Forms.MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement)
		{
			// Save last mouse button so we can check for left/right button later
			// ------------------------------------------------------------------
			this.SaveMouseButton( e.Button );

			// We want to ignore middle and right mouse button events
			// ------------------------------------------------------
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				// capture the mouse for this element
				//
				captureMouseForElement = this;
	                
				// start the toolbar drag operation (after having converted the screen coords of the point to client coords of the toolbar dock area)
				//
				Point pt = Control.MousePosition;
				pt = this.floatingToolbarWindow.DockArea.PointToClient( pt );
				this.ToolbarsManager.OnDragToolbarBegin( this.floatingToolbarWindow.Toolbar, pt );

				return true;
			}

			// Middle and right presses go to the base class and do not start a drag.
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// While the mouse is captured by this element, this method is invoked each time the pointer is moved.
		/// </summary>
		protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			// is this element the one which is responsible for starting the toolbar drag?
			//
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
			{
				// (only need to process this if the capture wasn't aborted by a key press)
				//
				if ( this.ControlElement.ElementWithMouseCapture == this )
				{
					this.ToolbarsManager.OnDragToolbarMove( );
				}
				else
				{
					this.ToolbarsManager.OnDragToolbarEnd( );
				}
			}
		}
	
		#endregion OnMouseMove	

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse has been released and the mouse previously was over this element.
		/// </summary>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Save last mouse button so we can check for left/right button later
			// ------------------------------------------------------------------
			this.SaveMouseButton( e.Button );

			// is this element the one which is responsible for starting the toolbar drag?
			//
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
			{
				// Ends a drag started by this caption; a mouse up without a drag passes straight
				// to the base class.
				this.ToolbarsManager.OnDragToolbarEnd( );
			}
		
			// We need to call the following since we are over-riding it
			//
			return base.OnMouseUp (e);
		}
	
		#endregion OnMouseUp	

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null != mgr )
					return StyleUtils.GetRole(mgr, StyleUtils.Role.ToolbarFloatingCaption);

				return null;
			}
		}

		#endregion //UIRole

		#region PositionChildElements

		/// <summary>
		/// Sets the position and size for the element and its children.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Capture the existing elements, clear the child elements collection,
			// and reuse the elements
			// 
			Rectangle mainElementRect = this.Rect;
			// Children are rebuilt on every layout: the old collection is set aside so its text
			// element can be reused, and the close and quick-customize elements are cached in
			// fields.
			UIElementsCollection existingElements = this.ChildElements;
			this.childElementsCollection = null;

			// Show a close button on floating toolbars.
			//
			if (!this.floatingToolbarWindow.Toolbar.IsMainMenuBar
				&& this.floatingToolbarWindow.Toolbar.SettingsResolved.AllowHidingResolved)
			{
				Rectangle closeRect = mainElementRect;
				// Square button one pixel shorter than the caption, two in Office2000. Example: a
				// 16px caption gives a 15x15 button, centered at Y+0 because (16-15)/2 is 0.
				closeRect.Height = mainElementRect.Height - 1;

				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					closeRect.Height = closeRect.Height - 1;

				closeRect.Width = closeRect.Height;
				closeRect.X = mainElementRect.Right - closeRect.Width;

				// keep the button off the border in office2000 style
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					closeRect.X = closeRect.X - 1;

				// vertically center the button
				if (closeRect.Height < mainElementRect.Height)
					closeRect.Y += (mainElementRect.Height - closeRect.Height) / 2;

				this.CloseBtn.Rect = closeRect;

				// The buttonStyle needs to be initialized.
				this.CloseBtn.Initialize(this.ToolbarsManager);
				ChildElements.Add( this.CloseBtn );

				// The text area stops at the close button's left edge.
				mainElementRect.Width = closeRect.Left - mainElementRect.Left;
			}
			
			// if it's a floating toolbar then check whether it has a qtools set
			//
			if (this.floatingToolbarWindow.Toolbar.ShowQuickCustomizeTool)
			{
				Rectangle qtoolsRect = mainElementRect;
				qtoolsRect.Height = mainElementRect.Height - 1;
				
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					qtoolsRect.Height = qtoolsRect.Height - 1;

				// square it
				qtoolsRect.Width = qtoolsRect.Height;

				// vertically center the button
				if (qtoolsRect.Height < mainElementRect.Height)
					qtoolsRect.Y += (mainElementRect.Height - qtoolsRect.Height) / 2;
				
				// Adjust for 3-d borders.
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
				{
					qtoolsRect.X = mainElementRect.Left + 1;

					mainElementRect.X = mainElementRect.X + qtoolsRect.Width + 2;			
					mainElementRect.Width = mainElementRect.Width - ( qtoolsRect.Width + 2 );
				}
				else
				{
					qtoolsRect.X = mainElementRect.Right - qtoolsRect.Width;

					mainElementRect.Width = qtoolsRect.Left - mainElementRect.Left;
				}	
			
				this.QuickCustomizeElement.Rect = qtoolsRect;
				ChildElements.Add( QuickCustomizeElement );
			}

			// Try to extract the existing text element and initialize it with
			// new data rather than merely creating a new one
			// 
			TextUIElement te = (TextUIElement)UIElement.ExtractExistingElement(existingElements, typeof(TextUIElement), true);
			if (null == te)
			{
				// The existing text element is reused when present and only its text is updated.
				te = new TextUIElement( this, floatingToolbarWindow.Toolbar.Text );
			}
			else
			{
				te.Text = floatingToolbarWindow.Toolbar.Text;
			}

			// Mnemonic ampersands in the toolbar text are hidden rather than underlined.
			te.HotkeyPrefix = HotkeyPrefix.Hide;

			if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
			{
				// The text is nudged one pixel down for Office2000 and one up for other styles.
				mainElementRect.Offset( 0, 1 );
			}
			else
			{
				mainElementRect.Offset( 0, -1 );
			}

			te.Rect = mainElementRect;

			ChildElements.Add( te );
		}
	
		#endregion PositionChildElements	
		
		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.floatingToolbarWindow.Toolbar.ToolbarsManager;
			}
		}
	
		#endregion ToolbarsManager	
    
		#region Private Methods

		private FloatingToolbarCloseButtonUIElement CloseBtn
		{
			get
			{
				// Created on first use; the click handler is attached once here and removed in
				// OnDispose.
				if ( this.closeBtn == null )
				{
					this.closeBtn = new FloatingToolbarCloseButtonUIElement( this );

					this.closeBtn.ElementClick +=
						new UIElementEventHandler( this.OnClose );	                    
				}

				return this.closeBtn;
			}
		}

		private QuickCustomizeToolUIElement QuickCustomizeElement
		{
			get
			{
				if ( this.quickCustomizeElement == null )
				{
	                // Built by the toolbar's quick-customize tool; the cast yields null if that
	                // tool returns another element type.
	                ToolBase qtoolsTool = this.floatingToolbarWindow.Toolbar.QuickCustomizeTool;
	                this.quickCustomizeElement = qtoolsTool.GetToolbarUIElement(this, null, qtoolsTool.DrawAsActive, false) as QuickCustomizeToolUIElement;
				}

                return this.quickCustomizeElement;
			}
		}

		private void OnClose( object sender, UIElementEventArgs e )
		{			
			// The toolbar is hidden before the window is closed and disposed. A tearaway toolbar's
			// owning tool is told afterwards, since that window is not cleared for it elsewhere.
			this.floatingToolbarWindow.Toolbar.Visible = false;

			this.floatingToolbarWindow.Close();
			this.floatingToolbarWindow.Dispose();
			
			// PopupTearOff does not null out the floatingToolbarWindow
			// so we need to inform the TearOff tool about it so it can do its clean up.
			// 
			if ( Infragistics.Win.UltraWinToolbars.ToolbarType.Tearaway == floatingToolbarWindow.Toolbar.ToolbarType ) 
			{
				TearawayToolBase tearawayTool = floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool as TearawayToolBase;
				if ( null != tearawayTool )
					tearawayTool.OnTearawayToolbarClosed();
			}
		}

		private void SaveMouseButton( MouseButtons mouseButtons )
		{
			// Only the left and right bits are kept; middle and X buttons record None.
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ( ( mouseButtons & MouseButtons.Left ) == MouseButtons.Left )
			{
				this.lastMouseUpOrDownButton |= MouseButtons.Left;	
			}

			if ( ( mouseButtons & MouseButtons.Right ) == MouseButtons.Right )
			{
				this.lastMouseUpOrDownButton |= MouseButtons.Right;	
			}
		}

		#endregion Private Methods

		#region Internal Methods

		// This method invokes any code related to mouse double clicking on 
		// the ultratoolbarCaptionAreUIElement
		// --------------------------------------------------------------------
		internal void ProcessDoubleClick()
		{
			UltraToolbar toolbar = this.floatingToolbarWindow.Toolbar;

			if ( toolbar != null )
			{
				// Outside design mode, re-docking is refused when the manager is disabled,
				// toolbars are locked, or the toolbar is not floating and does not allow floating.
				if ( false == this.ToolbarsManager.IsDesignMode )
				{
					// if the whole manager is not enabled ...
					if ( false == this.ToolbarsManager.Enabled || 
						// ... or if the toolbars are locked ...
						this.ToolbarsManager.LockToolbars || 
						// ... or if this a toolbar that doesn't allow floating mode ...
						( false == ( toolbar.DockedPosition == DockedPosition.Floating ) &&
						false == toolbar.SettingsResolved.AllowFloatingResolved ) )
						// ... then just exit
						//
						return;
				}

				// The last docked position is tried first, then a new one; ToolbarModified fires
				// only when one of them succeeds.
				if ( toolbar.RestoreLastDockedPosition() ||
					toolbar.SetNewDockedPosition() )
				{
					// Fire the event as well as a valid change has been made
					ToolbarModifiedEventArgs e = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked );
					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, e );
				}
			}
		}

		#endregion //Internal Methods
	}

	#endregion FloatingToolbarCaptionAreaUIElement

	#region FloatingToolbarCloseButtonUIElement

	/// <summary>
	/// Button used to close an <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbar"/>'s associated <see cref="Infragistics.Win.UltraWinToolbars.FloatingToolbarWindowBase"/> window.
	/// </summary>
	/// <remarks>
	/// <para class="note"><b>Note:</b> This class encapsulates a portion of the user-interface generically known as the <b>Framework</b> of an application.
	/// As such it is used internally by the control and typically does not have members that are of interest to the end-user.</para>
	/// </remarks>
	public class FloatingToolbarCloseButtonUIElement : ButtonUIElement
	{
		/// <summary>
		/// Set by Initialize from the caption's layout pass; members that read it assume that has
		/// already run.
		/// </summary>
		private UltraToolbarsManager manager;

		// The 'tooltip' display is governed by toolTipDisplayed.
		private bool toolTipDisplayed;

		// AccessibleObject for accessibility finctionality
		//
		private System.Windows.Forms.AccessibleObject accessibilityObject = null;

		internal FloatingToolbarCloseButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		protected internal void Initialize( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}	
	
		#region ButtonStyle

		/// <summary>
		/// Returns or sets the FloatingToolbarCloseButtonUIElement's border style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// A style role's button style, unless it is Default, overrides the choice by
				// toolbar style.
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.manager);

				if (order.UseStyleBefore || order.UseStyleAfter)
				{
					// we need to actually pass in root appearance,'cause this check happens before
					// we cull out "remainingProps"
					UIRole uiRole = this.UIRole;

					UIElementButtonStyle resolvedStyle = uiRole.GetButtonStyle(null);

					if (resolvedStyle != UIElementButtonStyle.Default)
						return resolvedStyle;					
				}

				if (this.manager.StyleResolved == ToolbarStyle.WindowsVista)
				{
					return UIElementButtonStyle.WindowsVistaToolbarButton;				
				}
				else if ( this.manager.IsNonOffice2000Style && this.manager.StyleResolved != ToolbarStyle.Office2010)
				{
					return UIElementButtonStyle.FlatBorderless;
				}
				else if (this.manager.StyleResolved == ToolbarStyle.Office2010)
				{
					return UIElementButtonStyle.Office2010Button;
				}
				else
				{
					return UIElementButtonStyle.Button3D;
				}
			}
		}

		#endregion //ButtonStyle		

		#region DrawBackColor

		/// <summary>
		/// Draws the background of the element using the BackColor of the
		/// element's resolved appearance.
		/// </summary>
		/// <param name="drawParams">Parameters that identify the element's context and provide information for rendering.</param>
		/// <remarks>
		/// <p class="body">Application defined elements derived from <see cref="UIElement"/> can override this method to perform custom drawing of the element.</p>
		/// </remarks>
		/// <seealso cref="UIElementDrawParams"/>
		/// <seealso cref="UIElement.DrawBorders(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawImage(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawBackColor(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawForeground(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawChildElement(ref UIElementDrawParams, UIElement)"/>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor (ref drawParams);

			// In Office2010 a bottom glow is drawn over the base back color only while
			// hot-tracked.
			if (this.ButtonStyle == UIElementButtonStyle.Office2010Button &&
				this.ButtonState == UIElementButtonState.MouseOver)
			{
                DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, Office2010ColorTable.Colors.ButtonHighlightGlow,
					Color.Transparent, 75, 0, 100);
			}
		}
	
		#endregion //DrawBackColor		

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element using the BorderColor of the element's resolved appearance.
		/// </summary>
		/// <param name="drawParams">Parameters that identify the element's context and provide information for rendering.</param>
		/// <remarks>
		/// <p class="body">Application defined elements derived from <see cref="UIElement"/> can override this method to perform custom drawing of the element.</p>
		/// </remarks>
		/// <seealso cref="UIElementDrawParams"/>
		/// <seealso cref="UIElement.DrawForeground(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawImage(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawBackColor(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawChildElement(ref UIElementDrawParams, UIElement)"/>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Rounded Vista and Office2010 borders replace the base borders only when hot-tracked
			// or pressed, and not in high contrast.
			if (this.ShouldDrawRoundedBorders)
			{
				if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
				{
					Corners corners = Corners.All;
					DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners);
					return;
				}
				else if (this.ButtonStyle == UIElementButtonStyle.Office2010Button)
				{
					DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, UIElementButtonState.MouseOver, true, Corners.All);
					return;
				}
			}

			base.DrawBorders(ref drawParams);
		}

		#endregion //DrawBorders		

		#region DrawImage

		/// <summary>
		/// Draws the calculated image of the button in the button's RectInside rect using the resolved
		/// appearance's ImageBackground and ImageBackgroundAlpha.
		/// </summary>
		/// <param name="drawParams">Parameters that identify the element's context and provide information for rendering.</param>
		/// <remarks>
		/// <p class="body">Application defined elements derived from <see cref="UIElement"/> can override this method to perform custom drawing of the element.</p>
		/// </remarks>
		/// <seealso cref="UIElementDrawParams"/>
		/// <seealso cref="UIElement.DrawForeground(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawBorders(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawBackColor(ref UIElementDrawParams)"/>
		/// <seealso cref="UIElement.DrawChildElement(ref UIElementDrawParams, UIElement)"/>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image bitmap = this.manager.FloatingToolbarCloseButtonBitmap;

			if ( bitmap != null )
			{
				Rectangle rectInsideButtonBorders = this.RectInsideButtonBorders;
				if ( this.manager.IsNonOffice2000Style )
				{
					// The glyph is shifted by a pixel to line up in each style; in Office2000 it
					// also moves down-right while pressed, so it looks pushed in.
					rectInsideButtonBorders.Offset( 1, 1 );
				}
				else
				{
					rectInsideButtonBorders.Offset( -1, 0 );

					if ( (this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
						rectInsideButtonBorders.Offset( 1, 1 );
				}
                              
						

				ImageAttributes attributes = new ImageAttributes();
				Color foreColor = drawParams.AppearanceData.ForeColor;

				// Magenta pixels in the bitmap are redrawn in the resolved fore color; nothing is
				// remapped when the fore color is itself magenta.
				if ( foreColor != Color.Magenta )
				{
					ColorMap[] colorMapArray = new ColorMap[1];
					colorMapArray[0] = new ColorMap();
					colorMapArray[0].NewColor = foreColor;
					colorMapArray[0].OldColor = Color.Magenta;
					attributes.SetRemapTable(colorMapArray);
				}

				Rectangle source = new Rectangle(new Point(0, 0), bitmap.Size);
				Rectangle destRect = source;

				// The bitmap is centered unscaled. Example: an 8px glyph in a 13px inner rect is
				// offset by (13-8)/2 = 2.
				destRect.Offset( 
					rectInsideButtonBorders.Left + ( rectInsideButtonBorders.Width - bitmap.Width ) / 2, 
					rectInsideButtonBorders.Top + ( rectInsideButtonBorders.Height - bitmap.Height ) / 2 );

				drawParams.DrawImage( bitmap, destRect, new Rectangle( source.Location, destRect.Size ), attributes );
			}
		}

		#endregion //DrawImage		

		#region DrawTheme

		/// <summary>
		/// Does nothing. Returns false to indicate that theme wasn't drawn.
		/// </summary>
		/// <param name="drawParams">Parameters that identify the element's context and provide information for rendering.</param>
		/// <returns>Returns false.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Returning false makes this button never use the OS theme.
			return false;
		}

		#endregion //DrawTheme		

		#region InitAppearance

		/// <summary>
		/// Invoked when the element requires appearance properties to be resolved.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked just prior to painting an element or when
		/// <see cref="GetAppearanceData"/> is called with unresolved properties.</p>
		/// <p class="body">Note that this method exposes the underlying
		/// <see cref="AppearanceData"/> structure directly so that resolution overhead is
		/// minimal when resolving the property.</p>
		/// </remarks>
		/// <param name="appearance">AppearanceData structure to be modified.</param>
		/// <param name="requestedProps">Value indicating which properties need to be resolved.</param>
		/// <seealso cref="AppearanceData"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.manager);

			//evaluate all the appearances meant to be applied before or after. Try to ask for the properties we are interested in.
			//
			if (this.IsMouseOver && (order.UseStyleBefore || order.UseStyleAfter))
			{
				// we directly get the font props from the role so we can be smart if the bold is resolved but
				// not the font name or font size
				// SwapResolutionOrder is not setup for this.
				UIRole uiRole = this.UIRole;

				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
			}

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& this.manager.IsNonOffice2000Style )
			{
				// Non-Office2000 styles: pressed-and-over and over-only get different highlight
				// back colors.
				if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				{
					if ( this.manager.StyleResolved == ToolbarStyle.OfficeXP )
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					else
						appearance.BackColor = ToolbarsManager.MSColors.AddRemoveHighlight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				else if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) != 0 )
				{
					if ( this.manager.StyleResolved == ToolbarStyle.OfficeXP )
						appearance.BackColor = XPItemColor.HighlightMouseOver;
					else
						appearance.BackColor = ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			//evaluate all the appearances meant to be applied before or after. Try to ask for the properties we are interested in.
			//
			if (order.UseStyleBefore || order.UseStyleAfter)
			{
				// we need to actually pass in root appearance,'cause this check happens before
				// we cull out "remainingProps".
				UIRole uiRole = this.UIRole;

				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			// Office2000 falls back to the plain control color.
			if ( false == this.manager.IsNonOffice2000Style &&
				 ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				 false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{				
					appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( this.manager.StyleResolved == ToolbarStyle.Office2000 )
			{
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if ( this.manager.IsNonOffice2000Style &&
					  this.manager.StyleResolved != ToolbarStyle.ScenicRibbon &&
						this.manager.StyleResolved != ToolbarStyle.WindowsVista &&
					  (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
						false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
					  // Either the mouse is over the button or the button is pressed, but not both.
					  // We don't need to worry about DragWindow since the forecolor is different
					  // for that state.
					  //
					  ( this.IsMouseOver ^ this.IsMouseDown || 
						( ( ToolbarStyle.Office2010 == this.manager.StyleResolved ) && this.IsMouseDownAndOver ) ) )
				{
					// MenuText is used because
					// some themes use dark gray instead of black
					// --------------------------------------------
					appearance.ForeColor = SystemColors.MenuText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

			// Support for XP look and feel
			if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
				this.manager.IsNonOffice2000Style )
			{
                if (this.manager.StyleResolved == ToolbarStyle.WindowsVista || this.manager.StyleResolved == ToolbarStyle.ScenicRibbon || this.manager.StyleResolved == ToolbarStyle.Office2010)
				{
					if (this.IsMouseOver || this.IsMouseDown)
						appearance.BorderColor = ToolbarsManager.MSColors.ToolBorderHighlight;
					else
						appearance.BorderColor = ToolbarsManager.MSColors.ToolBorder;
				}
				else if ( this.manager.StyleResolved == ToolbarStyle.OfficeXP )
					appearance.BorderColor = XPItemColor.HighlightBorder;
				else
					appearance.BorderColor = ToolbarsManager.MSColors.PopupMenuBorder;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)
				&& this.manager.StyleResolved == ToolbarStyle.WindowsVista)
			{
				// BorderColor2 is set only while hot-tracked or pressed, but the flag is cleared
				// in every case, so nothing later fills it.
				if (this.IsMouseOver || this.IsMouseDown)
					appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;

				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}
		}

		#endregion //InitAppearance			

		#region Events
		#region OnMouseDown

		/// <summary>
		/// Called when a left mouse button down notification occurs and the pointer is over this element.
		/// </summary>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Pressing hides the tooltip and leaves immediate display mode, so it stays hidden
			// until the next hover.
			HideToolTip();
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion Base Override - OnMouseDown

		#region OnMouseHover

		/// <summary>
		/// Invoked when the mouse is hovering over a particular element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the mouse is stationary over the particular element for a period of time. <see cref="UIElement.WantsMouseHoverNotification"/> must
		/// be set to true before this message will be sent to the particular element.</p>
		/// </remarks>
		protected internal override void OnMouseHover()
		{			
			// Hovering turns on immediate mode, so later moves over the button can show the
			// tooltip at once.
			this.manager.ImmediateToolTipDisplayMode = true;

			this.DisplayToolTip();
		}

		#endregion OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse is no longer hovering over a particular element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the mouse is no longer hovering over a particular element.
		/// <see cref="UIElement.WantsMouseHoverNotification"/> must be set to true before this message will be sent
		/// to the particular element.</p>
		/// </remarks>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			this.HideToolTip();	
			// Mouse leave also marks children for re-layout.
			this.DirtyChildElements();
		}

		#endregion OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse has moved while over the element.
		/// </summary>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			this.DisplayToolTip();
		
			base.OnMouseMove(e);
		}

		#endregion OnMouseMove
		#endregion //Events		
					
		#region UIRole
		///<summary>
		/// Returns the related UIRole that is involved in styling.
		///</summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{			
				if (null != this.manager)
					return StyleUtils.GetRole(this.manager, StyleUtils.Role.ToolbarCloseButton);

				return null;
			}
		}
		#endregion //UIRole

		#region

		// Override WantsMouseHoverNotification so we can show
		// tooltips even though the toolbar isn't active
		// ------------------------------------------------------------
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Always true, so the tooltip shows even when the toolbar window is not active.
				return true;
			}
		}

		#endregion //

		#region Accessibility Support

		/// <summary>
		/// Determines whether this is a accessible element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Set this to true, if this is an accessible element.
		/// </para>
		/// <para class="body">
		/// For a button element this will always be true.
		/// </para>
		/// </remarks>
		/// <seealso cref="AccessibilityInstance"/>
		/// <seealso cref="System.Windows.Forms.AccessibleObject"/>
		public override bool IsAccessibleElement
		{
			get
			{
				// This is an accessible element
				//
				return true;
			}
		}

		/// <summary>
		/// Gets the accesible object for this object
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property will return an AccessibleObject which can be returned to  any instances that query for accesible
		/// information on this object (including Microsoft Active Accessibility).
		/// <seealso cref="IsAccessibleElement"/>
		/// <seealso cref="System.Windows.Forms.AccessibleObject"/>
		/// </para>
		/// </remarks>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (null == this.accessibilityObject)
				{
					// Created once; its name is the close-window tooltip text at that moment.
					this.accessibilityObject = (new ButtonUIElementBase.ButtonElementAccessibleObject(this, this.ToolbarsManager.CloseWindowTooltip)).AccessibleObject;
				}
				return this.accessibilityObject;
			}
		}
		#endregion // Accessibility Support

		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.manager;
			}
		}

		#endregion ToolbarsManager


		#region Private Methods

		private void DisplayToolTip()
		{
			// The tooltip is shown once per hover and only in immediate mode; a null or empty
			// tooltip shows nothing.
			if ( this.toolTipDisplayed == false &&
				this.manager.ImmediateToolTipDisplayMode )
			{
				string caption = this.manager.CloseWindowTooltip;

				if ( caption != null && 
					caption.Length > 0 )
				{
					this.manager.DisplayToolTip( caption );

					this.toolTipDisplayed = true;
				}
			}
		}
    
		private void HideToolTip( )
		{			
			if ( this.toolTipDisplayed == true )
			{
				manager.HideToolTip();
				this.toolTipDisplayed = false;
			}

			// Immediate mode is cleared even when no tooltip was shown.
			this.manager.ImmediateToolTipDisplayMode = false;
		}

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				if (this.ButtonStyle != UIElementButtonStyle.WindowsVistaToolbarButton &&
					this.ButtonStyle != UIElementButtonStyle.Office2010Button)
					return false;

				// there's no implicit high-contrast DisplayRole that apps can use to override this.
				if (Utilities.IsHighContrast)
					return false;

				// should draw mouse over/down appearances if we're hot-tracked or mouse-down'd, too.
				if (this.IsMouseOver || this.IsMouseDown)
					return true;

				// don't fill in with ControlDarkDark at all - otherwise buttons are drawn smaller w/ border.
				return false;
			}
		}

		#endregion //Private Methods
	}

	#endregion CloseButtonUIElement
}
