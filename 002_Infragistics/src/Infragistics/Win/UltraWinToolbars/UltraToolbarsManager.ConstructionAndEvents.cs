/*
 * Sets up the toolbars manager and delivers its events. The static constructor runs once for the
 * type: it fills shared state (a caption font, a default transition, fixed GUIDs for the built-in
 * tool kinds, one key object per event, a hook lock object and a tool provider) and subscribes to
 * system display and user-preference changes. Each instance constructor applies field defaults,
 * validates a license, calls Initialize and subscribes to theme and color-scheme notifications.
 * FireEvent is the single entry point for raising events: it routes tool events to the manager
 * that owns the tool, brackets the call with the EventManager's in-progress count, and switches to
 * a protected On method. Each On method rejects null arguments, looks up its delegate in Events by
 * key and invokes it.
 */
namespace Infragistics.Win.UltraWinToolbars {
    using System;
    using System.Data;
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinManager;
    using System.Reflection;
    using System.IO;
    using System.Security;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms.Design;
    using System.Windows.Forms.ComponentModel.Com2Interop;
    using System.Drawing.Imaging;
    using System.Security.Permissions;
    using System.ComponentModel.Design.Serialization;
    using System.Configuration;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    
    
    public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, System.Windows.Forms.IMessageFilter, Infragistics.Win.IImageListProvider, Infragistics.Win.UltraWinToolbars.IPopupItemProvider, Infragistics.Win.UltraWinToolbars.IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, Infragistics.Win.IValidatorClient, System.Configuration.IPersistComponentSettings, Infragistics.Win.IHandleUserPreferenceChanged {
        
        /// <summary>
        /// Runs once per application domain, before the first instance is created or any static
        /// member is used. The EVENT_ key objects are matched by reference in the Events handler
        /// list, so each key must be its own instance; sharing one object between two events would
        /// merge their handler lists.
        /// </summary>
        static UltraToolbarsManager() {
            // The mouse hook delegate and its manager start out null; nothing here creates them.
            mouseHookDelegate = null;
            mouseHookManager = null;
            // A single shared font used by every manager instance; being static, it lives for the
            // life of the type and is never disposed here.
            FloatingCaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // Both start as null; toolProvider is given its instance near the end of this
            // constructor, after the other statics are set.
            toolTypes = null;
            toolProvider = null;
            defaultTransitionSettings = new Infragistics.Win.UltraWinToolbars.TransitionSettings(TransitionType.Linear, 200);
            // Read from the string resources once, at type initialization; the stored value does
            // not change afterwards for the life of the type.
            DOCK_AREA_NAME_SUFFIX = Infragistics.Shared.SR.GetString("DockAreaNameSuffix");
            // Fixed identifiers, one per built-in tool kind. The values differ only in their final
            // hex digit, and each must stay unique because they tell the tool kinds apart.
            BUTTON_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE0");
            COMBOBOX_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE1");
            CONTROLCONTAINER_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE2");
            FONTLIST_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE3");
            LABEL_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE4");
            LIST_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE5");
            MDIWINDOWLIST_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE6");
            POPUPCOLORLIST_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE7");
            POPUPCONTROLCONTAINER_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE8");
            POPUPMENU_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BE9");
            STATEBUTTON_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BEA");
            TEXTBOX_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BEB");
            TASKPANE_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BEC");
            PROGRESSBAR_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BED");
            MASKEDEDIT_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BEE");
            POPUPGALLERY_TOOLID = new System.Guid("32843785-FD01-498B-A4D6-3CFBA0E02BEF");
            // The shared default is Color.Transparent, while each instance starts its own
            // imageTransparentColor as Color.Empty. System.Drawing.Color treats those two as
            // unequal.
            defaultImageTransparentColor = System.Drawing.Color.Transparent;
            // Plain object instances used only as unique keys into the Events list; each On method
            // below reads its handlers with one of them.
            EVENT_AFTERCOMPONENTRESET = new object();
            EVENT_AFTERCUSTOMIZEDIALOGCLOSED = new object();
            EVENT_AFTERTOOLACTIVATE = new object();
            EVENT_AFTERTOOLCLOSEUP = new object();
            EVENT_AFTERTOOLDROPDOWN = new object();
            EVENT_AFTERTOOLDEACTIVATE = new object();
            EVENT_AFTERTOOLBARRESET = new object();
            EVENT_BEFORECOMPONENTRESET = new object();
            EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG = new object();
            EVENT_BEFOREDISPLAYMOREITEMSDIALOG = new object();
            EVENT_BEFORETOOLACTIVATE = new object();
            EVENT_BEFORETOOLBARLISTDROPDOWN = new object();
            EVENT_BEFORETOOLBARRESET = new object();
            EVENT_BEFORETOOLDROPDOWN = new object();
            EVENT_TEARAWAYTOOLBARCREATED = new object();
            EVENT_TOOLBARMODIFIED = new object();
            EVENT_TOOLCLICK = new object();
            EVENT_TOOLDOUBLECLICK = new object();
            EVENT_TOOLKEYDOWN = new object();
            EVENT_TOOLKEYPRESS = new object();
            EVENT_TOOLKEYUP = new object();
            EVENT_TOOLVALUECHANGED = new object();
            EVENT_BEFORETASKPANETOOLSELECTED = new object();
            EVENT_AFTERTASKPANETOOLSELECTED = new object();
            EVENT_TASKPANETOOLRESIZE = new object();
            EVENT_BEFORETOOLDRAGBEGIN = new object();
            EVENT_AFTERTOOLDRAGEND = new object();
            EVENT_BEFORESHORTCUTKEYPROCESSED = new object();
            EVENT_BEFORETOOLENTEREDITMODE = new object();
            EVENT_AFTERTOOLENTEREDITMODE = new object();
            EVENT_BEFORETOOLEXITEDITMODE = new object();
            EVENT_AFTERTOOLEXITEDITMODE = new object();
            EVENT_TOOLEDITERROR = new object();
            EVENT_BEFORERIBBONTABSELECTED = new object();
            EVENT_AFTERRIBBONTABSELECTED = new object();
            EVENT_GALLERYTOOLACTIVEITEMCHANGE = new object();
            EVENT_GALLERYTOOLFILTERCHANGE = new object();
            EVENT_GALLERYTOOLITEMCLICK = new object();
            EVENT_AFTERFILEMENUCLOSEUP = new object();
            EVENT_AFTERFILEMENUDROPDOWN = new object();
            EVENT_BEFOREFILEMENUDROPDOWN = new object();
            EVENT_FORMACTIVATIONCHANGED = new object();
            EVENT_FORMDISPLAYSTYLECHANGED = new object();
            EVENT_DISPOSED = new object();
            EVENT_QUICKACCESSTOOLBARMODIFIED = new object();
            EVENT_AFTERRIBBONTABCLOSEUP = new object();
            EVENT_AFTERRIBBONTABDROPDOWN = new object();
            EVENT_BEFORERIBBONTABDROPDOWN = new object();
            EVENT_AFTERRIBBONGROUPCLOSEUP = new object();
            EVENT_AFTERRIBBONGROUPDROPDOWN = new object();
            EVENT_BEFORERIBBONGROUPDROPDOWN = new object();
            EVENT_TOOLBARFORMBORDERSTYLECHANGED = new object();
            EVENT_AFTERMINITOOLBARHIDDEN = new object();
            EVENT_AFTERMINITOOLBARSHOWN = new object();
            EVENT_BEFOREMINITOOLBARSHOWN = new object();
            EVENT_AFTERNAVIGATION = new object();
            EVENT_BEFORENAVIGATION = new object();
            EVENT_AFTERAPPLICATIONMENU2010CLOSED = new object();
            EVENT_AFTERAPPLICATIONMENU2010DISPLAYED = new object();
            EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED = new object();
            EVENT_BEFOREAPPLICATIONMENU2010CLOSED = new object();
            EVENT_ACTIVECONTENTTOOLOPENED = new object();
            EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED = new object();
            EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED = new object();
            EVENT_RESTORED = new object();
            EVENT_LOADHELPERCOMPLETE = new object();
            // Shared lock object for the mouse hook, so that every instance synchronizes on the
            // same monitor.
            HookSyncObject = new object();
            // Replaces the null assigned above, so toolProvider is non-null once the type is
            // initialized.
            toolProvider = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.ToolProvider();
            // Static handlers on Microsoft.Win32.SystemEvents. They hold no reference to any
            // manager instance, and because nothing in this constructor removes them they stay
            // attached for the life of the process.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanging += new System.EventHandler(OnDisplaySettingsChanging);
            Microsoft.Win32.SystemEvents.UserPreferenceChanging += new Microsoft.Win32.UserPreferenceChangingEventHandler(OnUserPreferenceChanging);
        }
        
        /// <summary>
        /// Sets every field default before Initialize runs, so Initialize and anything it calls see
        /// these values rather than the language defaults.
        /// </summary>
        public UltraToolbarsManager() {
            // IntPtr.Zero marks that no parent menu handle has been cached yet.
            this.cachedParentMenu = System.IntPtr.Zero;
            // Both caches are allocated at the same length, and every slot starts as null until an
            // image or stream is stored in it.
            this.cachedBitmaps = new System.Drawing.Image[122];
            this.cachedBitmapStreams = new System.IO.Stream[122];
            this.showQuickCustomizeButton = true;
            this.showToolTips = true;
            this.hideNonRecentlyUsedItems = true;
            this.allowToolbarCaptureRelease = true;
            this.showFontNamesInFont = true;
            this.menuAnimationEnabled = true;
            this.mdiMergeable = true;
            this.showFullMenusDelay = 5000;
            // Default image sizes: 32 by 32 pixels for large images and 16 by 16 for small ones.
            this.imageSizeLarge = new System.Drawing.Size(32, 32);
            this.imageSizeSmall = new System.Drawing.Size(16, 16);
            // Point.Empty (0,0) is the starting value for the capture and drag points before any
            // toolbar drag begins.
            this.toolbarCapturePoint = System.Drawing.Point.Empty;
            this.originalCapturePoint = System.Drawing.Point.Empty;
            this.toolbarDragOffset = System.Drawing.Point.Empty;
            this.toolbarLastDragPoint = System.Drawing.Point.Empty;
            // Four dock-area slots. All of them are null until dock areas are assigned.
            this.dockAreas = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea[4];
            // Color.Empty here differs from the static defaultImageTransparentColor (Transparent);
            // the two compare unequal.
            this.imageTransparentColor = System.Drawing.Color.Empty;
            // Despite the variable name, this is local time. Only its Millisecond part (0 to 999)
            // seeds the generator, so two managers created within the same millisecond produce the
            // same sequence.
            System.DateTime utcNow = System.DateTime.Now;
            this.randomNumber = new System.Random(utcNow.Millisecond);
            this.tearawayCapturePoint = System.Drawing.Point.Empty;
            this.tearawayDragOffset = System.Drawing.Point.Empty;
            this.tearawayDragThreshholdRect = System.Drawing.Rectangle.Empty;
            // Starts true because no tearaway drag is under way yet.
            this.tearawayDragIsPending = true;
            this.toolCapturePoint = System.Drawing.Point.Empty;
            // Likewise true for tool drags until one starts.
            this.toolDragIsPending = true;
            this.toolResizeLastRect = System.Drawing.Rectangle.Empty;
            this.toolResizeInitialRect = System.Drawing.Rectangle.Empty;
            // -1 serves as the not-yet-set marker for the cached tools version;
            // holdToolbarTargetPositionInDockRow and lastGlassExtensionHeight below use the same
            // marker.
            this.cachedToolsVersion = -1;
            this.holdToolbarTargetPositionInDockRow = -1;
            this.designerFlags = 1;
            // Runtime customization starts with every option allowed.
            this.runtimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.All;
            this.waitingToSendToolbarDragStart = true;
            this.settingsKey = "";
            this.lastGlassExtensionHeight = -1;
            this.lastRestoredParentMenu = System.IntPtr.Zero;
            this.currentFormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
            // Size.Empty (0 by 0) for each designer button size until a real size is stored.
            this.newToolbarButtonSize = System.Drawing.Size.Empty;
            this.showRibbonButtonSize = System.Drawing.Size.Empty;
            this.newRibbonGroupButtonSize = System.Drawing.Size.Empty;
            this.designMiniToolbarButtonSize = System.Drawing.Size.Empty;
            this.toggleOffice2007UICompatibiltySize = System.Drawing.Size.Empty;
            this.transitionAreas = Infragistics.Win.UltraWinToolbars.ToolbarTransitionAreas.Default;
            // Key-tip generation, the compatibility setting, the initial glass extension, the
            // enabled state and glass support all start switched on.
            this.autoGenerateKeyTips = true;
            this.office2007UICompatibility = true;
            this.isInitialGlassExtension = true;
            this.isEnabled = true;
            this.isGlassSupported = true;
            // No hook is installed yet; IntPtr.Zero marks an empty hook handle.
            this.hookHandle = System.IntPtr.Zero;
            // LicenseManager.Validate throws a LicenseException when no valid license is granted.
            // Only FileNotFoundException is caught here: in that case license stays null and
            // construction goes on, while any other exception escapes the constructor. The as-cast
            // also yields null if the granted license is of another type.
            try {
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraToolbarsManager), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException) {
            }
            // Called only after all defaults above are in place and after license validation.
            Initialize();
            // These are static events, so each subscription keeps this instance reachable for as
            // long as it stays attached.
            Infragistics.Win.XPThemes.ThemeChanged += new System.EventHandler(OnThemeChanged);
            Infragistics.Win.Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new System.EventHandler(OnOffice2007ColorSchemeChanged);
            // Two separate color-scheme sources route to the same handler, so a change reported by
            // either one takes the same path.
            Infragistics.Win.WindowsVistaColorTable.ColorSchemeChanged += new System.EventHandler(OnOffice2007ColorSchemeChanged);
        }

