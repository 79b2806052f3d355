#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Abstract class for all controls that are to be displayed as an item in a pop up.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class PopupControlBase : UltraControlBase, IUltraControl
	{
		private ControlUIElementBase mainElement = null;
		private bool animateNextPaint = true;
		private MenuAgentBase menuAgent = null;
		private Bitmap animationImage = null;
		private int animationStepCurrent = 1;
		private int animationStepTotal = 1;
		private int animationTimerInterval = 15;
		private MenuAnimationStyle animationStyle = MenuAnimationStyle.DefaultAnimationStyle;
		private Rectangle animationSourceRect = Rectangle.Empty;
		private Rectangle animationDestRect = Rectangle.Empty;
		private System.Windows.Forms.Timer animationTimer = null;
		private bool inAnimationTimerTick = false;
		private Size minimumDropDownSize = System.Drawing.Size.Empty;
		private Size maximumDropDownSize = System.Drawing.Size.Empty;
		private TextBox focusControl = null;

		internal PopupControlBase(MenuAgentBase menuAgent)
		{                                          
			this.InitControlStyles();

            this.menuAgent = menuAgent;
			
			
			// The menu font comes from the manager when there is one; otherwise the inherited font
			// stays.
			if ( this.ToolbarsManager != null )
				this.Font = this.ToolbarsManager.MenuFont;
				
		
		}

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new object instance that implements the AccessibleObject class for the control.
		/// </summary>
		/// <returns>An AccessibleObject instance for the control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance() 
		{			
			return new PopupControlAccessibleObject(this);
		}

		private class PopupControlAccessibleObject : ControlAccessibleObject 
		{
			private System.Windows.Forms.AccessibleObject mainElementAccessibleObject;

			internal PopupControlAccessibleObject(PopupControlBase popupControl) : base(popupControl) 
			{
				popupControl.AccessibleRole = AccessibleRole.MenuPopup;
				this.mainElementAccessibleObject = 
					new UIElementAccessibleObject(popupControl.GetControlUIElement(), AccessibleRole.MenuPopup).AccessibleObject;
			}

			public override AccessibleObject HitTest(int x, int y) 
			{
				AccessibleObject baseAccessibleObject = base.HitTest(x, y);

				// When the base hit test returns only the popup itself or nothing, the element
				// tree is searched so individual items can be hit.
				if (baseAccessibleObject == this || baseAccessibleObject == null)
				{
					baseAccessibleObject = this.mainElementAccessibleObject.HitTest(x, y);
				}

				return baseAccessibleObject;
			}
		}
		#endregion //CreateAccessibilityInstance

		#region InitialSize

		internal protected virtual Size InitialSize
		{
			get
			{
				// An animating popup starts at zero size; the timer ticks then resize it frame by
				// frame through the menu agent.
				if (SupportsAnimationResolved)
				{
					return new Size(0,0);
				}

				return this.Size;
			}
		}
		#endregion InitialSize

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// if still disposing..	
			if ( disposing ) 
			{      
				// Cleanup stops the timer first so no tick runs against a disposed control. The
				// popup tool is then told that the animation is complete even when it was cut
				// short.
				this.AnimationCleanup();

				MenuAgentBase menuAgent = this.MenuAgent;
				if (menuAgent != null)
				{
					PopupToolBase popupTool = menuAgent.PopupTool;
					if (popupTool != null)
					{
						popupTool.OnActivateAnimationComplete();
					}
				}
			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Protected Properties + Methods

		#region ControlUIElement

		/// <summary>
		/// Gets the main user interface element associated with this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created on first use and cached for the life of the control.
				if (this.mainElement == null)
					this.mainElement = this.GetControlUIElement();

				return this.mainElement;
			}
		}

		#endregion //ControlUIElement	

		#region GetControlUIElement

		// Protected internal since the PopupControlContainer needs to be able to call it.
		//
		/// <summary>
		/// Creates and returns a new user interface element. The control's MainUIElement is set to this element. 
		/// </summary>
		/// <returns>A ControlUIElementBase object.</returns>
		protected internal abstract ControlUIElementBase GetControlUIElement();

		#endregion // GetControlUIElement

		#region SupportsAnimation

		/// <summary>
		/// Indicates whether the control supports animation.
		/// </summary>
		internal protected virtual bool SupportsAnimation
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsAnimation

		#region SupportsAnimationResolved
		//
		// Animation characteristics all share the same cohesive logic.
		// 
		internal bool SupportsAnimationResolved
		{
			get
			{
				// Animation needs all three: the derived control must support it, the owner must
				// have an animation active, and the manager must have it enabled with a style
				// other than None.
				if ( this.SupportsAnimation && this.IsAnimationActiveOnPopupToolOwner && this.ToolbarsManager.MenuAnimationEnabled )
					return MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle;

				return false;
			}
		}
		#endregion // SupportsAnimationResolved
													
		#region OnKeyDown, OnKeyPress, OnKeyUp

        /// <summary>
        /// Called when the control receives a key down message.
        /// </summary>
        /// <param name="e">EventArgs associated with this event</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
            if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyDownToEditor( e );

			base.OnKeyDown( e );
		}

        /// <summary>
        /// Called when the control receives a key pressed message.
        /// </summary>
        /// <param name="e">EventArgs associated with this event</param>
        protected override void OnKeyPress( KeyPressEventArgs e )
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyPressToEditor( e );

			base.OnKeyPress( e );
		}

        /// <summary>
        /// Called when the control receives a key up message.
        /// </summary>
        /// <param name="e">EventArgs associated with this event</param>
        protected override  void OnKeyUp(KeyEventArgs e)
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyUpToEditor( e );

			base.OnKeyUp( e );
		}
		#endregion //OnKeyDown, OnKeyPress, OnKeyUp

		#region OnMouseDown

		/// <summary>
		/// Overriden. Called when a mouse button is pressed.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Set the LeftButtonDownOnMenuItem to false first.
			//
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			// While in customize mode, if the mouse was pressed on a menu then take
			// it into account.
			//
			if ( this.ToolbarsManager.Customizing )								
				if ( this.ToolbarsManager.ProcessMenuMouseDownWhileCustomizing( this.ControlElement, e ) )
					return;
			
			base.OnMouseDown( e );

            //  Implement lock out when drop down is open.
            //  Restore capture to the control after processing the click.
            //  The button has handled the click already and the UIElement chain
            //  has worked its way up to the ControlElement.  We don't want the mouse
            //  to be captured until the mouse click has been handled by the button (MHasMouse).
            //  If you use Alt key or any other way to have mouse occur
            //  outside of the DropDown, the Capture logic will stop working.
            //  Lock out the ability for a button click to cause a secondary drop
            //  down to open.  Basically repeat the same routine we use for scrolling
            //
            if ( ControlUIElementBase.ControlElementWithMouseCapture == null )
            {
                // Capture is taken back only if no UI element holds it, so a button that captured
                // the mouse during the click keeps it.
                ToolbarsManagerUtilities.SetControlCapture( this, false );
            }
		}

		#endregion // OnMouseDown

		#region OnMouseUp

		// Displays the toolbars list in a context menu when the user right clicks.
		// 
		/// <summary>
		/// Overridden. Called when the mouse button is released.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			if ( MouseButtons.Right == e.Button )
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null != mgr && !mgr.Customizing && this.IsHandleCreated )
				{
					Point pos = new Point( e.X, e.Y );
					UIElement element = this.ControlUIElement.ElementFromPoint( pos );
								
					if ( null != element ) 
					{
						// A SystemActionTool sets the flag instead of showing the toolbar list.
						// The flag is cleared again after base.OnMouseUp.
						ToolBase tool = element.GetContext( typeof( ToolBase ) ) as ToolBase;
						if ( tool is SystemActionTool )
						{
							// The base popup control uses this flag to determine whether to 
							// show the context menu like the toolbar. Since a context menu
							// is shown for the system close button, set this flag for that tool.
							//
							this.ToolbarsManager.LeftButtonDownOnMenuItem = true;
						}
						else if ( this.MenuAgent.ShowToolbarList( this.PointToScreen( pos ), tool ) )
							return;
					}
				}
			}

			base.OnMouseUp( e );

			// After performing a left click, reset the LeftButtonDownOnMenuItem flag.
			//
			this.ToolbarsManager.LeftButtonDownOnMenuItem= false;
		}

		#endregion // OnMouseUp
	
		#region OnPaint

		/// <summary>
		/// Overridden. Called when the control needs to paint itself.
		/// </summary>
		/// <param name="pe">Contains information about the control to paint itself.</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			if ( this.animationTimer != null && this.animationTimer.Enabled )
			{
				// A paint that arrives between ticks only copies the screen, so the popup does not
				// flicker back to full size while it is still growing.
				if ( ! this.inAnimationTimerTick )
				{
					// By default the toolbars popup is double buffered. So copy
					// what is on the screen instead of painting.
					// 
					if ( this.DoubleBuffered )
					{
						Rectangle rect = this.RectangleToScreen( this.ClientRectangle );
						pe.Graphics.CopyFromScreen( rect.X, rect.Y, 0, 0, rect.Size );
					}
					return;
				}

				// During a timer tick the frame is drawn from the cached animation image, not from
				// the live elements.
				this.PerformNextAnimationStep( pe );
				// Steps run from 1 to animationStepTotal; once the count passes the total, the
				// last frame has been drawn and the popup is restored to normal painting.
				animationStepCurrent += 1;

				if ( animationStepCurrent > animationStepTotal )
				{
					this.AnimationTimer.Enabled = false;
					this.AnimationCleanup();

					this.ResetOwnerAnimationStatus();

					// Child controls were hidden while their image was baked into the animation
					// bitmap; they are shown again only after the final frame.
					foreach ( System.Windows.Forms.Control control in this.Controls )
						if ( control is UltraControlBase )
							control.Visible = true;

					// During the animation the control was shifted to negative offsets; it is
					// moved back to the origin before it is docked to fill.
					this.Location = new System.Drawing.Point( 0,0 );

					// Repaint the control as there could have been scroll buttons.
					//
					this.MenuAgent.ResizeDropDown( this.Size );
					

					// Calling Dock may cause a repaint and since we don't want the
					// control to be painted multiple times, just call
					// OnPaint which will repaint the control. If the Dock property
					// below results in repainting again, that's okay.
					//
					this.Dock = DockStyle.Fill;
					base.OnPaint( pe );
                    //  Create dropshadows.
                    this.MenuAgent.CreateDropShadows();


					// Making sure that the mouse pointer changes for the last menu item
					MenuAgentBase agent = this.MenuAgent;
					if( agent != null )
					{
						PopupToolBase p = agent.PopupTool;
						if( p != null )
							p.OnActivateAnimationComplete();
					}
				}

				return;
			}

			// Each popup animates at most once. animateNextPaint is cleared below, so every later
			// paint takes this plain path.
			if ( ! this.animateNextPaint || ! this.SupportsAnimationResolved )
			{
				if ( this.ToolbarsManager.AlphaBlendMode != this.AlphaBlendMode )
					this.AlphaBlendMode = this.ToolbarsManager.AlphaBlendMode;

				base.OnPaint( pe );
				this.MenuAgent.CreateDropShadows();
				return;
			}

			// The flag is cleared before drawing, so a repaint raised while the image is being
			// built does not start a second animation.
			this.animateNextPaint = false;
			
			// Create the animation image
			this.animationImage = new Bitmap( Size.Width, Size.Height );
			Graphics g = Graphics.FromImage( animationImage );

			if ( ! DrawUtility.UseGDIPlusTextRendering )
				g.TextRenderingHint = TextRenderingHint.AntiAlias;

			this.ControlUIElement.Draw( g, new System.Drawing.Rectangle( 0, 0, this.Size.Width, this.Size.Height ), false, ToolbarsManager.AlphaBlendMode );
			
			// Child controls are drawn onto the same snapshot at their own locations and then
			// hidden, so the image stands in for them until the animation ends.
			foreach ( Control control in this.Controls )
			{
				if ( control is UltraControlBase )
				{
					Bitmap child = new Bitmap( control.Size.Width, control.Size.Height );
					Graphics childG = Graphics.FromImage( child );

					if ( ! DrawUtility.UseGDIPlusTextRendering )
						childG.TextRenderingHint = TextRenderingHint.AntiAlias;

					((IUltraControlElement)control).MainUIElement.Draw( childG, new System.Drawing.Rectangle( 0, 0, control.Size.Width, control.Size.Height ), false, Infragistics.Win.AlphaBlendMode.Disabled );
					
					g.DrawImageUnscaled( child, control.Location.X, control.Location.Y, control.Size.Width, control.Size.Height );
					child.Dispose();
					childG.Dispose();

					control.Visible = false;
				}
			}

			g.Dispose();

			// The style must be fixed first because InitializeMenuAnimationVariables picks the
			// step count and interval from it.
			this.EstablishMenuAnimationStyle();
			this.InitializeMenuAnimationVariables();

            // By default the toolbars popup is double buffered. So copy
            // what is on the screen instead of painting.
            // 
			if ( this.DoubleBuffered )
			{
				Rectangle rect = this.RectangleToScreen( this.ClientRectangle );
				pe.Graphics.CopyFromScreen( rect.X, rect.Y, 0, 0, rect.Size );
			}

			animationStepCurrent = 1;

			// The interval is set before the timer is enabled so the first tick already uses the
			// style's timing.
			AnimationTimer.Interval = animationTimerInterval;
			AnimationTimer.Enabled = true;

		}

		#endregion // OnPaint
		#endregion //Protected Properties + Methods
		
		#region Internal Properties

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return MenuAgent.ToolbarsManager;
			}
		}

		#endregion //ToolbarsManager	

		#region ControlElement

		/// <summary>
		/// Gets the main user interface element.
		/// </summary>
		internal ControlUIElementBase ControlElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		#endregion //ControlElement
	
		#region MenuAgent
		
		internal MenuAgentBase MenuAgent
		{
			get
			{
				return this.menuAgent;
			}
		}
		#endregion //MenuAgent

		#region Minimum and MaximumDropDownSize
		//
		internal Size MinimumDropDownSize
		{
			get{ return this.minimumDropDownSize; }
			set{ this.minimumDropDownSize = value; }
		}
		
		internal Size MaximumDropDownSize
		{
			get{ return this.maximumDropDownSize; }
			set{ this.maximumDropDownSize = value; }
		}
		#endregion //Minimum and MaximumDropDownSize
		
