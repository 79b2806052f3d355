using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DrawingRectangleF = System.Drawing.RectangleF;
using EditorButton = Infragistics.Win.EditorButton;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an instance of the Windows Ribbon.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class Ribbon : Infragistics.Shared.SubObjectBase,
		   ISerializable, IDeserializationCallback, Infragistics.Win.UltraWinToolbars.IKeyTipContainer
	{
		#region Constants

		private const string DefaultCaption = null;
		private const bool DefaultIsMinimized = false;
		private const bool DefaultVisible = false;

		internal const DockedPosition RibbonDockedPosition = DockedPosition.Top;
		internal const int GroupPaddingVertical = 1;
		internal const int GroupPaddingHorizontal = 1;
		internal const int PreDialogBoxLauncherPadding = 2;
		internal const RibbonLayoutItemDirection NoDirection = (RibbonLayoutItemDirection)(-1);

        private const int OfficeAutoCollapseThresholdVertical = 250;
        private const int OfficeAutoCollapseThresholdHorizontal = 300;
        private const bool DefaultReserveMenuBarKeyTips = true;
        private const string DefaultReservedKeyTipToolTipText = null;
        private const string DefaultReservedKeyTipToolTipTitle = null;
        private const int DefaultAutoCollapseThreshold = -1;

		private const int CaptionAreaAppearanceIndex = 2;
		private const int CaptionAreaActiveAppearanceIndex = 3;


        #endregion Constants

        #region Member Variables

        private string caption;
		private string captionInactive;
		private bool isMinimized;
		private bool visible;
		private ContextualTabGroupCollection contextualTabGroups;
		private ApplicationMenu applicationMenu;
		private QuickAccessToolbar quickAccessToolbar;
		private RibbonGroupSettings groupSettings;
		private RibbonTabCollection tabs;
		private RibbonTabSettings tabSettings;
		private UIElementBorderStyle groupBorderStyle;
		private System.Drawing.Image applicationMenuButtonImage;
		private string accessibleDescription;
		private AccessibleObject accessibleObject;
		private AccessibleObject ribbonCaptionAreaAccessibilityObject;
		private AccessibleObject ribbonCaptionMinimizeButtonAccessibilityObject;
		private AccessibleObject ribbonCaptionMaximizeButtonAccessibilityObject;
		private AccessibleObject ribbonCaptionCloseButtonAccessibilityObject;
		private AccessibleObject ribbonTabItemAreaAccessibilityObject;
		private AccessibleObject ribbonGroupAreaAccessibilityObject;
		private AccessibleObject ribbonTabPagerButtonLeftAccessibilityObject;
		private AccessibleObject ribbonTabPagerButtonRightAccessibilityObject;
		private AccessibleObject ribbonGroupAreaPagerButtonLeftAccessibilityObject;
		private AccessibleObject ribbonGroupAreaPagerButtonRightAccessibilityObject;

		private int autoCollapseThresholdVertical = -1;
		private int autoCollapseThresholdHorizontal = -1;
		private string reservedKeyTipToolTipText = DefaultReservedKeyTipToolTipText;
		private string reservedKeyTipToolTipTitle = DefaultReservedKeyTipToolTipTitle;
		private bool reserveMenuBarKeyTips = DefaultReserveMenuBarKeyTips;

		private NonInheritedRibbonTabs nonInheritedRibbonTabs;
		private NonInheritedContextualTabGroups nonInheritedContextualTabGroups;
		private ApplicationMenu2010 applicationMenu2010;
		private string fileMenuButtonCaption;
		private FileMenuStyle fileMenuStyle = FileMenuStyle.ApplicationMenu;
		private bool fileMenuButtonCaptionVisible = true;
		private IRibbonCustomizationProvider ribbonCustomizationProvider;
		private List<string> nonAutogenerateMergeTabKeys;

		private Ribbon.RibbonMetrics metrics;
		private UltraToolbarsManager toolbarsManager;
		private ITabProvider tabProvider;
		private TabManager tabManager;
		private bool isSettingSelectingTab;
		private RibbonTab selectedTab;
		private AppearancesManager appearances;
		private int lastRibbonContainerExtent = -1;
		private bool wasHiddenOnLastContainerExtentChange;
		private RibbonTabMenuAgent tabMenuAgent;
		private SplitMonitorAction pendingDropDownSplitMonitorAction =
			SplitMonitorAction.UseMonitorWithLargerDropRectPortion;
		private RibbonTab designerAddTab;
		private RibbonTabItemToolbar tabItemToolbar;
		private bool suppressTabManagerSelectEvents;
		private bool refreshingDockAreaSize;
		private RibbonPagerAreaUIElement.ScrollPositionCallback scrollPositionChangedCallback;
		private RibbonPagerAreaUIElement.ScrollPositionCallback tabItemAreaScrolledCallback;
		private int tabItemAreaScrollPos;
		private RibbonItem itemWithFocus;
		private bool allowMinimizeRibbonDropDown = true;
		private string lastDockWithinContainerText;
		private KeyTipManager keyTipManager;
		private bool hasInheritedTabs;
		private bool hasInheritedContextualTabGroups;

		#endregion Member Variables

		#region Constructor

		internal Ribbon(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Constructor for de-serializing
		/// </summary>
		protected Ribbon (SerializationInfo info, StreamingContext context) 
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );
			
			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;
				string entryName = entry.Name;
				string key = entryName;
				switch ( key )
				{
					case "Caption":
						this.caption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "CaptionInactive":
						this.captionInactive = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.captionInactive );
						break;
					case "IsMinimized":
						this.isMinimized = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.isMinimized );
						break;
					case "ContextualTabGroups":
						this.contextualTabGroups = (ContextualTabGroupCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ContextualTabGroupCollection ), this.contextualTabGroups );
						break;
					case "QuickAccessToolbar":
						this.quickAccessToolbar = (QuickAccessToolbar)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( QuickAccessToolbar ), this.quickAccessToolbar );
						break;
					case "GroupSettings":
						this.groupSettings = (RibbonGroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RibbonGroupSettings ), this.groupSettings );
						break;
					case "Tabs":
						this.tabs = (RibbonTabCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RibbonTabCollection ), this.tabs );
						break;
					case "TabSettings":
						this.tabSettings = (RibbonTabSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RibbonTabSettings ), this.tabSettings );
						break;
					case "GroupBorderStyle":
						this.groupBorderStyle = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.groupBorderStyle );
						break;
					case "ApplicationMenuButtonImage":
						this.applicationMenuButtonImage = (System.Drawing.Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( System.Drawing.Image ), this.applicationMenuButtonImage );
						break;
					case "AccessibleDescription":
						// Unlike the other entries, this one falls back to null instead of to the
						// current field value.
						this.accessibleDescription = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "AutoCollapseThresholdHorizontal":
						this.autoCollapseThresholdHorizontal = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.autoCollapseThresholdHorizontal );
						break;
					case "AutoCollapseThresholdVertical":
						this.autoCollapseThresholdVertical = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.autoCollapseThresholdVertical );
						break;
					case "ReservedKeyTipToolTipText":
						this.reservedKeyTipToolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.reservedKeyTipToolTipText );
						break;
					case "ReservedKeyTipToolTipTitle":
						this.reservedKeyTipToolTipTitle = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.reservedKeyTipToolTipTitle );
						break;
					case "ReserveMenuBarKeyTips":
						this.reserveMenuBarKeyTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.reserveMenuBarKeyTips );
						break;
					case "ApplicationMenu":
						this.applicationMenu = (ApplicationMenu)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ApplicationMenu ), this.applicationMenu );
						break;
					case "ApplicationMenu2010":
						this.applicationMenu2010 = (ApplicationMenu2010)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ApplicationMenu2010 ), this.applicationMenu2010 );
						break;
					case "FileMenuStyle":
						this.fileMenuStyle = (FileMenuStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( FileMenuStyle ), this.fileMenuStyle );
						break;
					case "FileMenuButtonCaption":
						this.fileMenuButtonCaption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.fileMenuButtonCaption );
						break;
					case "FileMenuButtonCaptionVisible":
						this.fileMenuButtonCaptionVisible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.fileMenuButtonCaptionVisible );
						break;
					case "NonAutogenerateMergeTabKeys":
						// The merge tab key list is read as a plain object without a type check,
						// and the cast throws if the stored entry is not a List<string>.
						this.nonAutogenerateMergeTabKeys = (List<string>)Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
					case Infragistics.Win.UltraWinToolbars.Ribbon.TagSerializationName:
						this.DeserializeTag( entry );
						break;
					case "Appearances":
						this.appearances = (AppearancesManager)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearancesManager), appearances);
						break;
					case "SelectedTab":
						this.selectedTab = (RibbonTab)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonTab), selectedTab);
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), visible);
						break;
					case "TabItemToolbar":
						this.tabItemToolbar = (RibbonTabItemToolbar)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonTabItemToolbar), this.tabItemToolbar);
						break;
				}
			}

			// After all entries are read, a restored application menu whose saved visibility was
			// false turns the file menu style to None, so a hidden menu stays hidden after the
			// layout is restored. This check needs the menu and the style to be read first, so it
			// must stay after the loop.
			if (this.FileMenuStyleResolved == Infragistics.Win.UltraWinToolbars.FileMenuStyle.ApplicationMenu && this.HasApplicationMenu &&
				!this.ApplicationMenu.deserializedVisible)
				this.fileMenuStyle = FileMenuStyle.None;
		}

		#endregion Constructor

		#region Public Instance Properties

		#region AccessibleDescription

		/// <summary>
		/// Returns or sets the accessible description that is reported to accessibility clients.
		/// </summary>
		/// <remarks>
		/// <para class="note"><B>Note: </B>The <see cref="AccessibleDescription"/> property is literally a string which is reported to a clients upon a request for this specific property of a control.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_AccessibleDescription")]
		[LocalizedCategoryAttribute2("LC_Accessibility")]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}

			set
			{
				if (value != this.accessibleDescription)
				{
					this.accessibleDescription = value;
					this.NotifyPropChange(PropertyIds.AccessibleDescription);
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the <see cref="Ribbon.AccessibleDescription"/> property should be persisted. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleDescription()
		{
			// Null and the empty string are both treated as the default, so neither one is
			// persisted.
			return (null != this.accessibleDescription && this.accessibleDescription.Length > 0);
		}

		/// <summary>
		/// Resets the value of the <see cref="Ribbon.AccessibleDescription"/> property to its default (empty) string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}
		#endregion //AccessibleDescription

		#region AccessibilityObject
		/// <summary>
		/// Returns the accessible object that represents the ribbon.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// The cached object is returned first. When a toolbars manager is present, it is
				// asked to create the instance, which is then cached. A ribbon with no manager
				// builds and caches its own accessible object.
				if (null != this.accessibleObject)
				{
					return this.accessibleObject;
				}
				else if ( null != this.ToolbarsManager)
				{
					this.accessibleObject = this.ToolbarsManager.CreateAccessibilityInstance(this);
					return this.accessibleObject;
				}
				else
				{
					this.accessibleObject = (new RibbonAccessibleObject(this)).AccessibleObject;
					return this.accessibleObject;
				}
			}
		}
		#endregion AccessibilityObject

		#region AutoCollapseThresholdHorizontal

		/// <summary>
		/// Returns or sets the container width below which the ribbon will automatically collapse.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_AutoCollapseThresholdHorizontal")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultAutoCollapseThreshold)]
		public int AutoCollapseThresholdHorizontal
		{
			get
			{
				return this.autoCollapseThresholdHorizontal;
			}

			set
			{
				if (value != this.autoCollapseThresholdHorizontal)
				{
					// -1 is the lowest allowed value and means "not set". Anything below it throws
					// before the field or the collapse state is touched. Zero and positive values
					// are kept as given.
					if (value < DefaultAutoCollapseThreshold)
					{
						throw new ArgumentOutOfRangeException(SR.GetString("Ribbon_MinimumThreshold_Exception"));
					}

					this.autoCollapseThresholdHorizontal = value;

					// The collapse state is re-checked before the change notification, so
					// listeners already see the ribbon collapsed or expanded for the new
					// threshold.
					this.VerifyAutoCollapseState();

					this.NotifyPropChange(PropertyIds.AutoCollapseThresholdHorizontal);
				}
			}
		}

		/// <summary>
		/// Returns the value of the <see cref="Ribbon.AutoCollapseThresholdHorizontal"/> property after resolving -1 and office compatibility property.
		/// </summary>
		/// <returns>
		/// The resolved <see cref="Ribbon.AutoCollapseThresholdHorizontal"/>
		/// </returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int AutoCollapseThresholdHorizontalResolved
		{
			get
			{
				// Resolution order: a Form container with the Office 2007 enforcement always gets
				// 300. Otherwise an explicit value wins. Otherwise a Form container gets 300, and
				// any other container gets 0. For example, a value of -1 inside a UserControl
				// resolves to 0, which leaves the ribbon without a width threshold.
				bool formRequired = this.toolbarsManager != null && this.toolbarsManager.DockWithinContainer is Form;

				if (formRequired &&
					this.toolbarsManager.EnforceOffice2007Resolution)
					return OfficeAutoCollapseThresholdHorizontal;

				if (this.autoCollapseThresholdHorizontal != DefaultAutoCollapseThreshold)
					return this.autoCollapseThresholdHorizontal;

				if (formRequired)
					return OfficeAutoCollapseThresholdHorizontal;

				return 0;
			}
		}
		#endregion //AutoCollapseThresholdHorizontal

		#region AutoCollapseThresholdVertical

		/// <summary>
		/// Returns or sets the threshold at which the ribbon will automatically collapses after a resize.
		/// </summary>
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_AutoCollapseThresholdVertical")]
		[DefaultValue(DefaultAutoCollapseThreshold)]
		public int AutoCollapseThresholdVertical
		{
			get
			{
				return this.autoCollapseThresholdVertical;
			}

			set
			{
				if (value != this.autoCollapseThresholdVertical)
				{
					if (value < DefaultAutoCollapseThreshold)
					{
						throw new ArgumentOutOfRangeException( SR.GetString( "Ribbon_MinimumThreshold_Exception" ) );
					}

					// With the Office 2007 enforcement on, only 250 or -1 may be assigned. Any
					// other value throws here, before the field changes, so the stored value stays
					// valid under that mode.
					if (value != OfficeAutoCollapseThresholdVertical && value != DefaultAutoCollapseThreshold &&
						this.toolbarsManager != null && this.toolbarsManager.EnforceOffice2007Resolution)
					{
						throw new InvalidOperationException(SR.GetString("CannotChangeAutoThresholdWhenCompatibilityIsEnabled"));
					}

					this.autoCollapseThresholdVertical = value;

					this.VerifyAutoCollapseState();

					this.NotifyPropChange(PropertyIds.AutoCollapseThresholdVertical);
				}
			}
		}

		/// <summary>
		/// Returns the value of the <see cref="Ribbon.AutoCollapseThresholdVertical"/> property after resolving -1 and office compatibility property.
		/// </summary>
		/// <returns>
		/// The resolved <see cref="Ribbon.AutoCollapseThresholdVertical"/>
		/// </returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int AutoCollapseThresholdVerticalResolved
		{
			get
			{
				// Same order as the horizontal threshold, using 250. A Form container with the
				// enforcement always resolves to 250, whatever is stored, and an unset value (-1)
				// outside a Form resolves to 0.
				bool formRequired = this.toolbarsManager != null && this.toolbarsManager.DockWithinContainer is Form;

				if (formRequired &&
					this.toolbarsManager.EnforceOffice2007Resolution)
					return OfficeAutoCollapseThresholdVertical;

				if (this.autoCollapseThresholdVertical != DefaultAutoCollapseThreshold)
					return this.autoCollapseThresholdVertical;

				if (formRequired)
					return OfficeAutoCollapseThresholdVertical;

				return 0;
			}
		}
		#endregion //AutoCollapseThresholdVertical

		#region Caption

		/// <summary>
		/// Returns or sets the caption text to display. If not set explicitly then the text from the container's <see cref="Control.Text"/> is used. (AffectsMetrics)
		/// </summary>
		/// <remarks>
		/// <p class="body">If the property is set to <b>null</b> then it inherits its value.</p>
		/// </remarks>
		/// <seealso cref="CaptionInactive"/><seealso cref="CaptionAreaAppearance"/><seealso cref="CaptionAreaActiveAppearance"/>
		[DefaultValue(DefaultCaption)]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_Caption")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
		public string Caption
		{
			get
			{
				return this.caption;
			}

			set
			{
				if (value != this.caption)
				{
					this.caption = value;
					this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
					this.NotifyPropChange(PropertyIds.Caption);
				}
			}
		}

		/// <summary>
		/// Returns or sets the caption to use when the container is not active. (<see cref="Caption"/>)
		/// </summary>
		/// <seealso cref="Caption"/><seealso cref="CaptionAreaAppearance"/><seealso cref="CaptionAreaActiveAppearance"/>
		[DefaultValue(null)]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_CaptionInactive")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
		public string CaptionInactive
		{
			get
			{
				return this.captionInactive;
			}

			set
			{
				if (value != this.captionInactive)
				{
					this.captionInactive = value;
					this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
					this.NotifyPropChange(PropertyIds.CaptionInactive);
				}
			}
		}

		internal string CaptionActiveResolved
		{
			get
			{
                // The active caption falls back to the inactive caption, and only then to the
                // container's text. An explicit empty string is not null, so it is kept and stops
                // the fallback.
                string retVal = this.caption;

                if (retVal == null)
                    retVal = this.captionInactive;

                if (retVal == null)
					retVal = this.DockWithinContainerCaption;
                
				return retVal;
			}
		}

		internal string CaptionInactiveResolved
		{
			get
			{
				// The mirror of the active resolution: the inactive caption first, then the active
				// caption, then the container's text.
				string retVal = this.captionInactive;

				if (retVal == null)
					retVal = this.caption;

				if (retVal == null)
					retVal = this.DockWithinContainerCaption;
                
				return retVal;
			}
		}

		internal string DockWithinContainerCaption
		{
			get
			{
				// Returns the empty string unless one of the two cases below applies. In design
				// mode with a non-standard form display style, the form's Text is read through its
				// property descriptor. At run time, a rounded form supplies its Text unless it is
				// a maximized MDI child. In that case the caption stays empty.
				string result = string.Empty;
				if (this.toolbarsManager != null && this.toolbarsManager.DockWithinContainer != null)
				{
					Form form = this.toolbarsManager.DockWithinContainer as Form;

					if (this.toolbarsManager.IsDesignMode && form != null && this.toolbarsManager.FormDisplayStyle != FormDisplayStyle.Standard)
					{
						PropertyDescriptor propDesc = TypeDescriptor.GetProperties(this.toolbarsManager.DockWithinContainer)["Text"];
						if (propDesc != null)
							result = propDesc.GetValue(this.toolbarsManager.DockWithinContainer) as string;
					}
					else if (this.toolbarsManager.IsFormRounded && form != null)
					{
						if (!form.IsMdiChild || form.WindowState != FormWindowState.Maximized)
							result = this.toolbarsManager.DockWithinContainer.Text;
					}
				}

				// Every read records the text that was resolved, including the empty string,
				// whether or not any caller uses the result.
				this.lastDockWithinContainerText = result;
				return result;
			}
		}

		internal ParsedFormattedTextValue CurrentCaptionValue
		{
			get
			{
				// When the caption is not drawn as active, the parsed inactive caption is used.
				// Otherwise the parsed active caption is used.
				return this.DrawCaptionAsActive == false ? this.Metrics.ParsedRibbonCaptionInactive : this.Metrics.ParsedRibbonCaption;
			}
		}

		#endregion Caption

		#region CaptionAreaAppearance

		/// <summary>
		/// Returns or sets the appearance to use for the caption area.
		/// </summary>
		/// <seealso cref="Caption"/><seealso cref="CaptionInactive"/><seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.CaptionAreaActiveAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_CaptionAreaAppearance")]
		public AppearanceBase CaptionAreaAppearance
		{
			get
			{
				AppearancesManager mgr = this.AppearanceManager;
				// Index 2 is the caption area appearance slot. It must stay different from index
				// 3, which holds the active caption appearance.
				return (mgr.GetAppearance(CaptionAreaAppearanceIndex));
			}
			set
			{
				AppearancesManager mgr = this.AppearanceManager;
				mgr.SetAppearance(CaptionAreaAppearanceIndex, value);
			}
		}
		
		/// <summary>
		/// Returns a boolean value indicating if a <see cref="Appearance.Appearance"/> instance has been created.
		/// </summary>
		/// <seealso cref="CaptionAreaAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAreaAppearance
		{
			get
			{
				AppearancesManager mgr = this.AppearanceManager;
				return (mgr.HasAppearance(CaptionAreaAppearanceIndex));
			}
		}

	
		/// <summary>
		/// Returns a boolean value indicating whether the <see cref="Ribbon.CaptionAreaAppearance"/> property should be persisted. 
		/// </summary>
		protected bool ShouldSerializeCaptionAreaAppearance()
		{
			AppearancesManager mgr = this.AppearanceManager;
			return (mgr.ShouldSerializeAppearance(CaptionAreaAppearanceIndex));
		}

		/// <summary>
		/// Resets the value of the <see cref="Ribbon.CaptionAreaAppearance"/> property to its default value. 
		/// </summary>
		public void ResetCaptionAreaAppearance()
		{
			AppearancesManager mgr = this.AppearanceManager;
			mgr.ResetAppearance(CaptionAreaAppearanceIndex);
		}
		#endregion //CaptionAreaAppearance
 
		#region CaptionAreaActiveAppearance

		/// <summary>
		/// Returns or sets the appearance to use for the caption area when the parent is active.
		/// </summary>
		/// <seealso cref="Caption"/><seealso cref="CaptionInactive"/><seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.CaptionAreaAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_CaptionAreaActiveAppearance")]
		public AppearanceBase CaptionAreaActiveAppearance
		{
			get
			{
				AppearancesManager mgr = this.AppearanceManager;
				return (mgr.GetAppearance(CaptionAreaActiveAppearanceIndex));
			}
			set
			{
				AppearancesManager mgr = this.AppearanceManager;
				mgr.SetAppearance(CaptionAreaActiveAppearanceIndex, value);
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if a <see cref="Appearance.Appearance"/> instance has been created.
		/// </summary>
		/// <seealso cref="CaptionAreaActiveAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCaptionAreaActiveAppearance
		{
			get
			{
				AppearancesManager mgr = this.AppearanceManager;
				return (mgr.HasAppearance(CaptionAreaActiveAppearanceIndex));
			}
		}

		
		/// <summary>
		/// Returns a boolean value indicating whether the <see cref="Ribbon.CaptionAreaActiveAppearance"/> property should be persisted. 
		/// </summary>
		protected bool ShouldSerializeCaptionAreaActiveAppearance()
		{
			AppearancesManager mgr = this.AppearanceManager;
			return (mgr.ShouldSerializeAppearance(CaptionAreaActiveAppearanceIndex));
		}

		/// <summary>
		/// Resets the value of the <see cref="Ribbon.CaptionAreaActiveAppearance"/> property to its default value. 
		/// </summary>
		public void ResetCaptionAreaActiveAppearance()
		{
			AppearancesManager mgr = this.AppearanceManager; 
			mgr.ResetAppearance(CaptionAreaActiveAppearanceIndex);
		}
		#endregion //CaptionAreaActiveAppearance
		
		#region ContextualTabGroups

        /// <summary>
        /// Returns the contextual tab groups that will be displayed in the <see cref="Ribbon"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ContextualTabGroups")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		public ContextualTabGroupCollection ContextualTabGroups
		{
			get
			{
				// The collection is created on first access and wired to the change handler, so
				// reading this property alone adds an empty collection.
				if (this.contextualTabGroups == null)
				{
					this.contextualTabGroups = new ContextualTabGroupCollection(this);
					this.contextualTabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.contextualTabGroups;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the <see cref="ContextualTabGroups"/> property should be persisted. 
		/// </summary>
		public bool ShouldSerializeContextualTabGroups()
		{
			// An empty or never-created collection is not persisted.
			if (this.contextualTabGroups == null)
				return false;

            return this.contextualTabGroups.Count > 0;
        }

		/// <summary>
		/// Resets the value of the <see cref="ContextualTabGroups"/> property to its default value. 
		/// </summary>
		public void ResetContextualTabGroups()
		{
			// In design mode with inherited groups, only the groups added locally are removed. The
			// loop runs backwards so that RemoveAt does not shift indexes it has not visited yet.
			// The loop reads the field directly, so it relies on the collection already existing
			// whenever inherited groups were flagged.
			if (this.IsDesignMode && this.hasInheritedContextualTabGroups)
			{
				for (int i = this.contextualTabGroups.Count - 1; i >= 0; i--)
				{
					if (!this.contextualTabGroups[i].Inherited)
						this.contextualTabGroups.RemoveAt(i);
				}
			}
			else if (this.contextualTabGroups != null)
				this.contextualTabGroups.Clear();
		}
		#endregion //ContextualTabGroups

		#region ApplicationMenu

		/// <summary>
		/// Returns the application menu associated with the ribbon. Maps to the non-client part of the ribbon and can contain 0 or more tools.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ApplicationMenu")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public ApplicationMenu ApplicationMenu
		{
			get
			{
				if (this.applicationMenu == null)
				{
					// The menu is created on first access. HasApplicationMenu reports the field
					// without creating it, so the serialize and reset members use it to avoid
					// building a menu as a side effect.
					this.applicationMenu = new ApplicationMenu(this);
					this.applicationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.applicationMenu;
			}
		}

		/// <summary>
		/// Reurns true if there <see cref="ApplicationMenu"/> specific properties are set to non-default values.
		/// </summary>
		public bool ShouldSerializeApplicationMenu()
		{
			if (this.HasApplicationMenu)
				return this.applicationMenu.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets all ApplicationMenu properties to their default values.
		/// </summary>
		public void ResetApplicationMenu()
		{
			if (this.HasApplicationMenu)
				this.ApplicationMenu.Reset();
		}
		internal bool HasApplicationMenu
		{
			get { return null != this.applicationMenu; }
		}
		#endregion //ApplicationMenu

		#region ApplicationMenuButtonImage

		/// <summary>
		/// Returns or sets the image displayed on the application menu button.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ApplicationMenuButtonImage")]
		[Editor(typeof(Infragistics.Win.Design.ImageEditorEx), typeof(System.Drawing.Design.UITypeEditor))]
		public System.Drawing.Image ApplicationMenuButtonImage
		{
			get { return this.applicationMenuButtonImage; }
			set
			{
				if (value != this.applicationMenuButtonImage)
				{
					this.applicationMenuButtonImage = value;
					// Resets the cached width of the scenic application menu button, since that
					// width depends on the image.
					if (this.Metrics != null)
						this.Metrics.ResetCachedScenicApplicationMenuButtonWidth();

					this.NotifyPropChange(PropertyIds.ApplicationMenuButtonImage);
				}
			}
		}
		#endregion //ApplicationMenuButtonImage

		#region ApplicationMenu2010

		/// <summary>
		/// Returns the application menu that is displayed in the 2010 style.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_ApplicationMenu2010")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public ApplicationMenu2010 ApplicationMenu2010
		{
			get
			{
				if (this.applicationMenu2010 == null)
				{
					this.applicationMenu2010 = new ApplicationMenu2010(this);
					this.applicationMenu2010.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.applicationMenu2010;
			}
		}

		/// <summary>
		/// Reurns true if there <see cref="ApplicationMenu2010"/> specific properties are set to non-default values.
		/// </summary>
		public bool ShouldSerializeApplicationMenu2010()
		{
			if (this.HasApplicationMenu2010)
				return this.applicationMenu2010.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets all ApplicationMenu2010 properties to their default values.
		/// </summary>
		public void ResetApplicationMenu2010()
		{
			if (this.HasApplicationMenu2010)
				this.ApplicationMenu2010.Reset();
		}
		internal bool HasApplicationMenu2010
		{
			get { return null != this.applicationMenu2010; }
		}
		#endregion //ApplicationMenu2010

		#region GroupBorderStyle

		/// <summary>
		/// Specifies the border style for the Ribbon group. (AffectsGroupLayout)
		/// </summary>
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_GroupBorderStyle")]
		public UIElementBorderStyle GroupBorderStyle
		{
			get
			{
				return this.groupBorderStyle;
			}

			set
			{
				if (value != this.groupBorderStyle)
				{
					this.groupBorderStyle =  value;
					// The metrics are dirtied before the group layouts are invalidated, so the
					// relayout uses the new border metrics.
					this.Metrics.Dirty((RibbonMetricsFlags.GroupBorderStyle));
					this.InvalidateGroupLayouts(false);
					this.NotifyPropChange(PropertyIds.GroupBorderStyle);
				}
			}
		}

		/// <summary>
		/// Reurns true if there group border style is has been set to something other than Default.
		/// </summary>
		public bool ShouldSerializeGroupBorderStyle()
		{
			return UIElementBorderStyle.Default != this.groupBorderStyle;
		}

		/// <summary>
		/// Resets the groupBorderStyle to its default value.
		/// </summary>
		public void ResetGroupBorderStyle()
		{
			this.GroupBorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns the resolved <see cref="GroupBorderStyle"/>
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle GroupBorderStyleResolved
		{
			get
			{
				// Only Default is resolved from the toolbar style. In high contrast, the Visual
				// Studio 2012 and 2013 styles switch to Solid borders. Styles not listed here keep
				// Default.
				UIElementBorderStyle v = this.groupBorderStyle;

				if ( UIElementBorderStyle.Default == v )
				{
					// This dereferences ToolbarsManager without a null check, so it assumes the
					// ribbon is attached to a manager whenever the border style is Default.
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.Office2007Ribbon:
						case ToolbarStyle.Office2010:
							v = UIElementBorderStyle.Rounded1;
							break;
						case ToolbarStyle.Windows7:
							v = UIElementBorderStyle.RaisedSoft;
							break;
						case ToolbarStyle.Windows7Taskbar:
							v = UIElementBorderStyle.Rounded1;
							break;
						case ToolbarStyle.Office2013:
							v = UIElementBorderStyle.Etched;
							break;
						case ToolbarStyle.VisualStudio2012Light:
							if ( Utilities.IsHighContrast )
							{
								v = UIElementBorderStyle.Solid;
							}
							else
							{
								v = UIElementBorderStyle.Rounded1Etched;
							}
							break;
						case ToolbarStyle.VisualStudio2012Dark:
                        case ToolbarStyle.VisualStudio2013:
							if ( Utilities.IsHighContrast )
							{
								v = UIElementBorderStyle.Solid;
							}
							else
							{
								v = UIElementBorderStyle.None;
							}
							break;
					}
				}

				return v;
			}
		}


		#endregion //GroupBorderStyle

		#region GroupSettings

		/// <summary>
		/// Returns the object containing settings that apply to all the individual ribbon groups.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_GroupSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonGroupSettings GroupSettings
		{
			get
			{
				if (this.groupSettings == null)
				{
					this.groupSettings = new RibbonGroupSettings(this);
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the group settings object has been created.
		/// </summary>
		/// <seealso cref="ResetGroupSettings"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupSettings
		{
			get
			{
				return (null != this.groupSettings);
			}
		}


		/// <summary>
		/// Reurns true if any properties are set to non-default values.
		/// </summary>
		public bool ShouldSerializeGroupSettings()
		{
			// Settings that were never created have nothing to persist, and reading the field
			// directly avoids creating them.
			if (this.groupSettings != null)
				return this.groupSettings.ShouldSerialize();
			
            return false;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void ResetGroupSettings()
		{
			if (this.groupSettings != null)
				this.groupSettings.Reset();
		}
		#endregion //GroupSettings
		#endregion Public Instance Properties
	}
}
