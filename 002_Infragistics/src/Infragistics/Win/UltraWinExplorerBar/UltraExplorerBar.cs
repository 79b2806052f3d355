namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.ComponentModel;

    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.Threading;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.IGControls;

	/// <summary>
	/// Represents an explorer bar control.
	/// </summary>
	/// <remarks>
	/// <para class="body">Use an <b>UltraExplorerBar control</b> to provide a small, efficient interface to an application's large object collection.</para>
	/// </remarks>
	[Infragistics.Shared.ControlName("UltraExplorerBar")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultProperty("Groups")]
	[ToolboxBitmap(typeof(UltraExplorerBar), "ToolboxBitmaps.CLR2.UltraExplorerBar.png")]
	[Designer("Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LocalizedDescription("LD_UltraExplorerBar")]
	[System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.UltraWinExplorerBar.ExplorerBarCodeDomSerializer, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[DefaultEvent("ItemClick")]
	public partial class UltraExplorerBar : UltraControlBase,
        IUltraLicensedComponent,
        IImageListProvider,
		ISupportInitialize,
		ICodeDomSerializableEX,
		ICodeDomSerializable,
		ISelectionManager,
        IItemContainer, 
		System.Configuration.IPersistComponentSettings,
		IValidatorClient
    {
		#region Constants

		/// <summary>
		/// Read by the constructor, which turns this style off; changing the value changes which
		/// buffering style is disabled.
		/// </summary>
		private const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		#endregion

		#region Private Members

		/// <summary>
		/// Stays null when validation hits the caught FileNotFoundException, or when the returned
		/// licence is not an UltraLicense.
		/// </summary>
		private Infragistics.Shared.UltraLicense license;
		private UltraExplorerBarUIElement controlUIElement;
		private bool isDeserializing;
		private bool isInitializing;
		private DefaultableBoolean acceptsFocus;
		private UltraExplorerBarGroup activeGroup;
		private UltraExplorerBarItem activeItem;
		private AppearanceHolder appearanceHolder;
		private AppearancesCollection appearances;
		private UIElementBorderStyle borderStyle;
		private UltraExplorerBarGroupsCollection groups;
		private UltraExplorerBarGroupSettings groupSettings;
		private ImageList imageListSmall;
		private ImageList imageListLarge;
		private UltraExplorerBarItemSettings itemSettings;
		private UltraExplorerBarKeyActionMappingsCollection keyActionMappings;
		private Margins margins;
		private Margins marginsResolved;
		private ScrollbarStyle scrollbars;
		private UltraExplorerBarGroup selectedGroup;
		private StateButtonCheckStyle stateButtonCheckStyle;
		private UltraExplorerBarStyle style;
		private DefaultableBoolean useLargeGroupHeaderImages;
		private UltraExplorerBarViewStyle viewStyle;
		private UltraExplorerBarEventManager eventManager;
		private uint itemHeightVersion;
		private EmbeddableEditorBase defaultEmbeddableEditor;
		private ScrollBarInfo scrollBar;
		private ScrollEventHandler scrollHandler;
		private EventHandler scrollValueChangedHandler;
		private int scrollPosition;
		private VisibleGroupsManager visibleGroupsManager;
		private int itemPositionsVersion;
		private int visibleItemsVersion;
		private int activateableItemsVersion;
		private Metrics metrics;
		private Image expansionButtonImage;
		private Image expansionButtonImageRotated;
		private Image defaultItemImageSmall;
		private Image defaultItemImageLarge;
		private System.IO.Stream defaultItemImageStreamSmall;
		private System.IO.Stream defaultItemImageStreamLarge;
		private bool isDisplayingDesignerDialog;
		private ContextMenuManager contextMenuManager;
		private bool allContainerControlsNeedRefresh;
		private bool ignoreContainerControlRemoval;
		private IGContextMenu groupHeaderContextMenu;
		private IGContextMenu groupItemAreaContextMenu;
		private IGContextMenu itemContextMenu;
		private IGContextMenu otherContextMenu;
		private UltraExplorerBarGroup lastContextMenuGroup;
		private UltraExplorerBarItem lastContextMenuItem;
		private ActivateableGroupsAndItemsArrayList activateableGroupsAndItems;
		private Bitmap animationImageBefore;
		private Bitmap animationImageAfter;
		private Bitmap animationImage;
		private AnimationTypes animationType;
		private System.Windows.Forms.Timer animationTimer;
		private int animationIntervalInitial;
		private int animationIntervalFinal;
		private int animationStepsInitial;
		private int animationStepsTotal;
		private int animationStepCurrent;
		private int animationSlideUpOffset;
		private bool animationPending;
		private bool animationScrollbarsValueChanged;
		private ScrollbarStyle animationScrollbarsValueOriginal;
		private UltraExplorerBarGroup animationGroup;
		private int animationLastGroupHeight;
		private bool animationIgnoreNextPaint;
		private int itemSortVersion;
		private EmbeddableEditorOwnerBase editorOwner;
		private Keys lastEditorKeyDownKeyData;
		/// <summary>
		/// This field and the other internal fields are visible to every type in the assembly. Code
		/// outside this class can change them, so their values cannot be assumed to follow only
		/// from the code in this file.
		/// </summary>
		internal bool dontProcessOnLeaveEditor;
		internal object objectInEditMode;
		private Cursor dragCursor;
		private Cursor dragPlusCursor;
		internal bool isInDragOperation;
		private SelectionStrategySingle selectionStrategySingle;
		internal object objectBeingDragged;
		private ItemDragDropInfo itemDragDropInfo;
		private GroupDragDropInfo groupDragDropInfo;
		private object lastGroupOrItemToReceiveMouseDown;
		private System.Windows.Forms.Timer dragHoverTimer;
		private System.Windows.Forms.Timer dragScrollTimer;
		private bool dummyContextMenuIsSet;
		private AppearanceHolder navigationSplitterAppearanceHolder;
		private AppearanceHolder navigationOverflowButtonAreaAppearanceHolder;
		private bool draggingSplitterBar;
		private bool useLargeNavigationOverflowButtonImages;
		private Image defaultNavigationOverflowButtonImage;
		private Image navigationOverflowQuickCustomizeImage;
		private IGContextMenu navigationOverflowAreaQuickCustomizeMenu;
		private IGContextMenu navigationContextMenu;
		private Image showFewerButtonsImage;
		private Image showMoreButtonsImage;
		private bool isQuickCustomizeButtonActive;
		private ScrollBarLook scrollBarLook;
		private UltraExplorerBarGroup lastNavigationContextMenuGroup;
		private bool isAnimationTickPaint;
		private bool needScrollBar;
		private AccessibleObject quickCustomizeButtonAccessibleObject;
		private AccessibleObject splitterBarAccessibleObject;
		private AccessibleObject scrollBarAccessibleObject;
		private DefaultableBoolean hadScrollbarBeforeAnimation;
		private bool hasPainted;
		private AnimationStage animationStageAfter;
		private AnimationStage animationStageBefore;
		private Image expansionIndicatorCollapsedImage;
		private Image expansionIndicatorExpandedImage;
		private AutoScrollStyle autoScrollStyle;
		private ActiveControlInfo activeControlInfo;
		private bool saveSettings;
		private UltraExplorerBarApplicationSettings settings;
		private SaveSettingsFormat saveSettingsFormat;
		private UltraExplorerBarItem lastHotTrackItem;
		private ArrayList pendingVisibleControls;
		private bool isPainting;
		private System.IO.Stream[] navigationPaneExpansionButtonImageStreams;
		private Bitmap[] navigationPaneExpansionButtonImages;
		private NavigationPaneExpansionManager navigationPaneExpansionManager;
		/// <summary>
		/// A weak reference does not keep the item alive after it is removed and released
		/// elsewhere. Target can therefore be null and must be checked before each use; the same
		/// holds for the field below.
		/// </summary>
		private WeakReference lastItemToReceiveMouseDown;
		private WeakReference secondTolastItemToReceiveMouseDown;
		private bool designModeBeginInitCalled;
		private int graphicsCacheCounter;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private bool animationEnabled = true;
		private AnimationSpeed animationSpeed = AnimationSpeed.Medium;
		/// <summary>
		/// A single column by default; with more columns, the 5 below is the spacing used between
		/// them.
		/// </summary>
		private int columnCount = 1;
		private int columnSpacing = 5;
		private int groupSpacing = 15;
		/// <summary>
		/// Large images default to 32 by 32 pixels and small images to 16 by 16, so large images
		/// have twice the width and height of small ones by default.
		/// </summary>
		private Size imageSizeLarge = new Size(32, 32);
		private Size imageSizeSmall = new Size(16, 16);
		private Color imageTransparentColor = Color.Transparent;
		/// <summary>
		/// Starts true so the resolved margins are worked out on first use; marginsResolved has no
		/// value before that.
		/// </summary>
		private bool marginsResolvedDirty = true;
		private bool showDefaultContextMenu = true;
		private bool resetScrollBarMetrics = true;
		/// <summary>
		/// The cached size starts as Size.Empty and its dirty flag starts true. The first read
		/// therefore computes a real size instead of returning the empty placeholder.
		/// </summary>
		private Size cachedGroupHeaderImageSize = Size.Empty;
		private bool cachedGroupHeaderImageSizeDirty = true;
		/// <summary>
		/// Starts true so the activateable list is built on first use rather than read while still
		/// unset.
		/// </summary>
		private bool activateableGroupsAndItemsDirty = true;
		private Rectangle animationRect = Rectangle.Empty;
		/// <summary>
		/// The 3 is only an initial capacity and the stack grows past it. Queued requests come back
		/// out last in, first out, so the newest request is handled first.
		/// </summary>
		private Stack animationQueuedExpandCollapseRequests = new Stack(3);
		private int navigationMaxGroupHeaders = -1;
		private int navigationCurrentGroupAreaMinHeight = DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
		/// <summary>
		/// Same pairing as the group header image cache: empty size, dirty flag true, so the first
		/// read recomputes.
		/// </summary>
		private Size cachedNavigationOverflowButtonImageSize = Size.Empty;
		private bool cachedNavigationOverflowButtonImageSizeDirty = true;
		private bool navigationAllowGroupReorder = true;
		private bool navigationCurrentGroupAreaHeaderVisible = true;
		private string settingsKey = "";
		private NavigationPaneExpansionMode navigationPaneExpansionMode = defaultNavigationPaneExpansionMode;
		private NavigationPaneExpandedState navigationPaneExpandedState = defaultNavigationPaneExpandedState;
		private int navigationPaneExpansionThreshold = defaultNavigationPaneExpansionThreshold;
		private Size navigationPaneFlyoutMinimumSize = Size.Empty;
		private Size navigationPaneFlyoutMaximumSize = Size.Empty;
		private Size navigationPaneFlyoutSize = Size.Empty;
		private bool navigationOverflowButtonAreaVisible = true;

		#endregion //Private Members

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraExplorerBar"/> class.
		/// </summary>
		public UltraExplorerBar()
		{
			try
			{
				// LicenseManager.Validate throws LicenseException when no licence can be granted.
				// Only FileNotFoundException is caught here, so a licence failure still aborts
				// construction. The "as" cast leaves the field null when the provider returns a
				// licence of some other type, so any code reading the field must allow for null.
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraExplorerBar), this) as Infragistics.Shared.UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
				// A missing licensing file must not keep the control from working.
			}

            // AllPaintingInWmPaint has an effect only together with UserPaint. With both set, the
            // background erase message is ignored and all drawing happens in the paint pass.
            // Dropping either one brings back a separate erase before each paint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // UserPaint makes the control draw itself rather than leaving painting to the
            // operating system. The paint-related styles set here depend on it.
            this.SetStyle(ControlStyles.UserPaint, true);
            // Without ResizeRedraw, only newly exposed areas are repainted after a resize.
            // Anything drawn relative to the full client size would then be left stale.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Selectable lets the control take focus, which it needs before it can receive
			// keyboard input.
			this.SetStyle(ControlStyles.Selectable, true);
			// The style being switched off is named once, in the constant, so the constant and
			// this call decide it together. With it off, the framework supplies no back buffer for
			// this control's painting.
			this.SetStyle( DoubleBufferControlStyle, false );
			// With these two styles set, the base Control raises Click and DoubleClick itself.
			// Clearing them stops those base events.
			this.SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);

			// ContainerControl lets the control act as a container for child controls, including
			// for focus handling among them.
			this.SetStyle(ControlStyles.ContainerControl, true);
		}

		#endregion //Constructor/Destructor

		#region Events

		#region ActiveGroupChanging

		
		/// <summary>
		/// Called just before the <see cref="ActiveGroup"/> property gets changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnActiveGroupChanging(CancelableGroupEventArgs e)
		{
			// A null argument raises ArgumentException, not ArgumentNullException, and every On
			// method in this file keeps that rule. ArgumentNullException derives from
			// ArgumentException, so a catch for the base type covers both.
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// EventsOptimized gives null when nothing is subscribed under this key. This direct
			// cast throws InvalidCastException if a delegate of another type were ever stored
			// under the same key.
			ActiveGroupChangingEventHandler eventDelegate = (ActiveGroupChangingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ACTIVEGROUPCHANGING];
			// The delegate is read into a local once. A handler removed on another thread after
			// that read cannot make the call fail with a null reference.
			if (eventDelegate != null)
			{
				// Handlers run in subscription order. If one throws, the rest are skipped and the
				// exception reaches the code that raised the event.
				eventDelegate(this, e);
			}
		}

		#endregion ActiveGroupChanging
		#region ActiveGroupChanged

		
		/// <summary>
		/// Called when the <see cref="ActiveGroup"/> property has been changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnActiveGroupChanged(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// An override that does not call this base method stops every subscribed handler from
			// running. This applies to each virtual On method here.
			ActiveGroupChangedEventHandler eventDelegate = (ActiveGroupChangedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ACTIVEGROUPCHANGED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ActiveGroupChanged
		#region ActiveItemChanging

		/// <summary>
		/// Called just before the <see cref="ActiveItem"/> property gets changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnActiveItemChanging(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Handlers may set Cancel on the cancelable arguments, but this method never reads it.
			// Whoever raises the event must check e after the call returns and act on it.
			ActiveItemChangingEventHandler eventDelegate = (ActiveItemChangingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ACTIVEITEMCHANGING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ActiveItemChanging
		#region ActiveItemChanged

		/// <summary>
		/// Called when the <see cref="ActiveItem"/> property has been changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnActiveItemChanged(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ActiveItemChangedEventHandler eventDelegate = (ActiveItemChangedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ACTIVEITEMCHANGED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ActiveItemChanged
		#region ContextMenuInitializing

		/// <summary>
		/// Called when the context menu is about to be displayed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnContextMenuInitializing(CancelableContextMenuInitializingEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Handlers see the arguments before the menu is shown. Deciding from e whether the
			// menu is shown at all is left entirely to the caller.
			ContextMenuInitializingEventHandler eventDelegate = (ContextMenuInitializingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_CONTEXTMENUINITIALIZING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ContextMenuInitializing
		#region GroupAdding

		/// <summary>
		/// Called before a <see cref="UltraExplorerBarGroup"/> has been added to the <see cref="Groups"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupAdding(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// The group is not yet in the collection when handlers run. A Cancel set here reaches
			// the adding code only through e.
			GroupAddingEventHandler eventDelegate = (GroupAddingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPADDING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupAdding
		#region GroupAdded

		/// <summary>
		/// Called after a <see cref="UltraExplorerBarGroup"/> has been added to the <see cref="Groups"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupAdded(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupAddedEventHandler eventDelegate = (GroupAddedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPADDED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupAdded
		#region GroupClick

		/// <summary>
		/// Called when the user clicks on a group.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupClick(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupClickEventHandler eventDelegate = (GroupClickEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPCLICK];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupClick
		#region GroupCollapsing

		/// <summary>
		/// Called before the <see cref="UltraExplorerBarGroup.Expanded"/> property will get set to False.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupCollapsing(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// A Cancel set by a handler is returned in e; the raising code must keep Expanded
			// unchanged when it sees it.
			GroupCollapsingEventHandler eventDelegate = (GroupCollapsingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPCOLLAPSING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupCollapsing
		#region GroupCollapsed

		/// <summary>
		/// Called after the <see cref="UltraExplorerBarGroup.Expanded"/> property is set to False and all animations have completed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupCollapsed(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// No animation check happens here. The timing stated above depends wholly on when the
			// raising code calls this method.
			GroupCollapsedEventHandler eventDelegate = (GroupCollapsedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPCOLLAPSED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupCollapsed
		#region GroupDragging

		/// <summary>
		/// Called when a group is being dragged.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnGroupDragging(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Cancelable like the other drag and edit-mode events. Nothing here stops the drag;
			// only the caller, by reading e, can.
			GroupDraggingEventHandler eventDelegate = (GroupDraggingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPDRAGGING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupDragging
		#region GroupDragOver

		/// <summary>
		/// Called when a dragged group is being moved over another group.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupDragOver(GroupDragOverEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Raised repeatedly while the drag moves over targets. Handlers should be cheap, since
			// they run on every call.
			GroupDragOverEventHandler eventDelegate = (GroupDragOverEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPDRAGOVER];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupDragOver
		#region GroupDropped

		/// <summary>
		/// Called when a group has been dragged to a new location and the mouse button has been released.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupDropped(GroupDroppedEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupDroppedEventHandler eventDelegate = (GroupDroppedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPDROPPED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupDropped
		#region GroupEnteringEditMode

		/// <summary>
		/// Called before a group has been placed in edit mode.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupEnteringEditMode(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupEnteringEditModeEventHandler eventDelegate = (GroupEnteringEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPENTERINGEDITMODE];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
        
		/// <summary>
        /// Called after a group has been placed in edit mode.
		/// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnGroupEnteredEditMode(GroupEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
            
			GroupEnteredEditModeEventHandler eventDelegate = (GroupEnteredEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPENTEREDEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		#endregion GroupEnteringEditMode
		#region GroupExitingEditMode

		/// <summary>
        /// Called before the group's text box will be taken out of edit mode.
		/// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnGroupExitingEditMode(CancelableGroupExitingEditModeEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
            
			// The only cancelable exit notification for groups. The exited event below follows
			// only if the raising code honours e.
			GroupExitingEditModeEventHandler eventDelegate = (GroupExitingEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPEXITINGEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		/// <summary>
        /// Called after a group's text box has been taken out of edit mode.
		/// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnGroupExitedEditMode(GroupEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
            
			GroupExitedEditModeEventHandler eventDelegate = (GroupExitedEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPEXITEDEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		#endregion GroupExitingEditMode
		#region GroupExpanding

		/// <summary>
		/// Called before the <see cref="UltraExplorerBarGroup.Expanded"/> property will get set to True.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupExpanding(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupExpandingEventHandler eventDelegate = (GroupExpandingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPEXPANDING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupExpanding
		#region GroupExpanded

		/// <summary>
        /// Called after the <see cref="UltraExplorerBarGroup.Expanded"/> property is set to True.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupExpanded(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupExpandedEventHandler eventDelegate = (GroupExpandedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPEXPANDED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion //GroupExpanded
		#region GroupRemoving

		/// <summary>
		/// Called before a <see cref="UltraExplorerBarGroup"/> will be removed from the <see cref="Groups"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupRemoving(CancelableGroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Handlers run while the group is still in the collection, so they can still read its
			// position there.
			GroupRemovingEventHandler eventDelegate = (GroupRemovingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPREMOVING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupRemoving
		#region GroupRemoved

		/// <summary>
		/// Called after a <see cref="UltraExplorerBarGroup"/> has been removed from the <see cref="Groups"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnGroupRemoved(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			GroupRemovedEventHandler eventDelegate = (GroupRemovedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_GROUPREMOVED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion GroupRemoved
		#region ItemAdding

		/// <summary>
		/// Called before a <see cref="UltraExplorerBarItem"/> has been added to the <see cref="UltraExplorerBarGroup.Items"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemAdding(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// The item is not yet in its group's Items collection while handlers run.
			ItemAddingEventHandler eventDelegate = (ItemAddingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMADDING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion // ItemAdding
		#region ItemAdded

		/// <summary>
		/// Called after a <see cref="UltraExplorerBarItem"/> has been added to the <see cref="UltraExplorerBarGroup.Items"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemAdded(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemAddedEventHandler eventDelegate = (ItemAddedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMADDED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion // ItemAdded
		#region ItemCheckStateChanging

		/// <summary>
		/// Called just before the <see cref="UltraExplorerBarItem.CheckState"/> property gets changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemCheckStateChanging(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Raised before CheckState changes. The change itself and any cancellation are handled
			// by the caller using e.
			ItemCheckStateChangingEventHandler eventDelegate = (ItemCheckStateChangingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemCheckStateChanging
		#region ItemCheckStateChanged

		/// <summary>
		/// Called after the <see cref="UltraExplorerBarItem.CheckState"/> property has been changed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemCheckStateChanged(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemCheckStateChangedEventHandler eventDelegate = (ItemCheckStateChangedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemCheckStateChanged
		#region ItemClick

		/// <summary>
		/// Called when the user clicks over an item.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemClick(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemClickEventHandler eventDelegate = (ItemClickEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMCLICK];

			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemClick
		#region ItemDoubleClick

		/// <summary>
		/// Called when the user double-clicks over an item.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemDoubleClick(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemDoubleClickEventHandler eventDelegate = (ItemDoubleClickEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMDOUBLECLICK];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemDoubleClick
		#region ItemDragging

		/// <summary>
		/// Called when an item is being dragged.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnItemDragging(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemDraggingEventHandler eventDelegate = (ItemDraggingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMDRAGGING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemDragging
		#region ItemDragOver

		/// <summary>
		/// Called when a dragged item is being moved over an item or group.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemDragOver(ItemDragOverEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Like the group version, this can be raised many times during one drag.
			ItemDragOverEventHandler eventDelegate = (ItemDragOverEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMDRAGOVER];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemDragOver
		#region ItemDropped

		/// <summary>
		/// Called when an item has been dragged to a new location and the mouse button has been released.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemDropped(ItemDroppedEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemDroppedEventHandler eventDelegate = (ItemDroppedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMDROPPED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion ItemDropped
		#region ItemEnteringEditMode

		/// <summary>
		/// Called before an item has been placed in edit mode.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnItemEnteringEditMode(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemEnteringEditModeEventHandler eventDelegate = (ItemEnteringEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMENTERINGEDITMODE];
			if ( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
        
		/// <summary>
		/// Called after an item has been placed in edit mode.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnItemEnteredEditMode(ItemEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
            
			ItemEnteredEditModeEventHandler eventDelegate = (ItemEnteredEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMENTEREDEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		#endregion ItemEnteringEditMode
		#region ItemExitingEditMode

		/// <summary>
		/// Called before the item's editor will be taken out of edit mode.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnItemExitingEditMode(CancelableItemExitingEditModeEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
            
			// Handlers can veto leaving edit mode through e. This method only passes e along and
			// returns.
			ItemExitingEditModeEventHandler eventDelegate = (ItemExitingEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMEXITINGEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		/// <summary>
		/// Called after an item's editor has been taken out of edit mode.
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected virtual void OnItemExitedEditMode(ItemEventArgs e)
        {
            if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			ItemExitedEditModeEventHandler eventDelegate = (ItemExitedEditModeEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMEXITEDEDITMODE];
            if ( eventDelegate != null )
            {
                eventDelegate( this, e );
            }
        }

		#endregion ItemExitingEditMode
		#region ItemRemoving

		/// <summary>
		/// Called before a <see cref="UltraExplorerBarItem"/> will be removed from the <see cref="UltraExplorerBarGroup.Items"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemRemoving(CancelableItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Handlers run while the item is still in its Items collection.
			ItemRemovingEventHandler eventDelegate = (ItemRemovingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMREMOVING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		
		#endregion // ItemRemoving
		#region ItemRemoved

		/// <summary>
		/// Called after a <see cref="UltraExplorerBarItem"/> has been removed from the <see cref="UltraExplorerBarGroup.Items"/> collection.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnItemRemoved(ItemEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			ItemRemovedEventHandler eventDelegate = (ItemRemovedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_ITEMREMOVED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		
		#endregion // ItemRemoved
		#region NavigationContextMenuInitializing

		/// <summary>
		/// Called when the context menu is about to be displayed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationContextMenuInitializing(CancelableNavigationContextMenuInitializingEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Uses the navigation-specific cancelable arguments, separate from the general context
			// menu event above.
			NavigationContextMenuInitializingEventHandler eventDelegate = (NavigationContextMenuInitializingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONCONTEXTMENUINITIALIZING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion NavigationContextMenuInitializing
		#region NavigationOptionsDialogDisplaying

		/// <summary>
		/// Called before <see cref="ShowCustomizationDialog"/> or <see cref="ShowOptionsDialog"/> methods 
		/// display the customization dialog.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationOptionsDialogDisplaying(CancelableNavigationOptionsDialogDisplayingEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			// Raised before either dialog-showing method displays its dialog. Whether the dialog
			// is then shown depends on the caller reading e.
			NavigationOptionsDialogDisplayingEventHandler eventDelegate = (NavigationOptionsDialogDisplayingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion NavigationOptionsDialogDisplaying
		#region OpenInNewWindow

		/// <summary>
		/// Called when a navigation pane group is opened in a new window
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnOpenInNewWindow(OpenInNewWindowEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			OpenInNewWindowEventHandler eventDelegate = (OpenInNewWindowEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_OPENINNEWWINDOW];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		#endregion OpenInNewWindow
		#region SelectedGroupChanging

		/// <summary>
		/// Called before the specified <see cref="UltraExplorerBarGroup"/> will be selected.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <exception cref="ArgumentException">The specified event arguments is null.</exception>
		protected virtual void OnSelectedGroupChanging(CancelableGroupEventArgs e)
		{					
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			SelectedGroupChangingEventHandler eventDelegate = (SelectedGroupChangingEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_SELECTEDGROUPCHANGING];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion SelectedGroupChanging
		#region SelectedGroupChanged

		/// <summary>
		/// Called after the specified <see cref="UltraExplorerBarGroup"/> has been selected.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <exception cref="ArgumentException">The specified event arguments is null.</exception>
		protected virtual void OnSelectedGroupChanged(GroupEventArgs e)
		{
			if (e == null) 
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));
			
			SelectedGroupChangedEventHandler eventDelegate = (SelectedGroupChangedEventHandler)this.EventsOptimized[UltraExplorerBar.EVENT_SELECTEDGROUPCHANGED];
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}

		#endregion SelectedGroupChanged
		#region NavigationPaneCollapsed

		/// <summary>
		/// Called when the NavigationPane is collapsed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationPaneCollapsed(EventArgs e)
		{
			// Only null is rejected, so EventArgs.Empty is a valid argument here.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			// Unlike the direct casts above, "as" treats a delegate of another type under this key
			// as no subscribers, instead of throwing.
			EventHandler eventDelegate = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANECOLLAPSED] as EventHandler;
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		#endregion NavigationPaneCollapsed
		#region NavigationPaneExpanded

		/// <summary>
		/// Called when the NavigationPane is expanded.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationPaneExpanded(EventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			// Same "as" lookup as the collapsed event, so a mismatched delegate type is silently
			// skipped.
			EventHandler eventDelegate = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANEEXPANDED] as EventHandler;
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		#endregion NavigationPaneExpanded
		#region NavigationPaneFlyoutClosed

		/// <summary>
		/// Called when the flyout is closed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationPaneFlyoutClosed(NavigationPaneFlyoutClosedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			// The "as" cast to the flyout-closed handler type means a mismatched stored delegate
			// is skipped, not thrown on.
			NavigationPaneFlyoutClosedEventHandler eventDelegate = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTCLOSED] as NavigationPaneFlyoutClosedEventHandler;
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		#endregion NavigationPaneFlyoutClosed
		#region NavigationPaneFlyoutDisplayed

		/// <summary>
		/// Called after the flyout is displayed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnNavigationPaneFlyoutDisplayed(EventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

			// Raised after the flyout is shown. The same null-tolerant "as" lookup is used as for
			// the other navigation pane events.
			EventHandler eventDelegate = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTDISPLAYED] as EventHandler;
			if (eventDelegate != null)
			{
				eventDelegate(this, e);
			}
		}
		#endregion NavigationPaneFlyoutDisplayed

		#endregion Events
	}
}
