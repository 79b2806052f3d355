#pragma warning disable 1591
namespace Infragistics.Win.UltraWinForm
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Resources;
	using System.ComponentModel.Design.Serialization;
    
	using Infragistics.Shared;
    using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;

	/// <summary>
	/// A component that is used to control the display of forms.
	/// </summary>
	public partial class UltraFormManager : Infragistics.Win.UltraComponentControlManagerBase, ISupportInitialize, IUltraLicensedComponent, Infragistics.Win.UltraWinToolbars.IToolbarsManager, Infragistics.Win.IHandleUserPreferenceChanged
	{
		#region  MdiClientSubClasser

		#region SubClass the MdiClient's Window so we can listen for the paint messages.

		/// <summary>
		/// A class used to subclass the MdiClient's native Window.
		/// </summary>
		private partial class MdiClientSubClasser : System.Windows.Forms.NativeWindow
		{
			#region Overrides

			/// <summary>
			/// Called when the underlying control's handle changes.
			/// </summary>
			protected override void OnHandleChange()
			{
				// check and see if we're still active and that the MDI 
				// control hasn't been destroyed...
				//
				if ( this.active )
					if ( null != this.mdiClient )
						if ( false == this.mdiClient.IsDisposed )
							if ( false == this.mdiClient.IsHandleCreated )
							{
								this.mdiClient.HandleCreated		+= new System.EventHandler( this.OnControlHandleCreated );
								this.mdiClient.Disposed				+= new System.EventHandler( this.OnControlDisposed );
							}

				base.OnHandleChange();

				return;
			}

			#endregion // Overrides

			#region UnhookControlEvents

			private void UnhookControlEvents()
			{
				this.mdiClient.HandleCreated		-= new System.EventHandler( this.OnControlHandleCreated );
				this.mdiClient.Disposed				-= new System.EventHandler( this.OnControlDisposed );
				
				this.mdiClient.Disposed				-= new System.EventHandler( this.OnMdiClientDisposed );
				this.mdiClient.ControlRemoved		-= new System.Windows.Forms.ControlEventHandler( this.OnMdiClientControlRemoved );
            }

			#endregion // UnhookControlEvents

			#region EventHandlers

			private void OnControlDisposed(object sender, System.EventArgs e)
			{
				this.UnhookControlEvents();
			}

			private void OnControlHandleCreated(object sender, System.EventArgs e)
			{
				// When the control was created, then unhook the handle created and 
				// disposed event handlers.
				//
				this.UnhookControlEvents();

				// Just call OnHandleChange, so we have a central location
				// that handles these types of occurrences.
				//
				this.AssignHandle( this.mdiClient.Handle );
			}

			#region Tab Sharing

			internal void OnMaximizedMdiChildrenCollectionCreated( )
			{
				this.mdiClient.Disposed				+= new System.EventHandler( this.OnMdiClientDisposed );
				this.mdiClient.ControlRemoved		+= new System.Windows.Forms.ControlEventHandler( this.OnMdiClientControlRemoved );
            }

			private void OnMdiClientControlRemoved( object sender, System.Windows.Forms.ControlEventArgs e ) 
			{
				this.formManager.RemoveMaximizedMdiChildForm( e.Control as System.Windows.Forms.Form );
			}

			private void OnMdiClientDisposed( object sender, System.EventArgs e ) 
			{
				this.UnhookControlEvents( );
				this.formManager.ClearMaximizedMdiChildren( );
			}

			#endregion // Tab Sharing

			#endregion // EventHandlers
		} 

		#endregion // SubClass the MdiClient's Window so we can listen for the paint messages.

        #endregion  MdiClientSubClasser

        #region MdiParentSubClasser
        #region SubClass The MDI Parent Form

        /// <summary>
        /// A class used to subclass native forms.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.ComVisible(false)]
        private class MdiParentSubClasser : System.Windows.Forms.NativeWindow
        {
            private UltraFormManager formManager;
            private bool active;
            private System.Windows.Forms.Form form;

            internal MdiParentSubClasser(UltraFormManager formManager, System.Windows.Forms.Form form)
            {
                IntPtr hWnd = form.Handle;
                this.form = form;
                this.formManager = formManager;
                this.AssignHandle(hWnd);
                this.active = true;
            }

            internal void Deactivate()
            {
                this.active = false;
                this.UnhookControlEvents();
                form = null;
            }

            #region WndProc

            /// <summary>
            /// Called to process the windows messages.
            /// </summary>
            /// <param name="m">The message to process.</param>
            [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if (this.active)
                {
                    // For a given form, we only want to process specific messages to ensure we
                    // do not break core functionality of the form.  Start by capturing only a few
                    // select messages.
                    switch (m.Msg)
                    {
                        case 0x000F: // WM_PAINT
                        case 0x0014: // WM_ERASEBKGND
                        case 0x0085: // WM_NCPAINT
                        {
                            if (this.formManager.PreventMdiParentPaintProcessing)
                            {
                                // WM_PAINT
                                if (m.Msg == 0x000F)
                                {
                                    // If its an empty paint, then we need to release the device context
                                    // to prevent GDI Leaks		
                                    if (m.WParam == System.IntPtr.Zero)
                                    {
                                        NativeWindowMethods.PAINTSTRUCT ps = new NativeWindowMethods.PAINTSTRUCT();
                                        NativeWindowMethods.BeginPaint(m.HWnd, out ps);
                                        NativeWindowMethods.EndPaint(m.HWnd, ref ps);
                                    }
                                }
                                    // WM_NCPAINT
                                else if (m.Msg == 0x0085)
                                {
                                    // We need to record that the MDI Parent's non-client region
                                    // would have been invalidated so the formManager can re-paint
                                    // the frame and borders upon removing the ability to paint
                                    // the parent
                                    this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_NCPAINT);

                                    // if desktop composition is enabled, we need to also call the 
                                    // BaseWndProc with the WM_NCPAINT message so the
                                    // system button borders are rendered correctly
                                    //
                                    if (NativeWindowMethods.IsDWMCompositionEnabled)
                                        base.WndProc(ref m);
                                }
                                    // WM_ERASEBKGND
                                else if (m.Msg == 0x0014)
                                {
                                    // We need to record that the MDI Parent's client area
                                    // would have been invalidated so the formManager can
                                    // re-paint the background upon removing the ability
                                    // to paint the parent
                                    this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_ERASEBKGND);
                                }

                                m.Result = IntPtr.Zero;
                                return;
                            }
                        }
                        break;
                    }
                }

                base.WndProc(ref m);
            }

            #endregion // WndProc

            #region Overrides

            /// <summary>
            /// Called when the underlying control's handle changes.
            /// </summary>
            protected override void OnHandleChange()
            {
                // check and see if we're still active and that the MDI 
                // control hasn't been destroyed...
                //
                if (this.active && null != this.form && false == this.form.IsDisposed && false == this.form.IsHandleCreated)
                {
                    this.form.HandleCreated += new System.EventHandler(this.OnControlHandleCreated);
                    this.form.Disposed += new System.EventHandler(this.OnControlDisposed);
                }

                base.OnHandleChange();
            }

            private void UnhookControlEvents()
            {
                this.form.HandleCreated -= new System.EventHandler(this.OnControlHandleCreated);
                this.form.Disposed -= new System.EventHandler(this.OnControlDisposed);
            }

            #region EventHandlers

            private void OnControlDisposed(object sender, System.EventArgs e)
            {
                this.UnhookControlEvents();
            }

            private void OnControlHandleCreated(object sender, System.EventArgs e)
            {
                // When the control was created, then unhook the handle created and 
                // disposed event handlers.
                //
                this.UnhookControlEvents();

                // Just call OnHandleChange, so we have a central location
                // that handles these types of occurrences.
                //
                this.AssignHandle(this.form.Handle);
            }

            #endregion // EventHandlers

            #endregion // Overrides
        }

        #endregion // SubClass The MDI Parent Form
        #endregion MdiParentSubClasser

        #region FormSubClasser
        #region SubClass the Form to intercept the WM_NCCLACSIZE message

        /// <summary>
        /// A class that is used to subclass forms in order to catch messages.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [SuppressUnmanagedCodeSecurity]
		private partial class FormSubClasser : System.Windows.Forms.NativeWindow
		{
			#region Private Members

			// Defines some variables that are needed
			//
			private UltraFormManager formManager;
			private System.Windows.Forms.Form form;
			private bool active;

			
			private bool		assignHandleNeeded;
			private bool		needsLayoutWhenRestored;

			// used to adjust the size, since some properties rely on the standard NC 
			// area to be included when calculating size
			private bool		correctFormSizeInNCCalcSize;	

			// used to let the form know the final size so it can adjust it's position
			// on the MDI when the WMKeyChange event occurs
			private bool		correctFormSizeInWindowPosChanging;

			// Added below two members to track whether we had ever invoked the performautoscale
			// line of code.
			private int performAutoScaleBaseSizeCheckCount;
			private int correctFormSizeInWindowPosChangingCount;

			private System.Windows.Forms.FormWindowState lastWindowStateInWM_WINDOWPOSCHANGING;

			private bool nextSizeChangeIndicatesFormRestoringWindowBounds;
			private int windowHeightCorrectionAfterRestore;

			private bool isCaptionBitStrippedFromStyle;

			// This Bool tracks whether the SubClasser with its forms CaptionArea is being
			// disabled or enabled. Under this condition we need to do a little something
			// more to make sure we have a properly drawn form when the redraw occurs due
			// to the titlebar being removed and put back on the form
			private bool areStyleBitsBeingRemoved;
			private bool areStyleBitsBeingReAdded;

			// When intercepting WM_CREATE message, don't go about assing handle because that 
			// will invoke windows procedure that may cause problems.
			//
			internal bool inWMCreate;

			private bool restoringFromMinimizedState;

            // Added a bool so we know we are processing a WM_WINDOWPOSCHANGED message.
            //
            private bool processingWM_WINDOWPOSCHANGED;

            // Added DelayDeactiveUntilDestroyed problem.
            //
            private bool delayDeactiveUntilDestroyed;

			#endregion // Private Members

			#region Constructor

			internal FormSubClasser( UltraFormManager formManager, System.Windows.Forms.Form form, IntPtr handle )
			{
				// Initialize it to true. We want to bump the form's size larger by the amount of
				// Non-Client Area the second time around. Cycle the size one time to initialize
				// our adjustment below and then we're good.
				//
				this.correctFormSizeInNCCalcSize = true;

				// Intialize formManger to the manager
				//
				this.formManager = formManager;

				// Set the Form to our form.
				//
				this.form = form; 
			
				// Assign the Subclasser to the forms HWND.
				//
				this.AssignHandle( handle );

				// Since we've create and assigned, we are active.
				//
				this.active = true;

				// used to determine if the Minimize State was restored by the user clicking the box or from code
				//
				this.needsLayoutWhenRestored = form.WindowState == System.Windows.Forms.FormWindowState.Minimized;

				System.ComponentModel.Design.IComponentChangeService changeService = this.ComponentChangeService;

				if ( null != changeService )
					changeService.ComponentChanging += new System.ComponentModel.Design.ComponentChangingEventHandler( this.OnComponentChanging );
			}



			#endregion // Constructor

			#region IsActive
			/// <summary>
			/// Allows you to Activate the Subclass hooking window messages.
			/// </summary>
			internal void Activate()
			{
				this.active = true;
				if ( this.assignHandleNeeded && this.form.IsHandleCreated )
				{
					this.assignHandleNeeded = false;
					this.AssignHandle( this.form.Handle );
				}

				this.UpdateWindowFrame();
			}


			/// <summary>
			/// Allows you to Deactivate the Subclass releasing the window from intercepting window messages.
			/// </summary>
            internal void Deactivate(bool delayUntilDestroyed)
            {
                // Added DelayDeactiveUntilDestroyed problem.
                //
                if ( delayUntilDestroyed )
                {
                    this.delayDeactiveUntilDestroyed = true;
                    return;
                }

				this.active = false;
				this.UpdateWindowFrame();

                this.delayDeactiveUntilDestroyed = false;
			}
			#endregion // IsActive

			#region UpdateWindowFrame
			/// <summary>
			/// Updates the Frame of the associated Form by invoking the necessary Win32 API calls.
			/// </summary>
			private void UpdateWindowFrame( )
			{
                if ( null == this.form || this.form.Disposing || this.formManager.isDisposing || !this.form.IsHandleCreated )
					return;

				// Don't assign the handle in the SetWindowPosAPI call if we are intercepting 
                // WM_CREATE message. When we use AssignHandle function in the WM_CREATE, it
                // just invokes the original windows procedure that may cause problems. According 
                // to MSDN, window procedures should not call SetWindowPos from in heir message
                // handlers.
                //
				if ( this.inWMCreate )
					return;

				// SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_DRAWFRAME | SWP_NOOWNERZORDER
				NativeWindowMethods.SetWindowPosApi( this.Handle, System.IntPtr.Zero,0,0,0,0, 0x0237 );
			} 
			#endregion // UpdateWindowFrame
		
			#region WndProc
			/// <summary>
			/// Called to process the windows messages.
			/// </summary>
			/// <param name="m">The message to process.</param>
			[ SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true ) ]
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				this.WndProcImpl( ref m );
			}
			#endregion // WndProc
		}
		#endregion // SubClass the Form to intercept the WM_NCCLACSIZE message
        #endregion FormSubClasser
    }
}
#pragma warning restore 1591
