// Stand-in for the absent part of the controls library: an item of an explorer bar group.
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
	/// <summary>
	/// An item of an <see cref="UltraExplorerBarGroup"/>: a button, a state button (checked, one
	/// at a time within its group or control), a label or a separator, with its text, key and
	/// settings (those left at their defaults come from the group's and the explorer bar's
	/// ItemSettings).
	/// </summary>
	[Serializable]
	public class UltraExplorerBarItem : KeyedSubObjectBase, ISerializable, IDeserializationCallback
	{
		private string text = string.Empty;
		private string toolTipText = string.Empty;
		private bool isChecked;
		private bool visible = true;
		private UltraExplorerBarItemSettings settings;
		[NonSerialized]
		private UltraExplorerBarItemsCollection parentCollection;
		[NonSerialized]
		private SerializationInfo serializationInfo;
		[NonSerialized]
		private UltraExplorerBarItemSettingsResolved settingsResolved;
		[NonSerialized]
		private Rectangle virtualRect = Rectangle.Empty;
		[NonSerialized]
		private int virtualRow;
		[NonSerialized]
		private int visibleIndex = -1;
		[NonSerialized]
		private int activateableIndex = -1;
		[NonSerialized]
		private bool isHotTracking;
		[NonSerialized]
		private bool isBeingRepositioned;
		[NonSerialized]
		private bool isDropHighlightItem;
		[NonSerialized]
		private AccessibleObject accessibilityObject;

		public UltraExplorerBarItem()
		{
		}

		public UltraExplorerBarItem(string key) : base(key)
		{
		}

		/// <summary>Reads the item back from serialization data (see <see cref="ISerializable.GetObjectData"/>) once the whole graph is read.</summary>
		protected UltraExplorerBarItem(SerializationInfo info, StreamingContext context)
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
					case "Checked":
						this.isChecked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isChecked);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					case "Settings":
						this.settings = (UltraExplorerBarItemSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemSettings), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
			if (this.settings != null)
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);
			if (this.text.Length > 0)
				Utils.SerializeProperty(info, "Text", this.text);
			if (this.toolTipText.Length > 0)
				Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);
			if (this.isChecked)
				Utils.SerializeProperty(info, "Checked", this.isChecked);
			if (!this.visible)
				Utils.SerializeProperty(info, "Visible", this.visible);
			if (this.settings != null && this.settings.ShouldSerialize())
				Utils.SerializeProperty(info, "Settings", this.settings);
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		/// <summary>Attaches the item to its collection (null when it is removed from it).</summary>
		internal void InitializeOwner(UltraExplorerBarItemsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
			if (this.settings != null)
				this.settings.Initialize(this);
		}

		#region Owner

		/// <summary>The group the item belongs to (null when it is in none).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarGroup Group
		{
			get { return this.parentCollection != null ? this.parentCollection.Group : null; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				UltraExplorerBarGroup group = this.Group;
				return group != null ? group.ExplorerBar : null;
			}
		}

		/// <summary>The item's position in its group's items (-1 when it is in none).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get { return this.parentCollection != null ? this.parentCollection.IndexOf(this) : -1; }
		}

		/// <summary>The key; a key another item of the group has is refused.</summary>
		public override string Key
		{
			get { return base.Key; }
			set
			{
				if (this.parentCollection != null && !string.IsNullOrEmpty(value))
				{
					int index = this.parentCollection.IndexOf(value);
					if (index >= 0 && this.parentCollection[index] != this)
						throw new ArgumentException("An item with the key '" + value + "' exists already.", "value");
				}
				base.Key = value;
			}
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.settings)
			{
				this.settingsResolved = null;
				this.NotifyPropChange(PropertyIds.ItemSettings, propChange);
			}
		}

		/// <summary>Throws <see cref="InvalidOperationException"/> when the item may not be changed (in an inherited group in the designer).</summary>
		internal void VerifyCanBeModified()
		{
			if (this.Group != null)
				this.Group.VerifyCanBeModified();
		}

		#endregion // Owner

		#region Data properties

		public string Text
		{
			get { return this.text; }
			set
			{
				value = value ?? string.Empty;
				if (value == this.text)
					return;
				this.text = value;
				this.NotifyPropChange(PropertyIds.Text);
			}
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

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value == this.visible)
					return;
				this.visible = value;
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (!value && explorerBar != null && explorerBar.ActiveItem == this)
					explorerBar.ActiveItem = null;
				this.NotifyPropChange(PropertyIds.Visible);
			}
		}

		/// <summary>Whether the item shows: it and its group are visible.</summary>
		internal bool VisibleResolved
		{
			get { return this.visible && this.Group != null && this.Group.VisibleResolved; }
		}

		/// <summary>The item's own settings (those left at their defaults come from the group's and the explorer bar's ItemSettings).</summary>
		public UltraExplorerBarItemSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new UltraExplorerBarItemSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.settings;
			}
		}

		internal bool HasSettings
		{
			get { return this.settings != null; }
		}

		/// <summary>The item's settings resolved against its group's and explorer bar's ItemSettings and the defaults.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarItemSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new UltraExplorerBarItemSettingsResolved(this);
				return this.settingsResolved;
			}
		}

		internal bool IsLabel
		{
			get { return this.SettingsResolved.Style == ItemStyle.Label; }
		}

		internal bool IsLabelStyle
		{
			get { return this.IsLabel; }
		}

		internal bool IsStateButtonStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.StateButton; }
		}

		/// <summary>Whether the item's text is edited with an editor of its own (not the explorer bar's text editor).</summary>
		internal bool HasCustomEditor
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && this.SettingsResolved.Editor != explorerBar.DefaultEditor;
			}
		}

		/// <summary>Whether the item shows an ink button (no ink provider in the stand-in: never).</summary>
		internal bool IsDisplayingInkButton
		{
			get { return false; }
		}

		/// <summary>Whether the item shows an image: its resolved image, or room for one (a default or reserved image).</summary>
		internal bool IsDisplayingImage
		{
			get
			{
				UltraExplorerBarGroup group = this.Group;
				if (group == null || group.SettingsResolved.Style == GroupStyle.ControlContainer)
					return false;
				if (this.SettingsResolved.UseDefaultImage || this.SettingsResolved.ReserveImageSpace)
					return true;
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;
				this.ResolveAppearance(ref appearance, ref flags);
				return appearance.Image != null;
			}
		}

		internal bool IsSeparatorStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.Separator; }
		}

		/// <summary>How a drag of the item goes: a copy while Ctrl is held and copying is allowed, else a move.</summary>
		internal ItemDragOperation DragOperationType
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar != null && explorerBar.ItemDragDropInfo.DragAction == ItemDragAction.Copy)
					return ItemDragOperation.Copy;
				return ItemDragOperation.Move;
			}
		}

		#endregion // Data properties

		#region Checked

		/// <summary>
		/// Whether the item is checked. Through an explorer bar the change raises
		/// ItemCheckStateChanging (a handler may cancel) and ItemCheckStateChanged, and checking
		/// unchecks the other checked item of the group (or of the control, by
		/// StateButtonCheckStyle).
		/// </summary>
		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				if (value == this.isChecked)
					return;
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar != null)
					explorerBar.CheckItem(this, value, true);
				else
				{
					this.InternalSetChecked(value);
					this.NotifyPropChange(PropertyIds.Checked);
				}
			}
		}

		/// <summary>Whether the item shows checked: only a checked state button does.</summary>
		internal bool CheckedResolved
		{
			get { return this.isChecked && this.SettingsResolved.Style == ItemStyle.StateButton; }
		}

		internal void InternalSetChecked(bool value)
		{
			this.isChecked = value;
		}

		#endregion // Checked

		#region Active, edit mode, click

		/// <summary>Whether the item is the explorer bar's active item.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				return explorerBar != null && explorerBar.ActiveItem == this;
			}
			set
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return;
				if (value)
					explorerBar.ActiveItem = this;
				else if (explorerBar.ActiveItem == this)
					explorerBar.ActiveItem = null;
			}
		}

		/// <summary>Whether the item can become the active item: visible, enabled, and neither a label nor a separator.</summary>
		internal bool IsActivateable
		{
			get
			{
				return this.VisibleResolved && this.SettingsResolved.Enabled && this.Group.EnabledResolved
					&& !this.IsLabelStyle && !this.IsSeparatorStyle;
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

		internal bool IsHotTracking
		{
			get { return this.isHotTracking; }
			set { this.isHotTracking = value; }
		}

		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set { this.isBeingRepositioned = value; }
		}

		internal bool IsDropHighlightItem
		{
			get { return this.isDropHighlightItem; }
			set { this.isDropHighlightItem = value; }
		}

		/// <summary>
		/// Clicks the item: a state button is checked (or unchecked when the group allows it), any
		/// other activateable item raises ItemClick.
		/// </summary>
		internal void DoClick()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || !this.IsActivateable)
				return;
			if (this.SettingsResolved.Style == ItemStyle.StateButton)
			{
				if (!this.isChecked)
					this.Checked = true;
				else if (this.Group.SettingsResolved.AllowItemUncheck)
					this.Checked = false;
			}
			explorerBar.FireEvent(UltraExplorerBarEventIds.ItemClick, new ItemEventArgs(this));
		}

		/// <summary>Whether the mouse is on the item.</summary>
		internal bool IsPointInClickArea()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			return explorerBar != null && this.IsPointInClickArea(explorerBar.PointToClient(Control.MousePosition));
		}

		/// <summary>Called when a mouse button goes down on the item: the item becomes the active item.</summary>
		internal void DoMouseDown(MouseEventArgs e)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar != null && this.IsActivateable && (e.Button & MouseButtons.Left) == MouseButtons.Left)
				explorerBar.ActiveItem = this;
		}

		/// <summary>Moves the item before or after <paramref name="target"/> (into its group), or to the start or end of that group.</summary>
		internal void Reposition(UltraExplorerBarItem target, ItemPosition position)
		{
			UltraExplorerBarGroup targetGroup = target != null ? target.Group : null;
			if (targetGroup == null || target == this)
				return;
			this.isBeingRepositioned = true;
			try
			{
				UltraExplorerBarItemsCollection from = this.parentCollection;
				if (from != null)
					from.Remove(this);
				int index = target.Index;
				switch (position)
				{
					case ItemPosition.First:
						index = 0;
						break;
					case ItemPosition.Last:
						index = targetGroup.Items.Count;
						break;
					case ItemPosition.Next:
						index++;
						break;
				}
				targetGroup.Items.Insert(Math.Max(0, Math.Min(index, targetGroup.Items.Count)), this);
			}
			finally
			{
				this.isBeingRepositioned = false;
			}
		}

		/// <summary>A copy of the item (text, tool tip, checked state, visibility, settings and tag; no key, so it can join the same group).</summary>
		internal UltraExplorerBarItem Clone()
		{
			UltraExplorerBarItem clone = new UltraExplorerBarItem();
			clone.text = this.text;
			clone.toolTipText = this.toolTipText;
			clone.visible = this.visible;
			clone.Tag = this.Tag;
			if (this.settings != null)
				clone.Settings.InitializeFrom(this.settings);
			return clone;
		}

		/// <summary>Whether the point (in the explorer bar's coordinates) is on the item.</summary>
		internal bool IsPointInClickArea(Point point)
		{
			UIElement element = this.UIElement;
			return element != null && element.Rect.Contains(point);
		}

		/// <summary>Makes the item active and puts its text in edit mode (when editing is allowed).</summary>
		public void Rename()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null || !this.SettingsResolved.AllowEdit || !this.IsActivateable)
				return;
			explorerBar.ActiveItem = this;
			if (explorerBar.ActiveItem != this)
				return;
			this.EnsureItemInView(false);
			UltraExplorerBarUtility.EnterEditMode(explorerBar, this.SettingsResolved.Editor, this.UIElement);
		}

		#endregion // Active, edit mode, click

		#region Layout

		/// <summary>The item's rectangle in its group's item area (before scrolling).</summary>
		internal Rectangle VirtualRect
		{
			get
			{
				if (this.Group != null)
					this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.virtualRect;
			}
			set { this.virtualRect = value; }
		}

		/// <summary>The row the item is in (items scroll by rows outside the explorer bar style).</summary>
		internal int VirtualRow
		{
			get
			{
				if (this.Group != null)
					this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.virtualRow;
			}
			set { this.virtualRow = value; }
		}

		/// <summary>The item's position among its group's visible items (-1 when it is not visible).</summary>
		internal int VisibleIndex
		{
			get
			{
				if (this.Group == null)
					return -1;
				this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.visibleIndex;
			}
		}

		/// <summary>The item's position among its group's activateable items (-1 when it is not one).</summary>
		internal int ActivateableIndex
		{
			get
			{
				if (this.Group == null)
					return -1;
				this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.activateableIndex;
			}
		}

		internal void SetVisibleIndexes(int visibleIndex, int activateableIndex)
		{
			this.visibleIndex = visibleIndex;
			this.activateableIndex = activateableIndex;
		}

		internal bool IsDisplayingLargeImages
		{
			get
			{
				GroupStyle style = this.Group != null ? this.Group.SettingsResolved.Style : GroupStyle.Default;
				return style == GroupStyle.LargeImages || style == GroupStyle.LargeImagesWithText || style == GroupStyle.LargeImagesWithTextBelow;
			}
		}

		/// <summary>The size of the item's image: the explorer bar's large or small image size.</summary>
		internal Size ImageSize
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null)
					return Size.Empty;
				return this.IsDisplayingLargeImages ? explorerBar.ImageSizeLarge : explorerBar.ImageSizeSmall;
			}
		}

		/// <summary>The padding around a small image.</summary>
		internal Padding ImagePaddingSmall
		{
			get { return new Padding(2, 2, 2, 2); }
		}

		internal UIElementBorderStyle BorderStyleItemImageArea
		{
			get { return UIElementBorderStyle.None; }
		}

		internal UIElementBorderStyle BorderStyleItemArea
		{
			get { return UIElementBorderStyle.None; }
		}

		internal UIElementBorderStyle BorderStyleItemTextArea
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>Scrolls so that the item shows: its group is brought into view, or its rows scrolled to.</summary>
		public void EnsureItemInView(bool entireGroup)
		{
			UltraExplorerBarGroup group = this.Group;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (group == null || explorerBar == null || !this.VisibleResolved)
				return;
			if (!explorerBar.IsExplorerBarStyle)
			{
				if (this.VirtualRow < group.ItemScrollPosition)
					group.ItemScrollPosition = this.VirtualRow;
				while (this.VirtualRow > group.ItemScrollPosition && !this.IsRowFullyVisible(group))
				{
					int before = group.ItemScrollPosition;
					group.ItemScrollPosition = before + 1;
					if (group.ItemScrollPosition == before)
						break;
				}
				return;
			}
			if (entireGroup)
			{
				group.EnsureGroupInView();
				return;
			}
			Rectangle groupRect = group.VirtualRect;
			Rectangle itemRect = this.VirtualRect;
			if (groupRect == Rectangle.Empty)
				return;
			int top = groupRect.Top + group.HeaderHeight + itemRect.Top;
			int viewHeight = Math.Max(0, explorerBar.ClientSize.Height - explorerBar.MarginsResolved.Top - explorerBar.MarginsResolved.Bottom);
			int position = explorerBar.ScrollPosition;
			if (top < position)
				position = top;
			else if (top + itemRect.Height > position + viewHeight)
				position = top + itemRect.Height - viewHeight;
			if (position != explorerBar.ScrollPosition)
				explorerBar.ScrollPosition = position;
		}

		private bool IsRowFullyVisible(UltraExplorerBarGroup group)
		{
			int height = 0;
			System.Collections.ArrayList rows = group.VisibleItemsManager.RowHeights;
			for (int i = group.ItemScrollPosition; i <= this.virtualRow && i < rows.Count; i++)
				height += (int)rows[i];
			return group.ItemAreaHeight <= 0 || height <= group.ItemAreaHeight;
		}

		/// <summary>The element that shows the item (null when none does).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ItemUIElementBase UIElement
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				if (explorerBar == null || explorerBar.UIElement == null)
					return null;
				return explorerBar.UIElement.GetDescendant(typeof(ItemUIElementBase), this) as ItemUIElementBase;
			}
		}

		#endregion // Layout

		#region Appearance

		/// <summary>Resolves the item's appearance in its current state.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, this.IsInEditMode, this.isHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages, false);
		}

		/// <summary>Resolves the item's appearance in the states given.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages)
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, largeImages, false);
		}

		/// <summary>
		/// Resolves the item's appearance: the state appearances (edit, hot-tracked, active,
		/// checked) and then the normal one, of the item's settings, its group's ItemSettings and
		/// the explorer bar's ItemSettings, then the explorer bar's appearance, then plain defaults.
		/// </summary>
		internal void ResolveAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages, bool resolveBackgroundAsHotTracking)
		{
			UltraExplorerBarGroup group = this.Group;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			UltraExplorerBarItemSettings[] sources = {
				this.settings,
				group != null && group.HasItemSettings ? group.ItemSettings : null,
				explorerBar != null ? explorerBar.ItemSettings : null };

			foreach (UltraExplorerBarItemSettings source in sources)
			{
				if (source == null || requestedProps == 0)
					continue;
				MergeAppearances(source, largeImages, ref appearance, ref requestedProps, isEditing, isHotTracking || resolveBackgroundAsHotTracking, isActive, isChecked);
				if (largeImages && requestedProps != 0)
					MergeAppearances(source, false, ref appearance, ref requestedProps, isEditing, isHotTracking || resolveBackgroundAsHotTracking, isActive, isChecked);
			}

			if (explorerBar != null && explorerBar.HasAppearance && requestedProps != 0)
				UltraExplorerBarUtility.MergeAppearance(explorerBar.Appearance, ref appearance, ref requestedProps, AppearancePropFlags.FontData | AppearancePropFlags.ForeColor);

			if (requestedProps != 0)
			{
				Color foreColor = this.SettingsResolved.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
				UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, foreColor);
				if (isActive || isChecked)
					UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.Highlight);
			}
		}

		private static void MergeAppearances(UltraExplorerBarItemSettings source, bool large, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEditing, bool isHotTracking, bool isActive, bool isChecked)
		{
			if (large ? !source.HasAppearancesLarge : !source.HasAppearancesSmall)
				return;
			UltraExplorerBarItemAppearances apps = large ? source.AppearancesLarge : source.AppearancesSmall;
			if (isEditing && apps.HasEditAppearance)
				apps.EditAppearance.MergeData(ref appearance, ref requestedProps);
			if (isHotTracking && apps.HasHotTrackAppearance)
				apps.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
			if (isActive && apps.HasActiveAppearance)
				apps.ActiveAppearance.MergeData(ref appearance, ref requestedProps);
			if (isChecked && apps.HasCheckedAppearance)
				apps.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
			if (apps.HasAppearance)
				apps.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion // Appearance

		#region Accessibility

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibilityObject == null)
					this.accessibilityObject = new ExplorerBarItemAccessibleObject(this).AccessibleObject;
				return this.accessibilityObject;
			}
		}

		/// <summary>The accessible object of an item: its text, role and state.</summary>
		public class ExplorerBarItemAccessibleObject
		{
			private readonly UltraExplorerBarItem item;
			private AccessibleObject accessibleObject;

			public ExplorerBarItemAccessibleObject(UltraExplorerBarItem item)
			{
				this.item = item;
			}

			public AccessibleObject AccessibleObject
			{
				get
				{
					if (this.accessibleObject == null)
						this.accessibleObject = new PartAccessibleObject(
							delegate { return this.item.Text; },
							this.item.SettingsResolved.Style == ItemStyle.StateButton ? AccessibleRole.CheckButton : AccessibleRole.PushButton,
							delegate
							{
								AccessibleStates state = AccessibleStates.Focusable;
								if (this.item.Active)
									state |= AccessibleStates.Focused;
								if (this.item.CheckedResolved)
									state |= AccessibleStates.Checked;
								if (!this.item.SettingsResolved.Enabled)
									state |= AccessibleStates.Unavailable;
								return state;
							});
					return this.accessibleObject;
				}
			}
		}

		#endregion // Accessibility
	}
}
