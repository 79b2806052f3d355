/*
 * Connects the toolbars manager to its hosting container, forms, editors and design-time change
 * service, and rebuilds its object graph after a load. The Hook methods subscribe handlers to each
 * target, and most of them first drop the previous target's subscriptions so only one set stays
 * live. InitializeFrom takes every sub-object from a streamer and moves the SubObjectPropChanged
 * handler from each old object to its replacement. HookupDeserializedObjects then binds appearance
 * holders to Appearances, initializes the collections with this manager, hooks up tools, merges an
 * MDI child if needed and places toolbars in dock areas. The remaining methods build the system
 * menu tool and its icon image, pick the first tool to activate in a dock area, and report whether
 * some element currently holds accessible focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region GetToolbarToolToActivate

		/// <summary>
		/// Only the first dock row is searched, because the outer loop returns after its first
		/// pass. Example: if the row holds UltraToolbar A, whose first tool is a SystemMenuTool,
		/// and then B, the result is B's first tool and owningToolbar is B. On a null result,
		/// owningToolbar keeps the last toolbar examined.
		/// </summary>
		private ToolBase GetToolbarToolToActivate(UltraToolbarsDockArea dockArea, out UltraToolbar owningToolbar)
		{
			// The out parameter must be assigned before the early returns below.
			owningToolbar = null;

			if (dockArea == null)
				return null;

			List<DockRow> dockRows = dockArea.DockRows;

			if (dockRows == null || dockRows.Count == 0)
				return null;

			foreach (DockRow dockRow in dockRows)
			{
				foreach (UltraToolbarBase toolbar in dockRow.Toolbars)
				{
					// Row entries that are not UltraToolbar cast to null and are skipped.
					owningToolbar = toolbar as UltraToolbar;

					if (owningToolbar != null)
					{
						ToolBase tool = owningToolbar.Tools.GetNextTool(null, true, true, false, false);

						// A null tool also passes this test, so the first UltraToolbar with no
						// qualifying tool ends the search with null and leaves owningToolbar set
						// to it.
						if (!(tool is SystemMenuTool))
							return tool;
					}
				}

				// only the first dock row is considered
				return null;
			}

			return null;
		}

		#endregion GetToolbarToolToActivate

		#region HasFocusedAccessibleObject

		/// <summary>
		/// The checks run in a fixed order and the first source that applies decides the result.
		/// That order is: an editing tool, the toolbar list menu, the current popup's menu agent,
		/// the ribbon, and finally the active tool while some tool owner holds capture.
		/// </summary>
		internal bool HasFocusedAccessibleObject()
		{
			// When the manager's form is not active, nothing counts as focused, whatever menus or
			// tools are open.
			if (!this.IsFormActiveInternal)
				return false;

			ToolBase activeTool = this.ActiveTool;

			// A tool whose editor is in edit mode owns the focus.
			if (activeTool != null && activeTool.Editor != null && activeTool.Editor.IsInEditMode)
				return true;

			if (this.IsToolbarListMenuAgentOpen)
			{
				MenuItemBase activeListItem = this.ToolbarListMenuAgent.ActiveMenuItem;

				if (activeListItem != null)
					return true;
			}

			PopupControlBase popupControl = this.CurrentPopupControl;

			if (popupControl != null)
			{
				MenuAgentBase menuAgent = popupControl.MenuAgent;

				if (menuAgent != null)
				{
					MenuItemBase activeMenuItem = menuAgent.ActiveMenuItem;

					if (activeMenuItem != null)
					{
						GalleryToolMenuItem galleryItem = activeMenuItem as GalleryToolMenuItem;

						// A gallery menu item with no active gallery item counts as focused only
						// while its filter bar is active, so the result follows IsFilterBarActive
						// instead of true.
						if (galleryItem != null && galleryItem.GalleryTool.ActiveItem == null)
							return galleryItem.GalleryTool.IsFilterBarActive;

						return true;
					}

					// With no active menu item, a ribbon menu agent answers from its focused item
					// and returns even when the answer is false. Any other agent falls through to
					// the ribbon and capture checks.
					RibbonMenuAgentBase ribbonMenuAgent = menuAgent as RibbonMenuAgentBase;

					if (ribbonMenuAgent != null)
					{
						return ribbonMenuAgent.ItemWithFocus != null
							&& ribbonMenuAgent.ItemWithFocus.AccessibleObject != null;
					}
				}
			}

			if (this.ObjectWithFocus is Ribbon)
			{
				return this.Ribbon.ItemWithFocus != null
					&& this.Ribbon.ItemWithFocus.AccessibleObject != null;
			}

			// Without a tool owner holding capture, no tool is treated as focused.
			if (this.ToolOwnerWithCapture == null)
				return false;

			activeTool = this.ActiveTool;

			return activeTool != null && activeTool.HasFocus;
		}

		#endregion HasFocusedAccessibleObject

		#region Hook methods

		/// <summary>
		/// The flag allows subscription only once per manager. When GetService yields no change
		/// service, the flag stays false so a later call can try again.
		/// </summary>
		private void HookComponentChangeService()
		{
			if (this.hookedIntoComponentChangeService)
				return;

			IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

			if (changeService != null)
			{
				this.hookedIntoComponentChangeService = true;

				changeService.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
				changeService.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRename);
				changeService.ComponentAdded += new ComponentEventHandler(this.OnComponentAdded);
				changeService.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
				changeService.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
			}
		}

		/// <summary>
		/// Nothing here checks for earlier subscriptions, so each call on the same editor adds
		/// another set of handlers.
		/// </summary>
		internal void HookEditorEvents(EmbeddableEditorBase editor)
		{
			editor.AfterEnterEditMode += new EventHandler(this.OnEditor_AfterEnterEditMode);
			editor.AfterExitEditMode += new EventHandler(this.OnEditor_AfterExitEditMode);
			editor.BeforeEnterEditMode += new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
			editor.KeyDown += new KeyEventHandler(this.OnEditor_KeyDown);
			editor.KeyPress += new KeyPressEventHandler(this.OnEditor_KeyPress);
			editor.KeyUp += new KeyEventHandler(this.OnEditor_KeyUp);
			editor.ValueChanged += new EventHandler(this.OnEditor_ValueChanged);
			editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.OnEditor_BeforeExitEditMode);

			// The drop-down and selection events are subscribed only for editors that report
			// SupportsDropDown.
			if (editor.SupportsDropDown)
			{
				editor.BeforeDropDown += new CancelEventHandler(this.OnEditor_BeforeDropDown);
				editor.AfterDropDown += new EventHandler(this.OnEditor_AfterDropdown);
				editor.AfterCloseUp += new EventHandler(this.OnEditor_AfterCloseup);
				editor.SelectionChanged += new EventHandler(this.OnEditor_SelectionChanged);
			}
		}

		/// <summary>
		/// Rebinds every container and form handler to the container FindContainer returns. The
		/// dockWithinContainer Resize handler is attached separately, because that control may
		/// differ from the container.
		/// </summary>
		private void HookFormEvents()
		{
			// While initializing is set, nothing is hooked and no earlier subscription is removed.
			if (this.initializing)
				return;

			ContainerControl container = this.FindContainer();

			// Runs before hookedContainerControl is replaced with the new container.
			this.UnhookFormEvents();

			this.hookedContainerControl = container;

			if (this.dockWithinContainer != null)
				this.dockWithinContainer.Resize += new EventHandler(this.OnDockWithinContainerResized);

			if (container != null)
			{
				container.Layout += new LayoutEventHandler(this.OnFormLayout);
				container.Move += new EventHandler(this.OnFormMove);
				container.Resize += new EventHandler(this.OnFormResize);
				container.Paint += new PaintEventHandler(this.OnFormPaint);
				container.ParentChanged += new EventHandler(this.OnFormParentChanged);
				container.PaddingChanged += new EventHandler(this.OnFormPaddingChanged);
			}

			// The Form-only events are added when the container is a Form. A UserControl container
			// gets only the Control events above.
			Form form = container as Form;

			if (form != null)
			{
				form.Activated += new EventHandler(this.OnFormActivated);
				form.Closed += new EventHandler(this.OnFormClosed);
				form.Deactivate += new EventHandler(this.OnFormDeactivate);
				form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
				form.MenuStart += new EventHandler(this.OnFormMenuStart);
				form.SizeChanged += new EventHandler(this.OnFormSizeChanged);
				form.LocationChanged += new EventHandler(this.OnFormLocationChanged);
				form.Disposed += new EventHandler(this.OnFormDisposed);
				form.Load += new EventHandler(this.OnModalFormLoad);
				form.TextChanged += new EventHandler(this.OnFormTextChanged);

				// MdiParent is read under an asserted UIPermission for all windows when
				// Utilities.CanAssert allows it. A SecurityException is swallowed, which leaves
				// the MDI parent unhooked but keeps the form hooks.
				try
				{
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

					if (Utilities.CanAssert)
						permission.Assert();

					if (form.MdiParent != null)
						this.HookMdiParentEvents(form.MdiParent);

					CodeAccessPermission.RevertAssert();
				}
				catch (SecurityException)
				{
				}

				// Records the form's window state as it is when the hooks are made.
				this.cachedFormWindowState = form.WindowState;

				// Invoking the text-changed handler directly applies the current caption at once,
				// without waiting for a change.
				this.OnFormTextChanged(form, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Passing null only clears the earlier child's subscriptions. hookedActiveMdiChild is
		/// assigned only for a non-null child.
		/// </summary>
		private void HookActiveMdiChildEvents(Form activeMdiChild)
		{
			this.UnhookActiveMdiChildEvents();

			if (activeMdiChild != null)
			{
				activeMdiChild.Resize += new EventHandler(this.OnActiveMdiChildResize);
				activeMdiChild.Disposed += new EventHandler(this.OnActiveMdiChildDisposed);
				activeMdiChild.Closed += new EventHandler(this.OnActiveMdiChildClosed);
				activeMdiChild.TextChanged += new EventHandler(this.OnActiveMdiChildTextChanged);

				this.hookedActiveMdiChild = activeMdiChild;
			}
		}

		/// <summary>
		/// The form is recorded even when it is null. Load and HandleCreated go to the same
		/// handlers HookEndInitUserControl uses.
		/// </summary>
		private void HookEndInitForm(Form form)
		{
			this.UnhookEndInitForm();

			this.hookedEndInitForm = form;

			if (form != null)
			{
				form.Load += new EventHandler(this.OnFormLoad);
				form.HandleCreated += new EventHandler(this.OnFormHandleCreated);
				form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

				try
				{
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

					if (Utilities.CanAssert)
						permission.Assert();

					// This runs even when MdiParent is null, in which case HookMdiParentEvents
					// only removes an earlier parent's hooks.
					this.HookMdiParentEvents(form.MdiParent);
				}
				catch (SecurityException)
				{
				}
			}
		}

		private void HookEndInitUserControl(UserControl userControl)
		{
			this.UnhookEndInitUserControl();

			this.hookedUserControl = userControl;

			if (userControl != null)
			{
				userControl.Load += new EventHandler(this.OnFormLoad);
				userControl.HandleCreated += new EventHandler(this.OnFormHandleCreated);
			}
		}

		/// <summary>
		/// MdiChildActivate, Activated and Deactivate all route to one handler, so any activation
		/// change on the parent triggers the same response.
		/// </summary>
		private void HookMdiParentEvents(Form mdiParent)
		{
			this.UnhookMdiParentEvents();

			if (mdiParent != null)
			{
				this.hookedMdiParent = mdiParent;

				this.hookedMdiParent.MdiChildActivate += new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Activated += new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Deactivate += new EventHandler(this.OnMdiParentFormActivationChanged);
			}
		}

		/// <summary>
		/// Tracks at most one other form at a time, and only while the manager's form is active.
		/// The Deactivate handler moves from the previously tracked form to the newly active one.
		/// </summary>
		private void HookOwnedFormDeactivateEvent()
		{
			if (!this.IsFormActiveInternal)
				return;

			try
			{
				Form activeForm = ToolbarsManagerUtilities.ActiveForm;

				// Nothing changes when the active form is missing, is already tracked, or is the
				// manager's own form.
				if (activeForm != null && activeForm != this.activeOwnedForm && activeForm != this.FindForm())
				{
					if (this.activeOwnedForm != null)
						this.activeOwnedForm.Deactivate -= new EventHandler(this.OnOwnedFormDeactivate);

					this.activeOwnedForm = activeForm;
					this.activeOwnedForm.Deactivate += new EventHandler(this.OnOwnedFormDeactivate);
				}
			}
			catch (SecurityException)
			{
			}
		}

		/// <summary>
		/// Each tool becomes the root of its own SharedProps before it is notified. Merged tools
		/// are only notified here, because their roots are set in HookupDeserializedObjects.
		/// </summary>
		private void HookupAllSubObjects()
		{
			foreach (ToolBase tool in this.Tools)
			{
				tool.SharedProps.InternalSetRootTool(tool);
				tool.OnToolbarsManagerInitialized();
			}

			foreach (ToolBase mergedTool in this.MergedTools)
				mergedTool.OnToolbarsManagerInitialized();

			foreach (UltraToolbar toolbar in this.Toolbars)
				toolbar.HookupTools();

			if (this.HasMiniToolbar)
				this.MiniToolbar.HookupTools();

			if (this.HasRibbon)
				this.Ribbon.HookupAllSubObjects();

			if (this.HasNavigationToolbar)
				this.NavigationToolbar.HookupTools();
		}

		/// <summary>
		/// The order matters. Appearance holders and settings are bound first, then merged tool
		/// roots, then every collection and the ribbon, navigation and mini toolbars receive this
		/// manager through Initialize. HookupAllSubObjects walks them only after that. MDI merging
		/// and docking come last.
		/// </summary>
		private void HookupDeserializedObjects()
		{
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.Collection = this.Appearances;
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.dockAreaAppearanceHolder != null)
			{
				this.dockAreaAppearanceHolder.Collection = this.Appearances;
				this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.dockAreaVerticalAppearanceHolder != null)
			{
				this.dockAreaVerticalAppearanceHolder.Collection = this.Appearances;
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.horizontalToolbarGrabHandleAppearanceHolder != null)
			{
				this.horizontalToolbarGrabHandleAppearanceHolder.Collection = this.Appearances;
				this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.verticalToolbarGrabHandleAppearanceHolder != null)
			{
				this.verticalToolbarGrabHandleAppearanceHolder.Collection = this.Appearances;
				this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.menuSettings != null)
				this.menuSettings.Initialize(this);

			if (this.toolbarSettings != null)
				this.toolbarSettings.Initialize(this);

			// Merged popup menu tools reconnect their tools' shared properties, and each merged
			// tool becomes the root of its own SharedProps.
			if (this.mergedTools != null)
			{
				foreach (ToolBase mergedTool in this.mergedTools)
				{
					PopupMenuTool popupMenuTool = mergedTool as PopupMenuTool;

					if (popupMenuTool != null)
						popupMenuTool.HookupToolsSharedProps();

					mergedTool.SharedProps.InternalSetRootTool(mergedTool);
				}
			}

			this.OptionSets.Initialize(this);
			this.Tools.Initialize(this);
			this.MergedTools.Initialize(this);
			this.Toolbars.Initialize(this);

			if (this.ribbon != null)
				this.ribbon.Initialize(this);

			if (this.navigationToolbar != null)
				this.navigationToolbar.Initialize(this);

			if (this.miniToolbar != null)
				this.miniToolbar.Initialize(this);

			this.HookupAllSubObjects();

			// A merge happens only when an active MDI child manager exists and IsMdiMerged is
			// true.
			if (this.ActiveMdiChildManager != null && this.IsMdiMerged)
				this.MergeMdiChild(this.ActiveMdiChildManager);

			// Toolbars are placed into dock areas last, so the merged state above is already in
			// place.
			this.Toolbars.AddToolbarsToDockAreas();
		}

		#endregion Hook methods

		#region Initialize methods

		/// <summary>
		/// Any exception from creating the tracker is swallowed, leaving the manager working
		/// without user preference tracking.
		/// </summary>
		private void Initialize()
		{
			try
			{
				this.InitUserPreferenceChanged();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Passing the same control again does nothing, which avoids registering it twice and
		/// rehooking its events.
		/// </summary>
		private void InitializeDockWithinContainer(Control newDockWithinContainer)
		{
			if (this.dockWithinContainer == newDockWithinContainer)
				return;

			this.dockWithinContainer = newDockWithinContainer;

			// The container's type is recorded only in design mode, and a null container clears
			// it.
			if (this.IsDesignMode)
				this.dockWithinContainerBaseType = newDockWithinContainer != null ? newDockWithinContainer.GetType() : null;

			Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.dockWithinContainer);

			// Retries the change service subscription, which may have found no service earlier,
			// and then rehooks container and form events for the new container.
			this.HookComponentChangeService();
			this.HookFormEvents();

			if (this.IsDesignMode)
				this.VerifyDesignerDesignModeState();
		}

		/// <summary>
		/// Casts each integer 0 through 4 to DockedPosition and fills that dock area.
		/// </summary>
		private void InitializeDockAreaToolbars()
		{
			try
			{
				DrawUtility.BeginGraphicsCaching();

				// The flag is set before the areas are filled and stays set even if filling
				// throws.
				this.dockAreaToolbarsInitialized = true;

				for (int position = 0; position < 5; position++)
					this.AddToolbarsToDockArea((DockedPosition)position);

				// Floating windows that hold a task pane toolbar get their dock area's controls
				// reparented.
				foreach (FloatingToolbarWindowBase floatingWindow in this.FloatingWindows)
				{
					if (floatingWindow.Toolbar is UltraTaskPaneToolbar)
						floatingWindow.DockArea.ReparentContainedControls(true);
				}
			}
			finally
			{
				// Graphics caching is ended in finally, so it is balanced with the Begin call even
				// when docking throws.
				DrawUtility.EndGraphicsCaching();
			}
		}

		/// <summary>
		/// Each sub-object follows the same steps: detach the handler from the old object, take the
		/// streamer's object, and attach the handler when it is non-null. Example: with old tools
		/// T1 and streamer tools T2, T1 loses the handler and T2 gains it. If the streamer's tools
		/// are null, the tools field becomes null with no handler attached. Plain settings are
		/// copied as they are.
		/// </summary>
		private void InitializeFrom(UltraToolbarsStreamer uts)
		{
			if (this.appearances != null)
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearances = uts.appearances;

			if (uts.appearances != null)
			{
				// Only the appearances collection is given this manager here; the other objects
				// wait for HookupDeserializedObjects.
				this.appearances.Initialize(this);
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.appearanceHolder != null)
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearanceHolder = uts.appearanceHolder;

			if (uts.appearanceHolder != null)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.dockAreaAppearanceHolder != null)
				this.dockAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dockAreaAppearanceHolder = uts.dockAreaAppearanceHolder;

			if (uts.dockAreaAppearanceHolder != null)
				this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.dockAreaVerticalAppearanceHolder != null)
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dockAreaVerticalAppearanceHolder = uts.dockAreaVerticalAppearanceHolder;

			if (uts.dockAreaVerticalAppearanceHolder != null)
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.horizontalToolbarGrabHandleAppearanceHolder != null)
				this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.horizontalToolbarGrabHandleAppearanceHolder = uts.horizontalToolbarGrabHandleAppearanceHolder;

			if (uts.horizontalToolbarGrabHandleAppearanceHolder != null)
				this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.horizontalToolbarGrabHandleWidth = uts.horizontalToolbarGrabHandleWidth;
			this.verticalToolbarGrabHandleHeight = uts.verticalToolbarGrabHandleHeight;

			if (this.verticalToolbarGrabHandleAppearanceHolder != null)
				this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.verticalToolbarGrabHandleAppearanceHolder = uts.verticalToolbarGrabHandleAppearanceHolder;

			if (uts.verticalToolbarGrabHandleAppearanceHolder != null)
				this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.alwaysShowMenusExpanded = uts.alwaysShowMenusExpanded;
			this.floatingToolbarFadeDelay = uts.floatingToolbarFadeDelay;
			this.imageTransparentColor = uts.imageTransparentColor;
			this.lockToolbars = uts.lockToolbars;
			this.mdiMergeable = uts.mdiMergeable;
			this.menuAnimationStyle = uts.menuAnimationStyle;

			if (this.menuSettings != null)
				this.menuSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.menuSettings = uts.menuSettings;

			if (uts.menuSettings != null)
				this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.mergedTools != null)
				this.mergedTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.mergedTools = uts.mergedTools;

			if (uts.mergedTools != null)
				this.mergedTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.optionSets != null)
				this.optionSets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.optionSets = uts.optionSets;

			if (uts.optionSets != null)
				this.optionSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.rightAlignedMenus = uts.rightAlignedMenus;
			this.showFontNamesInFont = uts.showFontNamesInFont;
			this.showFullMenusDelay = uts.showFullMenusDelay;
			this.showMenuShadows = uts.showMenuShadows;
			this.showQuickCustomizeButton = uts.showQuickCustomizeButton;
			this.showShortcutsInToolTips = uts.showShortcutsInToolTips;
			this.showToolTips = uts.showToolTips;
			this.style = uts.style;

			// The style has just been replaced, so the cached resolved style is reset for the next
			// read to resolve from the new value.
			this.ResetCachedResolvedStyle();

			if (this.toolbars != null)
				this.toolbars.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.toolbars = uts.toolbars;

			if (uts.toolbars != null)
				this.toolbars.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.toolbarSettings != null)
				this.toolbarSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.toolbarSettings = uts.toolbarSettings;

			if (uts.toolbarSettings != null)
				this.toolbarSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.tools != null)
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.tools = uts.tools;

			if (uts.tools != null)
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.useLargeImagesOnMenu = uts.useLargeImagesOnMenu;
			this.useLargeImagesOnToolbar = uts.useLargeImagesOnToolbar;
			this.runtimeCustomizationOptions = uts.runtimeCustomizationOptions;
			this.toolTipDisplayStyle = uts.toolTipDisplayStyle;

			// keep the customization provider of the previous ribbon
			IRibbonCustomizationProvider customizationProvider = null;

			// The outgoing ribbon's metrics stop tracking user preference changes, and its
			// customization provider is saved before the field is overwritten.
			if (this.ribbon != null)
			{
				this.ribbon.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.ribbon.Metrics.UnhookUserPreferenceChanged();
				customizationProvider = this.ribbon.RibbonCustomizationProvider;
			}

			this.ribbon = uts.ribbon;

			if (uts.ribbon != null)
				this.ribbon.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The saved provider is set on whatever ribbon the Ribbon property returns after the
			// swap.
			if (customizationProvider != null)
				this.Ribbon.RibbonCustomizationProvider = customizationProvider;

			this.formDisplayStyle = uts.formDisplayStyle;

			if (this.miniToolbar != null)
				this.miniToolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.miniToolbar = uts.miniToolbar;

			if (uts.miniToolbar != null)
				this.miniToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.navigationToolbar != null)
				this.navigationToolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.navigationToolbar = uts.navigationToolbar;

			// Only a non-null navigation toolbar triggers DirtyAllElements here.
			if (this.navigationToolbar != null)
			{
				this.navigationToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.DirtyAllElements();
			}
		}

		/// <summary>
		/// Builds the system menu for the active MDI child form into this manager's own system menu
		/// fields, which are passed by reference.
		/// </summary>
		internal void InitializeSystemMenu(IntPtr hMenu)
		{
			this.InitializeSystemMenu(hMenu, this.ActiveMdiChildForm, ref this.systemMenu, ref this.systemMenuImage,
				ref this.systemMenuImageStream, this.SystemMenuToolbar, SystemMenuSource.ActiveMdiChild);
		}

		/// <summary>
		/// The previous image and stream are released first, even when the method then returns
		/// because there is no toolbar. The form must be non-null once a toolbar exists.
		/// </summary>
		private void InitializeSystemMenu(IntPtr hMenu, Form form, ref SystemMenuTool systemMenu, ref Image systemMenuImage,
			ref Stream systemMenuImageStream, UltraToolbarBase systemMenuToolbar, SystemMenuSource menuSource)
		{
			if (systemMenuImage != null)
			{
				systemMenuImage.Dispose();
				systemMenuImage = null;
			}

			if (systemMenuImageStream != null)
			{
				systemMenuImageStream.Close();
				systemMenuImageStream = null;
			}

			if (systemMenuToolbar == null)
				return;

			Icon icon = form.Icon;

			if (icon != null)
			{
				// The target size follows the toolbar's resolved large-image setting.
				Size imageSize = systemMenuToolbar.UseLargeImagesResolved ? this.ImageSizeLarge : this.ImageSizeSmall;

				try
				{
					bool useIconStream = true;

					// A resized icon is used only when resizing actually changed its size.
					// Otherwise the original icon goes through the stream path.
					if (icon.Size != imageSize)
					{
						try
						{
							Icon resizedIcon = new Icon(icon, imageSize);

							if (resizedIcon.Size != icon.Size)
							{
								systemMenuImage = resizedIcon.ToBitmap();
								useIconStream = false;
							}

							if (resizedIcon != icon)
								resizedIcon.Dispose();
						}
						catch
						{
						}
					}

					if (useIconStream)
					{
						// The stream is kept open in the field rather than closed, because an
						// Image created with Image.FromStream needs its stream for the image's
						// lifetime.
						systemMenuImageStream = new MemoryStream();
						icon.Save(systemMenuImageStream);
						// Rewinds to 0 so FromStream reads the icon data from the start.
						systemMenuImageStream.Position = 0L;

						try
						{
							systemMenuImage = Image.FromStream(systemMenuImageStream);
						}
						catch
						{
							systemMenuImageStream.Close();
							systemMenuImageStream = null;

							Icon smallIcon = null;

							if (icon.Size.Width > 16)
							{
								try
								{
									smallIcon = new Icon(icon, new Size(16, 16));
								}
								catch
								{
								}
							}

							if (smallIcon != null)
							{
								systemMenuImage = smallIcon.ToBitmap();
								smallIcon.Dispose();
							}
							else
							{
								systemMenuImage = icon.ToBitmap();
							}
						}
					}
				}
				catch
				{
				}
			}

			try
			{
				// An existing tool is reused unless it belongs to another toolbar or wraps a
				// different menu handle.
				if (systemMenu == null || systemMenu.OwnerInternal != systemMenuToolbar || systemMenu.Handle != hMenu)
				{
					systemMenu = new SystemMenuTool(systemMenuToolbar, hMenu, menuSource);
					systemMenu.PopuplateMenu(false);
				}
			}
			finally
			{
				// The image is applied in finally, so an existing tool still gets it if
				// construction throws. Without an image, the cached default form bitmap is used.
				if (systemMenu != null)
				{
					if (systemMenuImage != null)
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = systemMenuImage;
					else
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.GetCachedBitmap(UltraToolbarsManager.CachedBitmapIndex.DefaultForm);
				}

				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Each call replaces any earlier tracker.
		/// </summary>
		private void InitUserPreferenceChanged()
		{
			this.userPreferenceChangedTracker = new UserPreferenceChangedTracker(this);
		}

		#endregion Initialize methods

		#region InternalSetActiveMdiChildManager

		/// <summary>
		/// For internal use only. Sets the toolbars manager of the active mdi child.
		/// </summary>
		/// <param name="newActiveMdiChildManager">The toolbars manager of the newly active mdi child.</param>
		/// <param name="calledFromMdiChildActivate">True when called while handling the mdi child activation.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InternalSetActiveMdiChildManager(UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate)
		{
			// The public overload always passes false as the third argument.
			this.InternalSetActiveMdiChildManager(newActiveMdiChildManager, calledFromMdiChildActivate, false);
		}

		#endregion InternalSetActiveMdiChildManager
	}
}
