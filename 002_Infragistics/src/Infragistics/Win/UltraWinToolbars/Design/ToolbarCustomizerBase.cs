using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Security;

namespace Infragistics.Win.UltraWinToolbars.Design
{
    #region ToolbarCustomizerBase

    /// <summary>
    /// Class which encapsulates the capability to use the various operations availabe in the UltraToolbarsManager during design time. 
    /// </summary>
    internal abstract class ToolbarCustomizerBase : IToolbarCustomizer, IDisposable
    {

		#region Private Members

		private UltraToolbarsManager managerBeingDesigned;
		private bool isDisposed = false;

		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
        /// Intialize a new <see cref="ToolbarCustomizerBase"/>.
        /// </summary>
        protected ToolbarCustomizerBase()
		{
			
		}

		#endregion //Constructor

		#region Internal Properties

		#region ManagerBeingDesigned

		/// <summary>
		/// Returns the toolbars manager being designed.
		/// </summary>
		protected internal virtual UltraToolbarsManager ManagerBeingDesigned
		{
			get { return this.managerBeingDesigned; }
		}

		#endregion //ManagerBeingDesigned

		#region IsDisposed

		protected internal bool IsDisposed
		{
			get { return this.isDisposed; }
		}

		/// <summary>
		/// Gets a reference to the UltraToolbarsManager from which bool methods/properties can be modified
		/// </summary>
		protected virtual UltraToolbarsManager InternalManager
		{
			// Null here, so closing popups, popup hit tests, navigation keys and Escape processing
			// do nothing unless a derived class supplies a manager.
			get { return null; }
		}

		#endregion //IsDisposed

		#endregion //Internal Properties

		#region IToolbarCustomizer

        #region CloseToolContextMenus

        /// <summary>
		/// Called to close any popus associated with toolbars or tools 
		/// </summary>
        public virtual void CloseToolContextMenus() { UltraToolbarsManager mgr = this.InternalManager; if (mgr != null) mgr.PopupManager.CloseAllPopups(); }

		#endregion //CloseToolContextMenus

		#region DisplayNewToolContextMenu

        /// <summary>
		/// Called to display the new tool UI, that allows the user to specify the tool to create.
		/// </summary>
		/// <param name="placeHolder">placeholder tool used the dropdown button being displayed for</param>
		/// <param name="screenPt">Screen coordinates indicating where the menu should appear</param>
		public virtual void DisplayNewToolContextMenu( NewToolPlaceHolderTool placeHolder, Point screenPt ) { }

        #endregion //DisplayNewToolContextMenu

		#region DisplayToolContextMenu

        /// <summary>
        /// Display tool context menu.
        /// </summary>
        /// <param name="tool">Tool having a tool context menu</param>
        /// <param name="pt">Point to display tool context menu at</param>
        public void DisplayToolContextMenu(ToolBase tool, Point pt)
        {
            // An empty exclusion rectangle places the menu relative to the point alone.
            this.DisplayToolContextMenu(tool, pt, Rectangle.Empty, DropDownPosition.RightOfExclusionRect);
        }

		/// <summary>
		/// Displays the context menu associated with the specified tool at the specified point (in screen coordinates).
		/// </summary>
		/// <param name="tool">The <see cref="ToolBase"/> having the tool context menu to display.</param>
		/// <param name="pt">Screen coordinate to display the context menu</param>
		/// <param name="exclusionRect">Exclusion rectangle in screen coordinates.</param>
		/// <param name="dropdownPosition">Specifies the position of the popup relative to the exclusion rectangle.</param>
        public virtual void DisplayToolContextMenu(ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition) { }

        #endregion //DisplayToolContextMenu

		#region DisplayToolbarList		

		/// <summary>
		/// Called to display the list of toolbars at runtime
		/// </summary>
		public virtual void DisplayToolbarList(Point screenPt) { }

		#endregion //DisplayToolbarList

		#region IsCustomizeDialogHandle

		/// <summary>
		/// Called to determine if a window handle is for the Customize dialog.
		/// </summary>
		/// <param name="handle">Window handle</param>
		/// <returns>True if the handle is for the customize dialog</returns>
		public virtual bool IsCustomizeDialogHandle( IntPtr handle ) { return false; }

		#endregion //IsCustomizeDialogHandle