#endregion //Internal Properties
	
		/// <summary>
		/// Override: sets the Dock value.  If supportsanimationResolved and pop up is animating
		/// then don't set the Dock property, it causes the controls that were moved out
		/// of view to be made visible again.
		/// </summary>
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				// While an animation is still pending, docking would resize the control and show
				// the hidden children again, so Dock is only applied after the animation.
				if ( this.SupportsAnimationResolved && this.animateNextPaint )
					return;

				base.Dock = value;
			}
		}
		
		#region Private Methods

		#region InitControlStyles

		// Protected so derived controls can call it.
		//
		protected void InitControlStyles()
		{
			// never make the control selectable, or focused
			this.SetStyle(ControlStyles.Selectable,false);
            
			this.SetStyle(ControlStyles.ContainerControl, true);

            //  OptimizedDoubleBuffer is false to solve an arrow key redrawing problem.
            //
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);

			// Fixed size increases performance
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.TabStop = false;
		}

		#endregion //InitControlStyles


		#region AccessibilityNotifyClientsInternal
		//
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsDisposed || this.Disposing )
				return;

			// Delegate the call.
			//
			this.AccessibilityNotifyClients( accEvent, childID );
		}
		#endregion // AccessibilityNotifyClientsInternal

		#region TakeFocus

		// Takes focus away from the popup for key navigation to work. There is
		// no way to do this other than create a hidden control and set it to focus.
		// 
		internal bool TakeFocus( )
		{
			if ( this.IsDisposed || this.Disposing )
				return false;

			if ( null == this.focusControl )
			{
				this.focusControl = new TextBox( );
				// The hidden focus text box is placed far off-screen so it takes keyboard focus
				// without ever being visible. It is created once and reused.
				this.focusControl.Location = new Point( -10000, -10000 );
				this.Controls.Add( this.focusControl );
			}			

			return ToolbarsManagerUtilities.FocusControl( this.focusControl );
		}

		#endregion // TakeFocus

		#region Animation Functionality

		private void EstablishMenuAnimationStyle()
		{
			MenuAnimationStyle animStyle = this.ToolbarsManager.MenuAnimationStyle;
			switch (animStyle)
			{
				case MenuAnimationStyle.DefaultAnimationStyle :
					// DefaultAnimationStyle picks a random style from the numeric range 2 to 5.
					// Other values leave animationStyle as it was.
					this.animationStyle = (MenuAnimationStyle) this.ToolbarsManager.GetNextRandomNumber(2,5);
					break;
				case MenuAnimationStyle.Unfold :
					this.animationStyle = MenuAnimationStyle.Unfold;
					break;
				case MenuAnimationStyle.Slide :
					this.animationStyle = MenuAnimationStyle.Slide;
					break;
				case MenuAnimationStyle.Fade :
					this.animationStyle = MenuAnimationStyle.Fade;
					break;
			}
		}

		private void InitializeMenuAnimationVariables()
		{
			switch (animationStyle)
			{
				case MenuAnimationStyle.Slide :
				// DefaultAnimationStyle is handled like Slide here and in the step and rect
				// dispatch methods.
				case MenuAnimationStyle.DefaultAnimationStyle :

					if (this.ToolbarsManager.IsNonOffice2000Style)
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 10;
						this.animationTimerInterval = 16;
					}						
							
					break;
				case MenuAnimationStyle.Unfold :

					if (this.ToolbarsManager.IsNonOffice2000Style)
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 15;
						this.animationTimerInterval = 15;
					}

					break;
				case MenuAnimationStyle.Fade :
					
					// Fade uses 10 steps at 24 ms each, about 240 ms in all, and the form opacity
					// goes up by 0.1 per step.
					this.animationStepTotal = 10;
					this.animationTimerInterval = 24;
					break;
			}
		}

		private void AnimationCleanup()
		{
			// Removing the Tick handler and disposing the timer makes sure no tick arrives after
			// cleanup. The AnimationTimer property creates a new timer on its next use.
			if ( animationTimer != null )
			{
				// We need to make sure to get rid of the animation timer instance so
				// another tooltip isn't shown.
				//
				this.animationTimer.Enabled = false;
				this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
				this.animationTimer.Dispose( );
				this.animationTimer = null;
			}
			
			if ( animationImage != null )
				animationImage.Dispose();
		}

		private void AnimationTimerTick( object source, EventArgs e )
		{            
			// A tick can still be queued after the timer has been disabled; such a tick is
			// ignored.
			if ( ! this.AnimationTimer.Enabled )
				return;

			// This flag tells OnPaint that the paint caused by Invalidate and Update below is a
			// real animation frame and not a stray repaint.
			this.inAnimationTimerTick = true;

			try
			{
				SetRectsForNextAnimation();

				// Resize the drop down to the current frame
				this.MenuAgent.ResizeDropDown( this.animationDestRect.Size );
				// The location is moved by the difference between the frame size and the full
				// size, which is zero or negative. This keeps the bottom-right of the full image
				// lined up with the bottom-right of the visible frame, so the content appears to
				// slide in. Example: Size 100x200 with a frame 100x40 puts the control at (0,
				// -160).
				this.Location = new Point( animationDestRect.Width - this.Size.Width, animationDestRect.Height - this.Size.Height );

				// Force the painting and updating of the submenu
				this.Invalidate();				
	
				// To prevent an Invalid Argument error after the last Update
				try
				{
					if ( this.animationStyle == MenuAnimationStyle.Fade )
					{
						try
						{
							// Do it for all available windows. We don't want partially
							// trusted hosted apps to throw exceptions all the time.
							//
							UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
							// The assert happens only where the runtime allows it; a
							// SecurityException that still occurs is swallowed, so the fade then
							// goes on without changing opacity.
							if( Utilities.CanAssert )
								uiPermission.Assert();

							Form form = this.FindForm();
							if ( null != form && ! form.Disposing && ! form.IsDisposed )
							{
								// The last step sets exactly 1 so no rounding leaves the form
								// slightly see-through. Example: step 3 of 10 gives an opacity of
								// 0.3.
								if ( this.animationStepCurrent >= this.animationStepTotal )
									form.Opacity = 1;
								else
									form.Opacity = Convert.ToDouble( this.animationStepCurrent ) / Convert.ToDouble( this.animationStepTotal );
							}
						}
						catch( SecurityException )
						{
						}
					}

					// Causes the painting to flush immediately
					this.Update();
				}
				catch(ObjectDisposedException)
				{}

			}
			finally
			{
				// The flag is reset in finally so a failure in a tick cannot leave OnPaint
				// treating every paint as an animation frame.
				this.inAnimationTimerTick = false;
			}
		}

		private void PerformNextAnimationStep( PaintEventArgs pe )
		{
			switch (animationStyle)
			{
				case MenuAnimationStyle.Slide :
				case MenuAnimationStyle.DefaultAnimationStyle :
					this.PerformNextSlideAnimationStep( pe );
					break;
				case MenuAnimationStyle.Unfold :
					this.PerformNextUnfoldAnimationStep( pe );
					break;
				case MenuAnimationStyle.Fade :
					this.PerformNextFadeAnimationStep( pe );
					break;
			}
		}

		private void SetRectsForNextAnimation()
		{
			switch (animationStyle)
			{
				case MenuAnimationStyle.Slide :
				case MenuAnimationStyle.DefaultAnimationStyle :
					this.SetRectsForNextSlideAnimation();
					break;
				case MenuAnimationStyle.Unfold :
					this.SetRectsForNextUnfoldAnimation();
					break;
				case MenuAnimationStyle.Fade :
					this.SetRectsForNextFadeAnimation();
					break;
			}
		}

		private void PerformNextFadeAnimationStep( PaintEventArgs pe )
		{
			Form form = this.FindForm();

			// Opacity is set in the AnimationTimerTick() method.
			//
			if ( null != form )
			{
				Rectangle destRect = new Rectangle( new Point( 0, 0 ), this.Size );

				pe.Graphics.DrawImage( animationImage, destRect, destRect, GraphicsUnit.Pixel );
			}
		}

		private void SetRectsForNextFadeAnimation()
		{
			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;
		}

		private void PerformNextSlideAnimationStep( PaintEventArgs pe )
		{
			Rectangle destRect = new Rectangle( new Point( 0, 0 ), this.Size );

			pe.Graphics.DrawImage( animationImage, destRect, destRect, GraphicsUnit.Pixel );
		}

		private void SetRectsForNextSlideAnimation()
		{
			// Determine the current height and position of the Source and Destination Rectangles
			int height = this.Size.Height / this.animationStepTotal;

			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;
			
			// The visible height grows by one slice per step, while the source offset moves up to
			// show the bottom of the image first.
			this.animationDestRect.Height = ( height * this.animationStepCurrent );
			this.animationSourceRect.Offset( 0, this.Size.Height - ( height * this.animationStepCurrent ) );
		}
		
		private void PerformNextUnfoldAnimationStep( PaintEventArgs pe )
		{			
			Rectangle destRect = new Rectangle( new Point( 0, 0 ), this.Size );
			pe.Graphics.DrawImage( this.animationImage, destRect, destRect, GraphicsUnit.Pixel );
		}

		private void SetRectsForNextUnfoldAnimation()
		{
			// calculate the height and width of the current frame
			int height = this.Size.Height / this.animationStepTotal;
			// Width is divided by steps + 2, so it grows more slowly than height. Example: width
			// 140 over 12 steps gives 10 per step, reaching 120 at the last step; Math.Min keeps
			// the width from ever going past the full width.
			int width = this.Size.Width / ( this.animationStepTotal + 2 );
			int currentHeight = height * this.animationStepCurrent;
			int currentWidth = Math.Min( this.Size.Width, width * this.animationStepCurrent );
			
			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;

			this.animationDestRect.Width = currentWidth;
			this.animationDestRect.Height = currentHeight;
			this.animationSourceRect.Offset( this.Size.Width - currentWidth, this.Size.Height - currentHeight );
		}

		#endregion // Animation Functionality

        #region ResetOwnerAnimationStatus
		
		// After the menu has animated into view the animation is no longer
		// active on the menu agent, so the popup will get closed immediately
		// when appropriate.
		//
		private void ResetOwnerAnimationStatus()
		{
			this.MenuAgent.IsMenuAnimationActive = false;
		}
		#endregion // ResetOwnerAnimationStatus
																		
		#region IsAnimationActiveOnPopupToolOwner

		/// <summary>
		/// Indicates whether the animation is active on the popup tool owner.
		/// </summary>
		internal protected virtual bool IsAnimationActiveOnPopupToolOwner
		{
			get
			{
				return this.MenuAgent.IsMenuAnimationActive;
			}			
		}
		#endregion //IsAnimationActiveOnPopupToolOwner

		#region AnimationTimer

		private System.Windows.Forms.Timer AnimationTimer
		{
			get
			{
				// If we already have an instance of the animation timer then return that.
				// This situation can arise if the tooltip is being animated using an instance
				// of a Popup control but it hasn't been shown yet because a delayed show timer
				// tick hasn't occured yet and the user quickly clicks on a control bringing down
				// the popup.
				// 
				if ( null == this.animationTimer )
				{
					// Create a timer object for animation
					this.animationTimer = Utilities.CreateTimer();
					this.animationTimer.Enabled = false;

					// register the event handler
					this.animationTimer.Tick+=new EventHandler( this.AnimationTimerTick );
				}

				return this.animationTimer;
			}
		}

		#endregion //AnimationTimer

		#endregion //Private Methods
    }

	#region AddRemoveButtonsPopupControl
	/// <summary>
	/// Popup control that displays the add or remove buttons list of a toolbar.
	/// </summary>
	internal sealed class AddRemoveButtonsPopupControl  : PopupControlBase
	{
		private AddRemoveButtonsPopupControlUIElement mainElement = null;
		
		internal AddRemoveButtonsPopupControl( AddRemoveButtonsAgent agent )
			: base( agent )
		{
		}

		#region AddRemoveButtonsAgent

		internal AddRemoveButtonsAgent AddRemoveButtonsAgent
		{
			get
			{
				return this.MenuAgent as AddRemoveButtonsAgent;
			} 
		}
		#endregion //AddRemoveButtonsAgent

		#region Toolbar

		internal UltraToolbarBase Toolbar
		{
			get{ return this.AddRemoveButtonsAgent.QuickCustomizeTool.Toolbar; }
		}
		#endregion //Toolbar

		#region GetControlUIElement

		// The uielement instance is cached, so only when it's null we create a new one.
		//
		/// <summary>
		/// Creates and returns a new user interface element. The control's MainUIElement is set to this element. 
		/// </summary>
		/// <returns>A ControlUIElementBase object.</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			// The element is created once and cached, so the base class and the popup control
			// container both get the same instance.
			if ( null == this.mainElement )
				this.mainElement = new AddRemoveButtonsPopupControlUIElement( this );

			return this.mainElement;
		}

		#endregion // GetControlUIElement
	} 
	#endregion //AddRemoveButtonsPopupControl
}
