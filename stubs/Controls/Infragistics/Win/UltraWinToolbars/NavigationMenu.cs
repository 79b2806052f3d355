// Stand-in for the absent part of the controls library: the navigation menu on the left of the backstage view.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The navigation menu on the left of the backstage view of the 2010 application menu: its
	/// tool instances, and the popup tool whose content shows on the right.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigationMenu : SubObjectBase, ISerializable, IToolsCollectionOwner
	{
		#region Private Vars

		/// <summary>The room around the caption of an item.</summary>
		private const int ItemPadding = 8;

		[NonSerialized]
		private ApplicationMenu2010 applicationMenu;
		private ToolsCollection tools;

		[NonSerialized]
		private PopupToolBase activeContentTool;
		[NonSerialized]
		private MenuItemsCollection menuItems;

		#endregion Private Vars

		#region Constructors

		internal NavigationMenu(ApplicationMenu2010 applicationMenu)
		{
			this.applicationMenu = applicationMenu;
		}

		protected NavigationMenu(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		[Browsable(false)]
		public ApplicationMenu2010 ApplicationMenu2010
		{
			get { return this.applicationMenu; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.applicationMenu == null ? null : this.applicationMenu.Ribbon;
				return ribbon == null ? null : ribbon.ToolbarsManager;
			}
		}

		/// <summary>Returns the tool instances of the navigation menu.</summary>
		[LocalizedDescriptionAttribute2("LD_NavigationMenu_P_Tools")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
				{
					this.tools = new ToolsCollection(this);
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tools;
			}
		}

		internal MenuSettingsResolved SettingsResolved
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return new MenuSettingsResolved(null, manager == null ? null : manager.MenuSettings);
			}
		}

		/// <summary>The menu items of the navigation menu's tools, built again when the tools change.</summary>
		internal MenuItemsCollection MenuItems
		{
			get
			{
				if (this.menuItems == null)
				{
					this.menuItems = new MenuItemsCollection(this.applicationMenu.MenuAgent);
					if (this.tools != null)
						ToolbarsManagerUtilities.PopulateMenuItemsCollection(this.menuItems, this.tools, null);
				}

				return this.menuItems;
			}
		}

		/// <summary>The greatest width of the menu; 0 leaves it unconstrained.</summary>
		internal int MaxWidthResolved
		{
			get { return 0; }
		}

		/// <summary>Returns or sets the popup tool whose content shows in the backstage.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PopupToolBase ActiveContentTool
		{
			get { return this.activeContentTool; }
			set
			{
				if (value == this.activeContentTool)
				{
					if (value != null && this.applicationMenu != null && this.applicationMenu.HasBackStageManager)
						this.applicationMenu.BackStageManager.OnActiveContentToolClicked(value);

					return;
				}

				this.activeContentTool = value;
				this.OnActiveContentToolChanged(value);
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>Tells the backstage to show the new content tool's items.</summary>
		internal void OnActiveContentToolChanged(PopupToolBase tool)
		{
			if (this.applicationMenu != null && this.applicationMenu.HasBackStageManager)
			{
				this.applicationMenu.BackStageManager.RefreshMenuList();
				if (tool != null && this.applicationMenu.IsOpen)
					this.applicationMenu.BackStageManager.FireAfterDropDownEvents(tool);
			}

			this.NotifyPropChange(PropertyIds.ActiveContentTool);
		}

		/// <summary>The size the menu's captions need, one line each.</summary>
		internal Size CalculateRequiredSize()
		{
			int width = 0;
			int height = 0;

			if (this.tools != null)
			{
				Font font = SystemFonts.MenuFont;
				foreach (ToolBase tool in this.tools)
				{
					if (!tool.VisibleResolved)
						continue;

					Size textSize = TextRenderer.MeasureText(tool.SharedProps.Caption ?? string.Empty, font);
					width = Math.Max(width, textSize.Width);
					height += textSize.Height + 2 * ItemPadding;
				}
			}

			return new Size(width + 2 * ItemPadding, height);
		}

		internal void Initialize(ApplicationMenu2010 applicationMenu)
		{
			this.applicationMenu = applicationMenu;

			if (this.tools != null)
			{
				this.tools.Initialize(this);
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal void HookupTools()
		{
			if (this.tools != null)
				this.tools.HookUpTools();
		}

		internal void MergeMdiChild(NavigationMenu childMenu)
		{
			if (childMenu != null && childMenu.tools != null)
				this.Tools.MergeMdiChildTools(childMenu.tools);

			this.menuItems = null;
		}

		internal void DisconnectMergedItems()
		{
			if (this.tools != null)
				this.tools.DisconnectMergedTools();

			this.menuItems = null;
		}

		public override bool ShouldSerialize()
		{
			return (this.tools != null && this.tools.Count > 0) || base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.tools != null)
				this.tools.Clear();

			base.Reset();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.tools)
			{
				this.menuItems = null;
				this.NotifyPropChange(PropertyIds.Tools, propChange);
			}
		}

		protected override void OnDispose()
		{
			if (this.tools != null)
				this.tools.Dispose();

			base.OnDispose();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.tools != null && this.tools.Count > 0)
				Utils.SerializeProperty(info, "Tools", this.tools);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion Methods

		#region IToolsCollectionOwner

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ToolbarsManager; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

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
			return true;
		}

		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return true;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.menuItems = null;
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			if (tool == this.activeContentTool)
				this.activeContentTool = null;

			this.menuItems = null;
		}

		#endregion IToolsCollectionOwner
	}
}