		#region IsEnabled

		/// <summary>
		/// Gets a value indicating whether the customizer is enabled.
		/// </summary>
		public virtual bool IsEnabled { get { return true; } }

		#endregion //IsEnabled

		#region IsPointInCurrentOpenSubForm

        /// <summary>
        /// Determines if the specified point is within the sub form (e.g. customization dialog or popup menu designer)
        /// </summary>
        /// <param name="screenPt">Screen coordinates</param>
        /// <returns>True if the point is within the sub form, false otherwise</returns>
        public virtual bool IsPointInCurrentOpenSubForm(Point screenPt) { return false; }

        #endregion //IsPointInCurrentOpenSubForm

        #region IsPointOverCustomizer

        /// <summary>
        /// Determines if the specified point is within the customize dialog
        /// </summary>
        /// <param name="screenPt">Screen coordinates</param>
        /// <returns>True if the point is within the customize dialog, false otherwise</returns>
        public virtual bool IsPointOverCustomizer(Point screenPt) { return false; }

        #endregion //IsPointOverCustomizer

        #region IsPointOverPopupMenu

		/// <summary>
		/// Determines if the specified point is over any popup menu or tools context menu
		/// </summary>
		/// <param name="screenPt">Screen coordinates</param>
		/// <returns>True if the point is within a popup menu or tools context menu, false otherwise</returns>
        public virtual bool IsPointOverPopupMenu(Point screenPt) 
		{
			// Each popup control of the manager is hit-tested in turn. The first hit returns true.
			UltraToolbarsManager mgr = this.InternalManager;
			if (this.InternalManager != null)
			{
				foreach (PopupControlBase popup in mgr.PopupControls)
				{
					if (DesignerUtilities.IsPointOverControl(popup, screenPt))
						return true;
				}
			}

			return false;
		}

        #endregion //IsPointOverPopupMenu

        #region OnExistingToolsInserted

        /// <summary>
        /// Called after existing tools have been copied to an existing toolbar/group, gallery tool drop down, or popup menu.
        /// </summary>
        /// <param name="destination">The tools collection owner of the target tools collection.</param>
        public virtual void OnExistingToolsInserted(ToolsCollectionBase destination) { }
        #endregion //OnExistingToolsInserted
	
		#region OnApplicationMenuButtonClicked

        /// <summary>
        /// Called when the application menu dropdown button is clicked (Ribbon Support)
        /// </summary>
        public virtual void OnApplicationMenuButtonClicked() { }

		#endregion //OnApplicationMenuButtonClicked

		#region OnContextualTabGroupClicked

        /// <summary>
        /// Called when a contextual tab group has been clicked.
        /// </summary>
        public virtual void OnContextualTabGroupClicked(ContextualTabGroup group) { }

		#endregion //OnContextualTabGroupClicked

		#region OnGalleryFilterClicked

        /// <summary>
        /// Called when a gallery filter has been clicked.
        /// </summary>
        public virtual void OnGalleryFilterClicked(GalleryToolItemGroupFilter filter) { }

		#endregion //OnGalleryFilterClicked

		#region OnGalleryGroupClicked

        /// <summary>
        /// Called when a gallery group has been clicked.
        /// </summary>
        public virtual void OnGalleryGroupClicked(GalleryToolItemGroup group) { }

		#endregion //OnGalleryGroupClicked

		#region OnGalleryItemClicked

        /// <summary>
        /// Called when a gallery item has been clicked.
        /// </summary>
        /// <param name="item">The gallery item that was clicked.</param>
        public virtual void OnGalleryItemClicked(GalleryToolItem item) { }

		#endregion //OnGalleryItemClicked

		#region OnNewCustomizeToolSelected

        /// <summary>
        /// Called after a new tool has been added to the toolbar being customized.
        /// </summary>
        /// <param name="tool">The new tool.</param>
        /// <param name="mousePoint">A <see cref="Point"/> representing the location of the mouse in screen coordinates where the tool was dropped.</param>
        public virtual void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint) { }

		#endregion //OnNewCustomizeToolSelected

		#region OnNewToolAdded

        /// <summary>
        /// Called when a new tool placeholder has been clicked.
        /// </summary>
        /// <param name="tool">The new tool.</param>
        public virtual void OnNewToolAdded(ToolBase tool) { }

