/*
 * Defines the tree control's fixed values and state fields, one dispatcher that raises tree
 * events, and the public event accessors. Control code raises an event by calling FireEvent with a
 * TreeEventIds value and an arguments object. FireEvent drops the call in three cases: while the
 * control is initializing, when the event manager refuses the id, or when the id is not a named
 * enum member. Otherwise it marks the id as in progress, casts the arguments to that id's type,
 * calls the matching On method and clears the mark in a finally block. Subscribers attach through
 * accessors that keep handlers in EventsOptimized under one key per event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
  /// <summary>
  /// Tree control holding nodes, selection, appearance and editing state, and raising the tree events.
  /// </summary>
  [DefaultEvent("AfterSelect")]
  [System.Drawing.ToolboxBitmap(typeof(UltraTree), "ToolboxBitmaps.CLR2.UltraTree.png")]
  [Infragistics.Shared.LocalizedDescription("LD_UltraTree")]
  [ComplexBindingProperties("DataSource", "DataMember")]
  [System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.UltraWinTree.TreeCodeDomSerializer, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [DefaultProperty("Nodes")]
  [Designer("Infragistics.Win.UltraWinTree.Design.UltraTreeDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
  [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
  [Infragistics.Shared.LocalizedDisplayName("UltraTree")]
  public partial class UltraTree : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient
  {
    internal const int DEFAULT_IMAGES_SIZE = 16;
    internal const int HORIZONTAL_SCROLL_SMALL_CHANGE = 16;
    internal const int HORIZONTAL_SCROLL_TIMER_MAX_INTERVAL = 250;
    internal const int DEFAULT_INDENT = 19;
    internal const int DEFAULT_IMAGE_PADDING = 3;
    internal const int KEYBOARD_SEARCH_INTERVAL = 500;
    private const int autoDragScrollThreshold = 15;
    internal const bool defaultSynchronizeCurrencyManager = false;
    internal const ShowBandNodes defaultShowBandNodes = ShowBandNodes.OnlyForSiblingBands;
    internal const int AUTO_DRAG_HOVER_INTERVAL_DEFAULT = 2000;
    internal const HideExpansionIndicators defaultHideExpansionIndicators = HideExpansionIndicators.Default;
    internal const HideExpansionIndicators defaultHideExpansionIndicatorsStandard = HideExpansionIndicators.Default;
    internal const int defaultExpansionIndicatorPadding = -1;
    private const int defaultExpansionIndicatorPaddingStandard = 5;
    private const int defaultExpansionIndicatorPaddingWindowsVista = 4;
    private const short expansionIndicatorAlphaFadeOutIncrement = 15;
    private const short expansionIndicatorAlphaFadeInIncrement = 60;
    private const int horizontalScrollAnimationIncrement = 6;

    private Infragistics.Shared.UltraLicense license;
    private UltraTreeUIElement element;
    private UIElementBorderStyle borderStyle;
    private TreeNodesCollection nodes;
    private Override overrideObj;
    private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
    private int nextNodeIndex;
    private UltraTreeNode activeNode;
    private UltraTreeNode hotTrackingNode;
    private SelectedNodesCollection initialSelection;
    private SelectedNodesCollection selectedNodes;
    internal UltraTreeNode pivotItem;
    private ISelectionStrategyFilter selectionStrategyFilter;
    private NodeConnectorStyle nodeConnectorStyle;
    private System.Windows.Forms.ImageList imageList;
    private NodeLevelOverridesCollection nodeLevelOverrides;
    private AppearanceHolder appearanceHolder;
    private AppearancesCollection appearances;
    private ScrollbarControl scrollbarControl;
    private TreeKeyActionMappings keyActionMappings;
    private UltraTreeNode topNode;
    internal LabelEditNodeBase labelEditNode;
    private TreeEventManager eventManager;
    /// <summary>
    /// HybridDictionary stays a small list-based dictionary while it holds few entries and switches
    /// to a hashtable once it grows. Lookups by key stay cheap at both small and large node counts.
    /// </summary>
    private HybridDictionary treeNodeKeys;
    private bool initializing;
    private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollbarLook;
    /// <summary>
    /// Holding the Tick handler in a field gives one delegate instance that can be attached to
    /// keyboardTimer and later detached from it through the same reference.
    /// </summary>
    internal EventHandler keyboardTimerTickHandler;
    internal System.Windows.Forms.Timer keyboardTimer;
    /// <summary>
    /// Paired with dragHoverTimer the same way keyboardTimerTickHandler is paired with
    /// keyboardTimer.
    /// </summary>
    internal EventHandler dragHoverTimerTickHandler;
    internal System.Windows.Forms.Timer dragHoverTimer;
    internal UltraTreeNode lastHoverNode;
    internal bool dragInProgress;
    internal ToolTip toolTip;
    private bool fullRowSelect;
    private string oldLabelEditText;
    private VisibleNodesManager visibleNodesManager;
    private uint verticalPositionVersion;
    private bool isScrollingVertically;
    private bool isOnNodePropertyEditor;
    private bool isInExternalDragDropOperation;
    private EditorWithText defaultEditor;
    private UltraTreeEditorOwner editorOwner;
    private bool inBeginEdit;
    private bool inEndEdit;
    private UltraTreeNode showingTipForNode;
    private bool isDeserializing;
    private System.Windows.Forms.Timer mouseDownTimer;
    /// <summary>
    /// A WeakReference does not keep its target alive, so the referenced form can be garbage
    /// collected while this control still exists. Code reading Target must handle null.
    /// </summary>
    private WeakReference editorControlForm;
    private bool hasPainted;
    private bool saveSettings;
    private UltraTreeApplicationSettings settings;
    private SaveSettingsFormat saveSettingsFormat;
    private UltraTreeColumnSettings columnSettings;
    private UltraTreeNodeColumn selectedColumn;
    private UltraTreeGridBagLayoutDragManager gridBagLayoutDragManager;
    private System.Windows.Forms.Cursor spanResizeCursorVert;
    private System.Windows.Forms.Cursor spanResizeCursorHorz;
    private bool synchronizeCurrencyManager;
    private ViewStyle viewStyle;
    private EditorWithText defaultCellEditor;
    private PropertyDescriptorManager propertyDescriptorManager;
    private int internalDesignerChangeNotificationsDisabled;
    internal bool inSetBindingManagerPosition;
    private int boundRootDescendantCount;
    private int columnStructureVersion;
    private bool forceSpanResizeMode;
    private bool preventColumnOverlap;
    private UltraTreeNodeColumn activeCellColumn;
    private bool activeCellEditValueChanged;
    private bool isEditorInputKey;
    private bool cancelNextActivation;
    private int sortVersion;
    private bool optimizeElementRegeneration;
    private SelectionBehavior selectionBehavior;
    private DefaultableBoolean includeCollapsedDescendantsOnRangeSelection;
    private SelectionStrategyBase[] selectionStrategies;
    private UltraTreeDisplayStyle displayStyle;
    private DefaultableBoolean drawsFocusRect;
    private System.Drawing.Image expansionIndicatorImageCollapsed;
    private System.Drawing.Image expansionIndicatorImageExpanded;
    private System.Drawing.Image expansionIndicatorImageCollapsedHotTracked;
    private System.Drawing.Image expansionIndicatorImageExpandedHotTracked;
    private HideExpansionIndicators hideExpansionIndicators;
    private List<ExpansionIndicatorUIElement> expansionIndicatorUIElementList;
    private DefaultableBoolean autoScrollHorizontal;
    private bool isMouseOverControl;
    private System.Windows.Forms.Timer expansionIndicatorAnimationTimer;
    private System.Windows.Forms.Timer horizontalScrollAnimationTimer;
    private int borderStyleNodeVersion;
    private KeyMessageType keyMessageType;
    private bool isInOnLeave;
    private UltraTreeNode.BringIntoViewInfo pendingBringIntoViewInfo;
    private int mouseWheelBuffer;
    private NodeSelectableAreaUIElement lastTooltipNodeElementEntered;
    internal bool preventPropChangeNotification;

    /// <summary>
    /// Raise the tree event identified by the given id, unless initializing or the event is disabled.
    /// </summary>
    /// <param name="id">The event to raise.</param>
    /// <param name="e">The event arguments.</param>
    internal void FireEvent(TreeEventIds id, EventArgs e)
    {
      // This check comes first. While Initializing is true the call returns before the event
      // manager is consulted or any counter changes, so nothing reaches a handler.
      if (Initializing)
        return;

      // The event manager decides for each id whether raising is allowed. A refused id returns
      // here with its in-progress count unchanged, so the try/finally below runs only for events
      // that are actually dispatched.
      if (!EventManager.CanFireEvent(id))
        return;

      // Enum.IsDefined rejects an integer cast to TreeEventIds that matches no named member,
      // before any counter is bumped. This check runs after CanFireEvent, so CanFireEvent can
      // still receive such values and must tolerate them.
      if (!Enum.IsDefined(typeof(TreeEventIds), id))
        return;

      // Marks the id as in progress before any handler runs. The finally block undoes the mark, so
      // the count stays balanced even when a handler or a cast throws.
      EventManager.IncrementInProgress(id);

      // Everything that can throw, including the casts of e and the handler calls, sits inside
      // this try, so the decrement below is never skipped.
      try
      {
        // Each case casts e to the argument type of its event and calls the On method. If e has
        // the wrong type, an InvalidCastException is raised inside the try and the finally still
        // decrements. A named id with no case is counted in and out but raises nothing.
        switch (id)
        {
          // The After events for check, activate, collapse, expand and label edit all take plain
          // NodeEventArgs. Their Before counterparts take CancelableNodeEventArgs, except
          // BeforeCheck, which takes BeforeCheckEventArgs.
          case TreeEventIds.AfterCheck:
            OnAfterCheck((NodeEventArgs)e);
            break;
          case TreeEventIds.AfterActivate:
            OnAfterActivate((NodeEventArgs)e);
            break;
          case TreeEventIds.AfterCollapse:
            OnAfterCollapse((NodeEventArgs)e);
            break;
          // AfterDelete passes e uncast, so any EventArgs instance is accepted for this id without
          // a cast failure.
          case TreeEventIds.AfterDelete:
            OnAfterDelete(e);
            break;
          case TreeEventIds.AfterExpand:
            OnAfterExpand((NodeEventArgs)e);
            break;
          case TreeEventIds.AfterLabelEdit:
            OnAfterLabelEdit((NodeEventArgs)e);
            break;
          // Selection uses its own argument types: SelectEventArgs after the change and
          // BeforeSelectEventArgs before it, unlike the node events above.
          case TreeEventIds.AfterSelect:
            OnAfterSelect((SelectEventArgs)e);
            break;
          case TreeEventIds.BeforeActivate:
            OnBeforeActivate((CancelableNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeCheck:
            OnBeforeCheck((BeforeCheckEventArgs)e);
            break;
          case TreeEventIds.BeforeCollapse:
            OnBeforeCollapse((CancelableNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeDelete:
            OnBeforeDelete((BeforeNodesDeletedEventArgs)e);
            break;
          case TreeEventIds.BeforeExpand:
            OnBeforeExpand((CancelableNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeLabelEdit:
            OnBeforeLabelEdit((CancelableNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeSelect:
            OnBeforeSelect((BeforeSelectEventArgs)e);
            break;
          // OnSelectionDragStart takes no arguments, so whatever e holds for this id, including
          // null, is ignored.
          case TreeEventIds.SelectionDragStart:
            OnSelectionDragStart();
            break;
          case TreeEventIds.ValidateLabelEdit:
            OnValidateLabelEdit((ValidateLabelEditEventArgs)e);
            break;
          case TreeEventIds.Scroll:
            OnScroll((TreeScrollEventArgs)e);
            break;
          // Cut, copy and paste come as Before and After pairs plus PasteError. Each one casts to
          // its own argument type, so arguments from one clipboard event cannot be reused for
          // another.
          case TreeEventIds.AfterCut:
            OnAfterCut((AfterCutEventArgs)e);
            break;
          case TreeEventIds.AfterCopy:
            OnAfterCopy((AfterCopyEventArgs)e);
            break;
          case TreeEventIds.AfterPaste:
            OnAfterPaste((AfterPasteEventArgs)e);
            break;
          case TreeEventIds.BeforeCut:
            OnBeforeCut((BeforeCutEventArgs)e);
            break;
          case TreeEventIds.BeforeCopy:
            OnBeforeCopy((BeforeCopyEventArgs)e);
            break;
          case TreeEventIds.BeforePaste:
            OnBeforePaste((BeforePasteEventArgs)e);
            break;
          case TreeEventIds.PasteError:
            OnPasteError((PasteErrorEventArgs)e);
            break;
          // Layout item resize, sort change and span resize each use separate Before and After
          // argument types. A caller must build the right one for each side.
          case TreeEventIds.AfterNodeLayoutItemResize:
            OnAfterNodeLayoutItemResize((AfterNodeLayoutItemResizeEventArgs)e);
            break;
          case TreeEventIds.AfterSortChange:
            OnAfterSortChange((AfterSortChangeEventArgs)e);
            break;
          case TreeEventIds.BeforeNodeLayoutItemResize:
            OnBeforeNodeLayoutItemResize((BeforeNodeLayoutItemResizeEventArgs)e);
            break;
          case TreeEventIds.BeforeSortChange:
            OnBeforeSortChange((BeforeSortChangeEventArgs)e);
            break;
          // InitializeDataNode and the two DataNodesCollectionPopulated ids each cast to a
          // dedicated argument type. Passing a plain EventArgs for them would throw inside the
          // try.
          case TreeEventIds.InitializeDataNode:
            OnInitializeDataNode((InitializeDataNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeDataNodesCollectionPopulated:
            OnBeforeDataNodesCollectionPopulated((BeforeDataNodesCollectionPopulatedEventArgs)e);
            break;
          case TreeEventIds.AfterDataNodesCollectionPopulated:
            OnAfterDataNodesCollectionPopulated((AfterDataNodesCollectionPopulatedEventArgs)e);
            break;
          case TreeEventIds.ColumnSetGenerated:
            OnColumnSetGenerated((ColumnSetGeneratedEventArgs)e);
            break;
          case TreeEventIds.BeforeColumnMoved:
            OnBeforeColumnMoved((BeforeColumnMovedEventArgs)e);
            break;
          case TreeEventIds.AfterColumnMoved:
            OnAfterColumnMoved((AfterColumnMovedEventArgs)e);
            break;
          case TreeEventIds.BeforeNodeLayoutItemSpanResize:
            OnBeforeNodeLayoutItemSpanResize((BeforeNodeLayoutItemSpanResizeEventArgs)e);
            break;
          case TreeEventIds.AfterNodeLayoutItemSpanResize:
            OnAfterNodeLayoutItemSpanResize((AfterNodeLayoutItemSpanResizeEventArgs)e);
            break;
          // The cell ids cover activation, deactivation, entering and leaving edit mode, value
          // changes and errors. All of them cast to specific types except AfterCellActivate.
          case TreeEventIds.BeforeCellActivate:
            OnBeforeCellActivate((BeforeCellActivateEventArgs)e);
            break;
          case TreeEventIds.BeforeCellDeactivate:
            OnBeforeCellDeactivate((BeforeCellDeactivateEventArgs)e);
            break;
          case TreeEventIds.BeforeCellEnterEditMode:
            OnBeforeCellEnterEditMode((BeforeCellEnterEditModeEventArgs)e);
            break;
          case TreeEventIds.BeforeCellExitEditMode:
            OnBeforeCellExitEditMode((BeforeCellExitEditModeEventArgs)e);
            break;
          // Like AfterDelete, AfterCellActivate passes e uncast, matching the plain EventHandler
          // type of its public event.
          case TreeEventIds.AfterCellActivate:
            OnAfterCellActivate(e);
            break;
          case TreeEventIds.AfterCellEnterEditMode:
            OnAfterCellEnterEditMode((AfterCellEnterEditModeEventArgs)e);
            break;
          case TreeEventIds.AfterCellExitEditMode:
            OnAfterCellExitEditMode((AfterCellExitEditModeEventArgs)e);
            break;
          case TreeEventIds.CellValueChanged:
            OnCellValueChanged((CellValueChangedEventArgs)e);
            break;
          case TreeEventIds.DataError:
            OnDataError((DataErrorEventArgs)e);
            break;
          case TreeEventIds.CellValidationError:
            OnCellValidationError((CellValidationErrorEventArgs)e);
            break;
          // The four node update ids reuse the node argument types: NodeEventArgs for the After
          // cases and CancelableNodeEventArgs for the Before cases.
          case TreeEventIds.AfterNodeUpdate:
            OnAfterNodeUpdate((NodeEventArgs)e);
            break;
          case TreeEventIds.AfterNodeCancelUpdate:
            OnAfterNodeCancelUpdate((NodeEventArgs)e);
            break;
          case TreeEventIds.BeforeNodeUpdate:
            OnBeforeNodeUpdate((CancelableNodeEventArgs)e);
            break;
          case TreeEventIds.BeforeNodeCancelUpdate:
            OnBeforeNodeCancelUpdate((CancelableNodeEventArgs)e);
            break;
        }
      }
      finally
      {
        // Runs on every path out of the try, including exceptions from handlers or casts. The
        // manager's in-progress count for this id is released exactly once per increment above.
        EventManager.DecrementInProgress(id);
      }
    }

    /// <summary>
    /// Handlers are stored in EventsOptimized under EVENT_AFTERACTIVATE rather than in a delegate
    /// field. FireEvent routes TreeEventIds.AfterActivate to OnAfterActivate with NodeEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterActivate")]
    public event AfterNodeChangedEventHandler AfterActivate
    {
      // Add and remove must use the same key. Otherwise a removed handler would stay registered
      // under the other key and keep being called.
      add { EventsOptimized.AddHandler(EVENT_AFTERACTIVATE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERACTIVATE, value); }
    }

    /// <summary>
    /// Shares AfterNodeChangedEventHandler with AfterActivate, AfterCollapse, AfterExpand and
    /// AfterLabelEdit, so one handler method signature can serve all five.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterCheck")]
    public event AfterNodeChangedEventHandler AfterCheck
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCHECK, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCHECK, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterCollapse")]
    public event AfterNodeChangedEventHandler AfterCollapse
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCOLLAPSE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCOLLAPSE, value); }
    }

    /// <summary>
    /// Each clipboard event has its own handler type and key. For this one, FireEvent casts the
    /// arguments to AfterCopyEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterCopy")]
    public event AfterCopyEventHandler AfterCopy
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCOPY, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCOPY, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterCut")]
    public event AfterCutEventHandler AfterCut
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCUT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCUT, value); }
    }

    /// <summary>
    /// Uses ChangedEventHandler rather than a node handler type, and FireEvent passes its arguments
    /// through without a cast.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterDelete")]
    public event ChangedEventHandler AfterDelete
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERDELETE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERDELETE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterExpand")]
    public event AfterNodeChangedEventHandler AfterExpand
    {
      add { EventsOptimized.AddHandler(EVENT_AFTEREXPAND, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTEREXPAND, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterLabelEdit")]
    public event AfterNodeChangedEventHandler AfterLabelEdit
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERLABELEDIT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERLABELEDIT, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterPaste")]
    public event AfterPasteEventHandler AfterPaste
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERPASTE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERPASTE, value); }
    }

    /// <summary>
    /// Named in the class's DefaultEvent attribute, so visual designers treat it as the control's
    /// default event.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterSelect")]
    public event AfterNodeSelectEventHandler AfterSelect
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERSELECT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERSELECT, value); }
    }

    /// <summary>
    /// BeforeNodeChangedEventHandler is shared with BeforeCollapse, BeforeExpand and
    /// BeforeLabelEdit. FireEvent raises all four with CancelableNodeEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeActivate")]
    public event BeforeNodeChangedEventHandler BeforeActivate
    {
      add { EventsOptimized.AddHandler(EVENT_BEFOREACTIVATE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFOREACTIVATE, value); }
    }

    /// <summary>
    /// Unlike the other Before node events, check has its own handler type, and FireEvent supplies
    /// BeforeCheckEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCheck")]
    public event BeforeCheckEventHandler BeforeCheck
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECHECK, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECHECK, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCollapse")]
    public event BeforeNodeChangedEventHandler BeforeCollapse
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECOLLAPSE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECOLLAPSE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCopy")]
    public event BeforeCopyEventHandler BeforeCopy
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECOPY, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECOPY, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCut")]
    public event BeforeCutEventHandler BeforeCut
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECUT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECUT, value); }
    }

    /// <summary>
    /// FireEvent casts the arguments for this event to BeforeNodesDeletedEventArgs. Search for that
    /// name, not the delegate's, when tracing the data.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeDelete")]
    public event BeforeNodeDeleteChangedEventHandler BeforeDelete
    {
      add { EventsOptimized.AddHandler(EVENT_BEFOREDELETE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFOREDELETE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeLabelEdit")]
    public event BeforeNodeChangedEventHandler BeforeLabelEdit
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORELABELEDIT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORELABELEDIT, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeExpand")]
    public event BeforeNodeChangedEventHandler BeforeExpand
    {
      add { EventsOptimized.AddHandler(EVENT_BEFOREEXPAND, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFOREEXPAND, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforePaste")]
    public event BeforePasteEventHandler BeforePaste
    {
      add { EventsOptimized.AddHandler(EVENT_BEFOREPASTE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFOREPASTE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeSelect")]
    public event BeforeNodeSelectEventHandler BeforeSelect
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORESELECT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORESELECT, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_PasteError")]
    public event PasteErrorEventHandler PasteError
    {
      add { EventsOptimized.AddHandler(EVENT_PASTEERROR, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_PASTEERROR, value); }
    }

    /// <summary>
    /// Declares its own TreeScrollEventHandler, and FireEvent supplies TreeScrollEventArgs for
    /// TreeEventIds.Scroll.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_Scroll")]
    public event TreeScrollEventHandler Scroll
    {
      add { EventsOptimized.AddHandler(EVENT_SCROLL, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_SCROLL, value); }
    }

    /// <summary>
    /// Declared as a plain EventHandler, but FireEvent calls OnSelectionDragStart without the
    /// arguments it was given.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_SelectionDragStart")]
    public event EventHandler SelectionDragStart
    {
      add { EventsOptimized.AddHandler(EVENT_SELECTIONDRAGSTART, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_SELECTIONDRAGSTART, value); }
    }

    /// <summary>
    /// FireEvent raises this with ValidateLabelEditEventArgs under TreeEventIds.ValidateLabelEdit.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_event")]
    public event ValidateLabelEditEventHandler ValidateLabelEdit
    {
      add { EventsOptimized.AddHandler(EVENT_VALIDATELABELEDIT, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_VALIDATELABELEDIT, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterNodeLayoutItemResize")]
    public event AfterNodeLayoutItemResizeEventHandler AfterNodeLayoutItemResize
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERNODELAYOUTITEMRESIZE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERNODELAYOUTITEMRESIZE, value); }
    }

    /// <summary>
    /// From here on, each event also carries a LocalizedCategory. The order of the two attributes
    /// varies between events, which has no effect because attribute order is not significant in C#.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterSortChange")]
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    public event AfterSortChangeEventHandler AfterSortChange
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERSORTCHANGE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERSORTCHANGE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeNodeLayoutItemResize")]
    public event BeforeNodeLayoutItemResizeEventHandler BeforeNodeLayoutItemResize
    {
      // Pairs with AfterNodeLayoutItemResize. The two sides use different handler and argument
      // types.
      add { EventsOptimized.AddHandler(EVENT_BEFORENODELAYOUTITEMRESIZE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORENODELAYOUTITEMRESIZE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeSortChange")]
    public event BeforeSortChangeEventHandler BeforeSortChange
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORESORTCHANGE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORESORTCHANGE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_InitializeDataNode")]
    public event InitializeDataNodeEventHandler InitializeDataNode
    {
      add { EventsOptimized.AddHandler(EVENT_INITIALIZEDATANODE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_INITIALIZEDATANODE, value); }
    }

    /// <summary>
    /// Registered under EVENT_BEFORENODESCOLLECTIONPOPULATED, a key name without "Data", while
    /// FireEvent dispatches it as TreeEventIds.BeforeDataNodesCollectionPopulated.
    /// </summary>
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeDataNodesCollectionPopulated")]
    public event BeforeDataNodesCollectionPopulatedEventHandler BeforeDataNodesCollectionPopulated
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORENODESCOLLECTIONPOPULATED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORENODESCOLLECTIONPOPULATED, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterDataNodesCollectionPopulated")]
    public event AfterDataNodesCollectionPopulatedEventHandler AfterDataNodesCollectionPopulated
    {
      // The key likewise drops "Data" from the event name. Both add and remove use the same key.
      add { EventsOptimized.AddHandler(EVENT_AFTERNODESCOLLECTIONPOPULATED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERNODESCOLLECTIONPOPULATED, value); }
    }

    /// <summary>
    /// FireEvent dispatches this with ColumnSetGeneratedEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_ColumnSetGenerated")]
    public event ColumnSetGeneratedEventHandler ColumnSetGenerated
    {
      add { EventsOptimized.AddHandler(EVENT_COLUMNSETGENERATED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_COLUMNSETGENERATED, value); }
    }

    /// <summary>
    /// Pairs with AfterColumnMoved, each with its own argument type cast in FireEvent.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeColumnMoved")]
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    public event BeforeColumnMovedEventHandler BeforeColumnMoved
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECOLUMNMOVED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECOLUMNMOVED, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterColumnMoved")]
    public event AfterColumnMovedEventHandler AfterColumnMoved
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCOLUMNMOVED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCOLUMNMOVED, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeNodeLayoutItemSpanResize")]
    public event BeforeNodeLayoutItemSpanResizeEventHandler BeforeNodeLayoutItemSpanResize
    {
      // Span resize uses keys distinct from plain layout item resize, so handlers for one never
      // receive the other.
      add { EventsOptimized.AddHandler(EVENT_BEFORENODELAYOUTITEMSPANRESIZE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORENODELAYOUTITEMSPANRESIZE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterNodeLayoutItemSpanResize")]
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    public event AfterNodeLayoutItemSpanResizeEventHandler AfterNodeLayoutItemSpanResize
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERNODELAYOUTITEMSPANRESIZE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERNODELAYOUTITEMSPANRESIZE, value); }
    }

    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCellActivate")]
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    public event BeforeCellActivateEventHandler BeforeCellActivate
    {
      // The cell events come as Before and After pairs around activation and edit mode, plus
      // BeforeCellDeactivate.
      add { EventsOptimized.AddHandler(EVENT_BEFORECELLACTIVATE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECELLACTIVATE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_BeforeCellDeactivate")]
    public event BeforeCellDeactivateEventHandler BeforeCellDeactivate
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECELLDEACTIVATE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECELLDEACTIVATE, value); }
    }

    /// <summary>
    /// A plain EventHandler, and FireEvent passes its arguments through uncast.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_UltraTree_E_AfterCellActivate")]
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    public event EventHandler AfterCellActivate
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCELLACTIVATE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCELLACTIVATE, value); }
    }

    /// <summary>
    /// Its description key begins LD_E_UltraTree rather than LD_UltraTree_E. The other edit-mode
    /// events and the data events below follow the same pattern.
    /// </summary>
    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_BeforeCellEnterEditMode")]
    public event BeforeCellEnterEditModeEventHandler BeforeCellEnterEditMode
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECELLENTEREDITMODE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECELLENTEREDITMODE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_AfterCellEnterEditMode")]
    public event AfterCellEnterEditModeEventHandler AfterCellEnterEditMode
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCELLENTEREDITMODE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCELLENTEREDITMODE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_BeforeCellExitEditMode")]
    public event BeforeCellExitEditModeEventHandler BeforeCellExitEditMode
    {
      add { EventsOptimized.AddHandler(EVENT_BEFORECELLEXITEDITMODE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_BEFORECELLEXITEDITMODE, value); }
    }

    [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_AfterCellExitEditMode")]
    public event AfterCellExitEditModeEventHandler AfterCellExitEditMode
    {
      add { EventsOptimized.AddHandler(EVENT_AFTERCELLEXITEDITMODE, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_AFTERCELLEXITEDITMODE, value); }
    }

    /// <summary>
    /// Placed in category LC_Data, shared with DataError, unlike the LC_Behavior events above.
    /// </summary>
    [Infragistics.Shared.LocalizedCategory("LC_Data")]
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_CellValueChanged")]
    public event CellValueChangedEventHandler CellValueChanged
    {
      add { EventsOptimized.AddHandler(EVENT_CELLVALUECHANGED, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_CELLVALUECHANGED, value); }
    }

    /// <summary>
    /// FireEvent casts the arguments for this event to DataErrorEventArgs.
    /// </summary>
    [Infragistics.Shared.LocalizedDescription("LD_E_UltraTree_DataError")]
    [Infragistics.Shared.LocalizedCategory("LC_Data")]
    public event DataErrorEventHandler DataError
    {
      add { EventsOptimized.AddHandler(EVENT_DATAERROR, value); }
      remove { EventsOptimized.RemoveHandler(EVENT_DATAERROR, value); }
    }
  }
}