        /// <summary>
        /// this() runs first, so every default, the license check and Initialize are done before
        /// the container sees the component. A null container is allowed; the manager is then
        /// simply not added to any container.
        /// </summary>
        public UltraToolbarsManager(System.ComponentModel.IContainer container) : 
                this() {
            this.container = container;
            if ((this.container != null)) {
                // Adding the manager to a System.ComponentModel container lets the container
                // dispose it together with its other components.
                this.container.Add(this);
            }
        }

        /// <summary>
        /// Central dispatcher for every event id. The outer finally always runs, even on the early
        /// returns below and when a handler throws, so the quick-customize dropdown is closed and
        /// ToolClick cleanup happens no matter how the event ends.
        /// </summary>
        internal void FireEvent(ToolbarEventIds id, System.EventArgs e) {
            // When a tool is clicked while the quick customize dropdown is open,
            // that dropdown is closed once the event has been processed.
            PopupToolBase PopupToolBase = null;
            // The open dropdown is captured before any handler runs, because a handler may change
            // which toolbar has capture; the captured tool is the one closed in the finally.
            if ((id == ToolbarEventIds.ToolClick
                        && this.ToolbarWithCapture != null
                        && this.ToolbarWithCapture.QuickCustomizeTool != null
                        && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen)) {
                PopupToolBase = this.ToolbarWithCapture.QuickCustomizeTool;
            }
            try {
                // Get the tool the event is about, if any, so that events for
                // tools of another toolbars manager are routed to that manager.
                ToolBase toolBase = null;
                // Stays true only for the four tool-related argument types checked below. Any
                // other argument type skips the routing checks and goes straight to the
                // EventManager gate.
                bool fireOnTools = true;
                if (e is CancelableToolEventArgs)
                    toolBase = ((CancelableToolEventArgs)e).Tool;
                else if (e is ToolEventArgs)
                    toolBase = ((ToolEventArgs)e).Tool;
                else if (e is ToolKeyEventArgs)
                    toolBase = ((ToolKeyEventArgs)e).Tool;
                else if (e is ToolKeyPressEventArgs)
                    toolBase = ((ToolKeyPressEventArgs)e).Tool;
                else
                    fireOnTools = false;
                // A tool event is only fired for a regular tool; a tool of another
                // manager is passed on to it when it is the active mdi child manager.
                if (fireOnTools) {
                    // Returns without firing for a missing tool, for special tools, for mdi merge
                    // tools, and for a tool that has no manager. The one exception is
                    // AfterToolDragEnd, which still fires for a tool with no manager, so a drag
                    // that ended with the tool detached is still reported.
                    if (toolBase == null ||
                        (toolBase.ToolbarsManager == null && id != ToolbarEventIds.AfterToolDragEnd) ||
                        toolBase.IsSpecialTool ||
                        toolBase.IsMdiMergeTool) {
                        return;
                    }
                    // Example: a tool owned by child manager B is fired on parent manager A. If
                    // A's ActiveMdiChildManager is B, the call is forwarded to B.FireEvent, which
                    // runs all of these checks again on its own. If it is not B, the event is
                    // dropped. AfterToolDragEnd is never forwarded and always fires on this
                    // manager.
                    if (this != toolBase.ToolbarsManager && id != ToolbarEventIds.AfterToolDragEnd) {
                        if (this.ActiveMdiChildManager != toolBase.ToolbarsManager) {
                            return;
                        }
                        toolBase.ToolbarsManager.FireEvent(id, e);
                        return;
                    }
                }
                // A false answer from the EventManager drops the event before the in-progress
                // count is touched.
                if (!EventManager.CanFireEvent(id)) {
                    return;
                }
                // Guards against integer values cast to ToolbarEventIds that have no named member.
                // The switch has no default branch, so such ids are turned away before they are
                // counted.
                if (!System.Enum.IsDefined(typeof(ToolbarEventIds), id)) {
                    return;
                }
                // The in-progress count goes up here and comes down in the matching finally, so it
                // stays balanced even when a handler throws.
                EventManager.IncrementInProgress(id);
                try {
                    switch (id) {
                        // Mouse enter and leave go to the base class rather than to an On method
                        // of this class.
                        case ToolbarEventIds.MouseEnterElement:
                            // call OnMouseEnterElement
                            base.OnMouseEnterElement(e as UIElementEventArgs);
                            break;
                        case ToolbarEventIds.MouseLeaveElement:
                            // call OnMouseLeaveElement
                            base.OnMouseLeaveElement(e as UIElementEventArgs);
                            break;
                        // Each case casts e with "as"; an argument of the wrong type becomes null,
                        // and the On method then rejects it with an ArgumentException.
                        case ToolbarEventIds.AfterComponentReset:
                            // call OnAfterComponentReset
                            this.OnAfterComponentReset(e);
                            break;
                        case ToolbarEventIds.AfterCustomizeDialogClosed:
                            // call OnAfterCustomizeDialogClosed
                            this.OnAfterCustomizeDialogClosed(e);
                            break;
                        case ToolbarEventIds.AfterToolActivate:
                            // call OnAfterToolActivate
                            this.OnAfterToolActivate(e as ToolEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolCloseup:
                            // call OnAfterToolCloseup
                            this.OnAfterToolCloseup(e as ToolDropdownEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolDeactivate:
                            // call OnAfterToolDeactivate
                            this.OnAfterToolDeactivate(e as ToolEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolbarReset:
                            // call OnAfterToolbarReset
                            this.OnAfterToolbarReset(e as ToolbarEventArgs);
                            break;
                        case ToolbarEventIds.BeforeComponentReset:
                            // call OnBeforeComponentReset
                            this.OnBeforeComponentReset(e as System.ComponentModel.CancelEventArgs);
                            break;
                        case ToolbarEventIds.BeforeDisplayCustomizeDialog:
                            // call OnBeforeDisplayCustomizeDialog
                            this.OnBeforeDisplayCustomizeDialog(e as BeforeDisplayCustomizeDialogEventArgs);
                            break;
                        case ToolbarEventIds.BeforeDisplayMoreItemsDialog:
                            // call OnBeforeDisplayMoreItemsDialog
                            this.OnBeforeDisplayMoreItemsDialog(e as CancelableToolEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolActivate:
                            // call OnBeforeToolActivate
                            this.OnBeforeToolActivate(e as CancelableToolEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolbarListDropdown:
                            // call OnBeforeToolbarListDropdown
                            this.OnBeforeToolbarListDropdown(e as BeforeToolbarListDropdownEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolbarReset:
                            // call OnBeforeToolbarReset
                            this.OnBeforeToolbarReset(e as CancelableToolbarEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolDropdown:
                            // call OnBeforeToolDropdown
                            this.OnBeforeToolDropdown(e as BeforeToolDropdownEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolDropdown:
                            // call OnAfterToolDropdown
                            this.OnAfterToolDropdown(e as ToolDropdownEventArgs);
                            break;
                        case ToolbarEventIds.ToolbarModified:
                            // call OnToolbarModified
                            this.OnToolbarModified(e as ToolbarModifiedEventArgs);
                            break;
                        // For a ToolClick raised while the quick-customize dropdown is open, that
                        // dropdown is closed in the outer finally, after all handlers here have
                        // returned.
                        case ToolbarEventIds.ToolClick:
                            // call OnToolClick
                            this.OnToolClick(e as ToolClickEventArgs);
                            break;
                        case ToolbarEventIds.ToolDoubleClick:
                            // call OnToolDoubleClick
                            this.OnToolDoubleClick(e as ToolEventArgs);
                            break;
                        case ToolbarEventIds.ToolKeyDown:
                            // call OnToolKeyDown
                            this.OnToolKeyDown(e as ToolKeyEventArgs);
                            break;
                        case ToolbarEventIds.ToolKeyPress:
                            // call OnToolKeyPress
                            this.OnToolKeyPress(e as ToolKeyPressEventArgs);
                            break;
                        case ToolbarEventIds.ToolKeyUp:
                            // call OnToolKeyUp
                            this.OnToolKeyUp(e as ToolKeyEventArgs);
                            break;
                        case ToolbarEventIds.ToolValueChanged:
                            // call OnToolValueChanged
                            this.OnToolValueChanged(e as ToolEventArgs);
                            break;
                        case ToolbarEventIds.TearawayToolbarCreated:
                            // call OnTearawayToolbarCreated
                            this.OnTearawayToolbarCreated(e as TearawayToolbarCreatedEventArgs);
                            break;
                        case ToolbarEventIds.BeforeTaskPaneToolSelected:
                            // call OnBeforeTaskPaneToolSelected
                            this.OnBeforeTaskPaneToolSelected(e as BeforeTaskPaneToolSelectedEventArgs);
                            break;
                        case ToolbarEventIds.AfterTaskPaneToolSelected:
                            // call OnAfterTaskPaneToolSelected
                            this.OnAfterTaskPaneToolSelected(e as TaskPaneToolbarEventArgs);
                            break;
                        case ToolbarEventIds.TaskPaneToolResize:
                            // call OnTaskPaneToolResize
                            this.OnTaskPaneToolResize(e as TaskPaneToolResizeEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolDragBegin:
                            // call OnBeforeToolDragBegin
                            this.OnBeforeToolDragBegin(e as CancelableToolEventArgs);
                            break;
                        // This is the one id that the routing above lets through for a tool that
                        // has no manager.
                        case ToolbarEventIds.AfterToolDragEnd:
                            // call OnAfterToolDragEnd
                            this.OnAfterToolDragEnd(e as AfterToolDragEventArgs);
                            break;
                        case ToolbarEventIds.BeforeShortcutKeyProcessed:
                            // call OnBeforeShortcutKeyProcessed
                            this.OnBeforeShortcutKeyProcessed(e as BeforeShortcutKeyProcessedEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolEnterEditMode:
                            // call OnBeforeToolEnterEditMode
                            this.OnBeforeToolEnterEditMode(e as BeforeToolEnterEditModeEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolEnterEditMode:
                            // call OnAfterToolEnterEditMode
                            this.OnAfterToolEnterEditMode(e as AfterToolEnterEditModeEventArgs);
                            break;
                        case ToolbarEventIds.BeforeToolExitEditMode:
                            // call OnBeforeToolExitEditMode
                            this.OnBeforeToolExitEditMode(e as BeforeToolExitEditModeEventArgs);
                            break;
                        case ToolbarEventIds.AfterToolExitEditMode:
                            // call OnAfterToolExitEditMode
                            this.OnAfterToolExitEditMode(e as AfterToolExitEditModeEventArgs);
                            break;
                        case ToolbarEventIds.ToolEditError:
                            // call OnToolEditError
                            this.OnToolEditError(e as ToolEditErrorEventArgs);
                            break;
                        case ToolbarEventIds.BeforeRibbonTabSelected:
                            // call OnBeforeRibbonTabSelected
                            this.OnBeforeRibbonTabSelected(e as BeforeRibbonTabSelectedEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonTabSelected:
                            // call OnAfterRibbonTabSelected
                            this.OnAfterRibbonTabSelected(e as RibbonTabEventArgs);
                            break;
                        case ToolbarEventIds.GalleryToolActiveItemChange:
                            // call OnGalleryToolActiveItemChange
                            this.OnGalleryToolActiveItemChange(e as GalleryToolItemEventArgs);
                            break;
                        case ToolbarEventIds.GalleryToolFilterChange:
                            // call OnGalleryToolFilterChange
                            this.OnGalleryToolFilterChange(e as GalleryToolFilterChangeEventArgs);
                            break;
                        case ToolbarEventIds.GalleryToolItemClick:
                            // call OnGalleryToolItemClick
                            this.OnGalleryToolItemClick(e as GalleryToolItemEventArgs);
                            break;
                        // The application-menu close-up and drop-down cases pass e through uncast,
                        // because their On methods take a plain EventArgs.
                        case ToolbarEventIds.AfterApplicationMenuCloseUp:
                            // call OnAfterApplicationMenuCloseUp
                            this.OnAfterApplicationMenuCloseUp(e);
                            break;
                        case ToolbarEventIds.AfterApplicationMenuDropDown:
                            // call OnAfterApplicationMenuDropDown
                            this.OnAfterApplicationMenuDropDown(e);
                            break;
                        case ToolbarEventIds.BeforeApplicationMenuDropDown:
                            // call OnBeforeApplicationMenuDropDown
                            this.OnBeforeApplicationMenuDropDown(e as System.ComponentModel.CancelEventArgs);
                            break;
                        case ToolbarEventIds.QuickAccessToolbarModified:
                            // call OnQuickAccessToolbarModified
                            this.OnQuickAccessToolbarModified(e as QuickAccessToolbarModifiedEventArgs);
                            break;
                        case ToolbarEventIds.BeforeRibbonTabDropDown:
                            // call OnBeforeRibbonTabDropDown
                            this.OnBeforeRibbonTabDropDown(e as BeforeRibbonTabDropDownEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonTabDropDown:
                            // call OnAfterRibbonTabDropDown
                            this.OnAfterRibbonTabDropDown(e as RibbonTabEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonTabCloseUp:
                            // call OnAfterRibbonTabCloseUp
                            this.OnAfterRibbonTabCloseUp(e as RibbonTabEventArgs);
                            break;
                        case ToolbarEventIds.BeforeRibbonGroupDropDown:
                            // call OnBeforeRibbonGroupDropDown
                            this.OnBeforeRibbonGroupDropDown(e as BeforeRibbonGroupDropDownEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonGroupDropDown:
                            // call OnAfterRibbonGroupDropDown
                            this.OnAfterRibbonGroupDropDown(e as RibbonGroupEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonGroupCloseUp:
                            // call OnAfterRibbonGroupCloseUp
                            this.OnAfterRibbonGroupCloseUp(e as RibbonGroupEventArgs);
                            break;
                        case ToolbarEventIds.AfterMiniToolbarHidden:
                            // call OnAfterMiniToolbarHidden
                            this.OnAfterMiniToolbarHidden(e as AfterMiniToolbarHiddenEventArgs);
                            break;
                        case ToolbarEventIds.AfterMiniToolbarShown:
                            // call OnAfterMiniToolbarShown
                            this.OnAfterMiniToolbarShown(e as AfterMiniToolbarShownEventArgs);
                            break;
                        case ToolbarEventIds.BeforeMiniToolbarShown:
                            // call OnBeforeMiniToolbarShown
                            this.OnBeforeMiniToolbarShown(e as BeforeMiniToolbarShownEventArgs);
                            break;
                        case ToolbarEventIds.AfterNavigation:
                            // call OnAfterNavigation
                            this.OnAfterNavigation(e as AfterNavigationEventArgs);
                            break;
                        case ToolbarEventIds.BeforeNavigation:
                            // call OnBeforeNavigation
                            this.OnBeforeNavigation(e as BeforeNavigationEventArgs);
                            break;
                        case ToolbarEventIds.BeforeApplicationMenu2010Displayed:
                            // call OnBeforeApplicationMenu2010Displayed
                            this.OnBeforeApplicationMenu2010Displayed(e as BeforeApplicationMenu2010DisplayedEventArgs);
                            break;
                        case ToolbarEventIds.AfterApplicationMenu2010Displayed:
                            // call OnAfterApplicationMenu2010Displayed
                            this.OnAfterApplicationMenu2010Displayed(e);
                            break;
                        case ToolbarEventIds.AfterApplicationMenu2010Closed:
                            // call OnAfterApplicationMenu2010Closed
                            this.OnAfterApplicationMenu2010Closed(e);
                            break;
                        case ToolbarEventIds.BeforeApplicationMenu2010Closed:
                            // call OnBeforeApplicationMenu2010Closed
                            this.OnBeforeApplicationMenu2010Closed(e as BeforeApplicationMenu2010ClosedEventArgs);
                            break;
                        case ToolbarEventIds.BeforeRibbonCustomizationDialogDisplayed:
                            // call OnBeforeRibbonCustomizationDialogDisplayed
                            this.OnBeforeRibbonCustomizationDialogDisplayed(e as BeforeRibbonCustomizationDialogDisplayedEventArgs);
                            break;
                        case ToolbarEventIds.AfterRibbonCustomizationDialogClosed:
                            // call OnAfterRibbonCustomizationDialogClosed
                            this.OnAfterRibbonCustomizationDialogClosed(e as AfterRibbonCustomizationDialogClosedEventArgs);
                            break;
                        // Restored and LoadHelperComplete also pass a plain EventArgs.
                        case ToolbarEventIds.Restored:
                            // call OnRestored
                            this.OnRestored(e);
                            break;
                        case ToolbarEventIds.LoadHelperComplete:
                            // call OnLoadHelperComplete
                            this.OnLoadHelperComplete(e);
                            break;
                    }
                }
                finally {
                    // Runs even if a handler throws, which keeps the count from drifting upward.
                    EventManager.DecrementInProgress(id);
                }
            }
            finally  {
                // make sure if we are open that we close our dropdown
                if (PopupToolBase != null
                    && PopupToolBase.Disposed == false
                    && PopupToolBase.MenuAgent != null) {
                    // Checked for null and for Disposed first, because a handler may have disposed
                    // the popup tool or removed its menu agent.
                    PopupToolBase.MenuAgent.CloseDropDown(false);
                }
                // Cleanup runs for every ToolClick, including those dropped by the routing checks,
                // since this finally also follows the early returns.
                if (id == ToolbarEventIds.ToolClick) {
                    // we also should clean up our demand for focus after a tool is clicked
                    // this way we are not sittting in wait for hotkey key down to exit the mode.
                    this.ClearRibbonItemWithFocus();
                    this.ExitHotkeyMode();
                }
            }
        }

		/// <summary>
		/// Every On method follows the same pattern. It rejects a null argument with
		/// ArgumentException (not ArgumentNullException), reads the delegate stored in Events under
		/// its key, and invokes it with this manager as sender. When no handler is attached, the
		/// lookup returns null and nothing is called.
		/// </summary>
		protected virtual void OnAfterComponentReset(System.EventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            // The delegate is copied into a local first, so the null check and the call use the
            // same delegate even if a handler is added or removed in between.
            System.EventHandler handler = ((System.EventHandler)(Events[EVENT_AFTERCOMPONENTRESET]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Reads handlers stored under EVENT_AFTERCUSTOMIZEDIALOGCLOSED; FireEvent reaches it only
        /// for the AfterCustomizeDialogClosed id.
        /// </summary>
        protected virtual void OnAfterCustomizeDialogClosed(System.EventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            System.EventHandler handler = ((System.EventHandler)(Events[EVENT_AFTERCUSTOMIZEDIALOGCLOSED]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Handlers for this event are stored under the EVENT_AFTERFILEMENUCLOSEUP key. Subscribing
		/// and raising must use that same key object, or the handlers are never found.
		/// </summary>
		protected virtual void OnAfterApplicationMenuCloseUp(System.EventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            System.EventHandler handler = ((System.EventHandler)(Events[EVENT_AFTERFILEMENUCLOSEUP]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Reads the EVENT_AFTERFILEMENUDROPDOWN key, which pairs with the
		/// AfterApplicationMenuDropDown id in FireEvent.
		/// </summary>
		protected virtual void OnAfterApplicationMenuDropDown(System.EventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            System.EventHandler handler = ((System.EventHandler)(Events[EVENT_AFTERFILEMENUDROPDOWN]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
		/// <summary>
		/// The cast to AfterMiniToolbarHiddenEventHandler requires that only delegates of that type
		/// are stored under this key; any other delegate type would throw InvalidCastException
		/// here.
		/// </summary>
		protected virtual void OnAfterMiniToolbarHidden(AfterMiniToolbarHiddenEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            AfterMiniToolbarHiddenEventHandler handler = ((AfterMiniToolbarHiddenEventHandler)(Events[EVENT_AFTERMINITOOLBARHIDDEN]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Same pattern, keyed by EVENT_AFTERMINITOOLBARSHOWN.
        /// </summary>
        protected virtual void OnAfterMiniToolbarShown(AfterMiniToolbarShownEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            AfterMiniToolbarShownEventHandler handler = ((AfterMiniToolbarShownEventHandler)(Events[EVENT_AFTERMINITOOLBARSHOWN]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Same pattern, keyed by EVENT_AFTERNAVIGATION.
		/// </summary>
		protected virtual void OnAfterNavigation(AfterNavigationEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            AfterNavigationEventHandler handler = ((AfterNavigationEventHandler)(Events[EVENT_AFTERNAVIGATION]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
		/// <summary>
		/// The ribbon group close-up and drop-down methods share one delegate type,
		/// RibbonGroupEventHandler, but use separate keys, so their handler lists stay apart.
		/// </summary>
		protected virtual void OnAfterRibbonGroupCloseUp(RibbonGroupEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            RibbonGroupEventHandler handler = ((RibbonGroupEventHandler)(Events[EVENT_AFTERRIBBONGROUPCLOSEUP]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Keyed by EVENT_AFTERRIBBONGROUPDROPDOWN.
		/// </summary>
		protected virtual void OnAfterRibbonGroupDropDown(RibbonGroupEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            RibbonGroupEventHandler handler = ((RibbonGroupEventHandler)(Events[EVENT_AFTERRIBBONGROUPDROPDOWN]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// The three ribbon tab methods (close-up, drop-down and selected) share
		/// RibbonTabEventHandler, each with its own key.
		/// </summary>
		protected virtual void OnAfterRibbonTabCloseUp(RibbonTabEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = ((RibbonTabEventHandler)(Events[EVENT_AFTERRIBBONTABCLOSEUP]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Keyed by EVENT_AFTERRIBBONTABDROPDOWN.
		/// </summary>
		protected virtual void OnAfterRibbonTabDropDown(RibbonTabEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = ((RibbonTabEventHandler)(Events[EVENT_AFTERRIBBONTABDROPDOWN]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Keyed by EVENT_AFTERRIBBONTABSELECTED.
		/// </summary>
		protected virtual void OnAfterRibbonTabSelected(RibbonTabEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            RibbonTabEventHandler handler = ((RibbonTabEventHandler)(Events[EVENT_AFTERRIBBONTABSELECTED]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Keyed by EVENT_AFTERTASKPANETOOLSELECTED; FireEvent passes it a
        /// TaskPaneToolbarEventArgs.
        /// </summary>
        protected virtual void OnAfterTaskPaneToolSelected(TaskPaneToolbarEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            TaskPaneToolbarEventHandler handler = ((TaskPaneToolbarEventHandler)(Events[EVENT_AFTERTASKPANETOOLSELECTED]));
            if ((handler != null)) {
                handler(this, e);
            }
        }
        
		/// <summary>
		/// Unlike the methods above, this one does more than raise the event: after the subscribed
		/// handlers it also notifies the tool itself.
		/// </summary>
		protected virtual void OnAfterToolActivate(ToolEventArgs e) {
            if ((e == null)) {
                throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));
            }
            ToolEventHandler handler = ((ToolEventHandler)(Events[EVENT_AFTERTOOLACTIVATE]));
            if ((handler != null)) {
                handler(this, e);
            }
            // The tool's own OnAfterToolActivate runs after every subscribed handler has returned,
            // and it is reached whether or not any handler is attached.
            e.Tool.OnAfterToolActivate(e);
        }
    }
}