		#endregion //OnNewToolAdded

		#region OnRibbonGroupClicked

		/// <summary>
		/// Occurs when the user clicks a ribbon group.
		/// </summary>
		/// <param name="group">The clicked group.</param>
        public virtual void OnRibbonGroupClicked(RibbonGroup group) { }

		#endregion //OnRibbonGroupClicked

		#region OnTabClicked

        /// <summary>
        /// Called when a ribbon tab is clicked
        /// </summary>
        public virtual void OnTabClicked(RibbonTab tab) { }

		#endregion //OnTabClicked

		#region OnToolbarClicked

        /// <summary>
        /// Called when a toolbar or ribbon tab is clicked.
        /// </summary>
        /// <param name="toolbar">The clicked toolbar or tab.</param>
        public virtual void OnToolbarClicked(UltraToolbarBase toolbar) { }

		#endregion //OnToolbarClicked

		#region OnToolbarsManagerInitialized

        /// <summary>
        /// Called after the toolbar manager has been initialized
        /// </summary>
        /// <param name="manager">manager instance</param>
        public virtual void OnToolbarsManagerInitialized(UltraToolbarsManager manager) { }

		#endregion //OnToolbarsManagerInitialized

		#region SelectedObject

		/// <summary>
		/// Gets the object selected in the design surface.
		/// </summary>
		public virtual object SelectedObject { get { return null; } }

		#endregion //SelectedObject

