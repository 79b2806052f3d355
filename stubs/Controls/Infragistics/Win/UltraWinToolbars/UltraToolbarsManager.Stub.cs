// Stand-in for the absent part of the controls library: the missing half of the toolbars manager (state, events, dock areas, save/load; plain where it draws).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : IUltraControl
	{
		// The images that the manager draws itself; plain: each is a blank placeholder.
		internal enum CachedBitmapIndex
		{
			DefaultForm,
			FloatingToolbarCloseButton,
			Customize2007,
			CustomizeBumped2007,
			CustomizeBumped2010,
			NewRibbonTab,
			Office2010RibbonPinButtonPin,
			Office2010RibbonPinButtonExpand,
			Office2010RibbonPinButtonCollapse,
		}

		private UltraToolbarsManagerRole componentRole;
		private bool initialized;
		private bool areKeyTipsShown;
		private object objectWithFocus;
		private UltraToolbarBase toolbarWithCapture;

		#region Events

		[LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_E_ToolClick")]
		public event ToolClickEventHandler ToolClick
		{
			add { this.Events.AddHandler(EVENT_TOOLCLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_TOOLCLICK, value); }
		}

		public event ToolEventHandler ToolValueChanged
		{
			add { this.Events.AddHandler(EVENT_TOOLVALUECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_TOOLVALUECHANGED, value); }
		}

		public event ToolKeyPressEventHandler ToolKeyPress
		{
			add { this.Events.AddHandler(EVENT_TOOLKEYPRESS, value); }
			remove { this.Events.RemoveHandler(EVENT_TOOLKEYPRESS, value); }
		}

		public event BeforeToolDropdownEventHandler BeforeToolDropdown
		{
			add { this.Events.AddHandler(EVENT_BEFORETOOLDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFORETOOLDROPDOWN, value); }
		}

		public event EventHandler AfterApplicationMenu2010Displayed
		{
			add { this.Events.AddHandler(EVENT_AFTERAPPLICATIONMENU2010DISPLAYED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERAPPLICATIONMENU2010DISPLAYED, value); }
		}

		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog
		{
			add { this.Events.AddHandler(EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value); }
		}

		public event EventHandler AfterCustomizeDialogClosed
		{
			add { this.Events.AddHandler(EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value); }
		}

		public event BeforeRibbonTabSelectedEventHandler BeforeRibbonTabSelected
		{
			add { this.Events.AddHandler(EVENT_BEFORERIBBONTABSELECTED, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFORERIBBONTABSELECTED, value); }
		}

		public event RibbonTabEventHandler AfterRibbonTabSelected
		{
			add { this.Events.AddHandler(EVENT_AFTERRIBBONTABSELECTED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONTABSELECTED, value); }
		}

		#endregion // Events

		#region On… raisers

		private void RaiseEvent<T>(object key, T e) where T : EventArgs
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));
			Delegate handler = this.Events[key];
			if (handler == null)
				return;
			try
			{
				handler.DynamicInvoke(this, e);
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				// The handler's own exception goes on to the caller as it was thrown.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
			}
		}

		protected virtual void OnToolClick(ToolClickEventArgs e)
		{
			this.RaiseEvent(EVENT_TOOLCLICK, e);
		}

		protected virtual void OnToolValueChanged(ToolEventArgs e) { this.RaiseEvent(EVENT_TOOLVALUECHANGED, e); }
		protected virtual void OnToolDoubleClick(ToolEventArgs e) { this.RaiseEvent(EVENT_TOOLDOUBLECLICK, e); }
		protected virtual void OnToolKeyDown(ToolKeyEventArgs e) { this.RaiseEvent(EVENT_TOOLKEYDOWN, e); }
		protected virtual void OnToolKeyUp(ToolKeyEventArgs e) { this.RaiseEvent(EVENT_TOOLKEYUP, e); }
		protected virtual void OnToolKeyPress(ToolKeyPressEventArgs e) { this.RaiseEvent(EVENT_TOOLKEYPRESS, e); }
		protected virtual void OnAfterToolCloseup(ToolDropdownEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLCLOSEUP, e); }
		protected virtual void OnAfterToolDropdown(ToolDropdownEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLDROPDOWN, e); }
		protected virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLDROPDOWN, e); }
		protected virtual void OnAfterToolDeactivate(ToolEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLDEACTIVATE, e); }
		protected virtual void OnBeforeToolActivate(CancelableToolEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLACTIVATE, e); }
		protected virtual void OnAfterToolbarReset(ToolbarEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLBARRESET, e); }
		protected virtual void OnBeforeToolbarReset(CancelableToolbarEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLBARRESET, e); }
		protected virtual void OnBeforeComponentReset(CancelEventArgs e) { this.RaiseEvent(EVENT_BEFORECOMPONENTRESET, e); }
		protected virtual void OnBeforeDisplayCustomizeDialog(BeforeDisplayCustomizeDialogEventArgs e) { this.RaiseEvent(EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, e); }
		protected virtual void OnBeforeDisplayMoreItemsDialog(CancelableToolEventArgs e) { this.RaiseEvent(EVENT_BEFOREDISPLAYMOREITEMSDIALOG, e); }
		protected virtual void OnBeforeToolbarListDropdown(BeforeToolbarListDropdownEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLBARLISTDROPDOWN, e); }
		protected virtual void OnToolbarModified(ToolbarModifiedEventArgs e) { this.RaiseEvent(EVENT_TOOLBARMODIFIED, e); }
		protected virtual void OnTearawayToolbarCreated(TearawayToolbarCreatedEventArgs e) { this.RaiseEvent(EVENT_TEARAWAYTOOLBARCREATED, e); }
		protected virtual void OnBeforeTaskPaneToolSelected(BeforeTaskPaneToolSelectedEventArgs e) { this.RaiseEvent(EVENT_BEFORETASKPANETOOLSELECTED, e); }
		protected virtual void OnTaskPaneToolResize(TaskPaneToolResizeEventArgs e) { this.RaiseEvent(EVENT_TASKPANETOOLRESIZE, e); }
		protected virtual void OnBeforeToolDragBegin(CancelableToolEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLDRAGBEGIN, e); }
		protected virtual void OnAfterToolDragEnd(AfterToolDragEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLDRAGEND, e); }
		protected virtual void OnBeforeShortcutKeyProcessed(BeforeShortcutKeyProcessedEventArgs e) { this.RaiseEvent(EVENT_BEFORESHORTCUTKEYPROCESSED, e); }
		protected virtual void OnBeforeToolEnterEditMode(BeforeToolEnterEditModeEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLENTEREDITMODE, e); }
		protected virtual void OnAfterToolEnterEditMode(AfterToolEnterEditModeEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLENTEREDITMODE, e); }
		protected virtual void OnBeforeToolExitEditMode(BeforeToolExitEditModeEventArgs e) { this.RaiseEvent(EVENT_BEFORETOOLEXITEDITMODE, e); }
		protected virtual void OnAfterToolExitEditMode(AfterToolExitEditModeEventArgs e) { this.RaiseEvent(EVENT_AFTERTOOLEXITEDITMODE, e); }
		protected virtual void OnToolEditError(ToolEditErrorEventArgs e) { this.RaiseEvent(EVENT_TOOLEDITERROR, e); }
		protected virtual void OnBeforeRibbonTabSelected(BeforeRibbonTabSelectedEventArgs e) { this.RaiseEvent(EVENT_BEFORERIBBONTABSELECTED, e); }
		protected virtual void OnGalleryToolActiveItemChange(GalleryToolItemEventArgs e) { this.RaiseEvent(EVENT_GALLERYTOOLACTIVEITEMCHANGE, e); }
		protected virtual void OnGalleryToolFilterChange(GalleryToolFilterChangeEventArgs e) { this.RaiseEvent(EVENT_GALLERYTOOLFILTERCHANGE, e); }
		protected virtual void OnGalleryToolItemClick(GalleryToolItemEventArgs e) { this.RaiseEvent(EVENT_GALLERYTOOLITEMCLICK, e); }
		protected virtual void OnBeforeApplicationMenuDropDown(CancelEventArgs e) { this.RaiseEvent(EVENT_BEFOREFILEMENUDROPDOWN, e); }
		protected virtual void OnQuickAccessToolbarModified(QuickAccessToolbarModifiedEventArgs e) { this.RaiseEvent(EVENT_QUICKACCESSTOOLBARMODIFIED, e); }
		protected virtual void OnBeforeRibbonTabDropDown(BeforeRibbonTabDropDownEventArgs e) { this.RaiseEvent(EVENT_BEFORERIBBONTABDROPDOWN, e); }
		protected virtual void OnBeforeRibbonGroupDropDown(BeforeRibbonGroupDropDownEventArgs e) { this.RaiseEvent(EVENT_BEFORERIBBONGROUPDROPDOWN, e); }
		protected virtual void OnBeforeMiniToolbarShown(BeforeMiniToolbarShownEventArgs e) { this.RaiseEvent(EVENT_BEFOREMINITOOLBARSHOWN, e); }
		protected virtual void OnBeforeNavigation(BeforeNavigationEventArgs e) { this.RaiseEvent(EVENT_BEFORENAVIGATION, e); }
		protected virtual void OnBeforeApplicationMenu2010Displayed(BeforeApplicationMenu2010DisplayedEventArgs e) { this.RaiseEvent(EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED, e); }
		protected virtual void OnAfterApplicationMenu2010Displayed(EventArgs e) { this.RaiseEvent(EVENT_AFTERAPPLICATIONMENU2010DISPLAYED, e); }
		protected virtual void OnAfterApplicationMenu2010Closed(EventArgs e) { this.RaiseEvent(EVENT_AFTERAPPLICATIONMENU2010CLOSED, e); }
		protected virtual void OnBeforeApplicationMenu2010Closed(BeforeApplicationMenu2010ClosedEventArgs e) { this.RaiseEvent(EVENT_BEFOREAPPLICATIONMENU2010CLOSED, e); }
		protected virtual void OnBeforeRibbonCustomizationDialogDisplayed(BeforeRibbonCustomizationDialogDisplayedEventArgs e) { this.RaiseEvent(EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED, e); }
		protected virtual void OnAfterRibbonCustomizationDialogClosed(AfterRibbonCustomizationDialogClosedEventArgs e) { this.RaiseEvent(EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED, e); }
		protected virtual void OnRestored(EventArgs e) { this.RaiseEvent(EVENT_RESTORED, e); }
		protected virtual void OnLoadHelperComplete(EventArgs e) { this.RaiseEvent(EVENT_LOADHELPERCOMPLETE, e); }

		#endregion // On… raisers

		#region State

		/// <summary>The form or container whose edges hold the manager's dock areas.</summary>
		[DefaultValue(null)]
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set
			{
				if (value == this.dockWithinContainer)
					return;
				this.RemoveDockAreas();
				this.InitializeDockWithinContainer(value);
				if (!this.initializing)
					this.CreateDockAreas();
			}
		}

		internal ToolbarsEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new ToolbarsEventManager(this);
				return this.eventManager;
			}
		}

		internal ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = new UltraToolbarsManagerRole(this);
				return this.componentRole;
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal IDesignerHost DesignerHost
		{
			get { return this.GetService(typeof(IDesignerHost)) as IDesignerHost; }
		}

		internal bool Initialized
		{
			get { return this.initialized; }
		}

		internal bool Initializing
		{
			get { return this.initializing; }
		}

		internal bool IsInherited
		{
			get { return this.hasInheritedToolbars || this.hasInheritedTools || this.hasInheritedOptionSets; }
		}

		public bool Customizing
		{
			get { return this.customizing; }
		}

		public bool Enabled
		{
			get { return this.isEnabled; }
			set
			{
				if (this.isEnabled == value)
					return;
				this.isEnabled = value;
				this.SyncAssociatedObjectsEnabledState();
			}
		}

		public bool LockToolbars
		{
			get { return this.lockToolbars; }
			set { this.lockToolbars = value; }
		}

		public bool MdiMergeable
		{
			get { return this.mdiMergeable; }
			set { this.mdiMergeable = value; }
		}

		public int FloatingToolbarFadeDelay
		{
			get { return this.floatingToolbarFadeDelay; }
			set { this.floatingToolbarFadeDelay = value; }
		}

		public MenuAnimationStyle MenuAnimationStyle
		{
			get { return this.menuAnimationStyle; }
			set { this.menuAnimationStyle = value; }
		}

		internal bool MenuAnimationEnabled
		{
			get { return this.menuAnimationEnabled; }
		}

		public FormDisplayStyle FormDisplayStyle
		{
			get { return this.formDisplayStyle; }
			set { this.formDisplayStyle = value; }
		}

		internal FormDisplayStyle FormDisplayStyleResolved
		{
			get { return this.forceStandardDisplayStyle ? FormDisplayStyle.Standard : this.formDisplayStyle; }
		}

		internal FormDisplayStyle CurrentFormDisplayStyle
		{
			get { return this.currentFormDisplayStyle; }
		}

		internal ToolbarFormBorderStyle CurrentToolbarFormBorderStyle
		{
			get { return this.currentToolbarFormBorderStyle; }
		}

		public ImageList ImageListSmall
		{
			get { return this.imageListSmall; }
			set { this.imageListSmall = value; }
		}

		public ImageList ImageListLarge
		{
			get { return this.imageListLarge; }
			set { this.imageListLarge = value; }
		}

		public Size ImageSizeSmall
		{
			get { return this.imageSizeSmall; }
			set { this.imageSizeSmall = value; }
		}

		public Size ImageSizeLarge
		{
			get { return this.imageSizeLarge; }
			set { this.imageSizeLarge = value; }
		}

		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		public bool ShouldSerializeImageTransparentColor()
		{
			return this.imageTransparentColor != Color.Empty;
		}

		internal bool IsNonOffice2000Style
		{
			get { return this.StyleResolved != ToolbarStyle.Office2000; }
		}

		internal bool EnforceOffice2007Resolution
		{
			get { return this.HasRibbon && this.Ribbon.Visible && this.office2007UICompatibility; }
		}

		internal Office2007ColorTable MSColors
		{
			get { return null; }
		}

		internal Color DefaultBackColor
		{
			get { return SystemColors.Control; }
		}

		internal Color DefaultForeColor
		{
			get { return SystemColors.ControlText; }
		}

		internal Font MenuFont
		{
			get { return this.menuFont != null ? this.menuFont : SystemInformation.MenuFont; }
		}

		internal AlphaBlendMode AlphaBlendMode
		{
			get { return AlphaBlendMode.Disabled; }
		}

		internal bool ThemesActive
		{
			get { return false; }
		}

		internal bool IsGlassSupported
		{
			get { return false; }
		}

		internal bool IsGlassSupportedResolved
		{
			get { return false; }
		}

		internal bool HasGlassArea
		{
			get { return false; }
		}

		internal bool IsFormRounded
		{
			get { return false; }
		}

		public int RoundedFormBorderWidth
		{
			get { return 0; }
		}

		internal bool ShowMdiButtonsInRibbon
		{
			get { return false; }
		}

		internal bool RightAlignedMenusResolved
		{
			get { return this.rightAlignedMenus == DefaultableBoolean.True; }
		}

		internal bool ShouldToolImagesReserveShadowSpace
		{
			get { return false; }
		}

		internal int VerticalToolbarGrabHandleHeightResolved
		{
			get { return this.verticalToolbarGrabHandleHeight; }
		}

		internal int HorizontalToolbarGrabHandleWidthResolved
		{
			get { return this.horizontalToolbarGrabHandleWidth; }
		}

		internal bool IsTabbedMdiChild
		{
			get { return false; }
		}

		internal bool IsInResize
		{
			get { return this.isInResize; }
		}

		internal bool IsFormActiveInternal
		{
			get
			{
				Form form = this.FindForm();
				return form != null && Form.ActiveForm == form;
			}
		}

		public bool IsFormActive
		{
			get { return this.IsFormActiveInternal; }
		}

		internal bool AreKeyTipsShown
		{
			get { return this.areKeyTipsShown; }
		}

		internal object ObjectWithFocus
		{
			get { return this.objectWithFocus; }
		}

		internal bool IsInEditMode
		{
			get { return this.toolBeingEdited != null; }
		}

		internal ToolBase ToolBeingEdited
		{
			get { return this.toolBeingEdited; }
		}

		internal ToolBase ToolBeingDragged
		{
			get { return this.toolBeingDragged; }
		}

		internal ToolBase ToolBeingResized
		{
			get { return this.toolBeingResized; }
		}

		internal ToolBase ToolBeingCustomized
		{
			get { return this.toolBeingCustomized; }
			set { this.toolBeingCustomized = value; }
		}

		internal UltraToolbar ToolbarBeingDragged
		{
			get { return this.toolbarBeingDragged; }
		}

		internal object ToolOwnerWithCapture
		{
			get { return this.toolOwnerWithCapture; }
			set { this.toolOwnerWithCapture = value; }
		}

		internal UltraToolbarBase ToolbarWithCapture
		{
			get { return this.toolbarWithCapture; }
		}

		internal ToolDragPointInfo ToolDragPointInfo
		{
			get
			{
				if (this.toolDragPointInfo == null)
					this.toolDragPointInfo = new ToolDragPointInfo();
				return this.toolDragPointInfo;
			}
		}

		internal bool AllowToolbarCaptureRelease
		{
			get { return this.allowToolbarCaptureRelease; }
			set { this.allowToolbarCaptureRelease = value; }
		}

		internal bool ImmediateToolTipDisplayMode
		{
			get { return this.immediateToolTipDisplayMode; }
			set { this.immediateToolTipDisplayMode = value; }
		}

		internal bool LeftButtonDownOnMenuItem
		{
			get { return this.leftButtonDownOnMenuItem; }
			set { this.leftButtonDownOnMenuItem = value; }
		}

		internal bool CustomizeDialogHasCapture
		{
			get { return this.customizeDialogHasCapture; }
		}

		internal Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer CustomizeDialog
		{
			get { return this.customizeDialog; }
		}

		internal bool CanCustomizerAffectRibbon
		{
			get { return this.HasRibbon; }
		}

		internal bool RibbonCustomizationInProgress
		{
			get { return this.ribbonCustomizationInProgress; }
			set { this.ribbonCustomizationInProgress = value; }
		}

		internal bool HasBeenRibbonCustomized
		{
			get { return this.hasBeenRibbonCustomized; }
			set { this.hasBeenRibbonCustomized = value; }
		}

		internal bool ForceControlNameToExtraSharedProps
		{
			get { return this.forceControlNameToExtraSharedProps; }
			set { this.forceControlNameToExtraSharedProps = value; }
		}

		internal bool HasRestorePoint
		{
			get { return this.restorePointStream != null; }
		}

		internal int LoadVersion
		{
			get { return this.loadVersion; }
		}

		internal int ToolLayoutVersion
		{
			get { return this.toolLayoutVersion; }
		}

		internal PopupManager PopupManager
		{
			get
			{
				if (this.popupManager == null)
					this.popupManager = new PopupManager(this);
				return this.popupManager;
			}
		}

		internal List<PopupControlBase> PopupControls
		{
			get
			{
				if (this.popupControls == null)
					this.popupControls = new List<PopupControlBase>();
				return this.popupControls;
			}
		}

		internal PopupControlBase CurrentPopupControl
		{
			get { return this.popupControls == null || this.popupControls.Count == 0 ? null : this.popupControls[this.popupControls.Count - 1]; }
		}

		internal List<FloatingToolbarWindowBase> FloatingWindows
		{
			get
			{
				if (this.floatingWindows == null)
					this.floatingWindows = new List<FloatingToolbarWindowBase>();
				return this.floatingWindows;
			}
		}

		internal DropdownCloseupManager DropdownCloseupManager
		{
			get
			{
				if (this.dropdownCloseupManager == null)
					this.dropdownCloseupManager = new DropdownCloseupManager(this);
				return this.dropdownCloseupManager;
			}
		}

		internal ToolbarListMenuAgent ToolbarListMenuAgent
		{
			get { return this.toolbarListMenuAgent; }
		}

		internal bool IsToolbarListMenuAgentOpen
		{
			get { return this.toolbarListMenuAgent != null && this.toolbarListMenuAgent.IsOpen; }
		}

		internal UltraToolbarsManager MdiParentManager
		{
			get { return this.mdiParentManager; }
		}

		internal UltraToolbarsManager MdiParentManagerInternal
		{
			get { return this.mdiParentManager; }
			set { this.InternalSetMdiParentManager(value); }
		}

		internal bool IsMdiMerged
		{
			get { return this.activeMdiChildManager != null && this.hasBeenMergedAtLeastOnce; }
		}

		internal Form ActiveMdiChildForm
		{
			get
			{
				Form form = this.dockWithinContainer as Form;
				return form != null && form.IsMdiContainer ? form.ActiveMdiChild : null;
			}
		}

		internal SystemMenuTool SystemMenu
		{
			get { return this.systemMenu; }
		}

		internal SystemMenuTool CaptionSystemMenu
		{
			get { return this.captionSystemMenu; }
		}

		internal UltraToolbarBase SystemMenuToolbar
		{
			get { return null; }
		}

		internal UltraToolbar MainMenuBar
		{
			get
			{
				if (this.toolbars == null)
					return null;
				foreach (UltraToolbar toolbar in this.toolbars)
				{
					if (toolbar.IsMainMenuBar)
						return toolbar;
				}
				return null;
			}
		}

		internal MainMenu FormMainMenu
		{
			get
			{
				Form form = this.dockWithinContainer as Form;
				return form == null ? null : form.Menu;
			}
		}

		internal ToolBar[] FormToolbarControls
		{
			get { return null; }
		}

		internal UltraTaskPaneToolbar LastActiveTaskPane
		{
			get { return this.lastActiveTaskPane; }
			set { this.lastActiveTaskPane = value; }
		}

		internal bool ActiveToolHasControlWithFocus
		{
			get { return false; }
		}

		internal UltraToolbarsManagerApplicationSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new UltraToolbarsManagerApplicationSettings(this.settingsKey);
				return this.settings;
			}
		}

		/// <summary>The key under which the manager's layout is kept in the application settings.</summary>
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value; }
		}

		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		internal static TransitionSettings DefaultTransitionSettings
		{
			get { return defaultTransitionSettings; }
		}

		internal static string QatQuickCustomizeToolTip
		{
			get { return SR.GetString("QatQuickCustomizeToolTip"); }
		}

		internal static string QatQuickCustomizeToolTipBumped
		{
			get { return SR.GetString("QatQuickCustomizeToolTipBumped"); }
		}

		internal static string QatCustomizeHeader
		{
			get { return SR.GetString("QatCustomizeHeader"); }
		}

		internal string CloseWindowTooltip
		{
			get { return SR.GetString("CloseWindowTooltip"); }
		}

		internal Image FloatingToolbarCloseButtonBitmap
		{
			get { return this.GetCachedBitmap(CachedBitmapIndex.FloatingToolbarCloseButton); }
		}

		internal Image Office2010RibbonPinButtonPinBitmap
		{
			get { return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonPin); }
		}

		internal Image Office2010RibbonPinButtonExpandBitmap
		{
			get { return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonExpand); }
		}

		internal Image Office2010RibbonPinButtonCollapseBitmap
		{
			get { return this.GetCachedBitmap(CachedBitmapIndex.Office2010RibbonPinButtonCollapse); }
		}

		#endregion // State

		#region Images and metrics (plain)

		// A blank placeholder of the image's slot, made once.
		internal Image GetCachedBitmap(CachedBitmapIndex index)
		{
			int slot = (int)index;
			if (this.cachedBitmaps[slot] == null)
				this.cachedBitmaps[slot] = new Bitmap(16, 16);
			return this.cachedBitmaps[slot];
		}

		internal void ClearBitmapCache(bool all)
		{
			for (int i = 0; i < this.cachedBitmaps.Length; i++)
			{
				if (this.cachedBitmaps[i] != null)
				{
					this.cachedBitmaps[i].Dispose();
					this.cachedBitmaps[i] = null;
				}
			}
		}

		internal Image GetCustomize2007Bitmap(UltraToolbarBase toolbar)
		{
			return this.GetCachedBitmap(CachedBitmapIndex.Customize2007);
		}

		internal Image GetCustomizeBumped2007Bitmap(UltraToolbarBase toolbar)
		{
			return this.GetCachedBitmap(CachedBitmapIndex.CustomizeBumped2007);
		}

		internal Image GetCustomizeBumped2010Bitmap(UltraToolbarBase toolbar)
		{
			return this.GetCachedBitmap(CachedBitmapIndex.CustomizeBumped2010);
		}

		internal Image GetNewRibbonTabImage()
		{
			return this.GetCachedBitmap(CachedBitmapIndex.NewRibbonTab);
		}

		internal Image GetCaptionButtonImage(SystemButtonId id, bool visible)
		{
			return null;
		}

		internal Image GetArrowBitmap(ArrowUIElement.ArrowOrientation orientation, ArrowUIElement.ArrowSize size)
		{
			return this.GetCachedBitmap(CachedBitmapIndex.DefaultForm);
		}

		internal bool ShouldScaleImage(Size imageSize, Size targetSize)
		{
			return imageSize != targetSize && !targetSize.IsEmpty;
		}

		internal Size MeasureString(ref AppearanceData appData, Font font, string text)
		{
			return this.MeasureString(ref appData, font, text, false, System.Drawing.Text.HotkeyPrefix.None);
		}

		internal Size MeasureString(ref AppearanceData appData, Font font, string text, bool wrap, System.Drawing.Text.HotkeyPrefix hotkeyPrefix)
		{
			Font measureFont = font != null ? font : this.MenuFont;
			TextFormatFlags flags = hotkeyPrefix == System.Drawing.Text.HotkeyPrefix.None ? TextFormatFlags.NoPrefix : TextFormatFlags.Default;
			if (wrap)
				flags |= TextFormatFlags.WordBreak;
			return TextRenderer.MeasureText(text ?? string.Empty, measureFont, new Size(int.MaxValue, int.MaxValue), flags);
		}

		internal static Color DarkenColor(Color color, int amount)
		{
			return Color.FromArgb(color.A, Math.Max(0, color.R - amount), Math.Max(0, color.G - amount), Math.Max(0, color.B - amount));
		}

		internal static Color LightenColor(Color color)
		{
			return Color.FromArgb(color.A, (color.R + 255) / 2, (color.G + 255) / 2, (color.B + 255) / 2);
		}

		internal int GetNextRandomNumber(int min, int max)
		{
			return this.randomNumber.Next(min, max);
		}

		internal Region CreateRoundedRegion(Rectangle rect, Corners corners, bool forBorder)
		{
			return new Region(rect);
		}

		internal void DrawToolSelectionRect(UIElement element, ref UIElementDrawParams drawParams, ToolBase tool)
		{
		}

		internal void DrawToolSelectionRect(Rectangle rect, ref UIElementDrawParams drawParams)
		{
		}

		internal UIElement GetUIElement(Type elementType, object context)
		{
			return null;
		}

		internal void DirtyAllElements()
		{
			this.DirtyChildElements();
		}

		internal void DirtyChildElements()
		{
			if (this.isInDirtyChildElements)
				return;
			this.isInDirtyChildElements = true;
			try
			{
				foreach (UltraToolbarsDockArea dockArea in this.GetDockAreas())
					dockArea.RefreshToolbars();
			}
			finally
			{
				this.isInDirtyChildElements = false;
			}
		}

		internal void BumpToolLayoutVersion()
		{
			this.toolLayoutVersion++;
		}

		internal void ResetCachedResolvedStyle()
		{
			this.cachedResolvedStyle = ToolbarStyle.Default;
		}

		internal void ResolveToolbarAppearanceDefaults(UltraToolbarBase toolbar, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		internal void ResolveToolbarAppearanceManagerSettings(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance)
				this.appearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		internal void ResolveDockAreaAppearanceHelper(UIRole role, DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.dockAreaAppearanceHolder != null && this.dockAreaAppearanceHolder.HasAppearance)
				this.dockAreaAppearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion // Images and metrics (plain)

		#region Property change notices

		/// <summary>Passes a sub-object's change on to the manager's listeners and redraws the tool strips.</summary>
		internal void SubObjectPropChangeHandler(PropChangeInfo propChange)
		{
			if (propChange != null)
				this.OnPropertyChanged(new PropertyChangedEventArgs(propChange));
			this.DirtyChildElements();
		}

		internal void ChildToolbarPropChangeHandler(PropChangeInfo propChange)
		{
			this.DirtyChildElements();
		}

		#endregion // Property change notices

		#region Tools, toolbars and dock areas

		internal bool CustomizingTool(ToolBase tool)
		{
			return this.customizing && tool != null && tool == this.toolBeingCustomized;
		}

		internal void InternalSetActiveTool(ToolBase tool, bool setActive, bool fireEvents)
		{
			this.InternalSetActiveTool(tool, setActive, fireEvents, false);
		}

		internal void InternalSetActiveTool(ToolBase tool, bool setActive, bool fireEvents, bool setCapture)
		{
			ToolBase oldTool = this.activeTool;
			ToolBase newTool = setActive ? tool : (this.activeTool == tool ? null : this.activeTool);
			if (oldTool == newTool)
				return;
			if (fireEvents && newTool != null)
			{
				CancelableToolEventArgs e = new CancelableToolEventArgs(newTool);
				this.FireEvent(ToolbarEventIds.BeforeToolActivate, e);
				if (e.Cancel)
					return;
			}
			this.activeTool = newTool;
			if (fireEvents && oldTool != null)
				this.FireEvent(ToolbarEventIds.AfterToolDeactivate, new ToolEventArgs(oldTool));
			if (fireEvents && newTool != null)
				this.FireEvent(ToolbarEventIds.AfterToolActivate, new ToolEventArgs(newTool));
		}

		internal ToolBase GetParentRootTool(ToolBase tool)
		{
			return tool == null ? null : tool.UnderlyingTool;
		}

		internal ToolBase ToolFromPoint(Point screenPoint)
		{
			return null;
		}

		internal Control GetControlFromName(string name)
		{
			if (string.IsNullOrEmpty(name) || this.dockWithinContainer == null)
				return null;
			Control[] found = this.dockWithinContainer.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		internal UltraToolbarsDockArea[] GetDockAreas()
		{
			List<UltraToolbarsDockArea> list = new List<UltraToolbarsDockArea>();
			foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
			{
				if (dockArea != null)
					list.Add(dockArea);
			}
			return list.ToArray();
		}

		internal UltraToolbarsDockArea GetValidDockArea(DockedPosition position)
		{
			int index = (int)position;
			return index >= 0 && index < this.dockAreas.Length ? this.dockAreas[index] : null;
		}

		internal UltraToolbarsDockArea GetToolbarDockArea(UltraToolbar toolbar)
		{
			return toolbar == null ? null : this.GetValidDockArea(toolbar.DockedPosition);
		}

		internal UIElement DockAreaElementFromScreenPoint(Point screenPoint)
		{
			return null;
		}

		internal FloatingToolbarWindowBase GetFloatingWindow(UltraToolbar toolbar)
		{
			foreach (FloatingToolbarWindowBase window in this.FloatingWindows)
			{
				if (window.Toolbar == toolbar)
					return window;
			}
			return null;
		}

		internal void AddToolbarsToDockArea(DockedPosition position)
		{
			UltraToolbarsDockArea dockArea = this.GetValidDockArea(position);
			if (dockArea != null)
				dockArea.RefreshToolbars();
		}

		internal void AddToolbarToDockArea(UltraToolbar toolbar)
		{
			this.AddToolbarToDockArea(toolbar, false);
		}

		internal void AddToolbarToDockArea(UltraToolbar toolbar, bool returnToRelativeLocation)
		{
			UltraToolbarsDockArea dockArea = this.GetToolbarDockArea(toolbar);
			if (dockArea != null)
				dockArea.RefreshToolbars();
		}

		internal void RemoveToolbarFromDockArea(UltraToolbar toolbar)
		{
			this.DirtyChildElements();
		}

		internal void RepositionToolbar(UltraToolbar toolbar, DockedPosition dockedPosition, int dockedRow, int dockedColumn, bool fireEvent, bool resetUserDragPosition)
		{
			this.DirtyChildElements();
		}

		internal void DestroyFloatingWindowForToolbar(UltraToolbar toolbar)
		{
			FloatingToolbarWindowBase window = this.GetFloatingWindow(toolbar);
			if (window != null)
			{
				this.FloatingWindows.Remove(window);
				window.Dispose();
			}
		}

		internal void DestroyFloatingWindows()
		{
			foreach (FloatingToolbarWindowBase window in this.FloatingWindows.ToArray())
				window.Dispose();
			this.FloatingWindows.Clear();
		}

		internal void DestroyPagerControlForToolbar(UltraToolbar toolbar)
		{
		}

		internal void DestroyToolbarPagerControls()
		{
		}

		internal bool IsToolbarBeingDragged(UltraToolbar toolbar)
		{
			return toolbar != null && toolbar == this.toolbarBeingDragged;
		}

		internal void OnDragToolbarBegin(UltraToolbar toolbar, Point point)
		{
			this.toolbarBeingDragged = toolbar;
		}

		internal void OnDragToolbarMove()
		{
		}

		internal void OnDragToolbarEnd()
		{
			this.toolbarBeingDragged = null;
		}

		internal void OnDragToolBegin(ToolBase tool)
		{
			this.toolBeingDragged = tool;
		}

		internal void DragToolCancelled()
		{
			this.toolBeingDragged = null;
		}

		internal void CloseAllOpenToolbarSubmenus()
		{
			this.PopupManager.CloseAllPopups(true);
		}

		internal void ClearRibbonItemWithFocus()
		{
			this.objectWithFocus = null;
		}

		// Creates the four dock areas at the container's edges; each shows its toolbars as tool strips.
		private void CreateDockAreas()
		{
			if (this.dockWithinContainer == null || this.IsDesignMode)
				return;
			DockedPosition[] positions = { DockedPosition.Top, DockedPosition.Bottom, DockedPosition.Left, DockedPosition.Right };
			for (int i = 0; i < positions.Length; i++)
			{
				if (this.dockAreas[(int)positions[i]] != null)
					continue;
				// A form's designer code makes the dock areas itself: those are taken as they are.
				UltraToolbarsDockArea existing = this.FindDesignedDockArea(positions[i]);
				if (existing != null)
				{
					this.dockAreas[(int)positions[i]] = existing;
					continue;
				}
				UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(this, positions[i]);
				dockArea.Name = "_" + (this.Site != null ? this.Site.Name : "UltraToolbarsManager") + "_Toolbars_Dock_Area_" + positions[i] + DOCK_AREA_NAME_SUFFIX;
				this.dockAreas[(int)positions[i]] = dockArea;
				this.dockWithinContainer.Controls.Add(dockArea);
			}
			this.initialized = true;
			this.DirtyChildElements();
		}

		private UltraToolbarsDockArea FindDesignedDockArea(DockedPosition position)
		{
			foreach (Control control in this.dockWithinContainer.Controls)
			{
				UltraToolbarsDockArea dockArea = control as UltraToolbarsDockArea;
				if (dockArea != null && dockArea.ToolbarsManager == this && dockArea.DockedPosition == position)
					return dockArea;
			}
			return null;
		}

		private void RemoveDockAreas()
		{
			for (int i = 0; i < this.dockAreas.Length; i++)
			{
				UltraToolbarsDockArea dockArea = this.dockAreas[i];
				if (dockArea == null)
					continue;
				if (dockArea.Parent != null)
					dockArea.Parent.Controls.Remove(dockArea);
				dockArea.Dispose();
				this.dockAreas[i] = null;
			}
		}

		#endregion // Tools, toolbars and dock areas

		#region ISupportInitialize

		public void BeginInit()
		{
			this.initializing = true;
		}

		public void EndInit()
		{
			this.EndInitImpl();
		}

		#endregion // ISupportInitialize

		#region Save and load

		/// <summary>Writes the layout (tools, toolbars, ribbon and settings) through the streamer.</summary>
		internal void SerializationHelper(SerializationInfo info, StreamingContext context)
		{
			if (this.appearances != null && this.appearances.Count > 0)
				Utils.SerializeProperty(info, "Appearances", this.appearances);
			if (this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
			if (this.dockAreaAppearanceHolder != null && this.dockAreaAppearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "DockAreaAppearance", this.dockAreaAppearanceHolder);
			Utils.SerializeProperty(info, "AlwaysShowMenusExpanded", this.alwaysShowMenusExpanded);
			Utils.SerializeProperty(info, "FloatingToolbarFadeDelay", this.floatingToolbarFadeDelay);
			Utils.SerializeProperty(info, "FormDisplayStyle", this.formDisplayStyle);
			Utils.SerializeProperty(info, "ImageTransparentColor", this.imageTransparentColor);
			Utils.SerializeProperty(info, "LockToolbars", this.lockToolbars);
			Utils.SerializeProperty(info, "MdiMergeable", this.mdiMergeable);
			Utils.SerializeProperty(info, "MenuAnimationStyle", this.menuAnimationStyle);
			Utils.SerializeProperty(info, "RightAlignedMenus", this.rightAlignedMenus);
			Utils.SerializeProperty(info, "RuntimeCustomizationOptions", this.runtimeCustomizationOptions);
			Utils.SerializeProperty(info, "ShowFontNamesInFont", this.showFontNamesInFont);
			Utils.SerializeProperty(info, "ShowFullMenusDelay", this.showFullMenusDelay);
			Utils.SerializeProperty(info, "ShowMenuShadows", this.showMenuShadows);
			Utils.SerializeProperty(info, "ShowQuickCustomizeButton", this.showQuickCustomizeButton);
			Utils.SerializeProperty(info, "ShowShortcutsInToolTips", this.showShortcutsInToolTips);
			Utils.SerializeProperty(info, "ShowToolTips", this.showToolTips);
			Utils.SerializeProperty(info, "Style", this.style);
			Utils.SerializeProperty(info, "UseLargeImagesOnMenu", this.useLargeImagesOnMenu);
			Utils.SerializeProperty(info, "UseLargeImagesOnToolbar", this.useLargeImagesOnToolbar);
			Utils.SerializeProperty(info, "AutoGenerateKeyTips", this.autoGenerateKeyTips);
			if (this.toolbarSettings != null && this.toolbarSettings.ShouldSerialize())
				Utils.SerializeProperty(info, "ToolbarSettings", this.toolbarSettings);
			if (this.menuSettings != null && this.menuSettings.ShouldSerialize())
				Utils.SerializeProperty(info, "MenuSettings", this.menuSettings);
			Utils.SerializeProperty(info, "ToolTipDisplayStyle", this.toolTipDisplayStyle);
			Utils.SerializeProperty(info, "TransitionAreas", this.transitionAreas);
			if (this.optionSets != null && this.optionSets.Count > 0)
				Utils.SerializeProperty(info, "OptionSets", this.optionSets);
			if (this.tools != null)
				Utils.SerializeProperty(info, "Tools", this.tools);
			if (this.toolbars != null)
				Utils.SerializeProperty(info, "Toolbars", this.toolbars);
			if (this.ribbon != null)
				Utils.SerializeProperty(info, "Ribbon", this.ribbon);
		}

		public void SaveAsBinary(Stream stream)
		{
			this.SaveAsBinary(stream, false);
		}

		/// <summary>
		/// This stub ignores saveUserCustomizationsOnly and always writes the whole layout through
		/// UltraToolbarsStreamer. In the library, passing true writes only what the user has
		/// customized.
		/// </summary>
		public void SaveAsBinary(Stream stream, bool saveUserCustomizationsOnly)
		{
			new BinaryFormatter().Serialize(stream, new UltraToolbarsStreamer(this));
		}

		public void LoadFromBinary(Stream stream)
		{
			this.LoadFrom((UltraToolbarsStreamer)new BinaryFormatter().Deserialize(stream));
		}

		public void SaveAsXml(Stream stream)
		{
			new SoapFormatter().Serialize(stream, new UltraToolbarsStreamer(this));
		}

		public void SaveAsXml(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				this.SaveAsXml(stream);
		}

		public void LoadFromXml(Stream stream)
		{
			this.LoadFrom((UltraToolbarsStreamer)new SoapFormatter().Deserialize(stream));
		}

		public void LoadFromXml(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				this.LoadFromXml(stream);
		}

		// Takes the loaded layout and hands the manager to the loaded objects.
		private void LoadFrom(UltraToolbarsStreamer streamer)
		{
			this.loading = true;
			try
			{
				this.InitializeFrom(streamer);
				this.HookupDeserializedObjects();
				this.loadVersion++;
			}
			finally
			{
				this.loading = false;
			}
			this.DirtyChildElements();
			this.FireEvent(ToolbarEventIds.LoadHelperComplete, EventArgs.Empty);
		}

		public void SaveComponentSettings()
		{
			if (this.DesignMode)
				return;
			if (this.saveSettingsFormat == SaveSettingsFormat.Binary)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					this.SaveAsBinary(stream);
					this.Settings.BinaryData = stream.ToArray();
				}
			}
			else
			{
				using (MemoryStream stream = new MemoryStream())
				{
					this.SaveAsXml(stream);
					this.Settings.XmlData = System.Text.Encoding.UTF8.GetString(stream.ToArray());
				}
			}
			this.Settings.Save();
		}

		internal void CreateRestorePoint()
		{
			this.CreateRestorePoint(true);
		}

		internal void CreateRestorePoint(bool overwrite)
		{
			if (this.restorePointStream != null && !overwrite)
				return;
			this.restorePointStream = new MemoryStream();
			this.SaveAsBinary(this.restorePointStream);
		}

		#endregion // Save and load

		#region Customize mode

		internal bool IsCustomizeOptionEnabled(RuntimeCustomizationOptions option)
		{
			return (this.runtimeCustomizationOptions & option) == option;
		}

		internal void EnterCustomizeMode(Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizer)
		{
			this.customizeDialog = customizer;
			this.customizing = true;
		}

		internal void ExitCustomizeMode(Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizer)
		{
			this.customizeDialogBeingExited = customizer;
			this.customizing = false;
			this.customizeDialog = null;
			this.toolBeingCustomized = null;
			this.customizeDialogBeingExited = null;
		}

		internal void OnCustomizeDialogMouseDown(MouseEventArgs e)
		{
			this.customizeDialogHasCapture = true;
		}

		internal void OnCustomizeDialogMouseMove(MouseEventArgs e)
		{
		}

		internal void OnCustomizeDialogMouseUp(MouseEventArgs e)
		{
			this.customizeDialogHasCapture = false;
			this.toolBeingDragged = null;
		}

		internal bool ProcessMenuMouseDownWhileCustomizing(ControlUIElementBase controlElement, MouseEventArgs e)
		{
			return false;
		}

		internal void ImportMainMenu()
		{
		}

		internal void ImportToolbarControls()
		{
		}

		#endregion // Customize mode

		#region Edit mode and keyboard

		internal bool ExitEditMode()
		{
			return this.ExitEditMode(false, true);
		}

		internal bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			ToolBase tool = this.toolBeingEdited;
			if (tool == null)
				return true;
			BeforeToolExitEditModeEventArgs e = new BeforeToolExitEditModeEventArgs(tool);
			this.FireEvent(ToolbarEventIds.BeforeToolExitEditMode, e);
			if (e.Cancel && !forceExit)
				return false;
			this.toolBeingEdited = null;
			this.FireEvent(ToolbarEventIds.AfterToolExitEditMode, new AfterToolExitEditModeEventArgs(tool));
			return true;
		}

		internal void ForceExitEditMode()
		{
			this.ExitEditMode(true, true);
		}

		internal void ForwardKeyDownToEditor(KeyEventArgs e)
		{
		}

		internal void ForwardKeyPressToEditor(KeyPressEventArgs e)
		{
		}

		internal void ForwardKeyUpToEditor(KeyEventArgs e)
		{
		}

		internal bool ProcessNavigationKey(Keys keyCode, bool fromKeyDown)
		{
			return this.ProcessNavigationKey(keyCode, fromKeyDown, false);
		}

		internal bool ProcessNavigationKey(Keys keyCode, bool fromKeyDown, bool shift)
		{
			return false;
		}

		internal bool ProcessEscapeKey(bool fromKeyDown)
		{
			return this.ProcessEscapeKey(fromKeyDown, false);
		}

		internal bool ProcessEscapeKey(bool fromKeyDown, bool closeAll)
		{
			if (this.CurrentPopupControl == null)
				return false;
			this.PopupManager.CloseAllPopups(true);
			return true;
		}

		internal bool ProcessMnemonic(char shortcut)
		{
			return false;
		}

		internal bool ToggleFirstMenuItemFocus()
		{
			return false;
		}

		internal void EnterHotkeyMode()
		{
			this.isInHotkeyMode = true;
		}

		internal void ExitHotkeyMode()
		{
			this.ExitHotkeyMode(true);
		}

		internal void ExitHotkeyMode(bool hideKeyTips)
		{
			this.isInHotkeyMode = false;
			if (hideKeyTips)
				this.areKeyTipsShown = false;
		}

		internal void ProcessPreMouseDown(ref Message msg)
		{
		}

		#endregion // Edit mode and keyboard

		#region Tool tips

		internal void DisplayToolTip(string text)
		{
			if (this.dockWithinContainer == null)
				return;
			if (this.toolTip == null)
				this.toolTip = new ToolTip(this.dockWithinContainer);
			this.toolTip.ToolTipText = text;
			this.toolTip.Show(Control.MousePosition);
		}

		internal void HideToolTip()
		{
			this.HideToolTip(false);
		}

		internal void HideToolTip(bool resetDisplayMode)
		{
			if (this.toolTip != null)
				this.toolTip.ToolTipText = null;
		}

		internal void NotifyAccessibilityFocusChange()
		{
		}

		#endregion // Tool tips

		#region Form and container

		internal Form FindForm()
		{
			return this.dockWithinContainer == null ? null : (this.dockWithinContainer as Form ?? this.dockWithinContainer.FindForm());
		}

		internal ContainerControl FindContainer()
		{
			return this.dockWithinContainer as ContainerControl;
		}

		internal void SetRedraw(bool redraw)
		{
			this.setRedrawPending = !redraw;
		}

		internal void RefreshGlass()
		{
		}

		internal void DelayedRefreshGlass()
		{
			this.delayedRefreshGlassRequired = false;
		}

		internal void SynchronizeFormBorderStyle(bool force)
		{
			this.currentFormDisplayStyle = this.FormDisplayStyleResolved;
		}

		internal void SynchronizeToolbarFormBorderStyle()
		{
		}

		internal void RefreshPreferredViewStyleOnSiblingComponents()
		{
		}

		internal void RegisterDockWithinContainer()
		{
			this.CreateDockAreas();
		}

		internal void CheckIfFormSubclasserNeeded()
		{
		}

		internal void DeactivateFormSubClasser(bool force)
		{
			this.formSubClasser = null;
		}

		internal void DeactivateMdiSubClassers()
		{
			this.mdiClientSubClasser = null;
			this.mdiParentSubClasser = null;
		}

		internal void RemoveMessageFilter()
		{
			if (this.messageFilterActive)
			{
				Application.RemoveMessageFilter(this);
				this.messageFilterActive = false;
			}
		}

		internal void ClearTopLeftCornerRegionCache()
		{
			if (this.topLeftCornerRegionCache != null)
			{
				this.topLeftCornerRegionCache.Dispose();
				this.topLeftCornerRegionCache = null;
			}
		}

		internal void SyncAssociatedObjectsVisibleState()
		{
			foreach (UltraToolbarsDockArea dockArea in this.GetDockAreas())
				dockArea.Visible = this.Visible;
		}

		internal void SyncAssociatedObjectsEnabledState()
		{
			foreach (UltraToolbarsDockArea dockArea in this.GetDockAreas())
				dockArea.Enabled = this.isEnabled;
		}

		internal void SetNonManagedActiveMdiChildForm(Form form)
		{
			this.nonManagedActiveMdiChildForm = form;
		}

		internal void InternalSetMdiParentManager(UltraToolbarsManager manager)
		{
			this.mdiParentManager = manager;
			this.hasMdiParentManagerBeenSet = true;
		}

		internal void MergeMdiChild(UltraToolbarsManager childManager)
		{
			this.hasBeenMergedAtLeastOnce = childManager != null;
		}

		internal bool IsToolbarFormActiveHelper(UltraToolbarBase toolbar)
		{
			return this.IsFormActiveInternal;
		}

		internal void OnEnforceOffice2007ResolutionChanged()
		{
			this.ResetCachedResolvedStyle();
			this.DirtyChildElements();
		}

		#endregion // Form and container

		#region Handlers of the container's, form's, editor's and designer's events

		private void OnFormLoad(object sender, EventArgs e) { this.CreateDockAreas(); }
		private void OnModalFormLoad(object sender, EventArgs e) { }
		private void OnFormHandleCreated(object sender, EventArgs e) { }
		private void OnFormLayout(object sender, LayoutEventArgs e) { }
		private void OnFormMove(object sender, EventArgs e) { }
		private void OnFormResize(object sender, EventArgs e) { }
		private void OnFormPaint(object sender, PaintEventArgs e) { }
		private void OnFormParentChanged(object sender, EventArgs e) { }
		private void OnFormPaddingChanged(object sender, EventArgs e) { }
		private void OnFormActivated(object sender, EventArgs e) { }
		private void OnFormDeactivate(object sender, EventArgs e) { this.PopupManager.CloseAllPopups(true); }
		private void OnFormClosed(object sender, EventArgs e) { if (this.saveSettings) this.SaveComponentSettings(); }
		private void OnFormMdiChildActivated(object sender, EventArgs e) { }
		private void OnFormMenuStart(object sender, EventArgs e) { }
		private void OnFormSizeChanged(object sender, EventArgs e) { }
		private void OnFormLocationChanged(object sender, EventArgs e) { }
		private void OnFormDisposed(object sender, EventArgs e) { }
		private void OnFormTextChanged(object sender, EventArgs e) { }
		private void OnMdiParentFormActivationChanged(object sender, EventArgs e) { }
		private void OnOwnedFormDeactivate(object sender, EventArgs e) { }
		private void OnActiveMdiChildResize(object sender, EventArgs e) { }
		private void OnActiveMdiChildDisposed(object sender, EventArgs e) { }
		private void OnActiveMdiChildClosed(object sender, EventArgs e) { }
		private void OnActiveMdiChildTextChanged(object sender, EventArgs e) { }
		private void OnDockWithinContainerResized(object sender, EventArgs e) { }
		private void OnManagerAddedAfterLoad() { this.onManagerAddedAfterLoadCallPending = false; }
		private void OnFloatingToolbarFadeTimer(object sender, EventArgs e) { }
		private void OnContextMenuPopup(object sender, CancelEventArgs e) { }
		private void OnThemeChanged(object sender, EventArgs e) { this.DirtyChildElements(); }
		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e) { this.DirtyChildElements(); }
		private void OnTabbedMdiManagerEnabledChanging(object sender, EventArgs e) { }
		private void OnTabbedMdiManagerEnabledChanged(object sender, EventArgs e) { }
		private void OnDesignerHostTransactionClosing(object sender, DesignerTransactionCloseEventArgs e) { }
		private void OnDesignerHostTransactionClose(object sender, DesignerTransactionCloseEventArgs e) { }
		private void OnDesignerHost_Activated(object sender, EventArgs e) { }
		private void OnDesignerHost_Deactivated(object sender, EventArgs e) { }
		private void OnDesignerHost_LoadComplete(object sender, EventArgs e) { }
		private void OnComponentRemoving(object sender, ComponentEventArgs e) { }
		private void OnComponentRename(object sender, ComponentRenameEventArgs e) { }
		private void OnComponentAdded(object sender, ComponentEventArgs e) { }
		private void OnComponentChanged(object sender, ComponentChangedEventArgs e) { }
		private void OnComponentChanging(object sender, ComponentChangingEventArgs e) { }

		private void OnEditor_BeforeEnterEditMode(object sender, CancelEventArgs e)
		{
			if (this.toolEnteringEditMode == null)
				return;
			BeforeToolEnterEditModeEventArgs args = new BeforeToolEnterEditModeEventArgs(this.toolEnteringEditMode);
			this.FireEvent(ToolbarEventIds.BeforeToolEnterEditMode, args);
			e.Cancel = args.Cancel;
		}

		private void OnEditor_AfterEnterEditMode(object sender, EventArgs e)
		{
			this.toolBeingEdited = this.toolEnteringEditMode;
			if (this.toolBeingEdited != null)
				this.FireEvent(ToolbarEventIds.AfterToolEnterEditMode, new AfterToolEnterEditModeEventArgs(this.toolBeingEdited));
		}

		private void OnEditor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) { }
		private void OnEditor_AfterExitEditMode(object sender, EventArgs e) { this.toolBeingEdited = null; }

		private void OnEditor_ValueChanged(object sender, EventArgs e)
		{
			if (this.toolBeingEdited != null)
				this.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(this.toolBeingEdited));
		}

		private void OnEditor_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.toolBeingEdited != null)
				this.FireEvent(ToolbarEventIds.ToolKeyDown, new ToolKeyEventArgs(this.toolBeingEdited, e.KeyData));
		}

		private void OnEditor_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.toolBeingEdited != null)
				this.FireEvent(ToolbarEventIds.ToolKeyUp, new ToolKeyEventArgs(this.toolBeingEdited, e.KeyData));
		}

		private void OnEditor_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.toolBeingEdited != null)
				this.FireEvent(ToolbarEventIds.ToolKeyPress, new ToolKeyPressEventArgs(this.toolBeingEdited, e.KeyChar));
		}

		private void OnEditor_BeforeDropDown(object sender, CancelEventArgs e) { }
		private void OnEditor_AfterDropdown(object sender, EventArgs e) { }
		private void OnEditor_AfterCloseup(object sender, EventArgs e) { }
		private void OnEditor_SelectionChanged(object sender, EventArgs e) { }

		#endregion // Handlers of the container's, form's, editor's and designer's events
			#region Interfaces

		[Browsable(false)]
		public UltraLicense License
		{
			get { return this.license; }
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		// A key stands once among the root tools.
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return AllowDuplicates.Never;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return tool != null;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.BumpToolLayoutVersion();
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			if (tool == this.activeTool)
				this.activeTool = null;
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.BumpToolLayoutVersion();
			this.DirtyChildElements();
		}

		/// <summary>The manager extends the controls of its container with a context menu.</summary>
		public bool CanExtend(object extendee)
		{
			return extendee is Control && !(extendee is UltraToolbarsDockArea);
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageListSmall; }
		}

		public ToolbarFormBorderStyle ToolbarFormBorderStyle
		{
			get { return this.currentToolbarFormBorderStyle; }
		}

		public void ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		void ICodeDomSerializableEX.AfterDeserializationCompleted(IDesignerSerializationManager manager)
		{
		}

		void ICodeDomSerializableEX.AfterSerializationCompleted(IDesignerSerializationManager manager)
		{
		}

		void ICodeDomSerializable.AfterDeserialize(IDesignerSerializationManager manager)
		{
		}

		void ICodeDomSerializable.BeforeSerialize(CodeDomSerializationInfo serializationInfo)
		{
		}

		void ICodeDomSerializable.AfterSerialize(CodeDomSerializationInfo serializationInfo)
		{
		}

		bool IUltraControl.SupportThemes
		{
			get { return false; }
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}

		bool IValidatorClient.IsValidatorSupported
		{
			get { return false; }
		}

		void IHandleUserPreferenceChanged.OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			this.menuFont = null;
			this.DirtyChildElements();
		}

		#endregion // Interfaces

		// Watches a container's Load event while EndInit runs.
		internal class LoadEventWatcher : IDisposable
		{
			private Form form;
			private bool wasLoadFired;

			internal LoadEventWatcher(UltraToolbarsManager manager)
			{
				this.form = manager.FindForm();
				if (this.form != null)
					this.form.Load += new EventHandler(this.OnLoad);
			}

			internal bool WasLoadFired
			{
				get { return this.wasLoadFired; }
			}

			private void OnLoad(object sender, EventArgs e)
			{
				this.wasLoadFired = true;
			}

			void IDisposable.Dispose()
			{
				if (this.form != null)
					this.form.Load -= new EventHandler(this.OnLoad);
				this.form = null;
			}
		}

		// Plain: a menu item keeps the menu's appearance.
		internal void ResolvePopupItemAppearance(PopupToolBase popupTool, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole popupRole, PopupItemInfo itemInfo)
		{
		}

		// Plain: the child manager's toolbars are not merged into this one's; the link is kept.
		private void InternalSetActiveMdiChildManager(UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool force)
		{
			if (this.activeMdiChildManager == newActiveMdiChildManager && !force)
				return;
			if (this.activeMdiChildManager != null)
				this.activeMdiChildManager.InternalSetMdiParentManager(null);
			this.activeMdiChildManager = newActiveMdiChildManager;
			if (newActiveMdiChildManager != null)
				newActiveMdiChildManager.InternalSetMdiParentManager(this);
		}

		#region Further state and helpers

		// Gives the tool types that the manager creates by id (plain: nothing is asked of it).
		internal class ToolProvider
		{
		}

		private static void OnUserPreferenceChanging(object sender, Microsoft.Win32.UserPreferenceChangingEventArgs e)
		{
		}

		private static void OnDisplaySettingsChanging(object sender, EventArgs e)
		{
		}

		private void OnEndInit()
		{
			this.CreateDockAreas();
		}

		private void DisposeUserPrefChanged()
		{
			if (this.userPreferenceChangedTracker != null)
			{
				this.userPreferenceChangedTracker.Dispose();
				this.userPreferenceChangedTracker = null;
			}
		}

		private Timer ToolTipDisplayModeDelayTimer
		{
			get
			{
				if (this.toolTipDisplayModeDelayTimer == null)
				{
					this.toolTipDisplayModeDelayTimer = new Timer();
					this.toolTipDisplayModeDelayTimer.Tick += new EventHandler(this.ToolTipDisplayModeDelayTimerExpired);
				}
				return this.toolTipDisplayModeDelayTimer;
			}
		}

		private bool ShouldKeyMessageBeEaten()
		{
			return this.isInHotkeyMode || this.AreKeyTipsShown;
		}

		private static bool IsTaskPaneToolbarActive(UltraTaskPaneToolbar taskPaneToolbar)
		{
			return taskPaneToolbar != null && taskPaneToolbar.VisibleResolved;
		}

		internal PopupMenuMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new PopupMenuMetrics(this);
				return this.metrics;
			}
		}

		internal bool Loading
		{
			get { return this.loading; }
		}

		internal FormWindowState FormWindowState
		{
			get
			{
				Form form = this.FindForm();
				return form == null ? FormWindowState.Normal : form.WindowState;
			}
		}

		internal FormWindowState CurrentFormWindowState
		{
			get { return this.FormWindowState; }
		}

		internal bool UseFlatModeResolved
		{
			get { return true; }
		}

		internal bool CanHotTrackWhileInEditMode
		{
			get { return false; }
		}

		internal Color ImageTransparentColorResolved
		{
			get { return this.imageTransparentColor.IsEmpty ? defaultImageTransparentColor : this.imageTransparentColor; }
		}

		internal RibbonGroup RibbonGroupWithCapture
		{
			get { return this.toolOwnerWithCapture as RibbonGroup; }
		}

		internal string QuickCustomizeToolTipText
		{
			get { return SR.GetString("QuickCustomizeToolTipText"); }
		}

		// The tool's own accessible object (the manager supplies no type of its own).
		internal AccessibleObject CreateAccessibilityInstance(ToolBase tool)
		{
			return tool.CreateAccessibilityInstance();
		}

		internal AccessibleObject CreateAccessibilityInstance(Ribbon ribbon)
		{
			return new AccessibleObject();
		}

		// The context names the ribbon part and its object, e.g. { RibbonAccessibleObjectContext.RibbonGroup, group }.
		internal AccessibleObject CreateAccessibilityInstance(object[] context)
		{
			return new AccessibleObject();
		}

		internal AccessibleObject GetFocusedAccessibleObject()
		{
			return null;
		}

		internal UIElement UIElementFromPoint(Point point)
		{
			return null;
		}

		internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return DrawUtility.CalculateBorderWidths(style, sides);
		}

		internal Image GetDialogBoxLauncherGlyph()
		{
			return this.GetCachedBitmap(CachedBitmapIndex.DefaultForm);
		}

		internal Image GetChevronBitmap(bool enabled, bool vertical, bool largeImages)
		{
			return this.GetCachedBitmap(CachedBitmapIndex.DefaultForm);
		}

		internal void ShowSystemMenu(bool atCursor, Form form)
		{
		}

		/// <summary>Shows the customize dialog (modal) unless BeforeDisplayCustomizeDialog cancels it.</summary>
		public void ShowCustomizeDialog()
		{
			BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs();
			this.FireEvent(ToolbarEventIds.BeforeDisplayCustomizeDialog, e);
			if (e.Cancel)
				return;
			using (CustomizeDialog dialog = new CustomizeDialog(this, false))
				dialog.ShowDialog(this.FindForm());
			this.FireEvent(ToolbarEventIds.AfterCustomizeDialogClosed, EventArgs.Empty);
		}

		internal void InternalSetToolWithControlHelper(ToolBase tool, PopupControlContainerToolBase popupTool, Control control)
		{
		}

		#endregion // Further state and helpers
	}
}
