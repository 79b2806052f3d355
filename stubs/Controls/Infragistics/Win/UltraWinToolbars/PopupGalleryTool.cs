// Stand-in for the absent part of the controls library: a tool that shows a gallery of items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that shows a gallery: items, the groups that list them, the filters that choose
	/// groups, and the item that is active. The plain stand-in lays the items out in a grid of one
	/// column per item width and draws no preview.
	/// </summary>
	[Serializable]
	public class PopupGalleryTool : PopupToolBase, ISerializable
	{
		#region Constants

		private static readonly Size DefaultItemSize = new Size(48, 48);
		private static readonly Size DefaultItemPadding = new Size(2, 2);

		#endregion Constants

		#region Private Vars

		private GalleryToolItemCollection items;
		private GalleryToolItemGroupCollection groups;
		private GalleryToolItemGroupFilterCollection filters;
		private GalleryToolItemSettings itemSettings;
		private GalleryToolItemGroupSettings groupSettings;
		private int selectedFilterIndex = -1;

		[NonSerialized]
		private GalleryToolItemGroup defaultGroup;
		[NonSerialized]
		private GalleryToolItem activeItem;
		[NonSerialized]
		private GalleryToolItemGroup groupWithActiveItem;
		[NonSerialized]
		private GalleryArea activeItemLocation;

		#endregion Private Vars

		#region Constructors

		public PopupGalleryTool(string key)
			: base(key)
		{
		}

		protected PopupGalleryTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Items":
						this.items = (GalleryToolItemCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemCollection), null);
						break;
					case "Groups":
						this.groups = (GalleryToolItemGroupCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupCollection), null);
						break;
					case "Filters":
						this.filters = (GalleryToolItemGroupFilterCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupFilterCollection), null);
						break;
					case "ItemSettings":
						this.itemSettings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
						break;
					case "GroupSettings":
						this.groupSettings = (GalleryToolItemGroupSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupSettings), null);
						break;
					case "SelectedFilterIndex":
						this.selectedFilterIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.selectedFilterIndex);
						break;
				}
			}

			if (this.items != null)
				this.items.Initialize(this);

			if (this.groups != null)
				this.groups.Initialize(this);

			if (this.filters != null)
				this.filters.Initialize(this);
		}

		#endregion Constructors

		#region Properties

		/// <summary>Returns the items of the gallery.</summary>
		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_Items")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemCollection Items
		{
			get
			{
				if (this.items == null)
				{
					this.items = new GalleryToolItemCollection(this);
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.items;
			}
		}

		/// <summary>Returns the groups that list the gallery's items.</summary>
		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_Groups")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemGroupCollection Groups
		{
			get
			{
				if (this.groups == null)
				{
					this.groups = new GalleryToolItemGroupCollection(this);
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		/// <summary>Returns the filters that choose which groups show.</summary>
		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_Filters")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemGroupFilterCollection Filters
		{
			get
			{
				if (this.filters == null)
				{
					this.filters = new GalleryToolItemGroupFilterCollection(this);
					this.filters.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.filters;
			}
		}

		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_ItemSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings ItemSettings
		{
			get
			{
				if (this.itemSettings == null)
				{
					this.itemSettings = new GalleryToolItemSettings(this);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
			}
		}

		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_GroupSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemGroupSettings GroupSettings
		{
			get
			{
				if (this.groupSettings == null)
				{
					this.groupSettings = new GalleryToolItemGroupSettings(this);
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		/// <summary>The group that lists every item when the gallery has no groups of its own.</summary>
		internal GalleryToolItemGroup DefaultGroup
		{
			get
			{
				if (this.defaultGroup == null)
					this.defaultGroup = new GalleryToolItemGroup(this);

				return this.defaultGroup;
			}
		}

		/// <summary>Returns or sets the index of the selected filter; -1 shows every group.</summary>
		[LocalizedDescriptionAttribute2("LD_PopupGalleryTool_P_SelectedFilterIndex")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public int SelectedFilterIndex
		{
			get { return this.selectedFilterIndex < this.Filters.Count ? this.selectedFilterIndex : -1; }
			set
			{
				if (value < -1 || value >= this.Filters.Count)
					throw new ArgumentOutOfRangeException("value");

				if (value == this.selectedFilterIndex)
					return;

				this.selectedFilterIndex = value;
				this.VerifyGroupsInSelectedFilter();
				this.NotifyPropChange(PropertyIds.SelectedFilter);
			}
		}

		[Browsable(false)]
		public GalleryToolItemGroupFilter SelectedFilter
		{
			get
			{
				int index = this.SelectedFilterIndex;
				return index < 0 ? null : this.Filters[index];
			}
		}

		internal GalleryToolItemGroupFilter SelectedGroupFilter
		{
			get { return this.SelectedFilter; }
		}

		/// <summary>The item that has the mouse or keyboard, or null.</summary>
		[Browsable(false)]
		public GalleryToolItem ActiveItem
		{
			get { return this.activeItem; }
		}

		/// <summary>The plain gallery shows no filter bar.</summary>
		internal bool IsFilterBarActive
		{
			// Always false in this stub, so no filter bar is shown even when Filters has entries;
			// the public gallery can show a filter bar for its filters.
			get { return false; }
		}

		internal Size ItemPadding
		{
			get { return DefaultItemPadding; }
		}

		internal Size GroupItemAreaPadding
		{
			get { return DefaultItemPadding; }
		}

		/// <summary>
		/// Fixed at 48 by 48 pixels in this stub, whatever ItemSettings holds; the public gallery
		/// sizes its drop-down items from its settings.
		/// </summary>
		internal Size ItemSizeInDropDownResolved
		{
			get { return DefaultItemSize; }
		}

		/// <summary>The plain gallery drops down no item area.</summary>
		internal PopupGalleryItemAreaUIElement DropDownItemAreaUIElement
		{
			// Always null in this stub, so no item area is dropped down; the public gallery drops
			// down an area that shows its items.
			get { return null; }
		}

		#endregion Properties

		#region Methods

		internal void SetActiveItemInternal(GalleryToolItem item, GalleryArea itemLocation)
		{
			if (item == this.activeItem && itemLocation == this.activeItemLocation)
				return;

			this.activeItem = item;
			this.activeItemLocation = itemLocation;
			this.NotifyPropChange(PropertyIds.ActiveItem);
		}

		internal void SetGroupWithActiveItem(GalleryToolItemGroup group, GalleryArea itemLocation)
		{
			this.groupWithActiveItem = group;
			this.activeItemLocation = itemLocation;
		}

		/// <summary>Marks which groups the selected filter shows; every group shows without a filter.</summary>
		internal void VerifyGroupsInSelectedFilter()
		{
			GalleryToolItemGroupFilter filter = this.SelectedFilter;
			foreach (GalleryToolItemGroup group in this.Groups)
				group.SetIsFilteredInInternal(filter == null || filter.Groups.Contains(group));

			if (this.groupWithActiveItem != null && filter != null && !filter.Groups.Contains(this.groupWithActiveItem))
				this.SetActiveItemInternal(null, this.activeItemLocation);
		}

		internal Size MeasureString(ref AppearanceData appearance, Font font, string text)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				return manager.MeasureString(ref appearance, font, text);

			return TextRenderer.MeasureText(text ?? string.Empty, font ?? SystemFonts.MenuFont);
		}

		/// <summary>
		/// The agent built here lists no gallery items, unlike the public gallery, whose drop-down
		/// shows its items.
		/// </summary>
		internal override MenuAgentBase CreateMenuAgent()
		{
			return new GalleryMenuAgent(this);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupGalleryTool clone = new PopupGalleryTool(this.Key);
			clone.InitializeFrom(this, cloneNewInstance);
			return clone;
		}

		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(PopupToolUIElement);
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ButtonDropDownGrid; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return null; }
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.items != null && this.items.Count > 0)
				Utils.SerializeProperty(info, "Items", this.items);

			if (this.groups != null && this.groups.Count > 0)
				Utils.SerializeProperty(info, "Groups", this.groups);

			if (this.filters != null && this.filters.Count > 0)
				Utils.SerializeProperty(info, "Filters", this.filters);

			if (this.itemSettings != null && this.itemSettings.ShouldSerialize())
				Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);

			if (this.groupSettings != null && this.groupSettings.ShouldSerialize())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			if (this.selectedFilterIndex >= 0)
				Utils.SerializeProperty(info, "SelectedFilterIndex", this.selectedFilterIndex);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.items)
				this.NotifyPropChange(PropertyIds.Items, propChange);
			else if (propChange.Source == this.groups)
				this.NotifyPropChange(PropertyIds.Groups, propChange);
			else if (propChange.Source == this.filters)
				this.NotifyPropChange(PropertyIds.Filters, propChange);
			else if (propChange.Source == this.itemSettings)
				this.NotifyPropChange(PropertyIds.ItemSettings, propChange);
			else if (propChange.Source == this.groupSettings)
				this.NotifyPropChange(PropertyIds.GroupSettings, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}

		protected override void OnDispose()
		{
			if (this.items != null)
				this.items.Dispose();

			if (this.groups != null)
				this.groups.Dispose();

			if (this.filters != null)
				this.filters.Dispose();

			base.OnDispose();
		}

		#endregion Methods

		#region GalleryMenuAgent

		/// <summary>Drops the gallery down as a plain menu of its own (it lists no items).</summary>
		private class GalleryMenuAgent : PopupToolAgentBase
		{
			internal GalleryMenuAgent(PopupGalleryTool galleryTool)
				: base(galleryTool)
			{
			}
		}

		#endregion GalleryMenuAgent
	}
}
