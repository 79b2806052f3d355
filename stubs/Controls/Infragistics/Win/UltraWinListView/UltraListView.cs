// Stand-in for the absent part of the controls library: the list view control, shown as a plain WinForms list view in details view.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The list view control: items with sub-item columns, sorting by a column, selected and
	/// checked items, key actions gated by the control's state, and the library's events. The
	/// stand-in shows the items in a plain WinForms <see cref="System.Windows.Forms.ListView"/>
	/// (details view: the main column, then the visible sub-item columns) and raises the
	/// library's events from it.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraListView : UltraControlBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize
	{
		internal const int defaultScrollbarChange = 16;
		internal const bool defaultShowGroups = false;

		private readonly UltraLicense license;
		private readonly AppearancesCollection appearances;
		private readonly UltraListViewItemsCollection items;
		private readonly UltraListViewSubItemColumnsCollection subItemColumns;
		private readonly UltraListViewMainColumn mainColumn;
		private readonly UltraListViewItemSettings itemSettings;
		private readonly UltraListViewDetailsSettings viewSettingsDetails;
		private readonly UltraListViewListSettings viewSettingsList;
		private readonly UltraListViewCheckedItemsCollection checkedItems;
		private readonly UltraListViewSelectedItemsCollection selectedItems;
		private readonly UltraListViewEventManager eventManager;
		private readonly UltraListViewEmbeddableEditorManager embeddableEditorManager;
		private readonly ItemSettingsResolved itemSettingsResolved;
		private readonly ControlMetrics metrics;
		private readonly ItemMetrics itemMetrics;
		private readonly GroupMetrics groupMetrics;
		private readonly UltraListViewScrollManager scrollManager;
		private readonly VisibleItemsCollection visibleItems;
		private readonly VisibleGroupsCollection visibleGroups;
		private readonly VisibleColumnsCollection visibleColumns;
		private readonly ItemSelectionManager selectionManager;
		internal readonly UltraListViewVersionNumberManager versionNumberManager = new UltraListViewVersionNumberManager();
		private readonly System.Windows.Forms.ListView plainView;
		private UltraListViewUIElement uiElement;
		private UltraListViewKeyActionMappings keyActionMappings;
		private UltraListViewItem activeItem;
		private UltraListViewItem pivotItem;
		private UltraListViewStyle view = UltraListViewStyle.Icons;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private int scrollbarSmallChangeHorizontal = defaultScrollbarChange;
		private int scrollbarSmallChangeVertical = defaultScrollbarChange;
		private int initializing;
		private bool syncing;
		private bool viewSyncPending;
		private bool viewStatesOnly;
		private bool textDoubleClicked;

		public UltraListView()
		{
			// A missing licensing file must not keep the control from working.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraListView), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
			this.appearances = new AppearancesCollection();
			this.items = new UltraListViewItemsCollection(this);
			this.items.SubObjectPropChanged += this.OnItemsPropChanged;
			this.subItemColumns = new UltraListViewSubItemColumnsCollection(this);
			this.subItemColumns.SubObjectPropChanged += this.OnSettingsPropChanged;
			this.mainColumn = new UltraListViewMainColumn("MainColumn", this);
			this.mainColumn.SubObjectPropChanged += this.OnSettingsPropChanged;
			this.itemSettings = new UltraListViewItemSettings(this);
			this.itemSettings.SubObjectPropChanged += this.OnSettingsPropChanged;
			this.viewSettingsDetails = new UltraListViewDetailsSettings(this);
			this.viewSettingsDetails.SubObjectPropChanged += this.OnSettingsPropChanged;
			this.viewSettingsList = new UltraListViewListSettings(this);
			this.checkedItems = new UltraListViewCheckedItemsCollection(this);
			this.selectedItems = new UltraListViewSelectedItemsCollection(this, true);
			this.eventManager = new UltraListViewEventManager(this);
			this.embeddableEditorManager = new UltraListViewEmbeddableEditorManager(this);
			this.itemSettingsResolved = new ItemSettingsResolved(this);
			this.metrics = new ControlMetrics(this);
			this.itemMetrics = new ItemMetrics(this);
			this.groupMetrics = new GroupMetrics(this);
			this.scrollManager = new UltraListViewScrollManager(this);
			this.visibleItems = new VisibleItemsCollection(this);
			this.visibleGroups = new VisibleGroupsCollection();
			this.visibleColumns = new VisibleColumnsCollection(this);
			this.selectionManager = new ItemSelectionManager(this);
			this.versionNumberManager.DirtyAll();

			this.plainView = new PlainListView(this);
			this.plainView.Dock = DockStyle.Fill;
			this.plainView.View = System.Windows.Forms.View.Details;
			this.plainView.HideSelection = false;
			this.plainView.FullRowSelect = true;
			this.plainView.MouseDown += this.OnPlainViewMouseDown;
			this.plainView.MouseUp += (sender, e) => this.textDoubleClicked = false;
			this.plainView.MouseDoubleClick += this.OnPlainViewMouseDoubleClick;
			this.plainView.ItemChecked += this.OnPlainViewItemChecked;
			this.plainView.SelectedIndexChanged += this.OnPlainViewSelectedIndexChanged;
			this.plainView.ColumnClick += this.OnPlainViewColumnClick;
			this.Controls.Add(this.plainView);
		}

		#region Events

		public event ItemActivatedEventHandler ItemActivated;
		public event ItemActivatingEventHandler ItemActivating;
		public event ItemSelectionChangedEventHandler ItemSelectionChanged;
		public event ItemSelectionChangingEventHandler ItemSelectionChanging;
		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public event ItemEnteredEditModeEventHandler ItemEnteredEditMode;
		public event ItemEnteringEditModeEventHandler ItemEnteringEditMode;
		public event ItemExitedEditModeEventHandler ItemExitedEditMode;
		public event ItemExitingEditModeEventHandler ItemExitingEditMode;
		public event ItemCheckStateChangedEventHandler ItemCheckStateChanged;
		public event ItemCheckStateChangingEventHandler ItemCheckStateChanging;
		public event ToolTipDisplayingEventHandler ToolTipDisplaying;
		public event EventHandler ViewChanged;
		public event ColumnMovingEventHandler ColumnMoving;
		public event ColumnMovedEventHandler ColumnMoved;
		public event ColumnResizingEventHandler ColumnResizing;
		public event ColumnResizedEventHandler ColumnResized;
		public event EditErrorEventHandler EditError;
		public event ColumnSortingEventHandler ColumnSorting;
		public event ColumnSortedEventHandler ColumnSorted;

		protected internal virtual void OnItemActivated(ItemActivatedEventArgs e) { if (this.ItemActivated != null) this.ItemActivated(this, e); }
		protected internal virtual void OnItemActivating(ItemActivatingEventArgs e) { if (this.ItemActivating != null) this.ItemActivating(this, e); }
		protected internal virtual void OnItemSelectionChanged(ItemSelectionChangedEventArgs e) { if (this.ItemSelectionChanged != null) this.ItemSelectionChanged(this, e); }
		protected internal virtual void OnItemSelectionChanging(ItemSelectionChangingEventArgs e) { if (this.ItemSelectionChanging != null) this.ItemSelectionChanging(this, e); }
		protected internal virtual void OnItemDoubleClick(ItemDoubleClickEventArgs e) { if (this.ItemDoubleClick != null) this.ItemDoubleClick(this, e); }
		protected internal virtual void OnItemEnteredEditMode(ItemEnteredEditModeEventArgs e) { if (this.ItemEnteredEditMode != null) this.ItemEnteredEditMode(this, e); }
		protected internal virtual void OnItemEnteringEditMode(ItemEnteringEditModeEventArgs e) { if (this.ItemEnteringEditMode != null) this.ItemEnteringEditMode(this, e); }
		protected internal virtual void OnItemExitedEditMode(ItemExitedEditModeEventArgs e) { if (this.ItemExitedEditMode != null) this.ItemExitedEditMode(this, e); }
		protected internal virtual void OnItemExitingEditMode(ItemExitingEditModeEventArgs e) { if (this.ItemExitingEditMode != null) this.ItemExitingEditMode(this, e); }
		protected internal virtual void OnItemCheckStateChanged(ItemCheckStateChangedEventArgs e) { if (this.ItemCheckStateChanged != null) this.ItemCheckStateChanged(this, e); }
		protected internal virtual void OnItemCheckStateChanging(ItemCheckStateChangingEventArgs e) { if (this.ItemCheckStateChanging != null) this.ItemCheckStateChanging(this, e); }
		protected internal virtual void OnToolTipDisplaying(ToolTipDisplayingEventArgs e) { if (this.ToolTipDisplaying != null) this.ToolTipDisplaying(this, e); }
		protected internal virtual void OnViewChanged(EventArgs e) { if (this.ViewChanged != null) this.ViewChanged(this, e); }
		protected internal virtual void OnColumnMoving(ColumnMovingEventArgs e) { if (this.ColumnMoving != null) this.ColumnMoving(this, e); }
		protected internal virtual void OnColumnMoved(ColumnMovedEventArgs e) { if (this.ColumnMoved != null) this.ColumnMoved(this, e); }
		protected internal virtual void OnColumnResizing(ColumnResizingEventArgs e) { if (this.ColumnResizing != null) this.ColumnResizing(this, e); }
		protected internal virtual void OnColumnResized(ColumnResizedEventArgs e) { if (this.ColumnResized != null) this.ColumnResized(this, e); }
		protected internal virtual void OnEditError(EditErrorEventArgs e) { if (this.EditError != null) this.EditError(this, e); }
		protected internal virtual void OnColumnSorting(ColumnSortingEventArgs e) { if (this.ColumnSorting != null) this.ColumnSorting(this, e); }
		protected internal virtual void OnColumnSorted(ColumnSortedEventArgs e) { if (this.ColumnSorted != null) this.ColumnSorted(this, e); }

		#endregion // Events

		#region Properties

		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>The items, found by index and key.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewItemsCollection Items
		{
			get { return this.items; }
		}

		/// <summary>The sub-item columns, found by index and key.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewSubItemColumnsCollection SubItemColumns
		{
			get { return this.subItemColumns; }
		}

		/// <summary>The column of the items' own values.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewMainColumn MainColumn
		{
			get { return this.mainColumn; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewItemSettings ItemSettings
		{
			get { return this.itemSettings; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewDetailsSettings ViewSettingsDetails
		{
			get { return this.viewSettingsDetails; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewListSettings ViewSettingsList
		{
			get { return this.viewSettingsList; }
		}

		/// <summary>The checked items, in the order of the items.</summary>
		[Browsable(false)]
		public UltraListViewCheckedItemsCollection CheckedItems
		{
			get { return this.checkedItems; }
		}

		/// <summary>The selected items.</summary>
		[Browsable(false)]
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get { return this.selectedItems; }
		}

		/// <summary>The appearances that the settings' appearances may share.</summary>
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		/// <summary>How the items are shown (the plain view always shows them in details view).</summary>
		[DefaultValue(UltraListViewStyle.Icons)]
		public UltraListViewStyle View
		{
			get { return this.view; }
			set
			{
				if (value == this.view)
					return;
				if (!Enum.IsDefined(typeof(UltraListViewStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UltraListViewStyle));
				this.view = value;
				this.metrics.DirtyCache();
				this.eventManager.FireEvent(UltraListViewEventIds.ViewChanged, EventArgs.Empty);
				this.DirtyView();
			}
		}

		/// <summary>The active item (null for none); setting it raises ItemActivating (cancelable) and ItemActivated.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItem ActiveItem
		{
			get
			{
				if (this.activeItem != null && this.activeItem.ItemsCollection != this.items)
					this.activeItem = null;
				return this.activeItem;
			}
			set
			{
				if (value == this.ActiveItem)
					return;
				if (value != null && value.ItemsCollection != this.items)
					throw new ArgumentException("The item belongs to another list view.", "value");
				if (value != null)
				{
					ItemActivatingEventArgs e = new ItemActivatingEventArgs(value);
					this.eventManager.FireEvent(UltraListViewEventIds.ItemActivating, e);
					if (e.Cancel)
						return;
				}
				this.activeItem = value;
				if (value != null)
					this.eventManager.FireEvent(UltraListViewEventIds.ItemActivated, new ItemActivatedEventArgs(value));
				this.DirtyViewStates();
			}
		}

		/// <summary>The column the items are sorted by (null when none sorts).</summary>
		[Browsable(false)]
		public UltraListViewColumnBase SortColumn
		{
			get
			{
				if (this.mainColumn.Sorting != Sorting.None)
					return this.mainColumn;
				foreach (UltraListViewSubItemColumn column in this.subItemColumns)
				{
					if (column.Sorting != Sorting.None)
						return column;
				}
				return null;
			}
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if (value == this.borderStyle)
					return;
				this.borderStyle = value;
				// Every style but None shows as the WinForms three-dimensional border in this
				// stub. The library draws the chosen border style itself.
				this.plainView.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
				this.metrics.DirtyCache();
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.borderStyle; }
		}

		internal bool UseOsThemesResolved
		{
			// Fixed at false in this stub, so operating-system themes are never used. The library
			// resolves the control's UseOsThemes setting here.
			get { return false; }
		}

		public int ScrollbarSmallChangeHorizontal
		{
			get { return this.scrollbarSmallChangeHorizontal; }
			set { this.scrollbarSmallChangeHorizontal = value; }
		}

		public int ScrollbarSmallChangeVertical
		{
			get { return this.scrollbarSmallChangeVertical; }
			set { this.scrollbarSmallChangeVertical = value; }
		}

		/// <summary>The key-to-action mappings (the defaults are loaded on first use).</summary>
		[Browsable(false)]
		public UltraListViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new UltraListViewKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>The state of the control that the key mappings require or forbid.</summary>
		[Browsable(false)]
		public UltraListViewStates CurrentState
		{
			get
			{
				UltraListViewStates state = UltraListViewStates.None;
				if (this.ActiveItem != null)
					state |= UltraListViewStates.ItemActive;
				if (this.embeddableEditorManager.IsInEditMode)
					state |= UltraListViewStates.ItemInEditMode;
				SelectionType selectionType = this.itemSettings.SelectionType;
				if (selectionType != SelectionType.None)
					state |= UltraListViewStates.SupportsSelection;
				if (selectionType == SelectionType.Extended)
					state |= UltraListViewStates.SupportsExtendedSelection;
				if (this.IsViewIconic || this.itemSettingsResolved.IsMultiColumnList)
					state |= UltraListViewStates.SupportsHorizontalItemNavigation;
				if (this.view == UltraListViewStyle.Details && this.viewSettingsDetails.CheckBoxStyle != CheckBoxStyle.None)
					state |= UltraListViewStates.HasCheckboxes;
				if (this.IsHandleCreated && this.metrics.NeedsScrollbarHorizontal)
					state |= UltraListViewStates.NeedsHorizontalScrollbar;
				return state;
			}
		}

		internal UltraListViewEventManager EventManager
		{
			get { return this.eventManager; }
		}

		internal UltraListViewEmbeddableEditorManager EmbeddableEditorManager
		{
			get { return this.embeddableEditorManager; }
		}

		internal ItemSettingsResolved ItemSettingsResolved
		{
			get { return this.itemSettingsResolved; }
		}

		internal ControlMetrics Metrics
		{
			get { return this.metrics; }
		}

		internal ItemMetrics ItemMetrics
		{
			get { return this.itemMetrics; }
		}

		internal GroupMetrics GroupMetrics
		{
			get { return this.groupMetrics; }
		}

		internal UltraListViewScrollManager ScrollManager
		{
			get { return this.scrollManager; }
		}

		internal VisibleItemsCollection VisibleItems
		{
			get { return this.visibleItems; }
		}

		internal VisibleGroupsCollection VisibleGroups
		{
			get { return this.visibleGroups; }
		}

		internal VisibleColumnsCollection VisibleColumns
		{
			get { return this.visibleColumns; }
		}

		internal ItemSelectionManager SelectionManager
		{
			get { return this.selectionManager; }
		}

		/// <summary>The item that lasso selection drags (none: the plain view selects by click and keys).</summary>
		internal ISelectableItem LassoSelectionManager
		{
			get { return null; }
		}

		internal bool LassoSelectEnabled
		{
			// Always false in this stub because LassoSelectionManager is null, so no lasso
			// selection starts whatever ItemSettings.LassoSelectMode holds. The library lets the
			// chosen mouse button drag a lasso over the items.
			get { return this.LassoSelectionManager != null; }
		}

		/// <summary>Whether the groups are shown (never: the plain view shows no groups).</summary>
		internal bool ShowGroupsResolved
		{
			// The library shows the items in groups when its groups are turned on. This stub never
			// does.
			get { return false; }
		}

		internal bool IsViewIconic
		{
			get { return this.view == UltraListViewStyle.Icons || this.view == UltraListViewStyle.Tiles || this.view == UltraListViewStyle.Thumbnails; }
		}

		internal bool IsDeserializing
		{
			get { return false; }
		}

		internal bool Initializing
		{
			get { return this.initializing > 0; }
		}

		internal bool IsDisposingOrDisposed
		{
			get { return this.Disposing || this.IsDisposed; }
		}

		/// <summary>The control whose components are searched for an editor by name (the form, else the parent).</summary>
		internal Control EditorControlContainer
		{
			get { return (Control)this.FindForm() ?? this.Parent; }
		}

		/// <summary>The main element.</summary>
		[Browsable(false)]
		public UltraListViewUIElement UIElement
		{
			get
			{
				if (this.uiElement == null)
					this.uiElement = new UltraListViewUIElement(this);
				return this.uiElement;
			}
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraListViewRole(this);
		}

		#endregion // Properties

		#region Appearance resolution

		/// <summary>Merges the client area's own appearance: the control has none (nothing sets one), so nothing changes.</summary>
		internal void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		internal void ResolveColumnHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.viewSettingsDetails.HasColumnHeaderAppearance)
				this.viewSettingsDetails.ColumnHeaderAppearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion // Appearance resolution

		#region Items, selection and checking

		/// <summary>The item at the point of the control (null for none).</summary>
		public UltraListViewItem ItemFromPoint(Point point)
		{
			Point viewPoint = this.plainView.PointToClient(this.PointToScreen(point));
			ListViewItem hit = this.plainView.GetItemAt(viewPoint.X, viewPoint.Y);
			return hit == null ? null : hit.Tag as UltraListViewItem;
		}

		/// <summary>
		/// Makes the items the selected ones: raises ItemSelectionChanging with the new selection
		/// (a handler may cancel it or change it), then ItemSelectionChanged. False when cancelled.
		/// </summary>
		internal bool SetSelectedItems(UltraListViewItem[] items)
		{
			UltraListViewSelectedItemsCollection newSelection = new UltraListViewSelectedItemsCollection(this, false);
			newSelection.SetItems(items);
			ItemSelectionChangingEventArgs changing = new ItemSelectionChangingEventArgs(newSelection);
			this.eventManager.FireEvent(UltraListViewEventIds.ItemSelectionChanging, changing);
			if (changing.Cancel)
			{
				this.DirtyViewStates();
				return false;
			}
			this.selectedItems.SetItems(changing.SelectedItems.All);
			this.eventManager.FireEvent(UltraListViewEventIds.ItemSelectionChanged, new ItemSelectionChangedEventArgs(this));
			this.DirtyViewStates();
			return true;
		}

		/// <summary>Called after checked states were set without events: the checked items are rebuilt and the view redrawn.</summary>
		internal void NotifyCheckStateChanged()
		{
			this.checkedItems.IsDirty = true;
			this.DirtyViewStates();
		}

		/// <summary>Called when an item enters or leaves a state that its display depends on.</summary>
		internal void OnItemStateChange(UltraListViewItem item, ItemStates state)
		{
			if (item != null)
				this.DirtyViewStates();
		}

		/// <summary>Called after a column's sorting changed: the items are sorted again.</summary>
		internal void OnColumnSorted(UltraListViewColumnBase column)
		{
			this.items.DirtySort();
			this.visibleItems.IsDirty = true;
			this.DirtyView();
		}

		/// <summary>Called after items were added or removed.</summary>
		internal void OnItemsChanged()
		{
			this.visibleItems.IsDirty = true;
			this.checkedItems.IsDirty = true;
			this.selectedItems.IsDirty = true;
			this.metrics.DirtyContainerSize();
			this.DirtyView();
		}

		/// <summary>Called after sub-item columns were added or removed.</summary>
		internal void OnColumnsChanged()
		{
			this.metrics.DirtyCache();
			this.DirtyView();
		}

		private void OnItemsPropChanged(PropChangeInfo propChange)
		{
			if (propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.CheckState)
			{
				this.DirtyViewStates();
				return;
			}
			this.visibleItems.IsDirty = true;
			this.versionNumberManager.DirtyVersionNumber(ref this.versionNumberManager.ItemTextSizeVersion);
			this.DirtyView();
		}

		private void OnSettingsPropChanged(PropChangeInfo propChange)
		{
			this.items.DirtySort();
			this.visibleItems.IsDirty = true;
			this.metrics.DirtyCache();
			this.DirtyView();
		}

		/// <summary>Selects one item: the others are unselected, the item becomes the pivot of range selection.</summary>
		private bool SelectOnly(UltraListViewItem item)
		{
			this.pivotItem = item;
			return this.SetSelectedItems(item == null ? new UltraListViewItem[0] : new UltraListViewItem[] { item });
		}

		/// <summary>Selects the visible items from the pivot item to <paramref name="item"/>.</summary>
		private bool SelectRangeTo(UltraListViewItem item)
		{
			UltraListViewItem pivot = this.pivotItem != null && this.pivotItem.ItemsCollection == this.items ? this.pivotItem : item;
			int from = this.visibleItems.IndexOf(pivot), to = this.visibleItems.IndexOf(item);
			if (from < 0 || to < 0)
				return false;
			ArrayList range = new ArrayList();
			for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
				range.Add(this.visibleItems[i]);
			this.pivotItem = pivot;
			return this.SetSelectedItems((UltraListViewItem[])range.ToArray(typeof(UltraListViewItem)));
		}

		#endregion // Items, selection and checking

		#region Actions

		/// <summary>Performs the action when the key mappings allow it in the current state; true when it was performed.</summary>
		public bool PerformAction(UltraListViewAction action, bool shiftKeyDown, bool ctlKeyDown)
		{
			// This stub ignores shiftKeyDown and ctlKeyDown. Only the action's plain, NoSelect or
			// RangeSelect variant decides how the selection changes, through MoveTo. The library
			// also takes the two key flags into account.
			if (!this.KeyActionMappings.IsActionAllowed(action, (long)this.CurrentState))
				return false;
			UltraListViewItem active = this.ActiveItem;
			int count = this.visibleItems.Count;
			int index = active == null ? -1 : this.visibleItems.IndexOf(active);
			int pageSize = Math.Max(this.metrics.ItemViewableAreaSize.Height / Math.Max(this.itemMetrics.ItemHeightList, 1), 1);
			switch (action)
			{
				case UltraListViewAction.ActivateFirst:
				case UltraListViewAction.ActivateFirstNoSelect:
				case UltraListViewAction.ActivateFirstRangeSelect:
					return this.MoveTo(action, count > 0 ? 0 : -1, UltraListViewAction.ActivateFirstNoSelect, UltraListViewAction.ActivateFirstRangeSelect);
				case UltraListViewAction.ActivateLast:
				case UltraListViewAction.ActivateLastNoSelect:
				case UltraListViewAction.ActivateLastRangeSelect:
					return this.MoveTo(action, count - 1, UltraListViewAction.ActivateLastNoSelect, UltraListViewAction.ActivateLastRangeSelect);
				case UltraListViewAction.ActivateNext:
				case UltraListViewAction.ActivateNextNoSelect:
				case UltraListViewAction.ActivateNextRangeSelect:
					return this.MoveTo(action, index + 1, UltraListViewAction.ActivateNextNoSelect, UltraListViewAction.ActivateNextRangeSelect);
				// In this stub, Below and Above step one visible item like Next and Previous,
				// which fits a single-column details list. The library moves by rows of the item
				// layout in the iconic views.
				case UltraListViewAction.ActivateBelow:
				case UltraListViewAction.ActivateBelowNoSelect:
				case UltraListViewAction.ActivateBelowRangeSelect:
					return this.MoveTo(action, index + 1, UltraListViewAction.ActivateBelowNoSelect, UltraListViewAction.ActivateBelowRangeSelect);
				case UltraListViewAction.ActivatePrevious:
				case UltraListViewAction.ActivatePreviousNoSelect:
				case UltraListViewAction.ActivatePreviousRangeSelect:
					return this.MoveTo(action, index - 1, UltraListViewAction.ActivatePreviousNoSelect, UltraListViewAction.ActivatePreviousRangeSelect);
				case UltraListViewAction.ActivateAbove:
				case UltraListViewAction.ActivateAboveNoSelect:
				case UltraListViewAction.ActivateAboveRangeSelect:
					return this.MoveTo(action, index - 1, UltraListViewAction.ActivateAboveNoSelect, UltraListViewAction.ActivateAboveRangeSelect);
				case UltraListViewAction.PageDown:
				case UltraListViewAction.PageDownNoSelect:
				case UltraListViewAction.PageDownRangeSelect:
					return this.MoveTo(action, Math.Min(index + pageSize, count - 1), UltraListViewAction.PageDownNoSelect, UltraListViewAction.PageDownRangeSelect);
				case UltraListViewAction.PageUp:
				case UltraListViewAction.PageUpNoSelect:
				case UltraListViewAction.PageUpRangeSelect:
					return this.MoveTo(action, Math.Max(index - pageSize, count > 0 ? 0 : -1), UltraListViewAction.PageUpNoSelect, UltraListViewAction.PageUpRangeSelect);
				case UltraListViewAction.SelectItem:
					return active != null && this.SelectOnly(active);
				case UltraListViewAction.ToggleItemSelectedState:
					if (active == null)
						return false;
					if (active.IsSelected)
						this.selectedItems.Remove(active);
					else
						this.selectedItems.Add(active);
					return true;
				case UltraListViewAction.SelectAllItems:
					UltraListViewItem[] all = new UltraListViewItem[count];
					for (int i = 0; i < count; i++)
						all[i] = this.visibleItems[i];
					return this.SetSelectedItems(all);
				case UltraListViewAction.SetNextCheckStateForSelectedItems:
					UltraListViewItem[] selected = this.selectedItems.All;
					if (selected.Length == 0)
						return false;
					CheckState next = active != null && active.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
					foreach (UltraListViewItem item in selected)
						item.CheckState = next;
					return true;
				case UltraListViewAction.EnterEditMode:
					return active != null && active.BeginEdit();
				case UltraListViewAction.ExitEditModeSaveChanges:
					return active != null && active.EndEdit(false);
				case UltraListViewAction.ExitEditModeDiscardChanges:
					return active != null && active.EndEdit(true);
				case UltraListViewAction.ScrollHorizontalBySmallDecrement:
					this.scrollManager.Scroll(Orientation.Horizontal, ScrollEventType.SmallDecrement, UltraListViewScrollManager.ScrollSource.MousePan);
					return true;
				case UltraListViewAction.ScrollHorizontalBySmallIncrement:
					this.scrollManager.Scroll(Orientation.Horizontal, ScrollEventType.SmallIncrement, UltraListViewScrollManager.ScrollSource.MousePan);
					return true;
			}
			return false;
		}

		/// <summary>Activates the visible item at the index and selects it (not for a NoSelect action; from the pivot for a RangeSelect action).</summary>
		private bool MoveTo(UltraListViewAction action, int index, UltraListViewAction noSelect, UltraListViewAction rangeSelect)
		{
			if (index < 0 || index >= this.visibleItems.Count)
				return false;
			UltraListViewItem item = this.visibleItems[index];
			if (!item.Activate())
				return false;
			if (action == rangeSelect)
				return this.SelectRangeTo(item);
			if (action != noSelect)
				return this.SelectOnly(item);
			return true;
		}

		internal bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return actionCode is UltraListViewAction && this.PerformAction((UltraListViewAction)actionCode, shiftKeyDown, ctlKeyDown);
		}

		internal void InternalOnKeyDown(KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		internal void InternalOnKeyPress(KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		internal void InternalOnKeyUp(KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		#endregion // Actions

		#region Accessibility

		internal AccessibleObject CreateAccessibilityInstance(UltraListViewItem item)
		{
			return new UltraListViewItem.ListViewItemAccessibleObject(item);
		}

		internal AccessibleObject CreateAccessibilityInstance(UltraListViewColumnBase column)
		{
			return new UltraListViewColumnBase.ColumnHeaderAccessibleObject(column);
		}

		/// <summary>The number of column headers the accessible children start with (those of the details view).</summary>
		internal int GetVisibleColumnHeaderCount()
		{
			return this.view == UltraListViewStyle.Details ? this.visibleColumns.Count : 0;
		}

		#endregion // Accessibility

		#region Plain view

		/// <summary>Shows the items again in the plain view (at the next idle moment of the UI thread).</summary>
		private void DirtyView()
		{
			this.viewStatesOnly = false;
			this.PostViewSync();
		}

		/// <summary>Shows the selected, checked and active states again in the plain view (rows, order and texts are unchanged).</summary>
		private void DirtyViewStates()
		{
			if (!this.viewSyncPending && this.IsHandleCreated && !this.IsUpdating)
				this.viewStatesOnly = true;
			this.PostViewSync();
		}

		private void PostViewSync()
		{
			if (this.syncing || this.viewSyncPending || !this.IsHandleCreated || this.IsUpdating || this.IsDisposingOrDisposed)
				return;
			this.viewSyncPending = true;
			this.BeginInvoke(new MethodInvoker(this.SyncView));
		}

		/// <summary>Fills the plain view with the visible columns and the visible items in their order (or only sets the rows' states again).</summary>
		internal void SyncView()
		{
			this.viewSyncPending = false;
			if (this.IsDisposingOrDisposed)
				return;
			bool statesOnly = this.viewStatesOnly;
			this.viewStatesOnly = false;
			this.syncing = true;
			try
			{
				if (statesOnly)
				{
					foreach (ListViewItem shown in this.plainView.Items)
					{
						UltraListViewItem item = (UltraListViewItem)shown.Tag;
						shown.Checked = item.CheckState == CheckState.Checked;
						shown.Selected = item.IsSelected;
						shown.Focused = item.IsActive;
					}
					return;
				}
				System.Windows.Forms.ListView view = this.plainView;
				view.BeginUpdate();
				view.Items.Clear();
				view.Columns.Clear();
				view.CheckBoxes = this.viewSettingsDetails.CheckBoxStyle != CheckBoxStyle.None;
				view.SmallImageList = this.viewSettingsDetails.ImageList;
				view.MultiSelect = this.itemSettings.SelectionType == SelectionType.Extended;
				int columnCount = this.visibleColumns.Count;
				for (int i = 0; i < columnCount; i++)
				{
					UltraListViewColumnBase column = this.visibleColumns[i];
					view.Columns.Add(column.Key, column.SettingsResolved.Text, column.SettingsResolved.Width);
				}
				int count = this.visibleItems.Count;
				for (int i = 0; i < count; i++)
				{
					UltraListViewItem item = this.visibleItems[i];
					ListViewItem row = new ListViewItem(item.Text);
					row.Tag = item;
					for (int c = 1; c < columnCount; c++)
					{
						UltraListViewSubItemColumn column = (UltraListViewSubItemColumn)this.visibleColumns[c];
						object value = item.GetSubItemValue(column);
						row.SubItems.Add(value == null ? string.Empty : value.ToString());
					}
					if (item.HasAppearance && item.Appearance.Image is int)
						row.ImageIndex = (int)item.Appearance.Image;
					row.Checked = item.CheckState == CheckState.Checked;
					view.Items.Add(row);
					row.Selected = item.IsSelected;
					row.Focused = item.IsActive;
				}
				view.EndUpdate();
			}
			finally
			{
				this.syncing = false;
			}
		}

		/// <summary>Notes a double-click off the check boxes until the button is released: mono's list view toggles the check box of the item double-clicked right after the mouse down.</summary>
		private void OnPlainViewMouseDown(object sender, MouseEventArgs e)
		{
			this.textDoubleClicked = e.Clicks > 1 && this.plainView.HitTest(e.Location).Location != ListViewHitTestLocations.StateImage;
		}

		private void OnPlainViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.OnDoubleClick(EventArgs.Empty);
			ListViewItem hit = this.plainView.GetItemAt(e.X, e.Y);
			UltraListViewItem item = hit == null ? null : hit.Tag as UltraListViewItem;
			if (item != null)
				this.eventManager.FireEvent(UltraListViewEventIds.ItemDoubleClick, new ItemDoubleClickEventArgs(item));
		}

		private void OnPlainViewItemChecked(object sender, ItemCheckedEventArgs e)
		{
			UltraListViewItem item = this.syncing ? null : e.Item.Tag as UltraListViewItem;
			if (item == null)
				return;
			if (!this.textDoubleClicked)
				item.CheckState = e.Item.Checked ? CheckState.Checked : CheckState.Unchecked;
			if ((item.CheckState == CheckState.Checked) != e.Item.Checked)
				this.DirtyViewStates();
		}

		private void OnPlainViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.syncing)
				return;
			ArrayList selection = new ArrayList();
			foreach (ListViewItem row in this.plainView.SelectedItems)
				selection.Add(row.Tag);
			ListViewItem focused = this.plainView.FocusedItem;
			if (focused != null && focused.Selected)
				this.ActiveItem = focused.Tag as UltraListViewItem;
			if (selection.Count == 1)
				this.pivotItem = (UltraListViewItem)selection[0]; // a range selected by keys starts at the item clicked
			this.SetSelectedItems((UltraListViewItem[])selection.ToArray(typeof(UltraListViewItem)));
		}

		private void OnPlainViewColumnClick(object sender, ColumnClickEventArgs e)
		{
			UltraListViewColumnBase column = e.Column < this.visibleColumns.Count ? this.visibleColumns[e.Column] : null;
			if (column != null && column.SettingsResolved.AllowSorting)
				column.SortHelper();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.viewStatesOnly = false;
			this.SyncView();
		}

		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate(invalidate);
			this.DirtyView();
		}

		/// <summary>
		/// The WinForms list view that shows the items. A key reaches the list view first (mono's
		/// list view moves its selection before the key reaches OnKeyDown); a key mapped to one
		/// of its key actions performs that and nothing else.
		/// </summary>
		private sealed class PlainListView : System.Windows.Forms.ListView
		{
			private const int WM_KEYDOWN = 0x100;
			private const int WM_SYSKEYDOWN = 0x104;
			private readonly UltraListView listView;

			internal PlainListView(UltraListView listView)
			{
				this.listView = listView;
			}

			public override bool PreProcessMessage(ref Message msg)
			{
				if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
				{
					KeyEventArgs e = new KeyEventArgs((Keys)msg.WParam.ToInt32() | Control.ModifierKeys);
					this.listView.InternalOnKeyDown(e);
					if (e.Handled)
						return true;
				}
				return base.PreProcessMessage(ref msg);
			}
		}

		#endregion // Plain view

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing++;
		}

		void ISupportInitialize.EndInit()
		{
			if (this.initializing > 0)
				this.initializing--;
			this.DirtyView();
		}

		#endregion // ISupportInitialize

		#region ISelectionManager

		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			UltraListViewItem listItem = item as UltraListViewItem;
			return listItem != null && listItem.Activate();
		}

		void ISelectionManager.ClearInitialSelection()
		{
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
		}

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
		}

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			return this.pivotItem;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			return null;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			return item is UltraListViewItem && item.IsSelectable;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return this.itemSettings.SelectionType != SelectionType.Extended && this.selectedItems.Count > 0;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
		{
			return this.ItemFromPoint(point);
		}

		void ISelectionManager.OnDragEnd(bool cancelled)
		{
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
		}

		bool ISelectionManager.OnDragStart(ISelectableItem dragObject, Point mousePosition)
		{
			return false;
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
		{
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool forceToggle)
		{
			UltraListViewItem listItem = item as UltraListViewItem;
			return listItem != null && this.SelectOnly(listItem);
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool forceToggle)
		{
			UltraListViewItem listItem = item as UltraListViewItem;
			return listItem != null && this.SelectRangeTo(listItem);
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
			this.pivotItem = item as UltraListViewItem;
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool forceToggle)
		{
			UltraListViewItem listItem = item as UltraListViewItem;
			if (listItem == null || !listItem.IsSelected)
				return false;
			this.selectedItems.Remove(listItem);
			return true;
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool forceToggle)
		{
			return false;
		}

		#endregion // ISelectionManager

		#region Serialization

		/// <summary>Writes the control's settings into serialization data (the streamer's entries).</summary>
		internal void SerializationHelper(SerializationInfo info, StreamingContext context)
		{
			if (this.borderStyle != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);
			if (this.items.Count > 0)
				Utils.SerializeProperty(info, "Items", this.items);
			if (this.itemSettings.ShouldSerialize())
				Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);
			if (this.mainColumn.ShouldSerialize())
				Utils.SerializeProperty(info, "MainColumn", this.mainColumn);
			if (this.subItemColumns.Count > 0)
				Utils.SerializeProperty(info, "SubItemColumns", this.subItemColumns);
			if (this.view != UltraListViewStyle.Icons)
				Utils.SerializeProperty(info, "View", this.view);
			if (this.viewSettingsDetails.ShouldSerialize())
				Utils.SerializeProperty(info, "ViewSettingsDetails", this.viewSettingsDetails);
			if (this.viewSettingsList.ShouldSerialize())
				Utils.SerializeProperty(info, "ViewSettingsList", this.viewSettingsList);
		}

		#endregion // Serialization

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.embeddableEditorManager.OnDispose();
				if (this.license != null)
					this.license.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Takes items out of the selection without events (an item that leaves the control).</summary>
		internal class ItemSelectionManager
		{
			private readonly UltraListView listView;

			internal ItemSelectionManager(UltraListView listView)
			{
				this.listView = listView;
			}

			internal void DeselectItem(UltraListViewItem item, bool fireEvents)
			{
				UltraListViewSelectedItemsCollection selected = this.listView.selectedItems;
				ArrayList remaining = new ArrayList(selected.All);
				remaining.Remove(item);
				UltraListViewItem[] items = (UltraListViewItem[])remaining.ToArray(typeof(UltraListViewItem));
				if (fireEvents)
					this.listView.SetSelectedItems(items);
				else
					selected.SetItems(items);
			}
		}
	}
}
