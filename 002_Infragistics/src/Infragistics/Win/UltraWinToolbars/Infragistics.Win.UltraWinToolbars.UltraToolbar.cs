/*
 * Defines a toolbar that records where it sits (docked edge, row, column, floating location and
 * size) and keeps that state in step with the toolbars manager that owns it. Most public setters
 * run VerifyCanBeModified, store the value, ask the manager to reposition the toolbar or re-add it
 * to a dock area, and then raise a property-change notification. Binary serialization writes only
 * non-default fields and reads them back through a shared name-to-index table, and a nested type
 * converter lets designer code rebuild the toolbar from its key. For MDI merging, a merge toolbar
 * mirrors an underlying child toolbar by listening to its property changes. Snapshot fields save
 * and restore row and column across customize mode and merge disconnects. When a docked toolbar is
 * hidden, it and its neighbours record their positions relative to each other so that it can be
 * placed beside them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The converter lets designer code emit a constructor call for the toolbar; ConvertTo passes
    /// only Key to that constructor, so the key is the only value carried by the call itself.
    /// </summary>
    [TypeConverter(typeof(UltraToolbar.ToolbarConverter))]
    [Serializable]
    public class UltraToolbar : UltraToolbarBase, IToolsCollectionOwner, IKeyTipProvider, IKeyTipContainer
    {
        /// <summary>
        /// Default for IsStockToolbar. GetObjectData writes the flag only when it is false, and
        /// ShouldSerialize and the DefaultValue attribute compare against this constant.
        /// </summary>
        private const bool DefaultIsStockToolbar = true;
        /// <summary>
        /// The default key tip is null, so GetObjectData and ShouldSerialize treat any key tip that
        /// is not null as non-default and worth saving.
        /// </summary>
        private const string DefaultKeyTip = null;

        /// <summary>
        /// Windows system-command values for close, minimize and restore. The lazily created
        /// SystemActionTool instances behind CloseWindowTool, MinimizeWindowTool and
        /// RestoreWindowTool receive them.
        /// </summary>
        private const int SystemCommandClose = 0xF060;
        private const int SystemCommandMinimize = 0xF020;
        private const int SystemCommandRestore = 0xF120;

        private bool visible = true;
        /// <summary>
        /// -1 means no column or row has been assigned. ShouldSerializeDockedColumn and
        /// ShouldSerializeDockedRow treat -1 as the default and skip it.
        /// </summary>
        private int dockedColumn = -1;
        private int dockedRow = -1;
        /// <summary>
        /// Customize-mode snapshots, captured by OnCustomizeModeBegin and written back (then reset
        /// to -1) by OnCustomizeModeEnd. InternalSetDockedRow and InternalSetDockedColumn can clear
        /// them so that a position chosen during customizing survives. -1 means nothing saved.
        /// </summary>
        private int dockedColumnSnapShot = -1;
        private int dockedRowSnapShot = -1;
        private int targetPositionInDockedRowSnapShot = -1;
        /// <summary>
        /// MDI-merge snapshots. OnBeforeMdiMergeDisconnect copies the live row, column and target
        /// position here for a merge toolbar, and OnBeforeMdiMerge copies them back. A value of -1
        /// leaves the live field untouched.
        /// </summary>
        private int dockedColumnMergedSnapShot = -1;
        private int dockedRowMergedSnapShot = -1;
        private int targetPositionInDockedRowMergedSnapShot = -1;
        /// <summary>
        /// Set only by the bumped-tools constructor and reported through BumpedToolsOnly.
        /// </summary>
        private bool bumpedToolsOnly;
        /// <summary>
        /// Position within the docked row, read and written raw through TargetPositionInDockedRow.
        /// GetObjectData writes it only when it is nonzero.
        /// </summary>
        private int targetPositionInDockedRow;
        private Point floatingLocation = Point.Empty;
        private Size floatingSize = Size.Empty;
        private bool isMainMenuBar;
        private bool isStockToolbar = UltraToolbar.DefaultIsStockToolbar;
        private bool showInToolbarList = true;
        /// <summary>
        /// Non-null only for a bumped-tools popup. IsBumpedToolsToolbar, the QuickCustomizeToolbar
        /// UI role and the read-only tools collection all depend on it, and ToolbarsManager falls
        /// back to the first entry's manager.
        /// </summary>
        private UltraToolbarBase[] rootToolbars;
        private UltraToolbarBase mainRootToolbar;
        /// <summary>
        /// Tool this toolbar was torn away from. When set, the tools collection is read-only, and
        /// resolved visibility and MDI-merge hiding also depend on this tool's state.
        /// </summary>
        private ToolBase tearawayToolOwner;
        private ToolbarType toolbarType;
        /// <summary>
        /// Last docked edge, saved by SaveDockedPosition for RestoreLastDockedPosition. Floating
        /// means nothing has been saved, which suppresses the restore and all three last-docked
        /// serialization entries.
        /// </summary>
        private DockedPosition positionWhenLastDocked = DockedPosition.Floating;
        private int dockedColumnWhenLastDocked = -1;
        private int dockedRowWhenLastDocked = -1;
        private string text = string.Empty;

        /// <summary>
        /// The public and stock constructors leave this at the enum's default value.
        /// ShouldSerializeDockedPosition and ResetDockedPosition treat Top as the default edge.
        /// </summary>
        private DockedPosition dockedPosition;

        /// <summary>
        /// Explicit hide flag written by the IsHiddenByMdiMerge setter and by
        /// OnAfterSetUnderlyingToolbar. The getter also reports hidden for other reasons, so
        /// reading the property is not the same as reading this field.
        /// </summary>
        private bool isHiddenByMdiMerge;
        private bool isMdiMergeToolbar;
        /// <summary>
        /// Child toolbar mirrored during MDI merging. It changes only through
        /// InternalSetUnderlyingToolbar, which moves the event subscriptions along with it.
        /// </summary>
        private UltraToolbar underlyingToolbar;
        /// <summary>
        /// Each of these window-button tools is created on first use by its property and reused
        /// afterwards.
        /// </summary>
        private SystemActionTool closeWindowTool;
        private SystemActionTool restoreWindowTool;
        private SystemActionTool minimizeWindowTool;
        /// <summary>
        /// Owning task pane toolbar, set only by the task-pane constructor. It drives the
        /// TaskPaneToolbar role, the extra navigation tools, drag permission and visibility tied to
        /// the owner.
        /// </summary>
        private UltraTaskPaneToolbar taskPaneToolbar;
        /// <summary>
        /// Created on first read by Settings, whose change event is re-raised as a ToolbarSettings
        /// property change. During MDI merging it may be replaced by a child toolbar's settings
        /// object through InternalSetToolbarSettings.
        /// </summary>
        private ToolbarSettings toolbarSettings;
        /// <summary>
        /// Created on first read by SettingsResolved, and cleared when a merge toolbar loses its
        /// underlying toolbar.
        /// </summary>
        private ToolbarSettingsResolved toolbarSettingsResolved;
        private string keyTip;
        /// <summary>
        /// When true, the toolbar is re-added beside the toolbars it was hidden next to.
        /// OnBeforeRemovedFromDockArea sets it, and a direct change of row, column or docked
        /// position clears it.
        /// </summary>
        private bool returnToRelativeLocation;
        /// <summary>
        /// RelativeHiddenToolbarInfo entries recording where other toolbars lay relative to this
        /// one when one of the pair was hidden. It is null until the first entry is added.
        /// </summary>
        private System.Collections.ArrayList relativeHiddenToolbars;

        /// <summary>
        /// Public constructor used by the designer converter. All other state keeps its field
        /// defaults, so the toolbar starts visible, marked as a stock toolbar, with no docked row
        /// or column.
        /// </summary>
        public UltraToolbar(string key)
        {
            base.Key = key;
        }

        /// <summary>
        /// Lets internal callers create a toolbar with a chosen stock flag.
        /// </summary>
        internal UltraToolbar(string key, bool isStockToolbar)
        {
            base.Key = key;
            this.isStockToolbar = isStockToolbar;
        }

        /// <summary>
        /// Tearaway toolbar: it starts floating and hidden, is bound to the tool it was torn from,
        /// and has the given type.
        /// </summary>
        internal UltraToolbar(string key, ToolBase tearawayToolOwner, ToolbarType toolbarType)
        {
            base.Key = key;
            this.tearawayToolOwner = tearawayToolOwner;
            dockedPosition = DockedPosition.Floating;
            visible = false;
            this.toolbarType = toolbarType;
        }

        /// <summary>
        /// Bumped-tools popup: floating, of type Popup, showing only tools bumped from the root
        /// toolbars. No key is assigned here.
        /// </summary>
        internal UltraToolbar(UltraToolbarBase mainRootToolbar, UltraToolbarBase[] rootToolbars)
        {
            this.mainRootToolbar = mainRootToolbar;
            this.rootToolbars = rootToolbars;
            dockedPosition = DockedPosition.Floating;
            bumpedToolsOnly = true;
            toolbarType = ToolbarType.Popup;
        }

        /// <summary>
        /// Header toolbar of a task pane. Its manager, visibility and drag permission come from the
        /// owning task pane toolbar.
        /// </summary>
        internal UltraToolbar(UltraTaskPaneToolbar taskPaneToolbar)
        {
            this.taskPaneToolbar = taskPaneToolbar;
            this.toolbarType = ToolbarType.TaskPaneHeader;
        }

        /// <summary>
        /// Deserializing constructor. It first resets every field to the same defaults the field
        /// initializers use, then overwrites only the entries present in the stream. Anything
        /// GetObjectData skipped because it was at its default comes back as that default.
        /// </summary>
        protected UltraToolbar(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            visible = true;
            dockedColumn = -1;
            dockedRow = -1;
            dockedColumnSnapShot = -1;
            dockedRowSnapShot = -1;
            targetPositionInDockedRowSnapShot = -1;
            dockedColumnMergedSnapShot = -1;
            dockedRowMergedSnapShot = -1;
            targetPositionInDockedRowMergedSnapShot = -1;
            floatingLocation = Point.Empty;
            floatingSize = Size.Empty;
            isStockToolbar = UltraToolbar.DefaultIsStockToolbar;
            showInToolbarList = true;
            positionWhenLastDocked = DockedPosition.Floating;
            dockedColumnWhenLastDocked = -1;
            dockedRowWhenLastDocked = -1;
            text = string.Empty;

            // Walks every stored entry. Names not found in the table fall through without error
            // and are ignored.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry item = enumerator.Current;
                string itemName = item.Name;
                string key = itemName;
                if (itemName != null)
                {
                    // The name table is built on first use and kept in the shared ErrorIndex25
                    // slot for later instances. Its indices must stay matched to the case labels
                    // in the switch below.
                    if (ErrorCodeTables.ErrorIndex25 == null)
                    {
                        Dictionary<string, int> keyDictionary = new Dictionary<string, int>(21);
                        keyDictionary.Add("Settings", 0);
                        keyDictionary.Add("DockedColumn", 1);
                        keyDictionary.Add("DockedPosition", 2);
                        keyDictionary.Add("DockedColumnWhenLastDocked", 3);
                        keyDictionary.Add("DockedRow", 4);
                        keyDictionary.Add("DockedRowWhenLastDocked", 5);
                        keyDictionary.Add("FloatingLocation", 6);
                        keyDictionary.Add("FloatingSize", 7);
                        keyDictionary.Add("IsMainMenuBar", 8);
                        keyDictionary.Add("IsMdiMergeToolbar", 9);
                        keyDictionary.Add("IsStockToolbar", 10);
                        keyDictionary.Add("PositionWhenLastDocked", 11);
                        keyDictionary.Add("ShowInToolbarList", 12);
                        keyDictionary.Add("TargetPositionInDockedRow", 13);
                        keyDictionary.Add("TearawayToolOwner", 14);
                        keyDictionary.Add("ToolbarType", 15);
                        keyDictionary.Add("Visible", 16);
                        keyDictionary.Add("Text", 17);
                        keyDictionary.Add("KeyTip", 18);
                        keyDictionary.Add("ReturnToRelativeLocation", 19);
                        keyDictionary.Add("RelativeHiddenToolbars", 20);
                        ErrorCodeTables.ErrorIndex25 = keyDictionary;
                    }

                    // Each case passes a third argument to DeserializeProperty. For most entries
                    // that is the field's current value; for Settings and TearawayToolOwner it is
                    // null.
                    int keyIndex;
                    if (ErrorCodeTables.ErrorIndex25.TryGetValue(key, out keyIndex))
                    {
                        switch (keyIndex)
                        {
                            case 0:
                                // The settings object is stored without hooking its change event.
                                // Initialize later subscribes to it and calls its Initialize with
                                // this toolbar.
                                toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(item, typeof(ToolbarSettings), null);
                                break;
                            case 1:
                                dockedColumn = (int)Utils.DeserializeProperty(item, typeof(int), dockedColumn);
                                break;
                            case 2:
                                dockedPosition = (DockedPosition)Utils.DeserializeProperty(item, typeof(DockedPosition), dockedPosition);
                                break;
                            case 3:
                                dockedColumnWhenLastDocked = (int)Utils.DeserializeProperty(item, typeof(int), dockedColumnWhenLastDocked);
                                break;
                            case 4:
                                dockedRow = (int)Utils.DeserializeProperty(item, typeof(int), dockedRow);
                                break;
                            case 5:
                                dockedRowWhenLastDocked = (int)Utils.DeserializeProperty(item, typeof(int), dockedRowWhenLastDocked);
                                break;
                            case 6:
                                floatingLocation = (Point)Utils.DeserializeProperty(item, typeof(Point), floatingLocation);
                                break;
                            case 7:
                                floatingSize = (Size)Utils.DeserializeProperty(item, typeof(Size), floatingSize);
                                break;
                            case 8:
                                isMainMenuBar = (bool)Utils.DeserializeProperty(item, typeof(bool), isMainMenuBar);
                                break;
                            case 9:
                                isMdiMergeToolbar = (bool)Utils.DeserializeProperty(item, typeof(bool), isMdiMergeToolbar);
                                break;
                            case 10:
                                isStockToolbar = (bool)Utils.DeserializeProperty(item, typeof(bool), isStockToolbar);
                                break;
                            case 11:
                                positionWhenLastDocked = (DockedPosition)Utils.DeserializeProperty(item, typeof(DockedPosition), positionWhenLastDocked);
                                break;
                            case 12:
                                showInToolbarList = (bool)Utils.DeserializeProperty(item, typeof(bool), showInToolbarList);
                                break;
                            case 13:
                                targetPositionInDockedRow = (int)Utils.DeserializeProperty(item, typeof(int), targetPositionInDockedRow);
                                break;
                            case 14:
                                // The tearaway owner is restored as an object reference;
                                // HookupTools later lets it reattach this toolbar.
                                tearawayToolOwner = (ToolBase)Utils.DeserializeProperty(item, typeof(ToolBase), null);
                                break;
                            case 15:
                                toolbarType = (ToolbarType)Utils.DeserializeProperty(item, typeof(ToolbarType), toolbarType);
                                break;
                            case 16:
                                visible = (bool)Utils.DeserializeProperty(item, typeof(bool), visible);
                                break;
                            case 17:
                                text = (string)Utils.DeserializeProperty(item, typeof(string), text);
                                break;
                            case 18:
                                keyTip = (string)Utils.DeserializeProperty(item, typeof(string), keyTip);
                                break;
                            case 19:
                                returnToRelativeLocation = (bool)Utils.DeserializeProperty(item, typeof(bool), returnToRelativeLocation);
                                break;
                            case 20:
                                // Restored entries are bound to the manager again in HookupTools,
                                // which drops any entry whose Initialize fails.
                                relativeHiddenToolbars = (ArrayList)Utils.DeserializeProperty(item, typeof(ArrayList), relativeHiddenToolbars);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the base data first, then each property only when it differs from its default.
        /// The deserializing constructor's defaults fill in whatever is left out.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.toolbarSettings);

            if (ShouldSerializeDockedColumn())
                Utils.SerializeProperty(info, "DockedColumn", dockedColumn);

            if (ShouldSerializeDockedPosition())
                Utils.SerializeProperty(info, "DockedPosition", dockedPosition);

            if (ShouldSerializeDockedRow())
                Utils.SerializeProperty(info, "DockedRow", dockedRow);

            if (ShouldSerializeFloatingLocation())
                Utils.SerializeProperty(info, "FloatingLocation", floatingLocation);

            if (ShouldSerializeFloatingSize())
                Utils.SerializeProperty(info, "FloatingSize", floatingSize);

            if (ShouldSerializeIsMainMenuBar())
                Utils.SerializeProperty(info, "IsMainMenuBar", isMainMenuBar);

            // These properties have no ShouldSerialize helper and are compared inline with their
            // defaults: false for the merge and relative flags, true for stock, Normal for type, 0
            // for target position, null for key tip and for the relative list.
            if (isMdiMergeToolbar)
                Utils.SerializeProperty(info, "IsMdiMergeToolbar", isMdiMergeToolbar);

            if (!isStockToolbar)
                Utils.SerializeProperty(info, "IsStockToolbar", isStockToolbar);

            // The last-docked trio is written only together, and only once a docked position has
            // been saved. On load, row and column stay -1 unless their entries exist.
            if (positionWhenLastDocked != DockedPosition.Floating)
            {
                Utils.SerializeProperty(info, "PositionWhenLastDocked", positionWhenLastDocked);
                Utils.SerializeProperty(info, "DockedRowWhenLastDocked", dockedRowWhenLastDocked);
                Utils.SerializeProperty(info, "DockedColumnWhenLastDocked", dockedColumnWhenLastDocked);
            }

            if (ShouldSerializeShowInToolbarList())
                Utils.SerializeProperty(info, "ShowInToolbarList", showInToolbarList);

            if (tearawayToolOwner != null)
                Utils.SerializeProperty(info, "TearawayToolOwner", tearawayToolOwner);

            if (this.toolbarType != ToolbarType.Normal)
                Utils.SerializeProperty(info, "ToolbarType", toolbarType);

            if (targetPositionInDockedRow != 0)
                Utils.SerializeProperty(info, "TargetPositionInDockedRow", this.targetPositionInDockedRow);

            if (ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", visible);

            if (ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", text);

            if (this.keyTip != DefaultKeyTip)
                Utils.SerializeProperty(info, "KeyTip", this.keyTip);

            if (this.relativeHiddenToolbars != null)
                Utils.SerializeProperty(info, "RelativeHiddenToolbars", this.relativeHiddenToolbars);

            if (this.returnToRelativeLocation)
                Utils.SerializeProperty(info, "ReturnToRelativeLocation", this.returnToRelativeLocation);
        }

        /// <summary>
        /// The accessibility parent is the dock area's accessible object, or null when no dock area
        /// is found.
        /// </summary>
        internal override AccessibleObject AccessibleParent
        {
            get
            {
                UltraToolbarsDockArea dockArea = DockArea;
                if (dockArea != null)
                    return dockArea.AccessibilityObject;
                return null;
            }
        }

        /// <summary>
        /// Accessibility events are routed through the dock area and dropped when there is none.
        /// </summary>
        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            if (DockArea != null)
                DockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }

        internal override bool AllowCustomizeResolved
        {
            get
            {
                return SettingsResolved.AllowCustomizeResolved;
            }
        }

        /// <summary>
        /// Transitions apply only when a manager exists and its resolved transition areas include
        /// the Toolbars flag.
        /// </summary>
        internal override bool AreTransitionsEnabled
        {
            get
            {
                return this.ToolbarsManager != null && ToolbarTransitionAreas.None != (this.ToolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.Toolbars);
            }
        }

        internal override UIElementBorderStyle BorderStyleDockedResolved
        {
            get
            {
                return SettingsResolved.BorderStyleDockedResolved;
            }
        }

        internal override bool BumpedToolsOnly
        {
            get { return bumpedToolsOnly; }
        }

        /// <summary>
        /// When Inherited is set and a manager exists, modification is allowed only outside design
        /// mode. In every other case the toolbar can be modified.
        /// </summary>
        internal override bool CanBeModified
        {
            get
            {
                if (Inherited && ToolbarsManager != null)
                    return !ToolbarsManager.IsDesignMode;
                return true;
            }
        }

        internal override TextPlacement CaptionPlacementResolved
        {
            get { return this.SettingsResolved.CaptionPlacementResolved; }
        }

        internal override QuickCustomizeToolBase CreateQuickCustomizeTool()
        {
            return new QuickCustomizeTool(this);
        }

        /// <summary>
        /// Checks HasDockedAppearance first so that reading does not create an appearance object;
        /// null means none has been set. FloatingAppearance below works the same way.
        /// </summary>
        internal override AppearanceBase DockedAppearance
        {
            get { return Settings.HasDockedAppearance ? Settings.DockedAppearance : null; }
        }

        internal override int DockedColumnInternal
        {
            get { return DockedColumn; }
        }

        internal override int DockedRowInternal
        {
            get { return DockedRow; }
        }

        internal override bool FillEntireRowResolved
        {
            get
            {
                return SettingsResolved.FillEntireRowResolved;
            }
        }

        internal override AppearanceBase FloatingAppearance
        {
            get { return Settings.HasFloatingAppearance ? Settings.FloatingAppearance : null; }
        }

        /// <summary>
        /// True exactly when root toolbars were supplied, which happens only through the
        /// bumped-tools constructor.
        /// </summary>
        internal override bool IsBumpedToolsToolbar
        {
            get { return rootToolbars != null; }
        }

        internal override bool IsFloating
        {
            get { return dockedPosition == DockedPosition.Floating; }
        }

        internal override bool IsMainMenuBarInternal
        {
            get { return isMainMenuBar; }
        }

        /// <summary>
        /// Raw Visible flag. VisibleResolvedInternal adds the manager, merge and owner checks on
        /// top of it.
        /// </summary>
        protected override bool IsVisible
        {
            get { return Visible; }
        }

        internal override UltraToolbarBase MainRootToolbar
        {
            get { return mainRootToolbar; }
        }

        /// <summary>
        /// Keyboard navigation between toolbars is delegated to the dock area; with no dock area
        /// there is no neighbour to move to.
        /// </summary>
        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            UltraToolbarsDockArea da = DockArea;
            if (da != null)
                return da.NavigateToolbar(this, navdir);
            return null;
        }

        internal override int PaddingTopResolved
        {
            get
            {
                return SettingsResolved.PaddingTopResolved;
            }
        }

        internal override int PaddingBottomResolved
        {
            get
            {
                return SettingsResolved.PaddingBottomResolved;
            }
        }

        internal override int PaddingLeftResolved
        {
            get
            {
                return SettingsResolved.PaddingLeftResolved;
            }
        }

        internal override int PaddingRightResolved
        {
            get
            {
                return SettingsResolved.PaddingRightResolved;
            }
        }

        /// <summary>
        /// Invalidates the child elements of whatever hosts the toolbar: the floating window when
        /// floating, otherwise the dock area. ToolbarsManager is dereferenced without a check, so a
        /// manager must be present.
        /// </summary>
        internal override void RefreshDockAreaContents()
        {
            if (this.dockedPosition == DockedPosition.Floating)
            {
                FloatingToolbarWindowBase window = this.ToolbarsManager.GetFloatingWindow(this);
                if (window != null)
                    window.DirtyChildElements();
            }
            else
            {
                UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);
                if (dockArea != null)
                    dockArea.DirtyChildElements();
            }
        }

        /// <summary>
        /// In high-contrast mode, a normal toolbar that is not the main menu bar gets ControlDark
        /// borders under the ScenicRibbon or Office2010 style. This applies only if the caller
        /// requested a border color and none was set. Clearing the requested flag keeps the base
        /// resolver from supplying a different border color.
        /// </summary>
        internal override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.ToolbarType == ToolbarType.Normal &&
                !this.IsMainMenuBar &&
                Utilities.IsHighContrast)
            {
                UltraToolbarsManager tm = this.ToolbarsManager;
                if (tm != null &&
                    (tm.StyleResolved == ToolbarStyle.ScenicRibbon ||
                    tm.StyleResolved == ToolbarStyle.Office2010))
                {
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = SystemColors.ControlDark;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                }
            }

            base.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

        internal override UltraToolbarBase[] RootToolbars
        {
            get { return rootToolbars; }
        }

        /// <summary>
        /// Records the current edge, row and column for RestoreLastDockedPosition. Nothing is
        /// recorded while floating, so the last real dock is never overwritten by a floating state.
        /// </summary>
        internal override void SaveDockedPosition()
        {
            if (dockedPosition != DockedPosition.Floating)
            {
                positionWhenLastDocked = dockedPosition;
                dockedRowWhenLastDocked = dockedRow;
                dockedColumnWhenLastDocked = dockedColumn;
            }
        }

        internal override ToolbarSettingsBase SettingsInternal
        {
            get {
                return Settings;
            }
        }

        /// <summary>
        /// Used by designer serialization. It combines the base check with the property-level
        /// ShouldSerialize helpers and compares IsStockToolbar and KeyTip inline with their
        /// constants.
        /// </summary>
        public override bool ShouldSerialize()
        {
            return
                base.ShouldSerialize() ||
                this.ShouldSerializeDockedColumn() ||
                this.ShouldSerializeDockedPosition() ||
                this.ShouldSerializeDockedRow() ||
                this.ShouldSerializeFloatingLocation() ||
                this.ShouldSerializeFloatingSize() ||
                this.ShouldSerializeIsMainMenuBar() ||
                this.IsStockToolbar != UltraToolbar.DefaultIsStockToolbar ||
                this.KeyTip != UltraToolbar.DefaultKeyTip ||
                this.ShouldSerializeSettings() ||
                this.ShouldSerializeShowInToolbarList() ||
                this.ShouldSerializeText() ||
                this.ShouldSerializeVisible();
        }

        /// <summary>
        /// Ordinary toolbars always offer add/remove buttons in quick customize and report false
        /// for SortToolsByIndex.
        /// </summary>
        internal override bool ShowAddRemoveButtonsInQuickCustomize
        {
            get { return true; }
        }

        internal override bool ShowToolTipsResolved
        {
            get
            {
                return SettingsResolved.ShowToolTipsResolved;
            }
        }

        internal override bool SortToolsByIndex
        {
            get { return false; }
        }

        internal override ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                return SettingsResolved.ToolDisplayStyleResolved;
            }
        }

        internal override ToolOrientation ToolOrientationResolved
        {
            get
            {
                return SettingsResolved.ToolOrientationResolved;
            }
        }

        internal override int ToolSpacingResolved
        {
            get
            {
                return SettingsResolved.ToolSpacingResolved;
            }
        }

        /// <summary>
        /// Example: key "File", text "File", main menu bar gives "[File] - File (main menu)". A
        /// null or empty key drops the bracketed prefix, so key "" with text "Tools" gives "Tools".
        /// Text is appended even when it is empty.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            string key = Key;
            if (key != null && key.Length > 0)
            {
                sb.Append("[");
                sb.Append(Key);
                sb.Append("] - ");
            }

            sb.Append(Text);

            if (IsMainMenuBar)
                sb.Append(" (main menu)");

            return sb.ToString();
        }

        /// <summary>
        /// Null until InternalSetUnderlyingToolbar assigns a child toolbar, and null again after it
        /// is cleared.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UltraToolbar UnderlyingToolbar
        {
            get { return underlyingToolbar; }
        }

        internal override bool UseLargeImagesResolved
        {
            get
            {
                return SettingsResolved.UseLargeImagesResolved;
            }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_DockedColumn")]
        [LocalizedCategoryAttribute2("LC_Data")]
        public int DockedColumn
        {
            get { return dockedColumn; }
            // A new column is verified, cancels any pending return to a relative location, and is
            // applied through the manager using the current edge and row before notifying. Without
            // a manager the value is only stored. Assigning the same value does nothing.
            set
            {
                if (value != dockedColumn)
                {
                    VerifyCanBeModified();

                    this.dockedColumn = value;
                    returnToRelativeLocation = false;

                    if (this.ToolbarsManager != null)
                        this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    NotifyPropChange(PropertyIds.DockedColumn);
                }
            }
        }

        /// <summary>
        /// -1, the unassigned value, is the default.
        /// </summary>
        protected internal bool ShouldSerializeDockedColumn()
        {
            return this.dockedColumn != -1;
        }

        /// <summary>
        /// Goes through the setter, so it verifies, repositions and notifies like a normal
        /// assignment.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedColumn()
        {
            DockedColumn = -1;
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_DockedPosition")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            // Open submenus are closed before moving (see the inline note), and the
            // relative-location return is cancelled. SetDockedPosition then removes and re-adds
            // the toolbar in the manager's dock areas and raises the notification.
            set
            {
                if (value != dockedPosition)
                {
                    VerifyCanBeModified();

                    if (this.ToolbarsManager != null)
                        this.CloseOpenSubmenuTools(null);	// Release mouse capture in case we are currently in modal mode.

                    returnToRelativeLocation = false;
                    SetDockedPosition(value);
                }
            }
        }

        /// <summary>
        /// Top is the default edge, so only other edges are saved.
        /// </summary>
        protected internal bool ShouldSerializeDockedPosition()
        {
            return this.dockedPosition != DockedPosition.Top;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedPosition()
        {
            this.DockedPosition = DockedPosition.Top;
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_DockedRow")]
        [LocalizedCategoryAttribute2("LC_Data")]
        public int DockedRow
        {
            get { return dockedRow; }
            set
            {
                if (value != dockedRow)
                {
                    VerifyCanBeModified();

                    this.dockedRow = value;
                    returnToRelativeLocation = false;

                    if (this.ToolbarsManager != null)
                        this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    NotifyPropChange(PropertyIds.DockedRow);
                }
            }
        }

        protected internal bool ShouldSerializeDockedRow()
        {
            return this.dockedRow != -1;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDockedRow()
        {
            DockedRow = -1;
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_FloatingLocation")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public Point FloatingLocation
        {
            get { return floatingLocation; }
            // Stores the location and notifies. Unlike the docked properties, it does not call
            // Reposition.
            set
            {
                if (value != floatingLocation)
                {
                    VerifyCanBeModified();

                    this.floatingLocation = value;
                    NotifyPropChange(PropertyIds.FloatingLocation);
                }
            }
        }

        /// <summary>
        /// The empty point (0,0) is the default.
        /// </summary>
        protected internal bool ShouldSerializeFloatingLocation()
        {
            return this.floatingLocation.X != 0 || this.floatingLocation.Y != 0;
        }

        /// <summary>
        /// VerifyCanBeModified runs up front here, so it is checked even when the location is
        /// already empty; the setter checks only on an actual change.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFloatingLocation()
        {
            VerifyCanBeModified();
            FloatingLocation = Point.Empty;
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_FloatingSize")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public Size FloatingSize
        {
            get { return floatingSize; }
            // The value is stored through the virtual InternalSetFloatingSize, which derived
            // toolbars may override, and then notified.
            set
            {
                if (value != floatingSize)
                {
                    VerifyCanBeModified();
                    InternalSetFloatingSize(value);
                    NotifyPropChange(PropertyIds.FloatingSize);
                }
            }
        }

        /// <summary>
        /// An empty size (0 by 0) is the default.
        /// </summary>
        protected internal bool ShouldSerializeFloatingSize()
        {
            return this.floatingSize.Width != 0 || this.floatingSize.Height != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFloatingSize()
        {
            VerifyCanBeModified();
            FloatingSize = Size.Empty;
        }

        [Browsable(false)]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            // Position of this toolbar in the manager's Toolbars collection, or -1 when there is
            // no manager.
            get
            {
                if (this.ToolbarsManager != null)
                    return this.ToolbarsManager.Toolbars.IndexOf(this);

                return -1;
            }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_IsMainMenuBar")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public bool IsMainMenuBar
        {
            get
            {
                return isMainMenuBar;
            }
            // The MDI-merged check runs before the equality test, so even assigning the current
            // value throws once an initialized manager is MDI-merged. Turning the flag on fails if
            // the manager already has a main menu bar, and a task pane toolbar cannot change the
            // flag either way. A new main menu bar is forced visible by writing the field
            // directly, which bypasses InternalSetVisible, and it is then repositioned in place.
            // Turning the flag off does not reposition.
            set
            {
                if (ToolbarsManager != null && ToolbarsManager.Initialized && ToolbarsManager.IsMdiMerged)
                    throw new InvalidOperationException(LocalizedText.GetString("LE_V2_Exception_52"));

                if (value != isMainMenuBar)
                {
                    VerifyCanBeModified();

                    if (value && ToolbarsManager != null && ToolbarsManager.MainMenuBar != null)
                        throw new InvalidOperationException(LocalizedText.GetString("LE_V2_Exception_53"));

                    if (this is UltraTaskPaneToolbar)
                        throw new InvalidOperationException(LocalizedText.GetString("LE_V2_Exception_123"));

                    this.isMainMenuBar = value;

                    if (IsMainMenuBar)
                        visible = true;

                    if (value && ToolbarsManager != null)
                        this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    NotifyPropChange(PropertyIds.IsMainMenuBar);
                }
            }
        }

        /// <summary>
        /// Only true is saved.
        /// </summary>
        protected bool ShouldSerializeIsMainMenuBar()
        {
            return isMainMenuBar;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsMainMenuBar()
        {
            IsMainMenuBar = false;
        }

        [DefaultValue(UltraToolbar.DefaultIsStockToolbar)]
        [LocalizedDescriptionAttribute2("LD_ToolBase_P_IsStockToolbar")]
        [LocalizedCategoryAttribute2("LC_Behavior")]
        public bool IsStockToolbar
        {
            get
            {
                return isStockToolbar;
            }
            // Assigning the current value returns before any check. A change is verified first and
            // is then allowed only when the toolbar type is Normal; any other type throws.
            set
            {
                if (value == IsStockToolbar)
                    return;

                this.VerifyCanBeModified();
                if (this.toolbarType != ToolbarType.Normal)
                    throw new Exception("LE_V2_Exception_126");

                isStockToolbar = value;

                this.NotifyPropChange(PropertyIds.IsStockToolbar);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategoryAttribute2("LC_Data")]
        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_Key")]
        [MergableProperty(false)]
        public override string Key
        {
            get
            {
                return base.Key;
            }
            // A different key is accepted only at design time or when no manager is attached. The
            // comparison uses the current key's Equals.
            set
            {
                if (!this.Key.Equals(value))
                {
                    if (ToolbarsManager != null && !ToolbarsManager.IsDesignMode)
                        throw new NotSupportedException(LocalizedText.GetString("LE_V2_Exception_54"));

                    this.VerifyCanBeModified();
                    base.Key = value;
                    NotifyPropChange(PropertyIds.Key);
                }
            }
        }

        /// <summary>
        /// Key is never written or reset through property-level designer serialization; the
        /// converter passes it to the constructor instead.
        /// </summary>
        public override bool ShouldSerializeKey()
        {
            return false;
        }

        public override void ResetKey()
        {
        }

        [DefaultValue(UltraToolbar.DefaultKeyTip)]
        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_KeyTip")]
        [Localizable(true)]
        [LocalizedCategoryAttribute2("LC_Data")]
        public string KeyTip
        {
            get { return this.keyTip; }
            // ValidateKeyTip receives the value by ref and may rewrite it before the comparison,
            // so the validated value is what gets compared and stored.
            set
            {
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);
                if (value != this.keyTip)
                {
                    this.VerifyCanBeModified();
                    this.keyTip = value;

                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolbarsCollection ParentCollection
        {
            // The primary collection cast to ToolbarsCollection. When it is null, ToolbarsManager
            // falls back to the toolbar's other owners.
            get { return (ToolbarsCollection)this.PrimaryCollection; }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_Settings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategoryAttribute2("LC_Data")]
        public ToolbarSettings Settings
        {
            // Created on first read and hooked so that its changes reach OnSubObjectPropChanged as
            // ToolbarSettings changes.
            get
            {
                if (toolbarSettings == null)
                {
                    toolbarSettings = new ToolbarSettings(this);
                    toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return toolbarSettings;
            }
        }

        /// <summary>
        /// Saved only when settings exist, their Owner is this toolbar, and they hold something
        /// non-default. A settings object taken from another toolbar during merging therefore isn't
        /// saved with this one.
        /// </summary>
        protected internal bool ShouldSerializeSettings()
        {
            return toolbarSettings != null && toolbarSettings.Owner == this && toolbarSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the existing object in place instead of discarding it, so the event subscription
        /// is kept. Does nothing if settings were never created.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            if (toolbarSettings != null)
                toolbarSettings.Reset();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolbarSettingsResolved SettingsResolved
        {
            // Created on first read; InternalClearSettingsResolvedMember discards it so that the
            // next read builds a new one.
            get
            {
                if (toolbarSettingsResolved == null)
                    toolbarSettingsResolved = new ToolbarSettingsResolved(this);
                return toolbarSettingsResolved;
            }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_ShowInToolbarList")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public bool ShowInToolbarList
        {
            get { return showInToolbarList; }
            set
            {
                if (value != showInToolbarList)
                {
                    VerifyCanBeModified();

                    showInToolbarList = value;
                    NotifyPropChange(PropertyIds.ShowInToolbarList);
                }
            }
        }

        /// <summary>
        /// Only false is saved, since true is the default.
        /// </summary>
        protected bool ShouldSerializeShowInToolbarList()
        {
            return showInToolbarList == false;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInToolbarList()
        {
            ShowInToolbarList = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolBase TearawayToolOwner
        {
            get
            {
                return tearawayToolOwner;
            }
        }

        /// <summary>
        /// Same value as TearawayToolOwner, exposed to the base class.
        /// </summary>
        internal override ToolBase TearawayToolOwnerInternal
        {
            get { return tearawayToolOwner; }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_Text")]
        [Localizable(true)]
        [LocalizedCategoryAttribute2("LC_Data")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Verified and notified only on an actual change. Null is accepted, and
                // ShouldSerializeText treats it the same as empty.
                if (text != value)
                {
                    VerifyCanBeModified();

                    text = value;
                    NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeText()
        {
            // Null and empty both count as the default.
            return ToolbarsManagerUtilities.IsNullOrEmpty(text) == false;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            Text = string.Empty;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override sealed UltraToolbarsManager ToolbarsManager
        {
            // Resolved from the first available owner in a fixed order: parent collection,
            // tearaway owner, first root toolbar, owning task pane toolbar. Null when none exists.
            // The property is sealed, so derived toolbars cannot change this lookup.
            get
            {
                ToolbarsCollection parentCollection = ParentCollection;
                if (parentCollection != null)
                    return parentCollection.ToolbarsManager;

                if (TearawayToolOwner != null)
                    return TearawayToolOwner.ToolbarsManager;

                if (rootToolbars != null)
                    return rootToolbars[0].ToolbarsManager;

                if (taskPaneToolbar != null)
                    return taskPaneToolbar.ToolbarsManager;

                return null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UIRole UIRole
        {
            // Picks a style role by precedence: main menu bar (vertical when docked left or
            // right), then task pane toolbar, then bumped-tools popup, then a plain vertical or
            // horizontal toolbar. StyleUtils.GetRole turns the chosen role into the UIRole for the
            // manager.
            get
            {
                StyleUtils.Role role;

                if (this.IsMainMenuBar)
                {
                    if (this.IsVertical)
                        role = StyleUtils.Role.MainMenubarVertical;
                    else
                        role = StyleUtils.Role.MainMenubarHorizontal;
                }
                else if (this.OwningTaskPaneToolbar != null)
                {
                    role = StyleUtils.Role.TaskPaneToolbar;
                }
                else if (this.rootToolbars != null)
                {
                    role = StyleUtils.Role.QuickCustomizeToolbar;
                }
                else
                {
                    if (this.IsVertical)
                        role = StyleUtils.Role.ToolbarVertical;
                    else
                        role = StyleUtils.Role.ToolbarHorizontal;
                }

                return StyleUtils.GetRole(this.ToolbarsManager, role);
            }
        }

        [LocalizedDescriptionAttribute2("LD_UltraToolbar_P_Visible")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        public bool Visible
        {
            get { return visible; }
            // Unlike the other setters, this calls VerifyCanBeModified even when the value is
            // unchanged. InternalSetVisible does the work with the merge bypass turned on.
            set
            {
                VerifyCanBeModified();
                InternalSetVisible(value, true);
            }
        }

        protected bool ShouldSerializeVisible()
        {
            // Only false is saved.
            return visible == false;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            Visible = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal override bool VisibleResolvedInternal
        {
            // Returns the raw flag only after every hiding rule passes. The rules cover MDI-merge
            // hiding, merge toolbars without a child, the Office 2007 enforcement, a hidden owning
            // task pane, and tearaway owners that are unmerged merge tools or control containers
            // without a control. With no manager, only the raw flag counts.
            get
            {
                UltraToolbarsManager toolbarsManager = ToolbarsManager;

                if (toolbarsManager == null)
                    return IsVisible;

                // In the designer, shared toolbars that are not docked are not visible; they merely serve as a dictionary of tool instances for docked toolbars.
                if (Inherited && DockedPosition == DockedPosition.Floating && toolbarsManager.IsDesignMode)
                    return false;

                if (IsHiddenByMdiMerge)
                    return false;

                if (IsMdiMergeToolbar && UnderlyingToolbar == null)
                    return false;

                // When the manager enforces the Office 2007 resolution, all toolbars except task
                // pane toolbars and bumped-tools popups are hidden.
                if (this is UltraTaskPaneToolbar == false &&
                    IsBumpedToolsToolbar == false &&
                    toolbarsManager.EnforceOffice2007Resolution)
                {
                    return false;
                }

                if (OwningTaskPaneToolbar != null && OwningTaskPaneToolbar.VisibleResolved == false)
                    return false;

                if (tearawayToolOwner != null)
                {
                    if (tearawayToolOwner.IsMdiMergeTool && tearawayToolOwner.UnderlyingTool == null)
                        return false;

                    if (tearawayToolOwner.IsControlContainer && tearawayToolOwner.Control == null)
                        return false;
                }

                return IsVisible;
            }
        }

        internal override bool CanBeDragged
        {
            // A task pane toolbar defers to its owner. Bumped popups never drag, and a missing or
            // disabled manager blocks dragging. Floating toolbars and toolbars not filling their
            // row can always move. A row-filling docked toolbar can move if it may float, if its
            // dock area has more than one row, or if it may dock on another edge. Example: a Top
            // toolbar filling the only row, not allowed to float and allowed only on Top, cannot
            // be dragged.
            get
            {
                if (OwningTaskPaneToolbar != null)
                    return OwningTaskPaneToolbar.CanBeDragged;

                if (IsBumpedToolsToolbar)
                    return false;

                if (ToolbarsManager == null)
                    return false;

                if (ToolbarsManager.Enabled == false)
                    return false;

                DockedPosition position = this.DockedPosition;
                if (position == DockedPosition.Floating)
                    return true;

                ToolbarSettingsResolved resolved = this.SettingsResolved;

                if (resolved.FillEntireRowResolved == false)
                    return true;

                if (resolved.AllowFloatingResolved)
                    return true;

                UltraToolbarsDockArea dockArea = DockArea;
                if (dockArea == null)
                    return false;

                if (dockArea.DockRows.Count > 1)
                    return true;

                switch (position)
                {
                    case DockedPosition.Top:
                        return resolved.AllowDockRightResolved ||
                               resolved.AllowDockLeftResolved ||
                               resolved.AllowDockBottomResolved;
                    case DockedPosition.Bottom:
                        return resolved.AllowDockRightResolved ||
                               resolved.AllowDockTopResolved ||
                               resolved.AllowDockLeftResolved;
                    case DockedPosition.Left:
                        return resolved.AllowDockRightResolved ||
                               resolved.AllowDockTopResolved ||
                               resolved.AllowDockBottomResolved;
                    case DockedPosition.Right:
                        return resolved.AllowDockLeftResolved ||
                               resolved.AllowDockTopResolved ||
                               resolved.AllowDockBottomResolved;
                    default:
                        return false;
                }
            }
        }

        internal ToolbarCloseButtonTool CloseToolbarTool
        {
            // Only task pane toolbars that allow hiding get a close button, and it is the owning
            // task pane toolbar's button.
            get
            {
                if (this.OwningTaskPaneToolbar == null || this.SettingsResolved.AllowHidingResolved == false)
                    return null;

                return this.OwningTaskPaneToolbar.CloseButtonTool;
            }
        }

        internal override SystemActionTool CloseWindowTool
        {
            // Offered only for the main menu bar, when the manager has a system menu and does not
            // show MDI buttons in the ribbon. Created once, then reused.
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                if (this.closeWindowTool == null)
                    this.closeWindowTool = new SystemActionTool(String.Empty, this, SystemCommandClose, false, null);

                return this.closeWindowTool;
            }
        }

        internal UltraToolbarsDockArea DockArea
        {
            // Null when there is no manager or the manager finds no dock area for this toolbar.
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null)
                    return manager.GetToolbarDockArea(this);
                return null;
            }
        }

        internal override ToolBase[] ExtraTools
        {
            // Counts the extra tools first so the array is sized exactly, then fills it in a fixed
            // order. The order is previous, next, home, header label and navigation menu (task
            // pane only), then close button, new-tool placeholder and the quick access customize
            // menu. The counting and filling conditions must match, or the array gets null slots
            // or an index out of range. Example: a task pane toolbar showing next/previous and the
            // header label, allowing hiding, with no placeholder, gets 4 slots: previous, next,
            // label, close.
            get
            {
                int extraToolCount = 0;
                if (CloseToolbarTool != null)
                    extraToolCount++;

                if (Tools.NewToolPlaceHolder != null)
                    extraToolCount++;

                if (OwningTaskPaneToolbar != null)
                {
                    if (OwningTaskPaneToolbar.ShowNavigationMenuInToolbar)
                        extraToolCount++;

                    if (OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
                        extraToolCount++;

                    if (OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar)
                        extraToolCount += 2;

                    if (OwningTaskPaneToolbar.ShowHomeButtonInToolbar)
                        extraToolCount++;
                }

                // Don't add the tool while in design mode, since it triggers property grid refreshes, which cause the designer to select the 
                // property pages component. The component should be selected after the smart tag menu is finished, so that it can refresh
                // itself after the smart tag panel is disposed.
                if (this.IsBumpedToolsToolbar && this.MainRootToolbar is QuickAccessToolbar && this.ToolbarsManager != null && !this.ToolbarsManager.IsDesignMode)
                    extraToolCount++;

                ToolBase[] extraTools = new ToolBase[extraToolCount];

                int extraToolIndex = 0;
                if (OwningTaskPaneToolbar != null)
                {
                    if (OwningTaskPaneToolbar.ShowNextPreviousButtonInToolbar)
                    {
                        extraTools[extraToolIndex++] = OwningTaskPaneToolbar.NavigatePreviousTool;
                        extraTools[extraToolIndex++] = OwningTaskPaneToolbar.NavigateNextTool;
                    }

                    if (OwningTaskPaneToolbar.ShowHomeButtonInToolbar)
                        extraTools[extraToolIndex++] = OwningTaskPaneToolbar.NavigateHomeTool;

                    if (OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
                        extraTools[extraToolIndex++] = OwningTaskPaneToolbar.NavigationLabelTool;

                    if (OwningTaskPaneToolbar.ShowNavigationMenuInToolbar)
                        extraTools[extraToolIndex++] = TaskPaneToolbarMenu;
                }
                if (CloseToolbarTool != null)
                    extraTools[extraToolIndex++] = CloseToolbarTool;

                if (Tools.NewToolPlaceHolder != null)
                    extraTools[extraToolIndex++] = Tools.NewToolPlaceHolder;

                if (this.IsBumpedToolsToolbar && this.MainRootToolbar is QuickAccessToolbar && this.ToolbarsManager != null && !this.ToolbarsManager.IsDesignMode)
                    extraTools[extraToolIndex++] = ((QuickAccessToolbar)this.MainRootToolbar).GetQatCustomizeMenuTool(this);

                return extraTools;
            }
        }

        internal Size FloatingSizeWithoutPadding
        {
            // FloatingSize minus the resolved padding on each side. Example: 200x40 with padding 2
            // left, 3 right, 1 top, 1 bottom gives 195x38. The result goes negative if the padding
            // exceeds the size.
            get
            {
                Size size = FloatingSize;
                ToolbarSettingsResolved settings = SettingsResolved;
                size.Width -= settings.PaddingLeftResolved + settings.PaddingRightResolved;
                size.Height -= settings.PaddingTopResolved + settings.PaddingBottomResolved;
                return size;
            }
        }

        internal override int GrabHandleWidth
        {
            // Zero when toolbars are locked, the toolbar is floating, or the grab handle style is
            // None. Otherwise it is 3 plus the manager's resolved grab-handle length for the
            // orientation. ToolbarsManager is read without a null check, so a manager is required.
            get
            {
                if (ToolbarsManager.LockToolbars ||
                    dockedPosition == DockedPosition.Floating ||
                    SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.None)
                {
                    return 0;
                }

                if (IsVertical)
                    return 3 + ToolbarsManager.VerticalToolbarGrabHandleHeightResolved;

                return 3 + ToolbarsManager.HorizontalToolbarGrabHandleWidthResolved;
            }
        }

        protected internal virtual bool IsHiddenByMdiMerge
        {
            // Hidden when any of these holds: a merge toolbar has no child, the explicit flag is
            // set, the tearaway owner is hidden by merging, or the manager has an MDI parent
            // manager. The setter writes only the explicit flag.
            get
            {
                if (isMdiMergeToolbar && underlyingToolbar == null)
                    return true;

                if (isHiddenByMdiMerge)
                    return true;

                if (tearawayToolOwner != null)
                {
                    if (tearawayToolOwner.IsHiddenByMdiMerge)
                        return true;
                }

                if (ToolbarsManager != null)
                {
                    if (ToolbarsManager.MdiParentManagerInternal != null)
                        return true;
                }

                return false;
            }
            set
            {
                isHiddenByMdiMerge = value;
            }
        }

        internal bool IsMdiMergeToolbar
        {
            get { return isMdiMergeToolbar; }
            // Raw flag with no notification, set by merge code; several visibility rules and
            // GetObjectData read it.
            set { isMdiMergeToolbar = value; }
        }

        internal virtual bool IsTaskPaneToolbar
        {
            get { return false; }
        }

        internal override bool IsVertical
        {
            // Only the Left and Right edges count as vertical; Top, Bottom and Floating are
            // horizontal.
            get
            {
                return this.DockedPosition == DockedPosition.Left ||
                     this.DockedPosition == DockedPosition.Right;
            }
        }

        internal override SystemActionTool MinimizeWindowTool
        {
            get
            {
                // Same conditions as CloseWindowTool, and it also needs an active MDI child form
                // with a minimize or maximize box. With neither box, no minimize button is
                // offered.
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                if (tm.ActiveMdiChildForm == null ||
                    (
                    tm.ActiveMdiChildForm.MinimizeBox == false &&
                    tm.ActiveMdiChildForm.MaximizeBox == false))
                {
                    return null;
                }

                if (this.minimizeWindowTool == null)
                    this.minimizeWindowTool = new SystemActionTool(String.Empty, this, SystemCommandMinimize, false, null);

                return this.minimizeWindowTool;
            }
        }

        internal DockedPosition PositionWhenLastDocked
        {
            get
            {
                return positionWhenLastDocked;
            }
        }

        internal override UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get { return taskPaneToolbar; }
        }

        internal override SystemActionTool RestoreWindowTool
        {
            get
            {
                // Same conditions as MinimizeWindowTool, with its own lazily created tool.
                UltraToolbarsManager tm = this.ToolbarsManager;
                if (tm == null)
                    return null;

                if (!this.IsMainMenuBar)
                    return null;

                if (tm.SystemMenu == null)
                    return null;

                if (tm.ShowMdiButtonsInRibbon)
                    return null;

                if (tm.ActiveMdiChildForm == null ||
                    (
                        tm.ActiveMdiChildForm.MinimizeBox == false &&
                        tm.ActiveMdiChildForm.MaximizeBox == false))
                {
                    return null;
                }

                if (this.restoreWindowTool == null)
                    this.restoreWindowTool = new SystemActionTool(String.Empty, this, SystemCommandRestore, false, null);

                return this.restoreWindowTool;
            }
        }

        internal override bool RestrictToolToToolbarWidth
        {
            // Tool widths are restricted only for a docked main menu bar.
            get { return this.IsMainMenuBar && this.DockedPosition != DockedPosition.Floating; }
        }

        internal override bool ShowFloatingWindowCaption
        {
            get { return true; }
        }

        internal override bool ShowSystemMenu
        {
            // Shown only for a main menu bar outside customize mode, with an active MDI child
            // form, MDI buttons not placed in the ribbon, and a system menu present.
            get
            {
                if (ToolbarsManager == null ||
                    ToolbarsManager.Customizing ||
                    this.IsMainMenuBar == false ||
                    ToolbarsManager.ShowMdiButtonsInRibbon ||
                    ToolbarsManager.ActiveMdiChildForm == null)
                {
                    return false;
                }

                return (ToolbarsManager.SystemMenu != null);
            }
        }

        internal override Size SystemMenuToolSize
        {
            get
            {
                // ShowSystemMenu has already confirmed that the manager and its system menu exist,
                // so the dereference below relies on it.
                if (!ShowSystemMenu)
                    return Size.Empty;

                return ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstanceHelper();
            }
        }

        internal override int TargetPositionInDockedRow
        {
            // Raw access with no notification, used by layout code and by the snapshot restore.
            get { return targetPositionInDockedRow; }
            set { targetPositionInDockedRow = value; }
        }

        internal ToolBase TaskPaneToolbarMenu
        {
            get
            {
                if (taskPaneToolbar == null)
                    return null;

                return taskPaneToolbar.NavigationMenuTool;
            }
        }

        internal override ToolbarType ToolbarType
        {
            get { return toolbarType; }
        }

        internal override Type UIElementType
        {
            get { return typeof(ToolbarUIElement); }
        }

        /// <summary>
        /// The shorter overloads fill in column -1 and resetUserDragPosition false. All of them end
        /// in the manager's RepositionToolbar, so a manager is required.
        /// </summary>
        public void Reposition(DockedPosition newDockPosition, int newDockedRow)
        {
            this.Reposition(newDockPosition, newDockedRow, false);
        }

        public void Reposition(DockedPosition newDockPosition, int newDockedRow, bool resetUserDragPosition)
        {
            this.Reposition(newDockPosition, newDockedRow, -1, resetUserDragPosition);
        }

        public void Reposition(DockedPosition newDockPosition, int newDockedRow, int newDockedColumn)
        {
            this.Reposition(newDockPosition, newDockedRow, newDockedColumn, false);
        }

        public void Reposition(DockedPosition newDockPosition, int newDockedRow, int newDockedColumn, bool resetUserDragPosition)
        {
            ToolbarsManager.RepositionToolbar(this, newDockPosition, newDockedRow, newDockedColumn, false, resetUserDragPosition);
        }

        public override void Reset()
        {
            // Resets each public property through its Reset method or setter, so every change is
            // verified and notified and may reposition. The main menu flag is cleared before
            // Visible is reset.
            base.Reset();

            ResetText();
            ResetDockedColumn();
            ResetDockedPosition();
            ResetDockedRow();
            ResetFloatingLocation();
            ResetFloatingSize();
            ResetIsMainMenuBar();
            ResetShowInToolbarList();
            ResetVisible();
            ResetSettings();
            this.KeyTip = UltraToolbar.DefaultKeyTip;
            this.IsStockToolbar = UltraToolbar.DefaultIsStockToolbar;
        }

        public void ResetState()
        {
            // BeforeToolbarReset handlers may cancel. Otherwise tool customizations are reset, the
            // parent element is dirtied so the toolbar is laid out again, and AfterToolbarReset
            // fires. Without a manager the reset runs with no events.
            if (this.ToolbarsManager != null)
            {
                CancelableToolbarEventArgs e = new CancelableToolbarEventArgs(this);
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolbarReset, e);

                if (e.Cancel)
                    return;
            }

            Tools.ResetCustomizations();

            if (this.UIElement != null)
                this.UIElement.Parent.DirtyChildElements();

            if (this.ToolbarsManager != null)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolbarReset, new ToolbarEventArgs(this));
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes coming from the current settings object are re-raised as a ToolbarSettings
            // change carrying the original change; all other changes go to the base.
            if (propChange.Source == toolbarSettings)
                NotifyPropChange(PropertyIds.ToolbarSettings, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        internal virtual Size CalculateFloatingWindowSize()
        {
            // GetMetrics measures the toolbar within the padding-free floating size; the resulting
            // size is returned.
            return GetMetrics(FloatingSizeWithoutPadding, Size.Empty).Size;
        }

        internal void ClearRelativeHiddenToolbars()
        {
            if (relativeHiddenToolbars == null)
                return;

            this.relativeHiddenToolbars.Clear();
        }

        internal override UltraToolbarBase Clone()
        {
            // New toolbar with the same key. This class's part of InitializeFrom copies text,
            // placement, floating geometry, and the main-menu, stock, list and visible flags by
            // direct field writes.
            UltraToolbar toolbar = new UltraToolbar(this.Key);

            toolbar.InitializeFrom(this);
            return toolbar;
        }

        internal RelativeHiddenToolbarInfo GetRelativeHiddenToolbarInfo(
            UltraToolbar toolbar)
        {
            // Linear search that returns the first entry for the given toolbar, or null when there
            // is none or no list exists.
            if (relativeHiddenToolbars == null)
                return null;

            foreach (RelativeHiddenToolbarInfo info in relativeHiddenToolbars)
                if (info.Toolbar == toolbar)
                    return info;

            return null;
        }

        internal override UltraToolbarBase[] GetToolbarPickerRootToolbars()
        {
            // Office2000 style or a floating toolbar yields just this toolbar. Bumped popups and
            // task pane toolbars get null. Otherwise the result is every toolbar in this toolbar's
            // docked row.
            if (ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 ||
                DockedPosition == DockedPosition.Floating)
            {
                return new UltraToolbar[] { this };
            }

            if (rootToolbars != null)
                return null;

            if (OwningTaskPaneToolbar != null)
                return null;

            UltraToolbarsDockArea dockArea = ToolbarsManager.GetToolbarDockArea(this);
            if (dockArea == null)
                return null;

            try
            {
                DockRow row = dockArea.DockRows[DockedRow];
                if (row == null)
                    return null;

                return row.Toolbars.ToArray();
            }
            catch(Exception)
            {
                if (ToolbarsManager == null)
                    throw;
            }

            return null;
        }

        internal override void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
        {
            // A hidden toolbar contributes no mnemonic matches; this checks the raw Visible flag,
            // not resolved visibility.
            if (Visible == false)
                return;

            base.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
        }

        internal override void HookupTools()
        {
            // Runs only with a manager. Saved relative-hidden entries are bound to the manager
            // again, walking backwards so that RemoveAt does not skip the next item. A tearaway
            // owner then reattaches this toolbar, and the base hooks up tools last.
            UltraToolbarsManager tm = this.ToolbarsManager;
            if (tm == null)
                return;

            if (relativeHiddenToolbars != null)
            {
                for (int i = relativeHiddenToolbars.Count - 1; i >= 0; i--)
                {
                    RelativeHiddenToolbarInfo info = (RelativeHiddenToolbarInfo)relativeHiddenToolbars[i];
                    if (!info.Initialize(tm))
                        relativeHiddenToolbars.RemoveAt(i);
                }
            }

            TearawayToolBase parentTool = this.tearawayToolOwner as TearawayToolBase;
            if (parentTool != null)
                parentTool.ReattachTearawayToolbar(this);

            base.HookupTools();
        }

        internal override void Initialize(object owner)
        {
            // Settings restored by deserialization were never hooked. This subscribes to them and
            // initializes them with this toolbar after the base has run.
            base.Initialize(owner);

            if (toolbarSettings != null)
            {
                toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                toolbarSettings.Initialize(this);
            }
        }

        internal override void InitializeFrom(UltraToolbarBase toolbarBase)
        {
            // Sources that are not UltraToolbar are ignored. Fields are copied directly, bypassing
            // setters, so no verification, repositioning or notification occurs.
            UltraToolbar toolbar = toolbarBase as UltraToolbar;
            if (toolbar == null)
                return;

            base.InitializeFrom(toolbar);

            this.text = toolbar.text;
            this.dockedColumn = toolbar.dockedColumn;
            this.dockedPosition = toolbar.dockedPosition;
            this.dockedRow = toolbar.dockedRow;
            this.floatingLocation = toolbar.floatingLocation;
            this.floatingSize = toolbar.floatingSize;
            this.isMainMenuBar = toolbar.isMainMenuBar;
            this.isStockToolbar = toolbar.isStockToolbar;
            this.Key = base.Key;
            this.showInToolbarList = toolbar.showInToolbarList;
            this.visible = toolbar.visible;

            // When copying a toolbar that is not the main menu bar and whose manager has an MDI
            // parent manager, the copied column is shifted by 5000.
            if (!isMainMenuBar && toolbar.ToolbarsManager != null &&
                    toolbar.ToolbarsManager.MdiParentManagerInternal != null)
            {
                dockedColumn += 5000;
            }
        }

        /// <summary>
        /// The next Settings read after this creates a new settings object.
        /// </summary>
        internal void InternalClearSettingsMember()
        {
            toolbarSettings = null;
        }

        internal void InternalClearSettingsResolvedMember()
        {
            toolbarSettingsResolved = null;
        }

        /// <summary>
        /// Raw write used by layout code. With clearSnapShotValues, the column and target snapshots
        /// are discarded, so OnCustomizeModeEnd keeps the new column instead of restoring the old
        /// one.
        /// </summary>
        internal override void InternalSetDockedColumn(int dockedColumn, bool clearSnapShotValues)
        {
            this.dockedColumn = dockedColumn;
            if (clearSnapShotValues)
            {
                this.dockedColumnSnapShot = -1;
                this.targetPositionInDockedRowSnapShot = -1;
            }
        }

        /// <summary>
        /// Clearing for a row also discards the column and target snapshots, not only the row
        /// snapshot.
        /// </summary>
        internal override void InternalSetDockedRow(int dockedRow, bool clearSnapShotValues)
        {
            this.dockedRow = dockedRow;
            if (clearSnapShotValues)
            {
                this.dockedRowSnapShot = -1;
                this.dockedColumnSnapShot = -1;
                this.targetPositionInDockedRowSnapShot = -1;
            }
        }

        internal void InternalSetFloatingLocation(Point location)
        {
            this.floatingLocation = location;
        }

        /// <summary>
        /// Virtual raw write with no verification or notification. Used by the FloatingSize setter
        /// and when mirroring a child toolbar.
        /// </summary>
        internal virtual void InternalSetFloatingSize(Size size)
        {
            this.floatingSize = size;
        }

        internal virtual void InternalSetToolbarSettings(ToolbarSettings settings)
        {
            // The current settings' change handler is removed before the reference is replaced;
            // the new settings object is not hooked here.
            if (this.toolbarSettings != null)
                toolbarSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
            this.toolbarSettings = settings;
        }

        internal void InternalSetUnderlyingToolbar(UltraToolbar underlyingToolbar)
        {
            // Assigning the same toolbar does nothing. Otherwise OnBeforeSetUnderlyingToolbar
            // detaches from the old child, the field is swapped, and OnAfterSetUnderlyingToolbar
            // attaches to the new one.
            if (this.underlyingToolbar == underlyingToolbar)
                return;

            OnBeforeSetUnderlyingToolbar();
            this.underlyingToolbar = underlyingToolbar;
            OnAfterSetUnderlyingToolbar();
        }

        internal void InternalSetVisible(bool newVisibleValue, bool bypassDockUpdateForMergedToolbars)
        {
            // A main menu bar's visibility cannot change once the manager is initialized. Resolved
            // visibility is captured before the field changes so that only a toolbar that was
            // really showing records its neighbours before removal. With an initialized manager,
            // the dock-area update is skipped only when bypass is set for a merge toolbar hidden
            // by merging. A ToolbarModified Opened or Closed event follows unless the toolbar is
            // hidden by merging. A change is always notified.
            if (newVisibleValue != this.visible)
            {
                if (ToolbarsManager != null && ToolbarsManager.Initialized && this.IsMainMenuBar)
                    throw new InvalidOperationException(LocalizedText.GetString("LE_V2_Exception_55"));

                bool oldVisibleResolved = VisibleResolved;
                this.visible = newVisibleValue;

                if (ToolbarsManager != null && ToolbarsManager.Initialized)
                {
                    if (!bypassDockUpdateForMergedToolbars || !IsMdiMergeToolbar || !IsHiddenByMdiMerge)
                    {
                        if (VisibleResolved)
                        {
                            // returnToRelativeLocation tells the manager to put the toolbar back
                            // beside the neighbours recorded when it was hidden.
                            ToolbarsManager.AddToolbarToDockArea(this, returnToRelativeLocation);
                        }
                        else
                        {
                            if (oldVisibleResolved)
                                OnBeforeRemovedFromDockArea();

                            ToolbarsManager.RemoveToolbarFromDockArea(this);
                        }
                    }

                    if (!IsHiddenByMdiMerge)
                    {
                        ToolbarModifiedEventArgs e;
                        if (this.visible)
                            e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Opened);
                        else
                            e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Closed);
                        ToolbarsManager.FireEvent(ToolbarEventIds.ToolbarModified, e);
                    }
                }

                NotifyPropChange(PropertyIds.Visible);
            }
        }

        internal virtual void MergeWithChildToolbar(UltraToolbar childToolbar)
        {
            // A merge toolbar takes the child's settings object before it starts mirroring the
            // child.
            if (this.IsMdiMergeToolbar)
                InternalSetToolbarSettings(childToolbar.Settings);

            InternalSetUnderlyingToolbar(childToolbar);
        }

        internal virtual void OnAfterMdiMergeDisconnect()
        {
        }

        internal virtual void OnAfterSetUnderlyingToolbar()
        {
            // With a child, a merge toolbar copies the child's visibility with bypass on, and both
            // the manager's handler and OnUnderlyingToolbarPropChanged subscribe to the child's
            // changes. Without a child, a merge toolbar is hidden: its floating window and pager
            // control are destroyed, it leaves its dock area if docked, and both settings
            // references are cleared. ToolbarsManager is dereferenced, so a manager is required.
            if (underlyingToolbar != null)
            {
                if (this.IsMdiMergeToolbar)
                    InternalSetVisible(underlyingToolbar.Visible, true);
                underlyingToolbar.SubObjectPropChanged += ToolbarsManager.ChildToolbarPropChangeHandler;
                underlyingToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnUnderlyingToolbarPropChanged);
            }
            else
            {
                if (!isMdiMergeToolbar)
                    return;

                isHiddenByMdiMerge = true;

                ToolbarsManager.DestroyFloatingWindowForToolbar(this);
                ToolbarsManager.DestroyPagerControlForToolbar(this);

                if (DockedPosition != DockedPosition.Floating)
                    ToolbarsManager.RemoveToolbarFromDockArea(this);

                InternalClearSettingsMember();
                InternalClearSettingsResolvedMember();
            }
        }

        internal virtual void OnBeforeMdiMerge()
        {
            // Writes back the merged snapshots saved at disconnect, skipping any that are still
            // -1. The snapshots are not reset afterwards.
            if (this.IsMdiMergeToolbar)
            {
                if (dockedRowMergedSnapShot != -1)
                    dockedRow = dockedRowMergedSnapShot;

                if (dockedColumnMergedSnapShot != -1)
                    dockedColumn = dockedColumnMergedSnapShot;

                if (targetPositionInDockedRowMergedSnapShot != -1)
                    targetPositionInDockedRow = targetPositionInDockedRowMergedSnapShot;
            }
        }

        internal virtual void OnBeforeMdiMergeDisconnect()
        {
            // Captures the live row, column and target position before a merge toolbar is
            // disconnected, for OnBeforeMdiMerge to restore.
            if (this.IsMdiMergeToolbar)
            {
                dockedColumnMergedSnapShot = dockedColumn;
                dockedRowMergedSnapShot = dockedRow;
                targetPositionInDockedRowMergedSnapShot = targetPositionInDockedRow;
            }
        }

        internal virtual void OnBeforeSetUnderlyingToolbar()
        {
            // Removes both handlers added by OnAfterSetUnderlyingToolbar. If the settings
            // reference is the old child's object it is dropped, so the next Settings read creates
            // this toolbar's own.
            if (underlyingToolbar == null)
                return;

            underlyingToolbar.SubObjectPropChanged -= ToolbarsManager.ChildToolbarPropChangeHandler;
            underlyingToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnUnderlyingToolbarPropChanged);

            if (Settings == underlyingToolbar.Settings)
                InternalClearSettingsMember();
        }

        internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        internal override void OnCustomizeModeBegin()
        {
            // Captures the position at the start of customize mode for OnCustomizeModeEnd.
            dockedColumnSnapShot = dockedColumn;
            dockedRowSnapShot = dockedRow;
            targetPositionInDockedRowSnapShot = TargetPositionInDockedRow;
        }

        internal override void OnCustomizeModeEnd()
        {
            // Restores row, column and target from the snapshots, skipping any cleared to -1, then
            // resets all three. Example: column 2 at begin, then moved to column 4 without
            // clearing, goes back to 2; moved with clearing, it stays at 4.
            if (dockedRowSnapShot != -1)
                dockedRow = dockedRowSnapShot;

            if (dockedColumnSnapShot != -1)
                dockedColumn = dockedColumnSnapShot;

            if (targetPositionInDockedRowSnapShot != -1)
                TargetPositionInDockedRow = targetPositionInDockedRowSnapShot;

            dockedRowSnapShot = -1;
            dockedColumnSnapShot = -1;
            targetPositionInDockedRowSnapShot = -1;
        }

        internal override void OnResizeBegin()
        {
        }

        internal override void OnResizeEnd()
        {
        }

        internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        internal virtual void OnUnderlyingToolbarPropChanged(PropChangeInfo propChangeInfo)
        {
            // Mirrors selected child property changes onto this toolbar once the manager is
            // initialized. Text, row, column, docked position and the list flag go through public
            // setters, so they verify, reposition and notify. Floating location and size use raw
            // writes. Visibility goes through InternalSetVisible with bypass off, so the dock area
            // is updated. Main-menu, key and stock-flag changes are not mirrored.
            if (ToolbarsManager == null || !ToolbarsManager.Initialized)
                return;

            if (!(propChangeInfo.Source is UltraToolbar))
                return;

            UltraToolbar underlyingToolbar = propChangeInfo.Source as UltraToolbar;

            switch ((PropertyIds)propChangeInfo.PropId)
            {
                case PropertyIds.Text:
                    Text = underlyingToolbar.Text;
                    break;
                case PropertyIds.DockedColumn:
                    DockedColumn = underlyingToolbar.DockedColumn;
                    break;
                case PropertyIds.DockedRow:
                    DockedRow = underlyingToolbar.DockedRow;
                    break;
                case PropertyIds.FloatingLocation:
                    InternalSetFloatingLocation(underlyingToolbar.FloatingLocation);
                    break;
                case PropertyIds.FloatingSize:
                    InternalSetFloatingSize(underlyingToolbar.FloatingSize);
                    break;
                case PropertyIds.Visible:
                    InternalSetVisible(underlyingToolbar.Visible, false);
                    break;
                case PropertyIds.IsMainMenuBar:
                    break;
                case PropertyIds.Key:
                    break;
                case PropertyIds.IsStockToolbar:
                    break;
                case PropertyIds.DockedPosition:
                    DockedPosition = underlyingToolbar.DockedPosition;
                    break;
                case PropertyIds.ShowInToolbarList:
                    ShowInToolbarList = underlyingToolbar.ShowInToolbarList;
                    break;
                default:
                    break;
            }
        }

        internal void RemoveRelativeHiddenToolbarInfo(UltraToolbar toolbar)
        {
            // Removes only the first entry for the given toolbar, then stops.
            if (relativeHiddenToolbars == null)
                return;

            for (int i = 0; i < relativeHiddenToolbars.Count; i++)
            {
                RelativeHiddenToolbarInfo info = (RelativeHiddenToolbarInfo)relativeHiddenToolbars[i];

                if (info.Toolbar == toolbar)
                {
                    relativeHiddenToolbars.RemoveAt(i);
                    break;
                }
            }
        }

        internal void RemoveRelativeHiddenToolbarReferencesFromOtherToolbars(ToolbarsCollection toolbars)
        {
            // Removes entries that point at this toolbar from every other toolbar in the
            // collection; this toolbar's own list is left unchanged.
            foreach (UltraToolbar toolbar in toolbars)
            {
                if (this != toolbar)
                    toolbar.RemoveRelativeHiddenToolbarInfo(this);
            }
        }

        internal void ResetToolDockedSettings()
        {
            // Clears the toolbar's bumped flag, then each tool's bumped flag and spring width.
            InternalClearBumpedFlag();

            for (int i = 0; i < Tools.Count; i++)
            {
                ToolBase tool = Tools[i];
                tool.BumpedFromToolbar = false;
                tool.SpringWidth = 0;
            }
        }

        internal bool RestoreLastDockedPosition()
        {
            // Returns whether a saved dock existed. Uses the saved edge, row and column and leaves
            // them in place.
            if (positionWhenLastDocked != DockedPosition.Floating)
            {
                this.Reposition(positionWhenLastDocked, dockedRowWhenLastDocked, dockedColumnWhenLastDocked);
                return true;
            }

            return false;
        }

        internal bool SetNewDockedPosition()
        {
            // Tries the edges in the order Top, Left, Right, Bottom and takes the first one the
            // settings allow and the manager reports valid. It appends a new empty row at the end
            // of that area and moves the toolbar there at column 0. Example: an area with 2 rows
            // gets row index 2. Returns false when no edge qualifies.
            UltraToolbarsDockArea newDockArea = null;
            if (this.SettingsResolved.AllowDockTopResolved)
                newDockArea = ToolbarsManager.GetValidDockArea(DockedPosition.Top);
            if (newDockArea == null && this.SettingsResolved.AllowDockLeftResolved)
                newDockArea = ToolbarsManager.GetValidDockArea(DockedPosition.Left);
            if (newDockArea == null && this.SettingsResolved.AllowDockRightResolved)
                newDockArea = ToolbarsManager.GetValidDockArea(DockedPosition.Right);
            if (newDockArea == null && this.SettingsResolved.AllowDockBottomResolved)
                newDockArea = ToolbarsManager.GetValidDockArea(DockedPosition.Bottom);

            if (newDockArea == null)
                return false;

            DockRow row = new DockRow(newDockArea);
            int newDocRow = newDockArea.DockRows.Count;
            newDockArea.DockRows.Add(row);

            this.Reposition(newDockArea.DockedPosition, newDocRow, 0);

            return true;
        }

        internal void SetDockedPosition(DockedPosition newDockedPosition)
        {
            this.SetDockedPosition(newDockedPosition, false);
        }

        internal override void SetDockedPosition(DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar)
        {
            // The enum check runs even when the value is unchanged. When called from the dock
            // area's own add path, only the field is set. Otherwise the toolbar is removed from
            // its dock area, the field is changed, and it is re-added on the new edge. The
            // notification fires only on an actual change.
            bool notify = false;
            
            if (newDockedPosition != dockedPosition)
                notify = true;

            if (!Enum.IsDefined(typeof(DockedPosition), newDockedPosition))
            {
                throw new InvalidEnumArgumentException(LocalizedText.GetString("LE_V2_Exception_56"));
            }

            if (calledFromDockAreaAddToolbar)
            {
                this.dockedPosition = newDockedPosition;
            }
            else
            {
                if (ToolbarsManager != null)
                    ToolbarsManager.RemoveToolbarFromDockArea(this);

                this.dockedPosition = newDockedPosition;
                if (ToolbarsManager != null)
                    ToolbarsManager.AddToolbarToDockArea(this);
            }

            if (notify)
                NotifyPropChange(PropertyIds.DockedPosition);
        }

        private void AddRelativeHiddenToolbarInfo(RelativeHiddenToolbarInfo relativeInfo)
        {
            // Creates the list on first use; duplicates are not checked.
            if (relativeHiddenToolbars == null)
                relativeHiddenToolbars = new ArrayList();

            relativeHiddenToolbars.Add(relativeInfo);
        }

        private RelativeHiddenToolbarLocation GetReltiveHiddenToolbarLocation(int fromToolbarDockedRow, int fromToolbarDockedColumn)
        {
            // Classifies this toolbar's position against another's. A lower row is MoreOutside and
            // a higher row is MoreInside. On the same row, a lower column is LowerColumn, and an
            // equal or higher column is HigherColumn. Example: both at row 1, column 3 gives
            // HigherColumn.
            RelativeHiddenToolbarLocation relative;
            if (dockedRow < fromToolbarDockedRow)
                relative = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreOutside;
            else if (dockedRow == fromToolbarDockedRow)
            {
                if (dockedColumn < fromToolbarDockedColumn)
                    relative = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithLowerColumn;
                else
                    relative = RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithHigherColumn;
            }
            else
                relative = RelativeHiddenToolbarLocation.HiddenToolbarIsMoreInside;
            return relative;

        }

        private void OnBeforeRemovedFromDockArea()
        {
            // Called only when a toolbar that was visible after resolution is being hidden.
            // Floating toolbars record nothing.
            if (DockedPosition == DockedPosition.Floating)
                return;

            if (ToolbarsManager != null)
            {
                foreach (UltraToolbar toolbar in ToolbarsManager.Toolbars)
                {
                    if (toolbar != this &&
						toolbar.DockedPosition == DockedPosition &&
                        toolbar.VisibleResolved == true)
                    {
                        // The pair is symmetric: the neighbour stores where this toolbar lies
                        // relative to it, and this toolbar stores where the neighbour lies
                        // relative to this one. Each pair sets returnToRelativeLocation.
                        toolbar.AddRelativeHiddenToolbarInfo(
                            new RelativeHiddenToolbarInfo(this, GetReltiveHiddenToolbarLocation(toolbar.dockedRow, toolbar.dockedColumn)));
                            
                        this.AddRelativeHiddenToolbarInfo(
                            new RelativeHiddenToolbarInfo(toolbar, toolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));
                        returnToRelativeLocation = true;
                    }
                }
            }
            else
            {
                UltraToolbarsDockArea dockArea = DockArea;
                if (dockArea == null)
                    return;

                for (int i = 0; i < dockArea.DockRows.Count; i++)
                {
                    DockRow row = dockArea.DockRows[i];
                    foreach (UltraToolbarBase toolbarBase in row.Toolbars)
                    {
                        UltraToolbar toolbar = toolbarBase as UltraToolbar;
                        if (toolbar != null && this != toolbar)
                        {
                            toolbar.AddRelativeHiddenToolbarInfo(
                                new RelativeHiddenToolbarInfo(this, GetReltiveHiddenToolbarLocation(toolbar.dockedRow, toolbar.dockedColumn)));

                            this.AddRelativeHiddenToolbarInfo(
                                new RelativeHiddenToolbarInfo(toolbar, toolbar.GetReltiveHiddenToolbarLocation(this.dockedRow, this.dockedColumn)));
                            returnToRelativeLocation = true;
                        }
                    }
                }
            }
        }

        #region IToolsCollectionOwner Members

        bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
        {
            // Tearaway and bumped-tools toolbars expose read-only tool collections.
            return tearawayToolOwner != null || rootToolbars != null;
        }

        void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            // When the added tool's underlying tool is a control container with no tool holding
            // its control yet, and a dock area exists, the added tool takes the contained control.
            // The virtual hook then runs in every case.
            if (ToolbarsManager != null)
            {
                ControlContainerTool controlContainerTool = tool.UnderlyingTool as ControlContainerTool;
                if (controlContainerTool != null && controlContainerTool.ToolWithContainedControl == null)
                {
                    UltraToolbarsDockArea dockArea = ToolbarsManager.GetToolbarDockArea(this);
                    if (dockArea != null)
                        tool.SetToolWithContainedControl(true, dockArea);
                }
            }

            OnToolAddedToCollection(tool, toolsCollection);
        }

        #endregion IToolsCollectionOwner Members

        #region IKeyTipProvider Members

        bool IKeyTipProvider.Activate()
        {
            // Clears the ribbon's focused item when a visible ribbon exists, then always reports
            // success.
            if(this.ToolbarsManager != null && this.ToolbarsManager.HasRibbon && this.ToolbarsManager.Ribbon.VisibleResolved) 
            {
                this.ToolbarsManager.Ribbon.SetItemWithFocus(null);
            }

            return true;
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.TopLeft; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get
            {
                return null;
            }
        }

        string IKeyTipProvider.Caption
        {
            get
            {
                return this.Text;
            }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get
            {
                return true;
            }
        }

        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            // Reference equality with the given provider.
            return this == provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            return this;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return true; }
        }

        bool IKeyTipProvider.IsVisible
        {
            get
            {
                return this.VisibleResolved;
            }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get { return this.KeyTip; }
        }

        Point IKeyTipProvider.Location
        {
            // Screen position of the element's top-left corner, treating the element rectangle as
            // its control's client coordinates. Point.Empty when no UI element exists.
            get
            {
                UIElement element = this.UIElement;
                if (element == null)
                    return Point.Empty;

                Control control = element.Control;
                Rectangle bounds = element.Rect;
                return control.PointToScreen(bounds.Location);
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            // Taken from Text through the caption.
            get { return Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption); }
        }

        Control IKeyTipProvider.OwningControl
        {
            get
            {
                UIElement element = this.UIElement;
                if (element != null)
                    return element.Control;

                return null;
            }
        }

        #endregion IKeyTipProvider Members

        #region IKeyTipContainer Members

        void IKeyTipContainer.Deactivate()
        {
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            // Collects key tips from every tool, and adds the quick customize tool when tools have
            // been bumped off the toolbar.
            List<IKeyTipProvider> keyTips = new List<IKeyTipProvider>();
            foreach (ToolBase tool in Tools)
                keyTips.AddRange(tool.GetKeyTipProviders());

            if (this.ToolsHaveBeenBumped)
                keyTips.Add(this.QuickCustomizeTool);

            return keyTips.ToArray();
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        #endregion IKeyTipContainer Members

        #region ToolbarConverter

        /// <summary>
        /// Adds InstanceDescriptor support so that code serialization can emit a constructor call
        /// for the toolbar.
        /// </summary>
        public class ToolbarConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // Uses the runtime type, so a derived toolbar needs its own public constructor
                    // taking a single string; otherwise GetConstructor returns null.
                    ConstructorInfo constructorInfo = value.GetType().GetConstructor(new Type[] { typeof(string) });
                    UltraToolbar toolbar = (UltraToolbar)value;
                    return new InstanceDescriptor(constructorInfo, new object[] { toolbar.Key }, false);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion ToolbarConverter
    }
}
