// Stand-in for the absent part of the controls library: the missing half of the ribbon (its tabs, quick access toolbar, state and serialization).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon
	{
		#region Appearances

		/// <summary>The property ids of the appearances the ribbon keeps, in the order of its AppearanceIds.</summary>
		internal static Enum[] AppearanceManagerPropIds
		{
			get
			{
				return new Enum[]
				{
					PropertyIds.RibbonAreaAppearance,
					PropertyIds.TabAreaAppearance,
					PropertyIds.CaptionAreaAppearance,
					PropertyIds.CaptionAreaActiveAppearance,
				};
			}
		}

		internal AppearancesManager AppearanceManager
		{
			get
			{
				if (this.appearances == null)
					this.CreateAppearancesManager();

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns or sets the appearance of the area of the ribbon below its tab headers.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_RibbonAreaAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase RibbonAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.RibbonArea); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.RibbonArea, value); }
		}

		[Browsable(false)]
		public bool HasRibbonAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.RibbonArea); }
		}

		/// <summary>
		/// Returns or sets the appearance of the area of the ribbon's tab headers.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_TabAreaAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase TabAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.TabArea); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.TabArea, value); }
		}

		[Browsable(false)]
		public bool HasTabAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.TabArea); }
		}

		#endregion // Appearances

		#region Tabs

		/// <summary>
		/// Returns the collection of the ribbon's tabs.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_Tabs")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonTabCollection Tabs
		{
			get
			{
				if (this.tabs == null)
				{
					this.tabs = new RibbonTabCollection(this);
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}

		public bool ShouldSerializeTabs()
		{
			return this.tabs != null && this.tabs.Count > 0;
		}

		public void ResetTabs()
		{
			if (this.tabs != null)
				this.tabs.Clear();
		}

		/// <summary>
		/// Returns or sets the selected tab. Setting it raises the BeforeRibbonTabSelected and
		/// AfterRibbonTabSelected events of the toolbars manager.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab SelectedTab
		{
			get
			{
				// A tab that left the collection or was disposed is no longer selected.
				if (this.selectedTab != null && (this.selectedTab.Disposed || this.selectedTab.Ribbon != this))
					this.selectedTab = null;

				return this.selectedTab;
			}
			set
			{
				if (value != null && value.Ribbon != this)
					throw new ArgumentException(SR.GetString("LE_Ribbon_SelectedTab_NotInRibbon"), "value");

				if (value == this.SelectedTab)
					return;

				this.SetSelectedTab(value, false);
			}
		}

		/// <summary>
		/// The tab that the designer shows to add a new tab; null at run time.
		/// </summary>
		internal RibbonTab DesignerAddTab
		{
			get { return this.designerAddTab; }
		}

		internal int CurrentGroupAreaScrollPosition
		{
			get
			{
				RibbonTab tab = this.SelectedTab;
				return tab == null ? 0 : tab.ScrollPosition;
			}
		}

		#endregion // Tabs

		#region TabSettings

		/// <summary>
		/// Returns the object containing settings that apply to all the ribbon's tabs.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_TabSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonTabSettings TabSettings
		{
			get
			{
				if (this.tabSettings == null)
				{
					this.tabSettings = new RibbonTabSettings(this);
					this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabSettings;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabSettings
		{
			get { return this.tabSettings != null; }
		}

		public bool ShouldSerializeTabSettings()
		{
			return this.tabSettings != null && this.tabSettings.ShouldSerialize();
		}

		public void ResetTabSettings()
		{
			if (this.tabSettings != null)
				this.tabSettings.Reset();
		}

		#endregion // TabSettings

		#region QuickAccessToolbar

		/// <summary>
		/// Returns the ribbon's quick access toolbar.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_QuickAccessToolbar")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public QuickAccessToolbar QuickAccessToolbar
		{
			get
			{
				if (this.quickAccessToolbar == null)
				{
					this.quickAccessToolbar = new QuickAccessToolbar(this);
					this.quickAccessToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.quickAccessToolbar;
			}
		}

		internal bool HasQuickAccessToolbar
		{
			get { return this.quickAccessToolbar != null; }
		}

		public bool ShouldSerializeQuickAccessToolbar()
		{
			return this.quickAccessToolbar != null && this.quickAccessToolbar.ShouldSerialize();
		}

		public void ResetQuickAccessToolbar()
		{
			if (this.quickAccessToolbar != null)
				this.quickAccessToolbar.Reset();
		}

		#endregion // QuickAccessToolbar

		#region File menu

		/// <summary>
		/// Returns or sets which menu the ribbon's file menu button opens.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_FileMenuStyle")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public FileMenuStyle FileMenuStyle
		{
			get { return this.fileMenuStyle; }
			set
			{
				if (value == this.fileMenuStyle)
					return;

				if (!Enum.IsDefined(typeof(FileMenuStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(FileMenuStyle));

				this.fileMenuStyle = value;
				this.NotifyPropChange(PropertyIds.FileMenuStyle);
			}
		}

		public bool ShouldSerializeFileMenuStyle()
		{
			return this.fileMenuStyle != FileMenuStyle.ApplicationMenu;
		}

		public void ResetFileMenuStyle()
		{
			this.FileMenuStyle = FileMenuStyle.ApplicationMenu;
		}

		/// <summary>
		/// Returns or sets the caption of the tab-shaped file menu button.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_FileMenuButtonCaption")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public string FileMenuButtonCaption
		{
			get { return this.fileMenuButtonCaption; }
			set
			{
				if (value == this.fileMenuButtonCaption)
					return;

				this.fileMenuButtonCaption = value;
				this.NotifyPropChange(PropertyIds.FileMenuButtonCaption);
			}
		}

		public bool ShouldSerializeFileMenuButtonCaption()
		{
			return this.fileMenuButtonCaption != null;
		}

		public void ResetFileMenuButtonCaption()
		{
			this.FileMenuButtonCaption = null;
		}

		/// <summary>
		/// Returns or sets whether the tab-shaped file menu button shows its caption.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_FileMenuButtonCaptionVisible")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public bool FileMenuButtonCaptionVisible
		{
			get { return this.fileMenuButtonCaptionVisible; }
			set
			{
				if (value == this.fileMenuButtonCaptionVisible)
					return;

				this.fileMenuButtonCaptionVisible = value;
				this.NotifyPropChange(PropertyIds.FileMenuButtonCaptionVisible);
			}
		}

		public bool ShouldSerializeFileMenuButtonCaptionVisible()
		{
			return !this.fileMenuButtonCaptionVisible;
		}

		public void ResetFileMenuButtonCaptionVisible()
		{
			this.FileMenuButtonCaptionVisible = true;
		}

		/// <summary>
		/// The file menu the ribbon shows now, or null when it shows none.
		/// </summary>
		internal ApplicationMenuBase ActiveApplicationMenu
		{
			get { return this.GetResolvedFileMenu(); }
		}

		#endregion // File menu

		#region Key tips

		/// <summary>
		/// Returns or sets the tooltip text shown for a key tip that the menu bar reserves.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ReservedKeyTipToolTipText")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public string ReservedKeyTipToolTipText
		{
			get { return this.reservedKeyTipToolTipText; }
			set
			{
				if (value == this.reservedKeyTipToolTipText)
					return;

				this.reservedKeyTipToolTipText = value;
				this.NotifyPropChange(PropertyIds.ReservedKeyTipToolTipText);
			}
		}

		/// <summary>
		/// Returns or sets the tooltip title shown for a key tip that the menu bar reserves.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ReservedKeyTipToolTipTitle")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public string ReservedKeyTipToolTipTitle
		{
			get { return this.reservedKeyTipToolTipTitle; }
			set
			{
				if (value == this.reservedKeyTipToolTipTitle)
					return;

				this.reservedKeyTipToolTipTitle = value;
				this.NotifyPropChange(PropertyIds.ReservedKeyTipToolTipTitle);
			}
		}

		/// <summary>
		/// Returns or sets whether the mnemonics of the form's menu bar are kept out of the
		/// ribbon's generated key tips.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ReserveMenuBarKeyTips")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultReserveMenuBarKeyTips)]
		public bool ReserveMenuBarKeyTips
		{
			get { return this.reserveMenuBarKeyTips; }
			set
			{
				if (value == this.reserveMenuBarKeyTips)
					return;

				this.reserveMenuBarKeyTips = value;
				this.NotifyPropChange(PropertyIds.ReserveMenuBarKeyTips);
			}
		}

		#endregion // Key tips

		#region Customization provider

		/// <summary>
		/// Returns or sets what shows the dialog that customizes the ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IRibbonCustomizationProvider RibbonCustomizationProvider
		{
			get { return this.ribbonCustomizationProvider; }
			set
			{
				if (value == this.ribbonCustomizationProvider)
					return;

				this.ribbonCustomizationProvider = value;
				this.NotifyPropChange(PropertyIds.RibbonCustomizationProvider);
			}
		}

		public bool ShouldSerializeRibbonCustomizationProvider()
		{
			return false;
		}

		public void ResetRibbonCustomizationProvider()
		{
			this.RibbonCustomizationProvider = null;
		}

		#endregion // Customization provider

		#region State

		/// <summary>
		/// Returns or sets whether the ribbon shows only its tab headers; a click on a tab then
		/// drops its page down.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_IsMinimized")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultIsMinimized)]
		public bool IsMinimized
		{
			get { return this.isMinimized; }
			set
			{
				if (value == this.isMinimized)
					return;

				this.isMinimized = value;

				if (this.toolbarsManager != null && !this.toolbarsManager.Loading)
					this.RefreshDockAreaSize();

				this.NotifyPropChange(PropertyIds.IsMinimized);
			}
		}

		public bool ShouldSerializeIsMinimized()
		{
			return this.isMinimized != DefaultIsMinimized;
		}

		public void ResetIsMinimized()
		{
			this.IsMinimized = DefaultIsMinimized;
		}

		/// <summary>
		/// Returns or sets whether the ribbon shows.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_Visible")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value == this.visible)
					return;

				this.visible = value;
				this.NotifyPropChange(PropertyIds.Visible);
			}
		}

		/// <summary>
		/// Whether the ribbon shows: it is visible and belongs to a toolbars manager.
		/// </summary>
		[Browsable(false)]
		public bool VisibleResolved
		{
			get { return this.visible && this.toolbarsManager != null; }
		}

		/// <summary>
		/// The toolbars manager the ribbon belongs to.
		/// </summary>
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		/// <summary>
		/// The control the ribbon shows in: the top dock area of its toolbars manager.
		/// </summary>
		internal UltraToolbarsDockArea RibbonContainer
		{
			get
			{
				if (this.toolbarsManager == null)
					return null;

				return this.toolbarsManager.GetValidDockArea(RibbonDockedPosition);
			}
		}

		/// <summary>The size of the form the ribbon is on, else of the manager's container.</summary>
		internal Size ContainingFormSize
		{
			get
			{
				Control container = this.toolbarsManager == null ? null : this.toolbarsManager.DockWithinContainer;
				if (container == null)
					return Size.Empty;

				Form form = container.FindForm();
				return form == null ? container.Size : form.Size;
			}
		}

		internal bool Customizing
		{
			get { return this.toolbarsManager != null && this.toolbarsManager.Customizing; }
		}

		internal bool Initializing
		{
			get { return this.toolbarsManager != null && this.toolbarsManager.Initializing; }
		}

		internal bool IsOnInactiveMdiChild
		{
			get
			{
				Control container = this.toolbarsManager == null ? null : this.toolbarsManager.DockWithinContainer;
				Form form = container == null ? null : container.FindForm();
				if (form == null || !form.IsMdiChild || form.MdiParent == null)
					return false;

				return form.MdiParent.ActiveMdiChild != form;
			}
		}

		/// <summary>Transitions are rendering; the plain stand-in draws none.</summary>
		internal bool AreTransitionsEnabled
		{
			get { return false; }
		}

		internal bool DrawCaptionAsActive
		{
			get
			{
				UltraToolbarsManager manager = this.toolbarsManager;
				return manager == null || manager.IsFormActiveInternal;
			}
		}

		/// <summary>Glowing caption text is drawn on glass only; the plain stand-in draws none.</summary>
		internal bool DrawCaptionTextWithGlow
		{
			get { return false; }
		}

		internal GdiDrawStringFlags GetGdiDrawStringFlagsForCaption(GdiDrawStringFlags flags)
		{
			return flags;
		}

		#endregion // State

		#region Accessibility

		internal AccessibleObject RibbonCaptionAreaAccessibilityObject
		{
			get
			{
				if (this.ribbonCaptionAreaAccessibilityObject == null)
					this.ribbonCaptionAreaAccessibilityObject = new RibbonCaptionAreaAccessibleObject(this);

				return this.ribbonCaptionAreaAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonCaptionMinimizeButtonAccessibilityObject
		{
			get
			{
				if (this.ribbonCaptionMinimizeButtonAccessibilityObject == null)
					this.ribbonCaptionMinimizeButtonAccessibilityObject = new RibbonCaptionButtonAccessibleObject(this, NativeWindowMethods.SC_MINIMIZE);

				return this.ribbonCaptionMinimizeButtonAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonCaptionMaximizeButtonAccessibilityObject
		{
			get
			{
				if (this.ribbonCaptionMaximizeButtonAccessibilityObject == null)
					this.ribbonCaptionMaximizeButtonAccessibilityObject = new RibbonCaptionButtonAccessibleObject(this, NativeWindowMethods.SC_MAXIMIZE);

				return this.ribbonCaptionMaximizeButtonAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonCaptionCloseButtonAccessibilityObject
		{
			get
			{
				if (this.ribbonCaptionCloseButtonAccessibilityObject == null)
					this.ribbonCaptionCloseButtonAccessibilityObject = new RibbonCaptionButtonAccessibleObject(this, NativeWindowMethods.SC_CLOSE);

				return this.ribbonCaptionCloseButtonAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonTabItemAreaAccessibilityObject
		{
			get
			{
				if (this.ribbonTabItemAreaAccessibilityObject == null)
					this.ribbonTabItemAreaAccessibilityObject = new RibbonTabItemAreaAccessibleObject(this);

				return this.ribbonTabItemAreaAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonGroupAreaAccessibilityObject
		{
			get
			{
				if (this.ribbonGroupAreaAccessibilityObject == null)
					this.ribbonGroupAreaAccessibilityObject = new RibbonGroupAreaAccessibleObject(this);

				return this.ribbonGroupAreaAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonTabPagerButtonLeftAccessibilityObject
		{
			get
			{
				if (this.ribbonTabPagerButtonLeftAccessibilityObject == null)
					this.ribbonTabPagerButtonLeftAccessibilityObject = new RibbonTabPagerButtonAccessibleObject(this, ScrollButton.Left);

				return this.ribbonTabPagerButtonLeftAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonTabPagerButtonRightAccessibilityObject
		{
			get
			{
				if (this.ribbonTabPagerButtonRightAccessibilityObject == null)
					this.ribbonTabPagerButtonRightAccessibilityObject = new RibbonTabPagerButtonAccessibleObject(this, ScrollButton.Right);

				return this.ribbonTabPagerButtonRightAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonGroupAreaPagerButtonLeftAccessibilityObject
		{
			get
			{
				if (this.ribbonGroupAreaPagerButtonLeftAccessibilityObject == null)
					this.ribbonGroupAreaPagerButtonLeftAccessibilityObject = new RibbonGroupAreaPagerButtonAccessibleObject(this, ScrollButton.Left);

				return this.ribbonGroupAreaPagerButtonLeftAccessibilityObject;
			}
		}

		internal AccessibleObject RibbonGroupAreaPagerButtonRightAccessibilityObject
		{
			get
			{
				if (this.ribbonGroupAreaPagerButtonRightAccessibilityObject == null)
					this.ribbonGroupAreaPagerButtonRightAccessibilityObject = new RibbonGroupAreaPagerButtonAccessibleObject(this, ScrollButton.Right);

				return this.ribbonGroupAreaPagerButtonRightAccessibilityObject;
			}
		}

		/// <summary>
		/// Moves between the ribbon's accessible parts in the order caption, caption buttons,
		/// quick access toolbar customize tool, tab headers, tab page.
		/// </summary>
		internal AccessibleObject Navigate(RibbonAccessibleChildItem from, AccessibleNavigation navdir)
		{
			List<AccessibleObject> parts = new List<AccessibleObject>();
			List<RibbonAccessibleChildItem> items = new List<RibbonAccessibleChildItem>();

			parts.Add(this.RibbonCaptionAreaAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.RibbonCaption);
			parts.Add(this.RibbonCaptionMinimizeButtonAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.MinimizeButton);
			parts.Add(this.RibbonCaptionMaximizeButtonAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.MaximizeButton);
			parts.Add(this.RibbonCaptionCloseButtonAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.CloseButton);
			parts.Add(null);
			items.Add(RibbonAccessibleChildItem.QATQuickCustomizeTool);
			parts.Add(this.RibbonTabItemAreaAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.RibbonTabItemArea);
			parts.Add(this.RibbonGroupAreaAccessibilityObject);
			items.Add(RibbonAccessibleChildItem.LowerRibbon);

			int index = items.IndexOf(from);
			int step;
			switch (navdir)
			{
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Down:
					step = 1;
					break;
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Up:
					step = -1;
					break;
				default:
					return null;
			}

			for (int i = index + step; i >= 0 && i < parts.Count; i += step)
			{
				if (parts[i] != null)
					return parts[i];
			}

			return null;
		}

		#endregion // Accessibility

		#region IKeyTipContainer

		void IKeyTipContainer.Deactivate()
		{
		}

		/// <summary>
		/// The items whose key tips show first: the file menu button, the quick access
		/// toolbar's tools, the visible tabs and the tools beside the tab headers.
		/// </summary>
		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			List<IKeyTipProvider> providers = new List<IKeyTipProvider>();

			ApplicationMenuBase fileMenu = this.GetResolvedFileMenu();
			if (fileMenu != null)
				providers.Add(fileMenu);

			if (this.HasQuickAccessToolbar)
				providers.AddRange(this.quickAccessToolbar.Tools.GetKeyTipProviders());

			foreach (RibbonTab tab in this.Tabs)
			{
				if (tab.VisibleResolved)
					providers.Add(tab);
			}

			if (this.tabItemToolbar != null)
				providers.AddRange(this.tabItemToolbar.Tools.GetKeyTipProviders());

			return providers.ToArray();
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion // IKeyTipContainer

		#region ISerializable

		/// <summary>
		/// Writes what the deserializing constructor reads: the properties that differ from their
		/// defaults and the parts that were created.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.caption != null)
				Utils.SerializeProperty(info, "Caption", this.caption);

			if (this.captionInactive != null)
				Utils.SerializeProperty(info, "CaptionInactive", this.captionInactive);

			if (this.ShouldSerializeIsMinimized())
				Utils.SerializeProperty(info, "IsMinimized", this.isMinimized);

			if (this.visible)
				Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.ShouldSerializeContextualTabGroups())
				Utils.SerializeProperty(info, "ContextualTabGroups", this.contextualTabGroups);

			if (this.ShouldSerializeQuickAccessToolbar())
				Utils.SerializeProperty(info, "QuickAccessToolbar", this.quickAccessToolbar);

			if (this.ShouldSerializeGroupSettings())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			if (this.ShouldSerializeTabs())
				Utils.SerializeProperty(info, "Tabs", this.tabs);

			if (this.ShouldSerializeTabSettings())
				Utils.SerializeProperty(info, "TabSettings", this.tabSettings);

			if (this.groupBorderStyle != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "GroupBorderStyle", this.groupBorderStyle);

			if (this.applicationMenuButtonImage != null)
				Utils.SerializeProperty(info, "ApplicationMenuButtonImage", this.applicationMenuButtonImage);

			if (this.ShouldSerializeAccessibleDescription())
				Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

			if (this.autoCollapseThresholdHorizontal != DefaultAutoCollapseThreshold)
				Utils.SerializeProperty(info, "AutoCollapseThresholdHorizontal", this.autoCollapseThresholdHorizontal);

			if (this.autoCollapseThresholdVertical != DefaultAutoCollapseThreshold)
				Utils.SerializeProperty(info, "AutoCollapseThresholdVertical", this.autoCollapseThresholdVertical);

			if (this.reservedKeyTipToolTipText != null)
				Utils.SerializeProperty(info, "ReservedKeyTipToolTipText", this.reservedKeyTipToolTipText);

			if (this.reservedKeyTipToolTipTitle != null)
				Utils.SerializeProperty(info, "ReservedKeyTipToolTipTitle", this.reservedKeyTipToolTipTitle);

			if (this.reserveMenuBarKeyTips != DefaultReserveMenuBarKeyTips)
				Utils.SerializeProperty(info, "ReserveMenuBarKeyTips", this.reserveMenuBarKeyTips);

			if (this.ShouldSerializeApplicationMenu())
				Utils.SerializeProperty(info, "ApplicationMenu", this.applicationMenu);

			if (this.ShouldSerializeApplicationMenu2010())
				Utils.SerializeProperty(info, "ApplicationMenu2010", this.applicationMenu2010);

			if (this.ShouldSerializeFileMenuStyle())
				Utils.SerializeProperty(info, "FileMenuStyle", this.fileMenuStyle);

			if (this.ShouldSerializeFileMenuButtonCaption())
				Utils.SerializeProperty(info, "FileMenuButtonCaption", this.fileMenuButtonCaption);

			if (this.ShouldSerializeFileMenuButtonCaptionVisible())
				Utils.SerializeProperty(info, "FileMenuButtonCaptionVisible", this.fileMenuButtonCaptionVisible);

			if (this.nonAutogenerateMergeTabKeys != null && this.nonAutogenerateMergeTabKeys.Count > 0)
				Utils.SerializeProperty(info, "NonAutogenerateMergeTabKeys", this.nonAutogenerateMergeTabKeys);

			if (this.appearances != null && this.appearances.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearances", this.appearances);

			if (this.selectedTab != null && this.ShouldSerializeTabs() && this.tabs.Contains(this.selectedTab))
				Utils.SerializeProperty(info, "SelectedTab", this.selectedTab);

			if (this.ShouldSerializeTabItemToolbar())
				Utils.SerializeProperty(info, "TabItemToolbar", this.tabItemToolbar);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			this.GetObjectData(info, context);
		}

		#endregion // ISerializable

		#region RibbonTabProvider

		private partial class RibbonTabProvider
		{
			private Ribbon ribbon;

			internal RibbonTabProvider(Ribbon ribbon)
			{
				this.ribbon = ribbon;
			}
		}

		#endregion // RibbonTabProvider

		#region RibbonTabManager

		/// <summary>The tab manager of the ribbon's tab headers; it selects the ribbon's tabs.</summary>
		internal class RibbonTabManager : TabManager
		{
			internal RibbonTabManager(Ribbon ribbon)
				: base(ribbon.TabProvider)
			{
			}

			/// <summary>The plain tab headers have no borders.</summary>
			internal UIElementBorderWidths TabItemBorderWidths
			{
				get { return new UIElementBorderWidths(0, 0, 0, 0); }
			}

			/// <summary>Tabs are drawn plainly; no custom tab shape is painted.</summary>
			internal void DrawVS2005Tab(ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab)
			{
			}
		}

		#endregion RibbonTabManager
	}
}
