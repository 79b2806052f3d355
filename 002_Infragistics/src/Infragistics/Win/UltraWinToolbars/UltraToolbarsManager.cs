/*
 * Holds the shared state of a partial toolbar manager component: fields for tools, toolbars, dock
 * areas, floating windows, popups, linked MDI parent and child managers, ribbon and customization
 * state. It also holds default-value constants, fixed tool-type identifiers and the object keys
 * used to look up its events. The static MouseHook event lets internal code subscribe to one
 * process-wide hook. Subscribers are merged into a single static delegate, one hook manager is
 * created on the first subscription, and the hook is released once the last subscriber is removed,
 * all under one lock. GetActiveControl follows a form's chain of active controls down to the
 * innermost one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel; // using for the [DefaultValue] and [DefaultEvent] attributes
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinToolbars {

    /// <summary>
    /// A client component that manages ToolbarManager context menus
    /// </summary>
    [DefaultProperty("DockWithinContainer")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [ToolboxBitmap(typeof(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager), "ToolboxBitmaps.CLR2.UltraToolbarsManager.png")]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [Designer("Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsManagerDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [Infragistics.Shared.ComponentName("UltraToolbarsManager")]
    [DefaultEvent("ToolClick")]
    [ProvideProperty("ContextMenuUltra", typeof(System.ComponentModel.Component))]
	[PropertyTab(typeof(Infragistics.Win.UltraWinToolbars.Design.SelectedObjectPropertyTab), PropertyTabScope.Component)]
    [Infragistics.Shared.LocalizedDescriptionAttribute2("LD_UltraToolbarsManager")]
	[DesignerSerializer("Infragistics.Win.UltraWinToolbars.UltraToolbarsManagerCodeDomSerializer, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public partial class UltraToolbarsManager : 
        UltraComponentControlManagerBase, 
        Infragistics.Shared.IUltraLicensedComponent, 
		System.ComponentModel.ISupportInitialize,
        IToolsCollectionOwner,
		IExtenderProvider,
		System.Windows.Forms.IMessageFilter,
        IImageListProvider,
		IPopupItemProvider,
		IToolbarsManager, 
		Infragistics.Shared.Serialization.ICodeDomSerializableEX, 
		Infragistics.Shared.Serialization.ICodeDomSerializable, 
		IValidatorClient, 
		System.Configuration.IPersistComponentSettings,
		IHandleUserPreferenceChanged
	{
		#region Constants

		/// <summary>
		/// Alias for the framework's optimized double-buffer style bit, so code that sets control
		/// styles can refer to one named constant.
		/// </summary>
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;
		/// <summary>
		/// A single-bit flag in the lowest bit, so it can be OR-ed with other flag bits in one int
		/// and tested with a bitwise AND.
		/// </summary>
		internal const int DesignerFlagInPlaceDesigner = 0x0001;

		/// <summary>
		/// Defaults for the automatic key tip and compatibility options; both start enabled.
		/// </summary>
		internal const bool DefaultAutoGenerateKeyTips		= true;
		internal const bool DefaultOffice2007UICompatibility	= true;

		/// <summary>
		/// A verbatim string, so the backslashes are path separators, not escape sequences; the
		/// path is relative, with no hive in front.
		/// </summary>
		internal const string REG_KEY = @"Software\Infragistics\UltraWinToolbars";

		// The appearance flags that are treated as background related
		//
		internal const AppearancePropFlags BackgroundProps =
			AppearancePropFlags.BackColor | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackColorDisabled |
			AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle |
			AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment;

		// The appearance flags that are treated as image background related
		//
		internal const AppearancePropFlags ImageBackgroundProps = AppearancePropFlags.AllImageBackgroundProps;

		// This is the additional image space in pixels to allow for the shadow to be cast beyond the image
		//
        internal const int ImageShadowSpace = 2;

		// This is the offset used to draw the border/caption of a floating window to compensate for the resize areas 
		// 
		internal const int DefaultFloatingToolBarPadding = 0;
		/// <summary>
		/// Outer and inner widths of the floating toolbar frame; together they come to 3.
		/// </summary>
		internal const int FloatingToolbarBorderWidthOuter = 2;
		internal const int FloatingToolbarBorderWidthInner = 1;

		#endregion Constants
		
		#region Member Variables

		/// <summary>
		/// Last seen window states of the form and of an MDI child, kept so a later state can be
		/// compared with the earlier one.
		/// </summary>
		private FormWindowState				cachedFormWindowState;
		private FormWindowState				cachedMdiChildWindowState;
        
		/// <summary>
		/// Native menu handle, held as an IntPtr rather than a managed menu object.
		/// </summary>
		private IntPtr						cachedParentMenu;

        /// <summary>
        /// Static, so one combined delegate serves every manager in the process; it is only read
        /// and written inside the MouseHook accessors while they hold the lock.
        /// </summary>
        private static MouseHookEventHandler mouseHookDelegate;

        /// <summary>
        /// Created on the first MouseHook subscription and then kept; the remove accessor releases
        /// its hook but never sets this field back to null.
        /// </summary>
        private static MouseHookManager mouseHookManager;

        /// <summary>
        /// Static and not readonly, so one font instance is shared by every manager and can be
        /// replaced at any time.
        /// </summary>
        static internal Font FloatingCaptionFont;

		private int							floatingCaptionFontTextHeight;

        private Infragistics.Shared.UltraLicense license;
		/// <summary>
		/// Cached images and a matching array of streams; an image loaded from a stream can need
		/// that stream kept open, so both are held.
		/// </summary>
		private Image[]						cachedBitmaps;
		private Stream[]					cachedBitmapStreams;

		/// <summary>
		/// Non-generic table, so its keys and values come back as object and must be cast when
		/// read.
		/// </summary>
		private Hashtable					contextMenuUltras;
		private bool						contextMenuShiftF10KeyPending;

		/// <summary>
		/// Set between BeginInit and EndInit of ISupportInitialize, which the class implements, so
		/// work can be put off until initialization ends.
		/// </summary>
		private bool						initializing;
		private bool						hookedIntoComponentChangeService;

		private bool						lockToolbars;
		private bool						showQuickCustomizeButton;
		private bool						showShortcutsInToolTips;

        private bool                        showToolTips;
        
		private bool						useLargeImagesOnMenu;
		private bool						useLargeImagesOnToolbar;
		private bool						customizing;
		private bool						showingFloatingWindows;
		private bool						hideNonRecentlyUsedItems;
		private bool						allowToolbarCaptureRelease;
		/// <summary>
		/// Three-state value, so "not set" can be told apart from an explicit true or false.
		/// </summary>
		private DefaultableBoolean			alwaysShowMenusExpanded;
		private bool						immediateToolTipDisplayMode;
		private bool						showFontNamesInFont;

		private bool						messageFilterActive;

		private bool						altKeyPending;
		private bool						menuAnimationEnabled;

		private bool						editorWantedLastKeyDown;
		private bool						inOnActivationChanged;
		private bool						hideToolbars;
		private bool						processingSysCommand;
		private bool						lastHideToolbarsSetting;

		private bool						mdiMergeable;
		private bool						hasBeenMergedAtLeastOnce;

		private bool						formEventsAlreadyHooked;

		private bool						loading;
		private bool						dockAreaToolbarsInitialized;
		private bool						leftButtonDownOnMenuItem;
		/// <summary>
		/// Resolves to the Windows Forms timer, the only Timer among the imported namespaces, so
		/// its Tick runs on the UI thread and can touch controls directly.
		/// </summary>
		private Timer						floatingToolbarFadeTimer;
		private DefaultableBoolean			showMenuShadows;
		private int							floatingToolbarFadeDelay;
		private int							showFullMenusDelay;
		/// <summary>
		/// Counter used to order saved settings; an int, so it starts at 0.
		/// </summary>
		private int							settingsSequence;
		private Size						imageSizeLarge;
		private Size						imageSizeSmall;
        private System.ComponentModel.IContainer container;

		private AppearanceHolder			appearanceHolder;
		private AppearancesCollection		appearances;
		private AppearanceHolder			dockAreaAppearanceHolder;
		private AppearanceHolder			dockAreaVerticalAppearanceHolder;
		private EditorOwner					editorOwner;
        private ToolbarsEventManager		eventManager;
		private RootToolsCollection			tools;
        private MergedToolsCollection		mergedTools;
		private ToolbarsCollection			toolbars;
		private ToolBase					toolBeingEdited;
		private UltraToolbar				toolbarBeingDragged;
		private Object						toolOwnerWithCapture;
		private FormDisplayStyle			formDisplayStyle;
		private Point						toolbarCapturePoint;
		private Point						originalCapturePoint;
		private Point						toolbarDragOffset;
		private Point						toolbarLastDragPoint;
		private bool						toolbarDragTypeFourWay;
		private bool						toolbarDragTypePending;
		private bool						toolbarDragStartDragEventFired;
        private FloatingToolbarWindowBase floatingWindowBeingDragged;
		private OptionSetsCollection		optionSets;
		private Control						dockWithinContainer;
		/// <summary>
		/// Typed lists of the floating toolbar windows and popup controls currently tracked, so no
		/// casts are needed when walking them.
		/// </summary>
		private List<FloatingToolbarWindowBase>	floatingWindows;
		private List<PopupControlBase>		popupControls;
        /// <summary>
        /// Array of dock areas; it stays null until it is allocated.
        /// </summary>
        private UltraToolbarsDockArea[]		dockAreas;
        private MenuSettings				menuSettings;
        private ToolbarSettings				toolbarSettings;
		private ToolbarStyle				style;
		private ToolbarStyle				cachedResolvedStyle;
		private ToolBase					activeTool;
		private ToolBase					toolBeingCustomized;
		private MenuItemBase				menuItemBeingCustomized;
		private ToolbarListMenuAgent		toolbarListMenuAgent;
		private Infragistics.Win.EditorWithText textEditor;
		private EditorWithCombo				editorWithCombo;
		private FontNameEditor				fontEditor;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.ImageList imageListLarge;
		private MenuAnimationStyle			menuAnimationStyle;
		private Color						imageTransparentColor;
		private PopupManager				popupManager;
		private PopupMenuMetrics			metrics;
		/// <summary>
		/// Managers are linked to each other: a child manager points to its parent's manager, and a
		/// parent manager points to the active child's manager.
		/// </summary>
		private UltraToolbarsManager		mdiParentManager;
		private UltraToolbarsManager		activeMdiChildManager;
		private UltraToolbarsManager		newMdiChildInitializing;
		/// <summary>
		/// Subclassers are typed as object, so callers must cast them before use.
		/// </summary>
		private object						mdiClientSubClasser;
		private object						formSubClasser;
		private bool						regionSet;
		private bool						isApplicationActive;
		private object						mdiParentSubClasser;
		private bool						setRedrawPending;
		/// <summary>
		/// Internal rather than private, so other types in the assembly can show or hide tooltips
		/// through it.
		/// </summary>
		internal ToolTip					toolTip;
		private Timer						toolTipDisplayModeDelayTimer;
		private Form						nonManagedActiveMdiChildForm;
		/// <summary>
		/// Random instance kept for reuse; creating several Random objects in quick succession can
		/// give them the same seed.
		/// </summary>
		private Random						randomNumber;
		private TearawayToolBase			tearawayBeingDragged;
		private SystemMenuTool				systemMenu;
		private Image						systemMenuImage;
		private Stream						systemMenuImageStream;
		private Point						tearawayCapturePoint;
		private Point						tearawayDragOffset;
		private Rectangle					tearawayDragThreshholdRect;
		private bool						tearawayDragIsPending;
		private UltraToolbarBase			holdToolbarWithCapture;
		private DropdownCloseupManager		dropdownCloseupManager;
		private Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialog;
		private Cursor						customizeToolCopyCursor;
		private Cursor						customizeToolMoveCursor;
		private Cursor						customizeToolNoDropCursor;
		private Cursor						customizeToolResizeCursorEW;
		private Cursor						customizeToolResizeCursorNS;
		private ToolBase					toolBeingDragged;
		private Point						toolCapturePoint;
		private bool						toolDragIsPending;
		private ToolDragPointInfo			toolDragPointInfo;
		private ToolBase					toolBeingResized;
		private Rectangle					toolResizeLastRect;
		private Rectangle					toolResizeInitialRect;
		private ToolResizeEdges				toolResizeInitialEdge;
		private bool						customizeDialogHasCapture;
	    /// <summary>
	    /// Cached tool list paired with an int version; the version can be compared with a current
	    /// one to tell whether the list is stale.
	    /// </summary>
	    private List<ToolBase>				cachedTools;
	    private int							cachedToolsVersion;
		private bool						designerHostTransactionCloseHooked;
		private Font						menuFont;
		private UserPreferenceChangedTracker userPreferenceChangedTracker;
		private Form						onParentChangedForm;
		private int							holdToolbarTargetPositionInDockRow;
		private bool						containerSetOnAncestorForm;
		private bool						designModeBeginInitCalled;
		private bool						hasInheritedToolbars;
		private bool						hasInheritedTools;
		private bool						hasInheritedOptionSets;
		private bool						formLoadProcessingDone;
		private Image						menuExpandButton2003;
		private DefaultableBoolean			rightAlignedMenus;
		/// <summary>
		/// Static, so the tool-type table and the tool provider are shared by all managers in the
		/// process.
		/// </summary>
		private static Hashtable			toolTypes;
		private static ToolProvider			toolProvider;
		private bool						isUnhidingTearawayDropdown;
		private System.Windows.Forms.Form  hookedActiveMdiChild;
		private System.Windows.Forms.Form  activeOwnedForm;
		private bool						isInMdiChildActivate;
		private bool						isCustomizerToolbarManager;
		private Infragistics.Win.UltraWinToolbars.Design.QuickToolCustomizer quickToolCustomizer;
		private bool						inOnDragToolBegin;
		private Blend						gradientBlend;
		private Blend						checkColumnGradientBlend;
		private int							designerFlags;
		private RuntimeCustomizationOptions runtimeCustomizationOptions;
		private bool						waitingToSendToolbarDragStart;
		private bool						saveSettings;
		private string						settingsKey;
		private UltraToolbarsManagerApplicationSettings settings;
		private SaveSettingsFormat			saveSettingsFormat;
		private int							lastGlassExtensionHeight;
		private Hashtable					toolbarPagerControlsList;
		private bool						isInOnDragToolbarMove;
		private UltraTaskPaneToolbar		lastActiveTaskPane;
		private bool						isInDirtyChildElements;
		private bool						isMergingMdiChild;
		private ContainerControl			hookedContainerControl;
		private Form						hookedMdiParent;
		private UserControl					hookedUserControl;
		private Form						hookedEndInitForm;

		// This is used to keep track of which MDI mode paint messages we need to process on the MDI parent manager. 
		//
		private WmPaintEvents				mdiParentInvalidateFlags;
		
		private object						editorOriginalValue;
		private bool						isForceExitRequested;
		private bool						isInBeforeExitEditMode;
		private bool						isShowingMessageBox;
		private IntPtr						lastRestoredParentMenu;

		private bool						isToolExitingEditMode;
		private bool						isDisposed;
		private int							verticalToolbarGrabHandleHeight;
		private int							horizontalToolbarGrabHandleWidth;
		private AppearanceHolder			verticalToolbarGrabHandleAppearanceHolder;
		private AppearanceHolder			horizontalToolbarGrabHandleAppearanceHolder;
		private int							loadVersion;
		private Ribbon						ribbon;
		/// <summary>
		/// Weak reference, so remembering the control does not keep it alive; Target can become
		/// null once the control is collected and must be checked.
		/// </summary>
		private WeakReference               activeControlBeforeEditMode;

        /// <summary>
        /// Starts at -1 instead of the default 0 that the other int fields get.
        /// </summary>
        private int lastNCHitTestCode = -1;

        // Cached the border region to avoid creating so many objects
        private Region topLeftCornerRegionCache;
        /// <summary>
        /// Location the cached corner region was built for; the region is only valid while this
        /// matches.
        /// </summary>
        private Point topLeftCornerLocationCache;

        // Keep a cached value of the ToolTipDisplayStyle, because otherwise
        // the IUltraLicense will be accessed whenever someone asks for its 
        // value, which is often, and this is a slow operation.
        private ToolTipDisplayStyle toolTipDisplayStyle;

		private FormDisplayStyle						currentFormDisplayStyle;
		/// <summary>
		/// Weak reference to the form whose display style was last applied, so a disposed form can
		/// still be garbage collected.
		/// </summary>
		private WeakReference							formDisplayStyleForm;

		private Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager;

		// Sizes for the ribbon buttons.
		private Size													newToolbarButtonSize;
		private Size													showRibbonButtonSize;
		private Size													newRibbonGroupButtonSize;
		private Size													designMiniToolbarButtonSize;
		private Size													toggleOffice2007UICompatibiltySize;

		/// <summary>
		/// Version counters for tool metrics and tool layout; both start at 0.
		/// </summary>
		private int							toolMetricsVersion;
		private int							toolLayoutVersion;
		private bool						lastIsFormActive;
		private SystemMenuTool				captionSystemMenu;
		private Image						captionSystemMenuImage;
		private Stream						captionSystemMenuStream;
		private bool						forceDrawCaptionAsActive;
		private bool						hasMdiParentManagerBeenSet;
		private bool						isCaptionSystemMenuDirty;
		private ToolbarFormBorderStyle		currentToolbarFormBorderStyle;
		private ToolbarTransitionAreas		transitionAreas;
		/// <summary>
		/// Static, so all managers share one default transition settings object.
		/// </summary>
		private static TransitionSettings	defaultTransitionSettings;
		private bool						autoGenerateKeyTips;
		private bool						office2007UICompatibility;
		private bool						isDisposing;
		private bool						forceStandardDisplayStyle;
		private bool						hideKeyTipsOnF10KeyUp;
		private MiniToolbar					miniToolbar;
		private MiniToolbarDesigner			miniToolbarDesigner;
		private bool						haveExtendedGlass;
		private bool						isInitialGlassExtension;
		private FormDisplayStyle			initialFormDisplayStyle;
		private MdiParentMainMenuBar		mdiParentMainMenuBar;
		private bool						isInResize;
		private Type						dockWithinContainerBaseType;
		private bool						deserializedObjectsNeedToBeHookedUp;
		private ToolBase					toolEnteringEditMode;
		private bool						activatingFormInReparent;
		private bool						isEnabled;
		private NavigationToolbar			navigationToolbar;
		private bool						isGlassSupported;
		private Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialogBeingExited;
		/// <summary>
		/// Keyed by Form reference, so each maximized MDI child has at most one entry.
		/// </summary>
		private Dictionary<Form, object>	maximizedMdiChildren;
		private bool						hotkeyModeExitPendinForLeftClick;
		private bool						isInHotkeyMode;
		/// <summary>
		/// Static nullable cache shared by all managers; null means the value has not been read
		/// yet, and true or false is the cached answer.
		/// </summary>
		private static bool?				menuAccessKeysUnderlinedCache;
		private bool						remainInHotkeyModeOnAltKeyUp;
		private bool						delayedRefreshGlassRequired;
		private ToolBase					toolForcedToDrawAsActive;
		private KeyDownInfo					currentKeyDownInfo;
		/// <summary>
		/// ThreadStatic gives each thread its own copy of the field; it has no initializer, so it
		/// starts as null on every thread.
		/// </summary>
		[ThreadStatic]
		private static DeadKeyInfo			previousDeadKeyInfo;
		private bool						isInitializingDockAreasAfterBecommingInactiveMdiChild;
		private bool						preventSettingRoundedFormRegion;
		private FormWindowState				captionSystemMenuCachedWindowState;
		private bool						isActiveMdiChildManagerChanging;
		private bool						onManagerAddedAfterLoadCallPending;
		private BackStageMenuMetrics		backStageMenuMetrics;
		private BackStageNavigationMenuMetrics backStageNavigationMenuMetrics;
		/// <summary>
		/// Internal stream that other types in the assembly can read or replace.
		/// </summary>
		internal MemoryStream				restorePointStream;
		private bool						forceControlNameToExtraSharedProps;
		private bool						ribbonCustomizationInProgress;
		private bool						hasBeenRibbonCustomized;

		/// <summary>
		/// static readonly rather than const, so callers read the value at run time instead of
		/// having it built into their own code.
		/// </summary>
		internal static readonly string DOCK_AREA_NAME_SUFFIX = "_DockArea";


        #region Tool Type Guids

		/// <summary>
		/// Each Guid is parsed from its string when the type is initialized; a malformed string
		/// would make the type fail to initialize.
		/// </summary>
		internal static readonly Guid BUTTON_TOOLID						= new Guid("91300000-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid COMBOBOX_TOOLID					= new Guid("91300001-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid CONTROLCONTAINER_TOOLID			= new Guid("91300007-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid FONTLIST_TOOLID					= new Guid("91300002-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid LABEL_TOOLID						= new Guid("91300003-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid LIST_TOOLID						= new Guid("91300004-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid MDIWINDOWLIST_TOOLID				= new Guid("91300008-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid POPUPCOLORLIST_TOOLID				= new Guid("91300006-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid POPUPCONTROLCONTAINER_TOOLID		= new Guid("91300010-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid POPUPMENU_TOOLID					= new Guid("91300009-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid STATEBUTTON_TOOLID				= new Guid("91300005-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid TEXTBOX_TOOLID					= new Guid("91300011-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid TASKPANE_TOOLID					= new Guid("91300012-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid PROGRESSBAR_TOOLID				= new Guid("91300013-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid MASKEDEDIT_TOOLID					= new Guid("91300014-7720-4051-8111-457dd3e6e8a7");
        internal static readonly Guid POPUPGALLERY_TOOLID				= new Guid("91300015-7720-4051-8111-457dd3e6e8a7");
        #endregion //Tool Type Guids

        /// <summary>
        /// Evaluated once at type initialization. Example: a control color of (240,240,240) has R
        /// equal to B, so SystemColors.Control is used; a color of (236,233,216) does not, so
        /// (192,192,192) is used. A later change of system colors does not update this value.
        /// </summary>
        internal static readonly Color defaultImageTransparentColor = (SystemColors.Control.R == SystemColors.Control.B) ? 
            SystemColors.Control :
            System.Drawing.Color.FromArgb(192, 192, 192);

		#region Event Keys

		/// <summary>
		/// Each key is a distinct object instance used as a lookup key for the event handler list;
		/// lookups go by reference identity, so two keys never clash even though none of them holds
		/// any data.
		/// </summary>
		private static readonly object EVENT_AFTERCOMPONENTRESET = new object();
		private static readonly object EVENT_AFTERCUSTOMIZEDIALOGCLOSED = new object();
		private static readonly object EVENT_AFTERTOOLACTIVATE = new object();
		private static readonly object EVENT_AFTERTOOLCLOSEUP = new object();
		private static readonly object EVENT_AFTERTOOLDROPDOWN = new object();
		private static readonly object EVENT_AFTERTOOLDEACTIVATE = new object();
		private static readonly object EVENT_AFTERTOOLBARRESET = new object();
		private static readonly object EVENT_BEFORECOMPONENTRESET = new object();
		private static readonly object EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG = new object();
		private static readonly object EVENT_BEFOREDISPLAYMOREITEMSDIALOG = new object();
		private static readonly object EVENT_BEFORETOOLACTIVATE = new object();
		private static readonly object EVENT_BEFORETOOLBARLISTDROPDOWN = new object();
		private static readonly object EVENT_BEFORETOOLBARRESET = new object();
		private static readonly object EVENT_BEFORETOOLDROPDOWN = new object();
		private static readonly object EVENT_TEARAWAYTOOLBARCREATED = new object();
		private static readonly object EVENT_TOOLBARMODIFIED = new object();
		private static readonly object EVENT_TOOLCLICK = new object();
		private static readonly object EVENT_TOOLDOUBLECLICK = new object();
		private static readonly object EVENT_TOOLKEYDOWN = new object();
		private static readonly object EVENT_TOOLKEYPRESS = new object();
		private static readonly object EVENT_TOOLKEYUP = new object();
		private static readonly object EVENT_TOOLVALUECHANGED = new object();
		private static readonly object EVENT_BEFORETASKPANETOOLSELECTED = new object();
		private static readonly object EVENT_AFTERTASKPANETOOLSELECTED = new object();
		private static readonly object EVENT_TASKPANETOOLRESIZE = new object();
		private static readonly object EVENT_BEFORETOOLDRAGBEGIN = new object();
		private static readonly object EVENT_AFTERTOOLDRAGEND = new object();
		private static readonly object EVENT_BEFORESHORTCUTKEYPROCESSED = new object();
		private static readonly object EVENT_BEFORETOOLENTEREDITMODE = new object();
		private static readonly object EVENT_AFTERTOOLENTEREDITMODE = new object();
		private static readonly object EVENT_BEFORETOOLEXITEDITMODE = new object();
		private static readonly object EVENT_AFTERTOOLEXITEDITMODE = new object();
		private static readonly object EVENT_TOOLEDITERROR = new object();
		private static readonly object EVENT_BEFORERIBBONTABSELECTED = new object();
		private static readonly object EVENT_AFTERRIBBONTABSELECTED = new object();
		private static readonly object EVENT_GALLERYTOOLACTIVEITEMCHANGE = new object();
		private static readonly object EVENT_GALLERYTOOLFILTERCHANGE = new object();
		private static readonly object EVENT_GALLERYTOOLITEMCLICK = new object();
		private static readonly object EVENT_AFTERFILEMENUCLOSEUP = new object();
		private static readonly object EVENT_AFTERFILEMENUDROPDOWN = new object();
		private static readonly object EVENT_BEFOREFILEMENUDROPDOWN = new object();
		private static readonly object EVENT_FORMACTIVATIONCHANGED = new object();
		private static readonly object EVENT_FORMDISPLAYSTYLECHANGED = new object();
		private static readonly object EVENT_DISPOSED = new object();
		private static readonly object EVENT_QUICKACCESSTOOLBARMODIFIED = new object();
		private static readonly object EVENT_AFTERRIBBONTABCLOSEUP = new object();
		private static readonly object EVENT_AFTERRIBBONTABDROPDOWN = new object();
		private static readonly object EVENT_BEFORERIBBONTABDROPDOWN = new object();
		private static readonly object EVENT_AFTERRIBBONGROUPCLOSEUP = new object();
		private static readonly object EVENT_AFTERRIBBONGROUPDROPDOWN = new object();
		private static readonly object EVENT_BEFORERIBBONGROUPDROPDOWN = new object();
		private static readonly object EVENT_TOOLBARFORMBORDERSTYLECHANGED = new object();
		private static readonly object EVENT_AFTERMINITOOLBARHIDDEN = new object();
		private static readonly object EVENT_AFTERMINITOOLBARSHOWN = new object();
		private static readonly object EVENT_BEFOREMINITOOLBARSHOWN = new object();
		private static readonly object EVENT_AFTERNAVIGATION = new object();
		private static readonly object EVENT_BEFORENAVIGATION = new object();
		private static readonly object EVENT_AFTERAPPLICATIONMENU2010CLOSED = new object();
		private static readonly object EVENT_AFTERAPPLICATIONMENU2010DISPLAYED = new object();
		private static readonly object EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED = new object();
		private static readonly object EVENT_BEFOREAPPLICATIONMENU2010CLOSED = new object();
		private static readonly object EVENT_ACTIVECONTENTTOOLOPENED = new object();
		private static readonly object EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED = new object();
		private static readonly object EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED = new object();
		private static readonly object EVENT_RESTORED = new object();
		private static readonly object EVENT_LOADHELPERCOMPLETE = new object();

		#endregion Event Keys

		private bool						updatingFormRegion;
		/// <summary>
		/// Handler for property changes on sub-objects and on child toolbars; it can be kept so the
		/// same delegate can later be unhooked.
		/// </summary>
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private Infragistics.Shared.SubObjectPropChangeEventHandler childToolbarPropChangeHandler;
		private NativeWindowMethods.HookProc hookCallBack;
		/// <summary>
		/// Native hook handle; IntPtr.Zero is its default value.
		/// </summary>
		private IntPtr						hookHandle;
		/// <summary>
		/// Static lock object shared by all managers, so hook work is serialized process-wide.
		/// </summary>
		private static readonly object		HookSyncObject = new object();
		/// <summary>
		/// Static comparison of toolbars, shared by all managers.
		/// </summary>
		private static Comparison<UltraToolbar> toolbarComparison;

		#endregion Member Variables

		#region MouseHook

		/// <summary>
		/// Custom accessors add and remove subscribers to a static delegate and tie the shared
		/// hook's lifetime to it: the hook is set on each add and released once no subscribers
		/// remain.
		/// </summary>
		internal static event MouseHookEventHandler MouseHook
		{
			add
			{
				// Locks on the type object of DropDownManager, so these accessors are serialized
				// with any other code that takes that same lock.
				lock ( typeof( DropDownManager ) )
				{
					// Delegate.Combine with a null first argument would return value anyway, so
					// both branches give the same result for the first subscriber.
					if ( mouseHookDelegate == null )
						mouseHookDelegate = value;
					else
						mouseHookDelegate = (MouseHookEventHandler)Delegate.Combine( mouseHookDelegate, value );

					// Lazy creation: the manager exists only after the first subscription.
					if ( mouseHookManager == null )
						mouseHookManager = new MouseHookManager( );

					// Called on every add, not only on the first subscription, so any repeated
					// calls rely on SetHook's own behavior.
					mouseHookManager.SetHook( );
				}
			}
			remove
			{
				// Same lock as add, so a removal cannot interleave with an add that is creating
				// the manager or setting the hook.
				lock ( typeof( DropDownManager ) )
				{
					// Delegate.Remove takes out the last matching entry; removing a handler that
					// was never added leaves the delegate unchanged.
					if ( mouseHookDelegate != null )
						mouseHookDelegate = (MouseHookEventHandler)Delegate.Remove( mouseHookDelegate, value );

					// Runs whenever no subscribers remain and a manager exists, so removing from
					// an already-empty event calls ReleaseHook again.
					if ( mouseHookDelegate == null && mouseHookManager != null )
						mouseHookManager.ReleaseHook( );
				}
			}
		}

		#endregion MouseHook

		#region GetActiveControl

		/// <summary>
		/// Follows ActiveControl down through nested containers. Example: a form whose active
		/// control is a UserControl whose active control is a TextBox returns the TextBox. A form
		/// with no active control returns the form itself, and a null form returns null.
		/// </summary>
		internal static Control GetActiveControl( Form form )
		{
			if ( form == null )
				return null;

			Control control = form;

			// Stops at the first control that is not a container control, since only containers
			// expose an ActiveControl.
			while ( control is IContainerControl )
			{
				Control activeControl = ( (IContainerControl)control ).ActiveControl;

				// A container with nothing active ends the walk, so that container is returned
				// instead of null.
				if ( activeControl == null )
					break;

				control = activeControl;
			}

			return control;
		}

		#endregion GetActiveControl
	}
}
