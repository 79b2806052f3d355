#region Using directives

using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared.Serialization;

#endregion

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Design-time customizer that routes mouse capture through a hidden Form and wraps each item
	/// drag in a designer transaction. It holds the manager's designer, the lazily created
	/// container and the open drag transaction.
	/// </summary>
	internal abstract class InPlaceCustomizerBase : DesignTimeToolbarCustomizerBase
	{
		#region Private Variables

		private IUltraToolbarsManagerDesigner designer;
		private Control dockWithinContainer;

		/// <summary>
		/// This is non-null only between DragItemStart and DragItemEnd, and only when an
		/// IDesignerHost was available. DragItemEnd commits and clears it.
		/// </summary>
		private DesignerTransaction dragTransaction;

		#endregion //Private Variables

		#region Constructors

		protected InPlaceCustomizerBase( IUltraToolbarsManagerDesigner designer ) : base( )
		{
			this.designer = designer;
		}

		#endregion //Constructors

		#region Methods

		#region ShowDialog

		/// <summary>
		/// Overrides ShowDialog to display the specified designer within the current in-place 
		/// customizer.
		/// </summary>
		/// <param name="form">The designer to show.</param>
		public override System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.Form form )
		{
			// ShowDialog will show the form within a transaction so that changes
			// made to the form in its creation (constructor) are serialized thus
			// persisted in InitializeComponent.
			//
			return DesignerUtilities.ShowDialog( this.ManagerBeingDesigned, form, false );
		}
		#endregion

		#region Container

		/// <summary>
		/// After Dispose has cleared the field, this returns null instead of building a new form,
		/// as long as IsDisposed reports true.
		/// </summary>
		private Control Container
		{
			get
			{
				// Created lazily to avoid the exception happening when the customizer was being disposed.
				//
				if ( null == this.dockWithinContainer && !this.IsDisposed )
				{
					// NOTE: Don't use a UserControl in here because
					// it planted the BackColorChanged handler into UltraToolbar's AppearanceResolver.
					// Appearance. This caused a memory leak because even though we were disposing 
					// the UserControl, for some reason it didn't get GCed.
					// 
					this.dockWithinContainer = new Form( );
					// All three mouse events forward to the manager's customize-dialog handlers,
					// because this form is the ControlToReceiveCapture. The handlers stay attached
					// until Dispose disposes the form.
					this.dockWithinContainer.MouseDown += new MouseEventHandler( this.OnDockWithinContainerMouseDown );
                    this.dockWithinContainer.MouseUp += new MouseEventHandler(this.OnDockWithinContainerMouseUp);
                    this.dockWithinContainer.MouseMove += new MouseEventHandler(this.OnDockWithinContainerMouseMove);
				}

				return this.dockWithinContainer;
			}
		} 
		#endregion

		#region OnDockWithinContainerMouse..

		private void OnDockWithinContainerMouseDown( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown( e );
		}

		private void OnDockWithinContainerMouseUp( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp( e );
		}

		private void OnDockWithinContainerMouseMove( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove( e );
		}
		#endregion

		#region EnterCustomizeMode

		internal void EnterCustomizeMode( )
		{
			UltraToolbarsManager tm = this.ManagerBeingDesigned;
			tm.EnterCustomizeMode( this );
			
			this.InvalidateOverlayControl( );
		}
		#endregion

		#region ExitCustomizeMode

		internal void ExitCustomizeMode( )
		{
			// Only exit customize mode if we are in customize mode.
			//
			UltraToolbarsManager tm = this.ManagerBeingDesigned;
			// Exit only when this instance is the manager's CustomizeDialog, so customize mode
			// owned by another customizer is left alone. The overlay is invalidated in either
			// case.
			if ( tm.Customizing && this == tm.CustomizeDialog )
				tm.ExitCustomizeMode( this );

			this.InvalidateOverlayControl( );
		} 
		#endregion

		#region InvalidateOverlayControl

		// Invalidates the overlay control of the form designer.
		// 
		private void InvalidateOverlayControl( )
		{
			// ISelectionUIService is reached by name and reflection. If the type, the service or
			// the method is missing, or the invoke throws, the redraw is skipped without an error.
			Type selectionUIServiceType = Type.GetType( "System.Windows.Forms.Design.ISelectionUIService, System.Design" );
			if ( null == selectionUIServiceType )
				return;

			object obj = this.GetService( selectionUIServiceType );

			if ( null == obj )
				return;

			try
			{
				// SyncSelection will cause overlay control to be resyncrhonized thus 
				// the overlay buttons to be redrawn.
				// 
				MethodInfo m = selectionUIServiceType.GetMethod( "SyncSelection" );
				if ( null != m )
					m.Invoke( obj, new object[0] );
			}
			catch
			{
			}
		}
		#endregion

		#region GetService

		protected object GetService( Type serviceType )
		{
			// This returns null when the designer has no component or the component is not sited,
			// so every service lookup must allow for null.
			if ( null == this.designer.Component )
				return null;

			ISite site = this.designer.Component.Site;
			if ( null != site )
				return site.GetService( serviceType );

			return null;
		}

		#endregion

		#region OnAfterCloseToolContextMenusForItemDrag

		protected virtual void OnAfterCloseToolContextMenusForItemDrag( )
		{
		}

		#endregion // OnAfterCloseToolContextMenusForItemDrag

		#region IsCustomizeDialogHandle

		/// <summary>
		/// Overridden. Returns true if the handle belongs to the container that receives
		/// the mouse capture in design mode.
		/// </summary>
		public override bool IsCustomizeDialogHandle( IntPtr handle )
		{
			// Reading Handle would create it, so only a handle that already exists is compared.
			if ( null != this.dockWithinContainer
				&& this.dockWithinContainer.IsHandleCreated
				&& this.dockWithinContainer.Handle == handle )
				return true;

			return base.IsCustomizeDialogHandle( handle );
		}

		#endregion

		#region DragItemStart

		public override void DragItemStart( Infragistics.Win.UltraWinToolbars.DragItemType itemType )
		{
			// Exit Popupmode first. 
			( (IToolbarCustomizer)this ).CloseToolContextMenus();

			// The context menus are closed first. Then this hook runs, and the derived class
			// removes its Delete and Cancel commands here. Only after that is the transaction
			// opened.
			this.OnAfterCloseToolContextMenusForItemDrag( );

			// Null when there is no IDesignerHost. DragItemEnd then has nothing to commit.
			this.dragTransaction = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost != null ? ( (IDesignerHost)this.GetService( typeof( IDesignerHost ) ) ).CreateTransaction( "UltraToolbarsManager Drag" ) : null;

			IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			// Change to the toolbars manager trigers SelectionChanging/SelectionChanged
			// events of the designer' SelectionService.
			//
			if ( null != changeService )
			{
				// If either notification throws, the transaction is cancelled and cleared before
				// the rethrow. DragItemEnd then finds nothing to commit, and base.DragItemStart is
				// not reached.
				try
				{
					changeService.OnComponentChanging( this.ManagerBeingDesigned, null );
					changeService.OnComponentChanged( this.ManagerBeingDesigned, null, null, null );
				}
				catch
				{
					// Cancel the transaction.
					//
					this.dragTransaction.Cancel( );
					this.dragTransaction = null;

					throw;
				}
			}

			base.DragItemStart( itemType );
		}

		#endregion DragItemStart
		
		#region DragItemEnd

		public override void DragItemEnd( DragItemType itemType )
		{
			// The transaction is committed before the base ends the drag. The derived override
			// restores its commands before calling this.
			if ( null != this.dragTransaction )
			{
				this.dragTransaction.Commit( );
				this.dragTransaction = null;
			}

			base.DragItemEnd( itemType );
		}

		#endregion // DragItemEnd


		#region IsEnabled

		/// <summary>
		/// The MiniToolbarDesigner check must stay ahead of the general open-form check, or that
		/// designer would also disable the customizer.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				// If a form designer is open - design time edit or responses editor,
				// then disallow designer to be active since we need to show dialogs
				// for showing/hiding and customizing.
				// 
				Form f = ToolbarsManagerUtilities.ActiveForm;
				// If the mini toolbar form is open, then allow the in-place customizer
				// to be enabled.
				//
				if ( f is MiniToolbarDesigner )
					return true;

				// If any other form designer is open, disable the customizer.
				// 
				if ( null != f )
					return false;

				return base.IsEnabled;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Overridden. Disposes the container.
		/// </summary>
		public override void Dispose()
		{
			if( this.dockWithinContainer != null )
			{
				this.dockWithinContainer.Dispose();
				this.dockWithinContainer = null;
			}

			base.Dispose();
		}

		#endregion //Dispose

		#endregion //Methods

		#region Properties

		// Returns the designer of the toolbars manager.
		//
		protected IUltraToolbarsManagerDesigner Designer
		{
			get
			{
				return this.designer;
			}
		}

		// Always in design mode.
		//
		protected override bool IsDesignMode
		{
			get
			{
				return true;
			}
		}

		// Returns the dockWithinContainer.
		//
		protected override Control ControlToReceiveCapture
		{
			get
			{
				return this.DockWithinContainer;
			}
		}

		// Returns this.Container.
		//
		protected override System.Windows.Forms.Control DockWithinContainer
		{
			get
			{
				return this.Container;
			}
		}

		// Returns the toolbars manager being designed.
		//
		internal protected override UltraToolbarsManager ManagerBeingDesigned
		{
			get
			{
				// Null when the designer's component is not an UltraToolbarsManager.
				return this.designer.Component as UltraToolbarsManager;
			}
		}

		#endregion //Properties
	}

	#region InPlaceCustomizer Class

	/// <summary>
	/// Adds selection tracking and Delete-key handling through the keyboard hook. While a
	/// manager-owned context menu is open or a drag is running, it also takes the designer's own
	/// key commands out of the menu command service.
	/// </summary>
	internal class InPlaceCustomizer : InPlaceCustomizerBase
	{
		#region Constructor

		internal InPlaceCustomizer( IUltraToolbarsManagerDesigner designer ) : base( designer )
		{
		}
		#endregion

		#region Constants

		/// <summary>
		/// The CommandID fields named KeyCancel, KeyMove* and KeyDefaultAction are read from this
		/// type by reflection. If the type does not resolve, those commands are simply not removed.
		/// </summary>
		private const string MenuCommandsClassName = "System.Windows.Forms.Design.MenuCommands, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

		#endregion //Constants

		#region Variables

		/// <summary>
		/// They keyboard hooks are disabled flag.
		/// </summary>
		private bool areHooksDisabled = false;
		// The original handlers for the Delete and other commands. They are removed while
		// the context menus are open or a drag operation is in progress and restored afterwards.
		private MenuCommand oldDeleteCommand = null;
		/// <summary>
		/// Each slot holds a command removed from the service until it is re-added. Null means
		/// there is nothing to restore.
		/// </summary>
		private MenuCommand oldMoveLeftCommand = null;
		private MenuCommand oldMoveRightCommand = null;
		private MenuCommand oldMoveUpCommand = null;
		private MenuCommand oldMoveDownCommand = null;
		private MenuCommand oldCancelCommand = null;
		private MenuCommand oldDefaultActionCommand = null;

		#endregion Variables

		#region Methods

		#region IsPointInCurrentOpenSubForm

		/// <summary>
		/// Overriden. Returns true if the specified point is in the currently open sub form.
		/// </summary>
		/// <param name="screenPt">Point in screen coordinates.</param>
		/// <returns>
		/// Returns true if the specified point is in the currently open sub form. 
		/// The sub form could be the Add Command or Existing Tool forms.
		/// </returns>
		public override bool IsPointInCurrentOpenSubForm( System.Drawing.Point screenPt )
		{
			// A point over a window that is not a managed control yields no form and falls through
			// to the base check.
			IntPtr hwnd = NativeWindowMethods.WindowFromPointApi( screenPt );
			Control control = Control.FromChildHandle( hwnd );
			Form form = null != control ? control.FindForm( ) : null;

			if ( form is CustomizeDialogAddCommand || form is CustomizeDialogExistingTool )
				return true;

			return base.IsPointInCurrentOpenSubForm( screenPt );
		}
		#endregion

		#region DragItemEnd

		/// <summary>
		/// Only Delete and Cancel are restored here, the two removed when the drag started. They
		/// come back before the base commits the drag transaction.
		/// </summary>
		public override void DragItemEnd( DragItemType itemType )
		{
			// Restore the native commands that were removed when dragging started
			this.RestoreMenuCommand( ref this.oldDeleteCommand );
			this.RestoreMenuCommand( ref this.oldCancelCommand );

			base.DragItemEnd( itemType );
		}

		#endregion // DragItemEnd


		#region IsEnabled

		public override bool IsEnabled
		{
			get
			{
				// This flag overrides both the base result and the mini toolbar rule.
				if ( this.areHooksDisabled )
					return false;

				return base.IsEnabled;
			}
		}

		#endregion

		#region OnApplicationMenuButtonClicked

		public override void OnApplicationMenuButtonClicked( )
		{
			Ribbon ribbon = this.ManagerBeingDesigned.Ribbon;
			// A style not listed here leaves LastSelectedObject unchanged.
			switch ( ribbon.FileMenuStyleResolved )
			{
				case FileMenuStyle.None:
					this.LastSelectedObject = null;
					break;
				case FileMenuStyle.ApplicationMenu:
					this.LastSelectedObject = ribbon.ApplicationMenu;
					break;
				case FileMenuStyle.ApplicationMenu2010:
					this.LastSelectedObject = ribbon.ApplicationMenu2010;
					break;
			}

			base.OnApplicationMenuButtonClicked( );
		}

		#endregion //OnApplicationMenuButtonClicked

		#region OnContextualTabGroupClicked

		public override void OnContextualTabGroupClicked( ContextualTabGroup group )
		{
			// This and the click overrides below store the clicked object as LastSelectedObject
			// before the base handler runs.
			this.LastSelectedObject = group;
			base.OnContextualTabGroupClicked( group );
		} 
		#endregion // OnContextualTabGroupClicked

		#region OnGalleryFilterClicked

		public override void OnGalleryFilterClicked( GalleryToolItemGroupFilter filter )
		{
			this.LastSelectedObject = filter;
			base.OnGalleryFilterClicked( filter );
		} 
		#endregion // OnGalleryFilterClicked

		#region OnGalleryGroupClicked

		public override void OnGalleryGroupClicked( GalleryToolItemGroup group )
		{
			this.LastSelectedObject = group;
			base.OnGalleryGroupClicked( group );
		} 
		#endregion // OnGalleryGroupClicked

		#region OnGalleryItemClicked

		public override void OnGalleryItemClicked( GalleryToolItem item )
		{
			this.LastSelectedObject = item;
			base.OnGalleryItemClicked( item );
		}
		#endregion // OnGalleryItemClicked
	
		#region OnNewCustomizeToolSelected

		public override void OnNewCustomizeToolSelected( ToolBase tool, Point mousePoint )
		{
			this.LastSelectedObject = tool;
			base.OnNewCustomizeToolSelected( tool, mousePoint );
		}

		#endregion // OnNewCustomizeToolSelected

		#region OnRibbonGroupClicked

		public override void OnRibbonGroupClicked( RibbonGroup group )
		{
			this.LastSelectedObject = group;
			base.OnRibbonGroupClicked( group );
		} 
		#endregion // OnRibbonGroupClicked

		#region OnTabClicked

		public override void OnTabClicked( RibbonTab tab )
		{
			this.LastSelectedObject = tab;
			base.OnTabClicked( tab );
		}

		#endregion // OnTabClicked

		#region OnToolbarClicked

		public override void OnToolbarClicked( UltraToolbarBase toolbar )
		{
			this.LastSelectedObject = toolbar;
			base.OnToolbarClicked( toolbar );
		} 
		#endregion // OnToolbarClicked

		#region ShouldDisplayDesignerButtons

		/// <summary>
		/// Returns true if the designer buttons should be displayed.
		/// </summary>
        public override bool ShouldDisplayDesignerButtons
        {
            // The designer buttons shouldn't be displayed if the toolbars manager is read only.
            //
            get { return !this.Designer.IsInheritedReadOnly; }
        }

		#endregion // ShouldDisplayDesignerButtons

		#region ShouldDisplayNewToolPlaceHolder

		public override bool ShouldDisplayNewToolPlaceHolder( object toolsOwner )
		{
			// An inherited read-only manager shows no placeholder for new tools.
			return ! this.Designer.IsInheritedReadOnly;
		}

		#endregion // ShouldDisplayNewToolPlaceHolder


		#region ShouldDisplayToolbarList

		/// <summary>
		/// Overriden. Returns true if the New Toolbar place holder tool
		/// is to be shown on the Wrench Window. 
		/// </summary>
		public override bool ShouldDisplayToolbarList
		{
			get
			{
				// If the toolbars manager is read only, then don't show
				// the new toolbars place holder.
				//
				return ! this.Designer.IsInheritedReadOnly;
			}
		}

		#endregion //ShouldDisplayToolbarList

		#region RemoveAndStoreMenuCommand

		// Disables a native command (for the menu) but still stores the command for restoration later
		private void RemoveAndStoreMenuCommand( string className, string fieldName, ref System.ComponentModel.Design.MenuCommand command )
		{
			try
			{
				// extract the command id from the designer
				Type menuCommandType;
				// Type.GetType with false returns null instead of throwing. Any reflection or cast
				// failure is swallowed, and the command slot is left as it was.
				menuCommandType = Type.GetType( className, false );
				if (menuCommandType != null)
				{
					FieldInfo field = menuCommandType.GetField(fieldName,
						BindingFlags.Public | BindingFlags.Static);
					if (field != null)
					{
						System.ComponentModel.Design.CommandID cmdId =
							(System.ComponentModel.Design.CommandID)field.GetValue(null);
						this.RemoveAndStoreMenuCommand( cmdId, ref command );
					}
				}
			}
			catch (Exception)
			{

			}
		}

		// Disables a native command (for the menu) but still stores the command for restoration later
		private void RemoveAndStoreMenuCommand( System.ComponentModel.Design.CommandID commandId, ref System.ComponentModel.Design.MenuCommand command )
		{
			// Precondition: the slot is empty, meaning every earlier removal was restored. A debug
			// build breaks into the debugger otherwise.
			Debug.Assert( null == command, "Command not restored" );
			if ( null != command )
				Debugger.Break( );

			IMenuCommandService commandService = this.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
			if ( commandService != null )
			{
				// If the service has no such command, the slot stays null and the later restore
				// does nothing.
				command = commandService.FindCommand(commandId);

				if ( command != null )
				{
					commandService.RemoveCommand( command );
				}
			}

			return;
		}

		#endregion // RemoveAndStoreMenuCommand

		#region RestoreMenuCommand

		private void RestoreMenuCommand( ref MenuCommand command )
		{
			// Restoring twice is harmless, because the first call clears the slot.
			if ( command == null )
				return;

			IMenuCommandService commandService = this.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
			if ( commandService != null )
				commandService.AddCommand( command );

			// The slot is cleared even when no service was found, so in that case the command is
			// not re-added.
			command = null;
		}

		#endregion // RestoreMenuCommand

		#endregion // Methods

		#region Properties

		#region AreNativeHooksDisabled

		/// <summary>
		/// Disable/enable's the keyboard and mouse hooks so that they won't be processed.
		/// </summary>
		internal bool AreNativeHooksDisabled
		{
			get
			{
				return this.areHooksDisabled;
			}
			set
			{
				// Setting this to true makes IsEnabled return false.
				this.areHooksDisabled = value;
			}
		}

		#endregion // AreNativeHooksDisabled

		#endregion // Properties

		#region Methods

		#region OnAfterCloseToolContextMenusForItemDrag

		protected override void OnAfterCloseToolContextMenusForItemDrag( )
		{
			// Remove the Delete and Cancel commands while dragging; they are restored
			// in DragItemEnd.
			this.RemoveAndStoreMenuCommand( StandardCommands.Delete, ref this.oldDeleteCommand );
			this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyCancel", ref this.oldCancelCommand );

			base.OnAfterCloseToolContextMenusForItemDrag( );
		}

		#endregion // OnAfterCloseToolContextMenusForItemDrag

		#region OnToolContextMenuCloseup

		protected override void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
			// The base runs first, then the commands come back. Only manager-owned tools removed
			// commands in the dropdown, so only they restore them.
			base.OnToolContextMenuCloseup(sender, e);

			// Restore the native commands that might have been disabled for context popups
			if (e.Tool.OwnerIsToolbarsManager)
			{
				this.RestoreMenuCommand( ref this.oldDeleteCommand );
				this.RestoreMenuCommand( ref this.oldMoveDownCommand );
				this.RestoreMenuCommand( ref this.oldMoveLeftCommand );
				this.RestoreMenuCommand( ref this.oldMoveRightCommand );
				this.RestoreMenuCommand( ref this.oldMoveUpCommand );
				this.RestoreMenuCommand( ref this.oldCancelCommand );
				this.RestoreMenuCommand( ref this.oldDefaultActionCommand );
			}
		}

		#endregion // OnToolContextMenuCloseup

		#region OnToolContextMenuDropDown


		protected override void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
		{
			// We want to disable common menu commands while we are in popup mode, so we remove the Del key
			// from designer etc, by removing the command. We then restore it when we leave popup mode
			if (e.Tool.OwnerIsToolbarsManager)
			{
				this.RemoveAndStoreMenuCommand( StandardCommands.Delete, ref this.oldDeleteCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveDown", ref this.oldMoveDownCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveLeft", ref this.oldMoveLeftCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveRight", ref this.oldMoveRightCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveUp", ref this.oldMoveUpCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyCancel", ref this.oldCancelCommand );
				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyDefaultAction", ref this.oldDefaultActionCommand );
			}

			base.OnToolContextMenuDropDown(sender, e);
		}


		#endregion // OnToolContextMenuDropDown

		#region OnKeyboardHookCallback

		protected override void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
		{
			// The base hook runs first. The Delete handling then applies only to messages that
			// ShouldProcessKeyHookMessage accepts.
			base.OnKeyboardHookCallback(sender, e);

			if ( ! this.ShouldProcessKeyHookMessage( e ) )
				return;

			switch ( e.EventType )
			{
				case KeyEventType.KeyDown :
					#region KeyDown
					
					// Handle delete Event.
					// Check for the del key
					Keys keyData = e.KeyData;
				
					switch ( keyData )
					{
						// Tools, toolbars, ribbon tabs and ribbon groups are handled. An object
						// that cannot be modified returns without setting Handled, so the key
						// keeps going. Any other selected type also stays unhandled.
						case Keys.Delete :
						{
							// Delete the selected object if there is one that can be deleted
							if ( this.SelectedObject is ToolBase )
							{
								ToolBase tool = this.SelectedObject as ToolBase;

								if ( ! tool.CanBeModified )
									return;

								// Clear the LastSelectedObject so focus is returned
								// to the designer.
								//
								this.LastSelectedObject = null;
							
								// Delete the tool and clear the ToolBeingCustomized
								tool.Delete();		
								this.ManagerBeingDesigned.ToolBeingCustomized = null;

								// Indicate this event has been handled
								e.Handled											= true;
							}
							else if ( this.SelectedObject is UltraToolbar )
							{
								UltraToolbar toolbar = this.SelectedObject as UltraToolbar;

								if ( ! toolbar.CanBeModified )
									return;

								// Clear the LastSelectedObject so focus is returned
								// to the designer.
								//
								this.LastSelectedObject = null;

								// delete it.
								if ( null != toolbar.ParentCollection )
									toolbar.ParentCollection.Remove( toolbar );

								// Indicate this event has been handled
								e.Handled				= true;
							}
							else if ( this.SelectedObject is RibbonTab )
							{
								RibbonTab tab = this.SelectedObject as RibbonTab;

								if ( !tab.CanBeModified )
									return;

								this.LastSelectedObject = null;

								RibbonTabCollection tabs = tab.ParentCollection;

								if (tabs != null)
								{
									// After removal the next tab takes over the index, or the last
									// one if the removed tab was last. With three tabs, removing
									// index 2 gives Min(2, 1) = 1. Removing the only tab gives -1,
									// and then no tab is selected.
									int index = tab.Index;

									tabs.RemoveAt(index);

									index = Math.Min(index, tabs.Count - 1);

									if (index >= 0)
										tabs.Ribbon.SelectedTab = tabs[index];
								}

								e.Handled = true;
							}
							else if ( this.SelectedObject is RibbonGroup )
							{
								RibbonGroup group = this.SelectedObject as RibbonGroup;

								if ( !group.CanBeModified )
									return;

								this.LastSelectedObject = null;

								if (group.ParentCollection != null)
									group.ParentCollection.Remove( group );

								e.Handled = true;
							}

							break;
						}
				
						default :
							break;
					}
					#endregion // KeyDown
					break;
			}
		}

		#endregion // OnKeyboardHookCallback

		#endregion // Methods
	}

	#endregion InPlaceCustomizer Class

	#region DesignTimeToolbarDragCustomizer Class

	// Customizer used for dragging tools around.
	//
	internal class DesignTimeToolbarDragCustomizer : InPlaceCustomizerBase
	{
		internal DesignTimeToolbarDragCustomizer( IUltraToolbarsManagerDesigner designer ) : base( designer )
		{
		}

		/// <summary>
		/// A drag-only customizer: tools cannot be customized and the ribbon add buttons are
		/// hidden.
		/// </summary>
		public override bool AllowToolCustomization
		{
			// This customizer is used for in-place tool drag operations, so tool
			// customization is not allowed.
			// 
			get
			{
				return false;
			}
		}

		public override bool ShouldDisplayRibbonAddButtons
		{
			get
			{
				return false;
			}
		}
	}

	#endregion // DesignTimeToolbarDragCustomizer Class
}
