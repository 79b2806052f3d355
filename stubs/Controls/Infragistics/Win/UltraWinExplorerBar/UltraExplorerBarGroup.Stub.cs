// Stand-in for the absent part of the controls library: the missing half of the explorer bar group (its data, state, layout and container).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	[Serializable]
	public partial class UltraExplorerBarGroup : IDeserializationCallback
	{
		#region Fields

		private string text = string.Empty;
		private string toolTipText = string.Empty;
		private bool expanded = true;
		private bool enabled = true;
		private bool visible = true;
		private int columnsSpanned = 1;
		private UltraExplorerBarItemsCollection items;
		private UltraExplorerBarGroupSettings settings;
		private UltraExplorerBarItemSettings itemSettings;
		private UltraExplorerBarContainerControl container;
		[NonSerialized]
		private UltraExplorerBarGroupsCollection parentCollection;
		[NonSerialized]
		private SerializationInfo serializationInfo;
		[NonSerialized]
		private UltraExplorerBarGroupSettingsResolved settingsResolved;
		[NonSerialized]
		private VisibleItemsManager visibleItemsManager;
		[NonSerialized]
		private AccessibleObject accessibilityObject;
		[NonSerialized]
		private AccessibleObject navigationPaneHeaderAccesibleObject;
		[NonSerialized]
		private AccessibleObject overflowButtonAccesibleObject;
		[NonSerialized]
		private AccessibleObject editorAccessibilityObject;
		[NonSerialized]
		internal MouseButtons lastMouseButtonDownOnHeader;
		[NonSerialized]
		private int visibleIndex = -1;
		[NonSerialized]
		private int activateableIndex = -1;
		[NonSerialized]
		private int itemScrollPosition;
		[NonSerialized]
		private int cachedHeaderHeight = -1;
		[NonSerialized]
		private Rectangle virtualRect = Rectangle.Empty;
		[NonSerialized]
		private Rectangle virtualRectNavigationGroupHeaderArea = Rectangle.Empty;
		[NonSerialized]
		private Rectangle virtualRectNavigationOverflowButtonArea = Rectangle.Empty;
		[NonSerialized]
		private int itemAreaHeight;
		[NonSerialized]
		private bool isHeaderHotTracking;
		[NonSerialized]
		private bool isBeingRepositioned;
		[NonSerialized]
		private bool inherited;
		[NonSerialized]
		private bool ignoreContainerControlResize;
		[NonSerialized]
		private bool containerControlNeedsRefresh;
		[NonSerialized]
		private bool isDropHighlightGroup;

		#endregion // Fields

		#region Constructors

		public UltraExplorerBarGroup()
		{
		}

		public UltraExplorerBarGroup(string key) : base(key)
		{
		}

		/// <summary>Reads the group back from serialization data (see <see cref="ISerializable.GetObjectData"/>) once the whole graph is read.</summary>
		protected UltraExplorerBarGroup(SerializationInfo info, StreamingContext context)
		{
			// The objects the data refers to may not be read yet here (the XML layout refers forward).
			this.serializationInfo = info;
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			SerializationInfo info = this.serializationInfo;
			if (info == null)
				return;
			this.serializationInfo = null;
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
						break;
					case "Expanded":
						this.expanded = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.expanded);
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					case "ColumnsSpanned":
						this.columnsSpanned = (int)Utils.DeserializeProperty(entry, typeof(int), this.columnsSpanned);
						break;
					case "Items":
						this.items = (UltraExplorerBarItemsCollection)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemsCollection), null);
						break;
					case "Settings":
						this.settings = (UltraExplorerBarGroupSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarGroupSettings), null);
						break;
					case "ItemSettings":
						this.itemSettings = (UltraExplorerBarItemSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemSettings), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
			if (this.items != null)
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (this.settings != null)
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if (this.itemSettings != null)
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);
			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text);
			if (this.ShouldSerializeToolTipText())
				Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);
			if (this.ShouldSerializeExpanded())
				Utils.SerializeProperty(info, "Expanded", this.expanded);
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.enabled);
			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, "Visible", this.visible);
			if (this.ShouldSerializeColumnsSpanned())
				Utils.SerializeProperty(info, "ColumnsSpanned", this.columnsSpanned);
			if (this.ShouldSerializeItems())
				Utils.SerializeProperty(info, "Items", this.items);
			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.settings);
			if (this.ShouldSerializeItemSettings())
				Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		/// <summary>Attaches the group to its collection (null when it is removed from it).</summary>
		internal void InitializeOwner(UltraExplorerBarGroupsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
			if (this.items != null)
				this.items.Initialize(this);
			if (this.settings != null)
				this.settings.Initialize(this);
			if (this.itemSettings != null)
				this.itemSettings.Initialize(this);
			this.cachedHeaderHeight = -1;
			if (this.visibleItemsManager != null)
				this.visibleItemsManager.VisibleItemsDirty = true;
		}

		#endregion // Constructors

		#region Owner

		/// <summary>The explorer bar the group belongs to (null when it is in none).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBar ExplorerBar
		{
			get { return this.parentCollection != null ? this.parentCollection.ExplorerBar : null; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarGroupsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The group's position in the explorer bar's groups (-1 when it is in none).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get { return this.parentCollection != null ? this.parentCollection.IndexOf(this) : -1; }
		}

		/// <summary>The key; a key another group of the collection has is refused.</summary>
		public override string Key
		{
			get { return base.Key; }
			set
			{
				if (this.parentCollection != null && !string.IsNullOrEmpty(value))
				{
					int index = this.parentCollection.IndexOf(value);
					if (index >= 0 && this.parentCollection[index] != this)
						throw new ArgumentException("A group with the key '" + value + "' exists already.", "value");
				}
				base.Key = value;
			}
		}

		internal void InternalNotifyPropChange(PropertyIds propId)
		{
			this.NotifyPropChange(propId);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.items)
			{
				this.VisibleItemsManager.VisibleItemsDirty = true;
				this.NotifyPropChange(PropertyIds.Items, propChange);
			}
			else if (propChange.Source == this.settings)
			{
				this.settingsResolved = null;
				this.cachedHeaderHeight = -1;
				this.NotifyPropChange(PropertyIds.GroupSettings, propChange);
			}
			else if (propChange.Source == this.itemSettings)
				this.NotifyPropChange(PropertyIds.ItemSettings, propChange);
		}

		#endregion // Owner

		#region Data properties

		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Text")]
		public string Text
		{
			get { return this.text; }
			set
			{
				value = value ?? string.Empty;
				if (value == this.text)
					return;
				this.text = value;
				this.cachedHeaderHeight = -1;
				this.NotifyPropChange(PropertyIds.Text);
			}
		}

		public bool ShouldSerializeText()
		{
			return this.text.Length > 0;
		}

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				value = value ?? string.Empty;
				if (value == this.toolTipText)
					return;
				this.toolTipText = value;
				this.NotifyPropChange(PropertyIds.ToolTipText);
			}
		}

		public bool ShouldSerializeToolTipText()
		{
			return this.toolTipText.Length > 0;
		}

		/// <summary>The tool tip shown for the header: the tool tip text, else the text.</summary>
		internal string ToolTipTextResolved
		{
			get { return this.toolTipText.Length > 0 ? this.toolTipText : this.text; }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (value == this.enabled)
					return;
				this.enabled = value;
				if (this.ExplorerBar != null)
				{
					if (!value && this.ExplorerBar.ActiveGroup == this)
						this.ExplorerBar.ActiveGroup = null;
					this.ExplorerBar.VisibleGroupsManager.ActivateableGroupsDirty = true;
				}
				this.NotifyPropChange(PropertyIds.Enabled);
			}
		}

		public bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		/// <summary>Whether the group and its explorer bar are enabled.</summary>
		internal bool EnabledResolved
		{
			get { return this.enabled && (this.ExplorerBar == null || this.ExplorerBar.Enabled); }
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value == this.visible)
					return;
				this.visible = value;
				if (this.ExplorerBar != null)
				{
					if (!value && this.ExplorerBar.ActiveGroup == this)
						this.ExplorerBar.ActiveGroup = null;
					this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
				}
				this.NotifyPropChange(PropertyIds.Visible);
			}
		}

		public bool ShouldSerializeVisible()
		{
			return !this.visible;
		}

		internal bool VisibleResolved
		{
			get { return this.GetVisibleResolved(false); }
		}

		/// <summary>Whether the group shows: it is visible and in an explorer bar (and that bar is visible when <paramref name="checkControl"/>).</summary>
		internal bool GetVisibleResolved(bool checkControl)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (!this.visible || explorerBar == null)
				return false;
			return !checkControl || explorerBar.Visible;
		}

		public bool ShouldSerializeColumnsSpanned()
		{
			return this.columnsSpanned != 1;
		}

		/// <summary>The group's items.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemsCollection Items
		{
			get
			{
				if (this.items == null)
				{
					this.items = new UltraExplorerBarItemsCollection(this);
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.items;
			}
		}

		public bool ShouldSerializeItems()
		{
			return this.items != null && this.items.Count > 0;
		}

		/// <summary>The group's own settings (those left at their defaults come from the explorer bar's GroupSettings).</summary>
		public UltraExplorerBarGroupSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new UltraExplorerBarGroupSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.settings;
			}
		}

		public bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>The settings the group's items share (those left at their defaults come from the explorer bar's ItemSettings).</summary>
		public UltraExplorerBarItemSettings ItemSettings
		{
			get
			{
				if (this.itemSettings == null)
				{
					this.itemSettings = new UltraExplorerBarItemSettings(this);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.itemSettings;
			}
		}

		internal bool HasItemSettings
		{
			get { return this.itemSettings != null; }
		}

		public bool ShouldSerializeItemSettings()
		{
			return this.itemSettings != null && this.itemSettings.ShouldSerialize();
		}

		/// <summary>The group's settings resolved against the explorer bar's GroupSettings and the defaults.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarGroupSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new UltraExplorerBarGroupSettingsResolved(this);
				return this.settingsResolved;
			}
		}

		/// <summary>The style of the group's items when theirs is left at Default.</summary>
		internal ItemStyle DefaultItemStyle
		{
			get
			{
				if (this.itemSettings != null && this.itemSettings.Style != ItemStyle.Default)
					return this.itemSettings.Style;
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar != null && explorerBar.ItemSettings.Style != ItemStyle.Default)
					return explorerBar.ItemSettings.Style;
				return ItemStyle.Button;
			}
		}

		internal bool IsControlContainer
		{
			get { return this.SettingsResolved.Style == GroupStyle.ControlContainer; }
		}

		internal bool IsDisplayingLargeHeaderImages
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && explorerBar.UseLargeGroupHeaderImagesResolved;
			}
		}

		internal ImageList NavigationOverflowButtonImageList
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return null;
				return explorerBar.UseLargeNavigationOverflowButtonImages ? explorerBar.ImageListLarge : explorerBar.ImageListSmall;
			}
		}

		/// <summary>The glyph of the expansion indicator (none in the stand-in: nothing is drawn).</summary>
		internal Image ExpansionIndicatorImage
		{
			get { return null; }
		}

		#endregion // Data properties

		#region Expanded, selected, active

		/// <summary>
		/// Whether the group shows its items. Changing it raises GroupExpanding or GroupCollapsing
		/// (a handler may cancel) and then GroupExpanded or GroupCollapsed.
		/// </summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (value == this.expanded)
					return;
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || explorerBar.IsInitializing)
				{
					this.InternalSetExpanded(value);
					this.NotifyPropChange(PropertyIds.Expanded);
					return;
				}

				CancelableGroupEventArgs e = new CancelableGroupEventArgs(this);
				explorerBar.FireEvent(value ? UltraExplorerBarEventIds.GroupExpanding : UltraExplorerBarEventIds.GroupCollapsing, e);
				if (e.Cancel)
					return;

				bool animate = explorerBar.AnimationEnabled && explorerBar.IsHandleCreated && explorerBar.Visible;
				if (explorerBar.IsExplorerBarStyle && explorerBar.UIElement != null)
				{
					// The explorer bar expands or collapses the group and raises GroupExpanded or
					// GroupCollapsed (at the animation's end when it animates).
					explorerBar.AnimateGroupExpansion(this, animate);
					return;
				}

				this.InternalSetExpanded(value);
				this.NotifyPropChange(PropertyIds.Expanded);
				explorerBar.FireEvent(value ? UltraExplorerBarEventIds.GroupExpanded : UltraExplorerBarEventIds.GroupCollapsed, new GroupEventArgs(this));
			}
		}

		public bool ShouldSerializeExpanded()
		{
			return !this.expanded;
		}

		/// <summary>Sets the expanded state without events.</summary>
		internal void InternalSetExpanded(bool expanded)
		{
			this.expanded = expanded;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null)
				return;
			if (!expanded && explorerBar.ActiveItem != null && explorerBar.ActiveItem.Group == this)
				explorerBar.ActiveGroup = this;
			explorerBar.VisibleGroupsManager.GroupPositionsDirty = true;
			explorerBar.VisibleGroupsManager.ActivateableGroupsDirty = true;
		}

		/// <summary>Whether the group's items show: expanded in the explorer bar style, selected in the others.</summary>
		internal bool ExpandedResolved
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || explorerBar.IsExplorerBarStyle)
					return this.expanded;
				return this.Selected;
			}
		}

		/// <summary>Whether the group is the explorer bar's selected group (the one showing its items outside the explorer bar style).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Selected
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && explorerBar.SelectedGroup == this;
			}
			set
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar != null && value)
					explorerBar.SelectedGroup = this;
			}
		}

		/// <summary>Whether the group is the explorer bar's active group.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && explorerBar.ActiveGroup == this;
			}
			set
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return;
				if (value)
					explorerBar.ActiveGroup = this;
				else if (explorerBar.ActiveGroup == this)
					explorerBar.ActiveGroup = null;
			}
		}

		/// <summary>Whether the group can become the active group: visible, enabled and with a visible header.</summary>
		internal bool IsActivateable
		{
			get { return this.VisibleResolved && this.EnabledResolved && this.SettingsResolved.HeaderVisible; }
		}

		/// <summary>The checked state-button item of the group (null when none is checked).</summary>
		internal UltraExplorerBarItem CheckedItem
		{
			get
			{
				if (this.items == null)
					return null;
				foreach (UltraExplorerBarItem item in this.items)
				{
					if (item.Checked)
						return item;
				}
				return null;
			}
		}

		internal bool IsInEditMode
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && explorerBar.objectInEditMode == this && this.SettingsResolved.Editor.IsInEditMode;
			}
		}

		internal bool IsHeaderHotTracking
		{
			get { return this.isHeaderHotTracking; }
			set { this.isHeaderHotTracking = value; }
		}

		internal bool IsDropHighlightGroup
		{
			get { return this.isDropHighlightGroup; }
			set { this.isDropHighlightGroup = value; }
		}

		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set { this.isBeingRepositioned = value; }
		}

		/// <summary>Whether the group comes from an inherited form (it may not be changed in the designer then).</summary>
		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}

		internal bool CanBeModified
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return !(this.inherited && explorerBar != null && explorerBar.IsDesignMode);
			}
		}

		/// <summary>Throws <see cref="InvalidOperationException"/> when the group may not be changed (an inherited group in the designer).</summary>
		internal void VerifyCanBeModified()
		{
			if (!this.CanBeModified)
				throw new InvalidOperationException(SR.GetString("LE_InheritedGroupCannotBeModified"));
		}

		/// <summary>Clicks the header: in the explorer bar style it expands or collapses the group, in the others it selects it.</summary>
		internal void DoHeaderClick()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || !this.EnabledResolved)
				return;
			explorerBar.FireEvent(UltraExplorerBarEventIds.GroupClick, new GroupEventArgs(this));
			if (explorerBar.IsExplorerBarStyle)
			{
				if (this.CanBeModified)
					this.Expanded = !this.expanded;
			}
			else
				explorerBar.SelectedGroup = this;
		}

		/// <summary>Makes the group active and puts its header text in edit mode (when editing is allowed).</summary>
		public void Rename()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || !this.SettingsResolved.AllowEdit || !this.IsActivateable)
				return;
			explorerBar.ActiveGroup = this;
			if (explorerBar.ActiveGroup != this)
				return;
			UIElement header = this.UltraExplorerBarGroupHeaderUIElement;
			UltraExplorerBarUtility.EnterEditMode(explorerBar, this.SettingsResolved.Editor, header);
		}

		#endregion // Expanded, selected, active

		#region Visible and activateable items

		internal VisibleItemsManager VisibleItemsManager
		{
			get
			{
				if (this.visibleItemsManager == null)
					this.visibleItemsManager = new VisibleItemsManager(this);
				return this.visibleItemsManager;
			}
		}

		/// <summary>The visible items, in order.</summary>
		internal ItemArrayList VisibleItems
		{
			get { return this.VisibleItemsManager.VisibleItems; }
		}

		/// <summary>The items that can become the active item, in order.</summary>
		internal ItemArrayList ActivateableItems
		{
			get { return this.VisibleItemsManager.ActivateableItems; }
		}

		/// <summary>The group's position among the visible groups (-1 when it is not visible).</summary>
		internal int VisibleIndex
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return -1;
				explorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.visibleIndex;
			}
		}

		/// <summary>The group's position among the activateable groups (-1 when it is not one).</summary>
		internal int ActivateableIndex
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return -1;
				explorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.activateableIndex;
			}
		}

		internal void SetVisibleIndexes(int visibleIndex, int activateableIndex)
		{
			this.visibleIndex = visibleIndex;
			this.activateableIndex = activateableIndex;
		}

		/// <summary>The first activateable item shown in the item area (at the item scroll position outside the explorer bar style).</summary>
		internal UltraExplorerBarItem FirstVisibleItem
		{
			get
			{
				foreach (UltraExplorerBarItem item in this.ActivateableItems)
				{
					if (item.VirtualRow >= this.itemScrollPosition)
						return item;
				}
				return null;
			}
		}

		/// <summary>The last activateable item that shows completely in the item area.</summary>
		internal UltraExplorerBarItem LastFullyVisibleItem
		{
			get
			{
				System.Collections.ArrayList rows = this.VisibleItemsManager.RowHeights;
				UltraExplorerBarItem last = null;
				foreach (UltraExplorerBarItem item in this.ActivateableItems)
				{
					if (item.VirtualRow < this.itemScrollPosition)
						continue;
					int bottom = 0;
					for (int i = this.itemScrollPosition; i <= item.VirtualRow && i < rows.Count; i++)
						bottom += (int)rows[i];
					if (this.itemAreaHeight > 0 && bottom > this.itemAreaHeight)
						break;
					last = item;
				}
				return last;
			}
		}

		/// <summary>Makes the checked item, else the first item, the first one shown.</summary>
		internal void EnsureCheckedItemOrFirstItemVisible()
		{
			UltraExplorerBarItem item = this.CheckedItem;
			if (item != null && item.VisibleResolved)
				item.EnsureItemInView(false);
			else
				this.ItemScrollPosition = 0;
		}

		#endregion // Visible and activateable items

		#region Layout

		/// <summary>The group's rectangle in the explorer bar's unscrolled layout (empty when it is not laid out).</summary>
		internal Rectangle VirtualRect
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar != null)
					explorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualRect;
			}
			set { this.virtualRect = value; }
		}

		/// <summary>The group's header rectangle in the navigation pane's header area (empty when the header is not there).</summary>
		internal Rectangle VirtualRectNavigationGroupHeaderArea
		{
			get { return this.virtualRectNavigationGroupHeaderArea; }
			set { this.virtualRectNavigationGroupHeaderArea = value; }
		}

		/// <summary>The group's button rectangle in the navigation pane's overflow area (empty when the button is not there).</summary>
		internal Rectangle VirtualRectNavigationOverflowButtonArea
		{
			get { return this.virtualRectNavigationOverflowButtonArea; }
			set { this.virtualRectNavigationOverflowButtonArea = value; }
		}

		/// <summary>The height of the group's header (0 when the header is hidden).</summary>
		internal int HeaderHeight
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || !this.SettingsResolved.HeaderVisible)
					return 0;
				if (this.cachedHeaderHeight < 0)
				{
					int width = Math.Max(1, explorerBar.Width - explorerBar.MarginsResolved.Left - explorerBar.MarginsResolved.Right);
					this.cachedHeaderHeight = explorerBar.Metrics.Header.GetHeight(this, width);
				}
				return this.cachedHeaderHeight;
			}
		}

		internal void DirtyCachedHeaderHeight()
		{
			this.cachedHeaderHeight = -1;
		}

		/// <summary>Whether the header height differs in the state (the plain layout keeps one height).</summary>
		internal bool DoesHeaderHeightChangeWithState(GroupHeaderState state)
		{
			return false;
		}

		/// <summary>The width of the item area (from the last layout: measuring the items must not lay the groups out again part-way).</summary>
		internal int ItemAreaWidth
		{
			get
			{
				Rectangle rect = this.virtualRect;
				if (rect.Width > 0)
					return rect.Width;
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null ? Math.Max(0, explorerBar.Width - explorerBar.MarginsResolved.Left - explorerBar.MarginsResolved.Right) : 0;
			}
		}

		/// <summary>The height of the item area that shows.</summary>
		internal int ItemAreaHeight
		{
			get { return this.itemAreaHeight; }
			set { this.itemAreaHeight = value; }
		}

		/// <summary>The height all the visible items take.</summary>
		internal int ItemAreaScrollHeight
		{
			get { return this.VisibleItemsManager.TotalHeight; }
		}

		/// <summary>The first item row shown (outside the explorer bar style, items scroll by rows).</summary>
		internal int ItemScrollPosition
		{
			get { return this.itemScrollPosition; }
			set
			{
				int rows = this.VisibleItemsManager.RowHeights.Count;
				value = Math.Max(0, Math.Min(value, Math.Max(0, rows - 1)));
				if (value == this.itemScrollPosition)
					return;
				this.itemScrollPosition = value;
				UIElement itemArea = this.UIElement != null ? this.UIElement.GetDescendant(typeof(ItemAreaInnerUIElement)) : null;
				if (itemArea != null)
					itemArea.DirtyChildElements(true);
			}
		}

		/// <summary>Whether the last visible item shows completely in the item area.</summary>
		internal bool IsLastItemFullyVisible
		{
			get
			{
				int height = 0;
				System.Collections.ArrayList rows = this.VisibleItemsManager.RowHeights;
				for (int i = this.itemScrollPosition; i < rows.Count; i++)
					height += (int)rows[i];
				return height <= this.itemAreaHeight || this.itemAreaHeight <= 0;
			}
		}

		/// <summary>Scrolls the items by a row or by the rows that show.</summary>
		internal void DoVerticalScroll_Listbar(ScrollEventType type)
		{
			switch (type)
			{
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeIncrement:
					if (!this.IsLastItemFullyVisible)
						this.ItemScrollPosition = this.itemScrollPosition + 1;
					break;
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.LargeDecrement:
					this.ItemScrollPosition = this.itemScrollPosition - 1;
					break;
				case ScrollEventType.First:
					this.ItemScrollPosition = 0;
					break;
			}
		}

		/// <summary>Whether the group shows completely in the explorer bar's area.</summary>
		internal bool IsInView
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || !explorerBar.IsExplorerBarStyle)
					return true;
				Rectangle rect = this.VirtualRect;
				int top = rect.Top - explorerBar.ScrollPosition;
				return top >= 0 && top + rect.Height <= explorerBar.ClientSize.Height;
			}
		}

		/// <summary>Scrolls the explorer bar so that the group shows.</summary>
		public void EnsureGroupInView()
		{
			this.InternalEnsureGroupHeaderInView(false);
		}

		/// <summary>Scrolls the explorer bar so that the group's header (and its items unless <paramref name="headerOnly"/>) shows.</summary>
		internal void InternalEnsureGroupHeaderInView(bool headerOnly)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || !explorerBar.IsExplorerBarStyle)
				return;
			Rectangle rect = this.VirtualRect;
			if (rect == Rectangle.Empty)
				return;
			int viewHeight = Math.Max(0, explorerBar.ClientSize.Height - explorerBar.MarginsResolved.Top - explorerBar.MarginsResolved.Bottom);
			int height = headerOnly ? this.HeaderHeight : rect.Height;
			int position = explorerBar.ScrollPosition;
			if (rect.Top < position)
				position = rect.Top;
			else if (rect.Top + height > position + viewHeight)
				position = Math.Min(rect.Top, rect.Top + height - viewHeight);
			if (position != explorerBar.ScrollPosition)
				explorerBar.ScrollPosition = position;
		}

		/// <summary>The element that shows the group (null when none does).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement
		{
			get { return UltraExplorerBarUtility.GetGroupUIElement(this); }
		}

		internal UltraExplorerBarGroupHeaderUIElement UltraExplorerBarGroupHeaderUIElement
		{
			get
			{
				UIElement element = this.UIElement;
				return element != null ? element.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement : null;
			}
		}

		internal NavigationOverflowButtonUIElement NavigationOverflowButtonUIElement
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || explorerBar.UIElement == null)
					return null;
				return explorerBar.UIElement.GetDescendant(typeof(NavigationOverflowButtonUIElement), this) as NavigationOverflowButtonUIElement;
			}
		}

		/// <summary>Clears the item image padding the group's items cached.</summary>
		internal void ResetImagePaddingSmall()
		{
			this.cachedHeaderHeight = -1;
			if (this.visibleItemsManager != null)
				this.visibleItemsManager.VisibleItemsDirty = true;
		}

		#endregion // Layout

		#region Appearance

		/// <summary>Resolves the header's appearance in the states given.</summary>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader);
		}

		/// <summary>Resolves the inner item area's appearance in the group's current state.</summary>
		internal void ResolveInnerItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, false, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages, true);
		}

		// The view-style defaults are plain: system colours for what is still unresolved.

		private static void ResolvePlainDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor, Color foreColor)
		{
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, backColor);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, foreColor);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDark);
		}

		internal void ResolveRemainingHeaderAppearanceDefaults_All(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		internal void ResolveRemainingHeaderAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingHeaderAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingHeaderAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Window, SystemColors.WindowText);
		}

		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Window, SystemColors.WindowText);
		}

		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Window, SystemColors.WindowText);
		}

		internal void ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Window, SystemColors.WindowText);
		}

		internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal void ResolveRemainingScrollButtonAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroup group)
		{
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
		{
			ResolvePlainDefaults(ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText);
		}

		#endregion // Appearance

		#region Container control

		/// <summary>The panel that holds the group's controls when its style is ControlContainer.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarContainerControl Container
		{
			get { return this.container; }
			set
			{
				if (value == this.container)
					return;
				if (this.container != null)
					this.container.Initialize(null, null);
				this.container = value;
				if (value != null)
				{
					value.Initialize(this.ExplorerBar, this);
					this.AttachContainerControl();
				}
				this.NotifyPropChange(PropertyIds.Style);
			}
		}

		public bool ShouldSerializeContainer()
		{
			return this.container != null && this.IsControlContainer;
		}

		internal bool IgnoreContainerControlResize
		{
			get { return this.ignoreContainerControlResize; }
			set { this.ignoreContainerControlResize = value; }
		}

		internal bool ContainerControlNeedsRefresh
		{
			get { return this.containerControlNeedsRefresh; }
			set { this.containerControlNeedsRefresh = value; }
		}

		/// <summary>Whether the container shows: the group is a visible, expanded control container.</summary>
		internal bool ShouldContainerControlBeVisible
		{
			get { return this.container != null && this.IsControlContainer && this.VisibleResolved && this.ExpandedResolved; }
		}

		/// <summary>Makes a container for a control-container group that has none.</summary>
		internal void InitializeContainerControl()
		{
			if (this.container == null && this.IsControlContainer && this.ExplorerBar != null)
				this.Container = new UltraExplorerBarContainerControl();
		}

		/// <summary>Puts the container into the explorer bar's controls.</summary>
		internal void AttachContainerControl()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (this.container == null || explorerBar == null)
				return;
			this.container.Initialize(explorerBar, this);
			if (this.container.Parent != explorerBar)
				this.container.Parent = explorerBar;
		}

		/// <summary>Makes sure the container is there and attached when the group is a control container.</summary>
		internal void VerifyContainerControl()
		{
			if (this.IsControlContainer)
				this.InitializeContainerControl();
			else if (this.container != null)
				this.SetContainerControlVisibleStatus(false);
		}

		internal void SetContainerControlVisibleStatus(bool visible)
		{
			if (this.container != null && this.container.Visible != visible)
				this.container.Visible = visible;
		}

		#endregion // Container control

		#region ISelectableItem

		// The group takes the focus rectangle as the active group; it is not selected or dragged through a selection manager.

		bool ISelectableItem.IsSelected
		{
			get { return this.Active; }
		}

		bool ISelectableItem.IsSelectable
		{
			get { return this.IsActivateable; }
		}

		bool ISelectableItem.IsDraggable
		{
			get { return false; }
		}

		bool ISelectableItem.IsTabStop
		{
			get { return this.IsActivateable; }
		}

		#endregion // ISelectableItem

		#region Accessibility

		/// <summary>The accessible object of the group.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibilityObject == null)
					this.accessibilityObject = new GroupAccessibleObject(this);
				return this.accessibilityObject;
			}
		}

		#endregion // Accessibility
	}
}