        #region ShouldDisplayInsertionPoint
        /// <summary>
        /// Indicates whether to display the insertion point
        /// </summary>
        public virtual bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement toolElement) { return false; }
        #endregion //ShouldDisplayInsertionPoint

		#region ShouldDisplayRibbonAddButtons

		/// <summary>
		/// Indicates whether to display the ribbon design mode cmoponents.
		/// </summary>
		public virtual bool ShouldDisplayRibbonAddButtons { get { return true; } }

		#endregion //ShouldDisplayRibbonAddButtons

		#region ShouldDisplayToolbarList

		/// <summary>
		/// Determines if the toolbar list should be shown during design time.
		/// </summary>
		public virtual bool ShouldDisplayToolbarList { get { return false; } }

		#endregion //ShouldDisplayToolbarList

		#region ShouldDisplayDesignerButtons

		/// <summary>
		/// Determines if designer UI will be shown by the control.
		/// </summary>
		public virtual bool ShouldDisplayDesignerButtons { get { return false; } }

		#endregion //ShouldDisplayDesignerButtons
	
		#region ShouldDisplayNewToolPlaceHolder

		/// <summary>
		/// Called to determine if the new tool placeholder should be displayed in the specified destination toolbars collection.
		/// </summary>
		/// <param name="toolsOwner">The owner of the tools collection.</param>
		/// <returns>True if the placeholder should be displayed</returns>
		public virtual bool ShouldDisplayNewToolPlaceHolder( object toolsOwner ) { return false; }

		#endregion //ShouldDisplayNewToolPlaceHolder	


		#region OnEnterCustomizeMode

		/// <summary>
		/// Called when the designer is entering customize mode (e.g. displaying the dialog).
		/// </summary>
		/// <param name="managerBeingDesigned">The toolbars manager being designed.</param>
		public virtual void OnEnterCustomizeMode( UltraToolbarsManager managerBeingDesigned )
		{
			// Allow keyboard shortcuts to work in these dialogs.
			//
			// Since we are using the keyboard hook, apply the unmanaged code permission demand
			// before using it and also catch for any SecurityExceptions.
			//
			SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try
			{
				// The assert is made only when asserting is possible. A SecurityException leaves
				// the manager unset and the hook unattached.
				if ( Utilities.CanAssert )
					permission.Assert();

				this.managerBeingDesigned = managerBeingDesigned;
                // Each call adds one subscription, so every call should be paired with
                // OnExitCustomizeMode, which removes one.
                KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyboardHookCallback);

			}
			catch ( SecurityException ) {}
		}

		#endregion //OnEnterCustomizeMode

		#region OnExitCustomizeMode

		/// <summary>
		/// Called when the designer is exiting customize mode.
		/// </summary>
		public virtual void OnExitCustomizeMode()
		{
			// Since we are using the keyboard hook, apply the unmanaged code permission demand
			// before using it and also catch for any SecurityExceptions.
			//
			SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try
			{
				if ( Utilities.CanAssert )
					permission.Assert();

				this.managerBeingDesigned = null;
                // A new delegate for the same target and method compares equal, so this removes
                // the one added on entry.
                KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyboardHookCallback);
			}
			catch ( SecurityException ) {}			
		}

		#endregion //OnExitCustomizeMode

        #region SetCapture

        /// <summary>
        /// Sets/releases mouse capture on the design surface.
        /// </summary>
        /// <param name="capture">Capture value.</param>
        public virtual void SetCapture(bool capture)
        {
            Control c = this.ControlToReceiveCapture;
            // With no capture control, capture is left unchanged.
            if (c != null)
                ToolbarsManagerUtilities.SetControlCapture(c, capture);
        }
        #endregion //SetCapture
	
		#region DragItemStart

		/// <summary>
		/// Called when an item begins being dragged.
		/// </summary>
		/// <param name="itemType">Indicates if the item being dragged represents a tool or a docked toolbar outside of any dock area.</param>
		public virtual void DragItemStart( DragItemType itemType )
		{
			this.CloseToolContextMenus();

			// For toolbar drags ManagerBeingDesigned must not be null, because it is used without
			// a check.
			if ( itemType == DragItemType.Toolbar )
			{
				// Close all popup menus while a toolbar is being dragged.
				// 
				this.ManagerBeingDesigned.PopupManager.CloseAllPopups( );
			}
		}

		#endregion //DragItemStart

        #region DragItemEnd

        /// <summary>
        /// Called when an item has stopped being dragged.
        /// </summary>
        /// <param name="itemType">Indicates if the item being dragged represents a tool or a docked toolbar outside of any dock area.</param>
        public virtual void DragItemEnd(DragItemType itemType)
        {
        }

        #endregion //DragItemEnd

        #region ExpandToolbarsToDisplayAllTools

        /// <summary>
        /// Gets a value indicating whether toolbars should be expanded automatically to display tools when in run-time customization mode.
        /// </summary>
        /// <value>True if toolbars are expanded automatically to display tools when in run-time customization mode.</value>
        public virtual bool ExpandToolbarsToDisplayAllTools { get { return false; } }

        #endregion //ExpandToolbarsToDisplayAllTools

		#region ShowDialog

		/// <summary>
		/// Shows the specified form as a modal dialog.
		/// </summary>
		/// <param name="form">The form to display.</param>
		/// <returns>One of the DialogResult values.</returns>
		public abstract DialogResult ShowDialog(Form form);

		#endregion //ShowDialog

		#region DialogOwner

		/// <summary>
		/// Returns the window used as the owner for dialogs displayed by the toolbar customizer.
		/// </summary>
		public virtual IWin32Window DialogOwner { get { return this.ManagerBeingDesigned.DockWithinContainer; } }

		#endregion //DialogOwner

		#region AllowToolCustomization

		/// <summary>
		/// Gets a value indicating whether the tools should be customized (i.e. the context menu should show 
		/// the items necessary for customizing tools).
		/// </summary>
		public virtual bool AllowToolCustomization 
		{
			get 
			{
				return true;
			}
		}

		#endregion //AllowToolCustomization

		#endregion //IToolbarCustomizer

		#region IDisposable Members

		/// <summary>
		/// Called to perform cleanup on the customizer.
		/// </summary>
		public virtual void Dispose()
		{
			// Marked disposed first. Customize mode is exited only when the manager is still
			// customizing with this object as its customize dialog.
			this.isDisposed = true;

			if (this.ManagerBeingDesigned != null && 
				this.ManagerBeingDesigned.Customizing && 
				this.ManagerBeingDesigned.CustomizeDialog == this)
				this.ManagerBeingDesigned.ExitCustomizeMode(this);
		}

		#endregion

		#region Protected/Private Methods

        #region ControlToReceiveCapture

        /// <summary>
        /// Gets the control that should receive mouse capture while tools are being dragged.
        /// </summary>
        protected abstract Control ControlToReceiveCapture { get; }

        #endregion //ControlToReceiveCapture

		#region ShouldProcessKeyHookMessage

		/// <summary>
		/// Called to determine if the keyhook message should be processed
		/// </summary>
		/// <param name="e">Event arguments containing information about the keyboard input.</param>
		/// <returns>True to process the message, false to allow the message to fall through</returns>
        protected virtual bool ShouldProcessKeyHookMessage(KeyHookEventArgs e)
		{
			// If the key hook indicated it was handled ignore the message. This would happen
			// if 2 toolbar managers have this set.
			//
			if (e.Handled)
				return false;

			if (!this.IsEnabled)
				return false;

			// only process events where the hookcode is 0
			if (e.HookCode != 0)
				return false;

			if (this.ManagerBeingDesigned == null)
				return false;

			// respond only if the focus is not in a text box

			IntPtr handle = NativeWindowMethods.GetFocus();

			Control control = Control.FromHandle(handle);

			// Focus may sit on a native child window of a managed control, so the child handle
			// lookup finds its owner.
			if ( control == null )
				control = Control.FromChildHandle(handle);

			// The focused control may belong to another thread.
			//
			if ( control != null && control.InvokeRequired )
				return false;

			// Check to see then if we've landed on textbox-like element
			//
			while ( control != null )
			{
				// A TextBox anywhere up the parent chain keeps keys for text editing.
				if ( control is TextBox )
					return false;

				// check the parent
				control = control.Parent;
			}

			return true;
		}

		#endregion //ShouldProcessKeyHookMessage

		#region OnKeyboardHookCallback

		/// <summary>
		/// Virtual event handler that provides an opportunity to 
		/// interact before any processing regarding keyboard navigation is performed
		/// </summary>
		/// <param name="sender">The callback owner</param>
		/// <param name="e">Event arguments containing information about the keyboard input.</param>
        protected virtual void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
		{
			// After this check ManagerBeingDesigned is not null, so the cases below use it without
			// testing.
			if ( !this.ShouldProcessKeyHookMessage(e) )
				return;

            // get the event type from the input parameter
            KeyEventType eventType = e.EventType;

            if (eventType == KeyEventType.KeyDown)
            {
                // get the keycode from the input parameter
                Keys keyCode = e.KeyCode;				

                switch (keyCode)
                {
                    case Keys.Return:
                        {
                            // Marked handled only when the manager processed the key, so
                            // unprocessed keys still reach the focused control.
                            if (this.InternalManager != null && this.InternalManager.ProcessNavigationKey(e.KeyCode, true, false))
                            {
                                e.Handled = true;
                            }
                            break;
                        }

                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                        {
                            if (this.InternalManager != null && this.InternalManager.ProcessNavigationKey(e.KeyCode, true, false))
                            {
                                e.Handled = true;
                            }
                            break;
                        }

                    case Keys.ControlKey:
                        {
                            // The cursor is repositioned in place only while a tool or toolbar is
                            // being dragged.
                            if (this.ManagerBeingDesigned.ToolbarBeingDragged != null ||
                                this.ManagerBeingDesigned.ToolBeingDragged != null)
                            {
                                ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);
                            }
                        }
                        break;

                    case Keys.Escape:
                        {
                            // Make sure that we don't process the escape while a tool
                            // is being dragged without cancelling the drag first.
                            if (this.ManagerBeingDesigned.ToolBeingDragged != null)
                                this.ManagerBeingDesigned.DragToolCancelled();

                            if (this.InternalManager != null)
                                this.InternalManager.ProcessEscapeKey(true, false);

                            e.Handled = true;
                        }
                        break;
                }
            }
            else if (e.EventType == KeyEventType.KeyUp)
            {
                // get the keycode from the input parameter
                Keys keyCode = e.KeyCode;
                switch (keyCode)
                {
                    case Keys.ControlKey:
                        {
                            // Key-up repeats the key-down cursor update when Ctrl is released
                            // during a drag.
                            if (this.ManagerBeingDesigned != null &&
                                (this.ManagerBeingDesigned.ToolbarBeingDragged != null ||
                                this.ManagerBeingDesigned.ToolBeingDragged != null))
                            {
                                ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);

                            }
                        }
                        break;
                }
            }
        }

		#endregion //OnKeyboardHookCallback

		#endregion //Protected/Private Methods
    }

    #endregion //ToolbarCustomizerBase
}
