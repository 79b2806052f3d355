#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.Resources;
using System.Runtime.CompilerServices;

using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win;
using Utils = Infragistics.Shared.Serialization.Utils;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContextualTabGroup Class

	/// <summary>
	/// Represents a ContextualTabGroup in the Ribbon component.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ContextualTabGroup.ContextualTabGroupConverter))]
	public partial class ContextualTabGroup :
		KeyedSubObjectBase,
		System.Runtime.Serialization.ISerializable,
		System.Runtime.Serialization.IDeserializationCallback
	{
		#region Constants

		private const string DefaultCaption = null;
		private const bool DefaultVisible = true;

		internal const string MDI_MERGE_CONTEXTUALTABGROUP_PREFIX_KEY = "_mdichild.merge.contextualtabgroup.key_";
		internal const int CONTEXTUALTABGROUP_WIDTH_ADJUSTMENT = 10;
		#endregion // Constants

		#region Private Vars

		private string caption;
		private RibbonGroupSettings	groupSettings;
		private ContextualTabsCollection tabs;
		private RibbonTabSettings tabSettings;
		private AppearanceHolder captionAppearanceHolder;
		private int	index;
		private ContextualTabGroupAccessibleObject contextualTabGroupAccessibilityObject;
		private bool inherited;
		private bool isMdiMergeContextualTabGroup;
		private ContextualTabGroup underlyingContextualTabGroup;
		private SubObjectPropChangeEventHandler underlyingContextualTabGroupPropChangedHandler;
		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="ContextualTabGroup"/>.
		/// </summary>
		/// <param name="key">The key of the new instance.</param>
		public ContextualTabGroup(string key) : this (key, key)
		{
		}
		private bool visible = true;

		/// <summary>
		/// Initializes a new instance of <see cref="ContextualTabGroup"/>.
		/// </summary>
		/// <param name="key">The key of the new instance.</param>
		/// <param name="caption">The caption of the new instance.</param>
		public ContextualTabGroup(string key, string caption) : base(key)
		{
			this.caption = caption;
		}

		/// <summary>
		/// Constructor used for serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ContextualTabGroup(SerializationInfo info, StreamingContext context)
		{
			// The field initializer already sets this. It is repeated here because serialized data
			// may omit Visible when it held the default.
			this.visible = true;
			System.Runtime.Serialization.SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				// using "switch" for better performance
				switch (entry.Name)
				{
					case "Caption":
						{
							this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption);
							break;
						}
					case "CaptionAppearance":
						{
							this.captionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.captionAppearanceHolder);
							break;
						}
					case "GroupSettings":
						{
							this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty(entry, typeof(RibbonGroupSettings), this.groupSettings);
							break;
						}
					case "TabSettings":
						{
							this.tabSettings = (RibbonTabSettings)Utils.DeserializeProperty(entry, typeof(RibbonTabSettings), this.tabSettings);
							break;
						}
					case "Visible":
						{
							this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
							break;
						}
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;

					case "IsMdiMergeContextualTabGroup":
						this.isMdiMergeContextualTabGroup = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMdiMergeContextualTabGroup);
						break;
					case TagSerializationName:
						{
							this.DeserializeTag(entry);
							break;
						}
				}
			}
		}

		internal ContextualTabGroup(string key, string caption, bool isMdiMergeContextualTabGroup)
			: this(key, caption)
		{
			this.isMdiMergeContextualTabGroup = isMdiMergeContextualTabGroup;
		}

		#endregion // Constructor

		#region Public Properties

		#region Caption

		/// <summary>
		/// Returns or sets a value that specifies a caption displayed on a ContextualTabGroup header.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_ContextualTabGroup_P_Caption")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DefaultValue(DefaultCaption)]
		[Localizable(true)]
		public string Caption
		{
			get { return this.caption; }
			set
			{
				if (value != this.caption)
				{
					this.VerifyCanBeModified();

					this.caption = value;
					this.NotifyPropChange(PropertyIds.Caption);
				}
			}
		}
		#endregion // Caption

		#region CaptionAppearance

		/// <summary>
		/// Returns/sets an Appearance object related to the group caption.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_ContextualTabGroup_P_CaptionAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CaptionAppearance
		{
			get
			{
				this.CreateAppearanceHolder(ref this.captionAppearanceHolder);
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);
				
				return this.captionAppearanceHolder.Appearance;
			}

			set
			{
				this.SetAppearanceHolder(ref this.captionAppearanceHolder, value);

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);

				this.NotifyPropChange(PropertyIds.CaptionAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance object exists for the caption caption element.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAppearance
		{
			get
			{
				if (null != this.captionAppearanceHolder)
					return this.captionAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Determines if CaptionAppearance property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCaptionAppearance()
		{
			if (null != this.captionAppearanceHolder)
				return this.captionAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets CaptionAppearance property
		/// </summary>
		public void ResetCaptionAppearance()
		{
			if (this.HasCaptionAppearance)
			{
				this.captionAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.CaptionAppearance);
			}
		}
		#endregion // CaptionAppearance

		#region GroupSettings

		/// <summary>
		/// Returns/sets a RibbonGroupSettings object containing specific settings for a group of ribbon tools.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_ContextualTabGroup_P_GroupSettings")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonGroupSettings GroupSettings
		{
			get
			{
				if (null == this.groupSettings)
				{
					this.groupSettings = new RibbonGroupSettings(this);
					this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Indicates if the object has GroupSettings.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.GroupSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ResetGroupSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ShouldSerialize"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ShouldSerializeGroupSettings"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasGroupSettings
		{
			get { return null != this.groupSettings; }
		}

		/// <summary>
		/// Determines if GroupSettings property should be persisted.
		/// </summary>
		/// <returns>true if the GroupSettings have their own values that should be serialized.</returns>
		public bool ShouldSerializeGroupSettings()
		{
			// Settings are persisted only when this group owns them. Settings borrowed from a
			// merged child fail the Owner check.
			return null != this.groupSettings && this.groupSettings.Owner == this && this.groupSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets GroupSettings property.
		/// </summary>
		public void ResetGroupSettings()
		{
			if (null != this.groupSettings)
				this.groupSettings.Reset();
		}
		#endregion // GroupSettings

		#region ParentCollection
		/// <summary>
		/// Returns the parent ContextualTabGroupCollection of the ContextualTabGroup.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ContextualTabGroupCollection ParentCollection
		{
			get { return (ContextualTabGroupCollection)this.PrimaryCollection; }
		}
		#endregion // ParentCollection	
	
		#region Ribbon

		/// <summary>
		/// Returns a reference to the Ribbon containing the group.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Ribbon Ribbon
		{
			get
			{
				if (null != this.ParentCollection)
					return this.ParentCollection.Ribbon;

				return null;
			}
		}

		#endregion // Ribbon

		#region Tabs
		/// <summary>
		/// Returns a collection of ContextualTab objects. Read-only.
		/// </summary>
		/// <seealso cref="ContextualTabsCollection"/>
		/// <seealso cref="ContextualTabsCollection.Clone"/>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextualTabsCollection Tabs
		{
			get
			{
				if (null == this.tabs)
				{
					tabs = new ContextualTabsCollection(this);
					this.tabs.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.tabs;
			}
		}

		/// <summary>
		/// Returns true if serialization is needed for this collection instance
		/// </summary>
		public bool ShouldSerializeTabs()
		{
			// Having a collection is not enough. It is persisted only when it holds at least one
			// tab.
			if (this.tabs != null)
				return this.tabs.Count > 0;
			return false;
		}

		/// <summary>
		/// Resets the collection
		/// </summary>
		public void ResetTabs()
		{
			if (this.tabs != null)
				this.tabs.Clear();
		}
		#endregion // Tabs

		#region TabSettings

		/// <summary>
		/// Returns/sets a RibbonTabSettings object containing specific settings for a ZERO tab group of ribbon tools.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_ContextualTabGroup_P_TabSettings")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabSettings TabSettings
		{
			get
			{
				if (null == this.tabSettings)
				{
					this.tabSettings = new RibbonTabSettings(this);
					this.tabSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.tabSettings;
			}
		}

		/// <summary>
		/// Indicates if the object has TabSettings.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.TabSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ResetTabSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ShouldSerialize"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ShouldSerializeTabSettings"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabSettings
		{
			get { return null != this.tabSettings; }
		}

		/// <summary>
		/// Determines if TabSettings property should be persisted.
		/// </summary>
		/// <returns>true if the TabSettings have their own values that should be serialized.</returns>
		public bool ShouldSerializeTabSettings()
		{
			return null != this.tabSettings && this.tabSettings.Owner == this && this.tabSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets TabSettings property.
		/// </summary>
		public void ResetTabSettings()
		{
			if (null != this.tabSettings)
				this.tabSettings.Reset();
		}
		#endregion // TabSettings

		#region UIElement
		/// <summary>
		/// Returns the CaptionUIElement of the specified ContextualTabGroup.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal UIElement UIElement
		{
			get
			{
				UltraToolbarsManager toolbarManager = this.ToolbarsManager;

				if ( null == toolbarManager )
					return null;

				return toolbarManager.GetUIElement( typeof( ContextualTabGroupCaptionUIElement ), this );
			}
		}
		#endregion // UIElement	
    
		#region UnderlyingContextualTabGroup
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextualTabGroup UnderlyingContextualTabGroup
		{
			get { return this.underlyingContextualTabGroup; }
		} 
		#endregion	// UnderlyingContextualTabGroup

		#region Visible

		/// <summary>
		/// Returns or sets whether the ContextualTabGroup is visible.
		/// </summary>
		/// <seealso cref="VisibleResolved"/>
		[LocalizedCategoryAttribute2("LC_Behavior")]		
		[LocalizedDescriptionAttribute2("LD_ContextualTabGroup_P_Visible")]		
		[DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.VerifyCanBeModified();

					this.visible = value;
					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		/// <summary>
		/// Returns an internal value indicating whether or not the ContextualTabGroup is visible.
		/// </summary>
		/// <seealso cref="Visible"/>
		internal bool VisibleResolved
		{
			get { return this.IsVisible(true);	}
		} 
		#endregion // Visible

		#endregion // Public Properties

		#region Internal Properties
		
		#region CanBeModified
		internal bool CanBeModified
		{
			// Modification is refused only when all three hold: the group is inherited, a toolbars
			// manager is reachable and that manager is in design mode. A group with no manager can
			// always be changed.
			get	{ return !this.inherited || null == this.ToolbarsManager ? true : !this.ToolbarsManager.IsDesignMode; }
		}
		#endregion // CanBeModified

		#region DefaultBackColor
		internal Color DefaultBackColor
		{
			get	
			{
				if(this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
				{
					// Office2010 cycles four fixed colours by position, so index 5 gets the same
					// colour as index 1. Any other style cycles six colour table entries, so index
					// 7 maps to the second entry.
					int index = this.Index % 4;
					switch (index)
					{
						case 0:
							return Color.FromArgb(201, 0x00, 0x77);
						case 1:
							return Color.FromArgb(252, 0xe9, 0x14);
						case 2:
							return Color.FromArgb(255, 0x9d, 0x00);
						case 3:
							return Color.FromArgb(127, 0x33, 0xd7);
					}
				}
				else 
				{
					int index = this.Index % 6;
					switch (index)
					{
						case 0:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault;
						case 1:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorSecondDefault;
						case 2:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorThirdDefault;
						case 3:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorFourthDefault;
						case 4:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorFifthDefault;
						case 5:
							return Office2007ColorTable.Colors.ContextualTabGroupBackColorSixthDefault;							
					}
				}
				// Reached only when Index is -1, because a group outside a collection gives a
				// negative remainder that matches no case.
				return Color.Transparent;
			}
		} 
		#endregion // DefaultBackColor

		#region Index
		/// <summary>
		/// Returns -1, or the position of the <see cref="ContextualTabGroup"/> in the associated collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal int Index
		{
			get
			{
				if (null != this.ParentCollection)
				{
					// The cached position is trusted only while it is in range and the collection
					// still holds this instance there. Otherwise a linear IndexOf refreshes it, so
					// reordering the collection costs one search on the next read.
					if ( this.index < 0 ||
						 this.index >= this.ParentCollection.Count ||
						 this.ParentCollection[this.index] != this )
					{
						this.index = this.ParentCollection.IndexOf(this);
					}
				}
				else
				{
					// A detached group reports -1, and DefaultBackColor then falls through to
					// Transparent.
					this.index = -1;
				}

				return this.index;
			}
		}
		#endregion // Index
        
		#region Inherited
		internal bool Inherited { get { return this.inherited; } set { this.inherited = value; } }
		#endregion // Inherited
    
		#region IsHiddenByMdiMerge
		/// <summary>
		/// Indicates if the ribbon group is hidden due to it being an MDI merge ribbon group w/o an underlying one.
		/// </summary>
		internal bool IsHiddenByMdiMerge
		{
			get
			{
				// A merge group with no underlying child group stays hidden whatever its own
				// Visible value is.
				if (this.isMdiMergeContextualTabGroup && this.underlyingContextualTabGroup == null)
					return true;

				return false;
			}
		}
		#endregion IsHiddenByMdiMerge     
   
		#region IsMdiMergeContextualTabGroup
		internal bool IsMdiMergeContextualTabGroup
		{
			get { return this.isMdiMergeContextualTabGroup; }
		}
		#endregion // IsMdiMergeContextualTabGroup
    
		#region ToolbarsManager
        /// <summary>
        /// Returns reference to the UltraToolbarsManager through the 
        /// reference to the Ribbon. 
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
				if (null == this.Ribbon)
					return null;
				
				return this.Ribbon.ToolbarsManager;
			}
		}
		#endregion // ToolbarsManager

		#region UIRole
		internal AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonContextualTabGroupCaption);
			}
		}
		#endregion // UIRole
    
		#region UnderlyingContextualTabGroupPropChangedHandler
		protected internal SubObjectPropChangeEventHandler UnderlyingContextualTabGroupPropChangedHandler
		{
			get 
			{ 
				if (this.underlyingContextualTabGroupPropChangedHandler == null)
					this.underlyingContextualTabGroupPropChangedHandler = new SubObjectPropChangeEventHandler(this.OnUnderlyingContextualTabGroupPropChanged);

				return this.underlyingContextualTabGroupPropChangedHandler; 
			}
		}
		#endregion // UnderlyingContextualTabGroupPropChangedHandler

		#endregion // Internal Properties	
				
		#region Public Methods

		#region ShouldSerialize
		/// <summary>
		/// Indicates whether any properties should be persisted.
		/// </summary>
		/// <returns>True if an property is non-default.</returns>
		public bool ShouldSerialize()
		{
			return this.caption != DefaultCaption ||
				this.ShouldSerializeCaptionAppearance() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeGroupSettings() ||
				this.visible != DefaultVisible ||
				this.ShouldSerializeTabs() ||
				this.ShouldSerializeTabSettings();
		}
		#endregion // ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all serializable properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.Caption = ContextualTabGroup.DefaultCaption;
			this.ResetCaptionAppearance();
			this.ResetTag();
			this.ResetGroupSettings();
			this.ResetTabs();
			this.Visible = ContextualTabGroup.DefaultVisible;
			this.ResetTabSettings();
		}
		#endregion // Reset

		#endregion // Public Methods
	
		#region Internal Methods
        #region CalculatePreferredWidth
        internal int CalculatePreferredWidth()
        {
			// A group outside a ribbon has zero width. Later lines use ToolbarsManager without a
			// check, so a ribbon is assumed to carry a manager.
			if (this.Ribbon == null)
				return 0;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.FontData;

			this.ResolveCaptionAppearance(ref appData, ref flags);

			// determine which font to use
			Font font = null;
			if (this.Ribbon.RibbonContainer != null)
				font = this.Ribbon.RibbonContainer.Font;

			// Glass drawing needs no extra border, so the width adds 5 pixels only when glass is
			// unsupported. A 60 pixel caption measures 65 without glass.
			int borderWidth = this.ToolbarsManager.IsGlassSupported ? 0 : 5;

			System.Drawing.Size preferredSize = this.Ribbon.ToolbarsManager.MeasureString(ref appData, font, this.Caption);

			return preferredSize.Width + borderWidth;
        }
        #endregion //CalculatePreferredWidth

		#region GetScenicTabPageBorderColor
		internal Color GetScenicTabPageBorderColor()
		{
			// get the appearance for the caption since the one is used
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BorderColor | AppearancePropFlags.BackColor2;
			this.ResolveCaptionAppearance(ref appData, ref flags);

			// An empty border colour means no style or appearance supplied one, so the style
			// default colour for this position is used instead.
			Color borderColor = appData.BorderColor;

			// if the border color is not specified, just use the default back color
			if (!borderColor.IsEmpty)
				return appData.BorderColor;

			return this.DefaultBackColor;
		}
		#endregion // GetScenicTabPageBorderColor

		#region GetFirstTab
		internal RibbonTab GetFirstTab(bool visibleOnly)
		{
			RibbonTab firstTab = null;
			for (int i = 0; i < this.Tabs.Count; i++)
			{
				if(visibleOnly && this.Tabs[i].VisibleResolved == false)
					continue;

				// Tabs are compared by their own Index rather than by order in this collection, so
				// the earliest tab in the ribbon wins even when it was added to the group later.
				if (firstTab == null || this.Tabs[i].Index < firstTab.Index)
				{
					firstTab = this.Tabs[i];
				}
			}

			return firstTab;
		} 
		#endregion // GetFirstTab

		#region Initialize
		internal void Initialize()
		{
			if (null != this.ToolbarsManager)
			{
				if (null != this.groupSettings)
					this.groupSettings.Initialize(this);

				if (null != this.tabs)
					this.tabs.Initialize(this);

				if (null != this.tabSettings)
					this.tabSettings.Initialize(this);

				if (null != this.captionAppearanceHolder)
					this.captionAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
			}
		}
		#endregion // Initialize

		#region InitializeMdiMergeTabGroupFromChild
		internal void InitializeMdiMergeTabGroupFromChild(ContextualTabGroup group)
		{
			// Since ribbon groups only support a sub set of the properties of ribbon tab 
			// group objects, make sure that we only apply those supported.
			//
			if (group.caption != null)
				this.caption = group.caption;

			if (group.ShouldSerializeCaptionAppearance())
				this.CaptionAppearance = (AppearanceBase)group.CaptionAppearance.Clone();

			if (group.ShouldSerializeTag())
				this.Tag = group.Tag;

			if (group.visible != ContextualTabGroup.DefaultVisible)
				this.visible = group.visible;
		}
		#endregion // InitializeMdiMergeTabGroupFromChild

		#region InternalSetUnderlyingTabGroup
		internal void InternalSetUnderlyingTabGroup(ContextualTabGroup underlyingMdiChildTabGroup)
		{
			if (underlyingMdiChildTabGroup == this.underlyingContextualTabGroup)
				return;

			// A child group is accepted only when it belongs to the manager of the active MDI
			// child. Any other group leaves the current link unchanged. This line dereferences
			// ToolbarsManager, so the group must be in a ribbon before this is called.
			if (underlyingMdiChildTabGroup != null && underlyingMdiChildTabGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;

			// Unhooking first drops the settings objects taken from the previous child, so the
			// group never listens to two children at once.
			this.UnhookUnderlyingContextualTabGroup();

			this.underlyingContextualTabGroup = underlyingMdiChildTabGroup;

			this.HookUnderlyingContextualTabGroup();

			// set the properties that mirrior that on the underlying group since we may have 
			// not gotten the prop change notification before we hooked into them
			//
			if (null != this.underlyingContextualTabGroup)
			{
				this.Visible = this.underlyingContextualTabGroup.Visible;
				this.Caption = this.underlyingContextualTabGroup.Caption;
				this.CaptionAppearance = this.underlyingContextualTabGroup.CaptionAppearance;
			}
		}
		#endregion // InternalSetUnderlyingTabGroup

		#region InvalidateCaption
		internal void InvalidateCaption()
		{
			UIElement elem = this.UIElement;

			if (null != elem)
				elem.Invalidate();
		}
		#endregion // InvalidateCaption

		#region InvalidateGroupLayouts
		/// <summary>
		/// Invalidates the group layouts on the tabs in this group
		/// </summary>
		internal void InvalidateGroupLayouts(bool invalidateItems)
		{
			for (int i = 0, count = this.Tabs.Count; i < count; i++)
				tabs[i].InvalidateGroupLayouts(invalidateItems);
		} 
		#endregion // InvalidateGroupLayouts

		#region IsVisible
		internal bool IsVisible(bool considerCustomizeMode)
		{
			if (considerCustomizeMode)
			{
				Ribbon ribbon = this.Ribbon;

				// In design mode, while the ribbon is being customized, a hidden group still shows
				// so it can be edited. This check comes before the merge check.
				if (null != ribbon && ribbon.Customizing && ribbon.IsDesignMode)
					return true;
			}

			if (this.IsHiddenByMdiMerge)
				return false;

			return this.visible;
		} 
		#endregion // IsVisible

		#region ResolveCaptionAppearance
		internal void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			ToolbarStyle resolvedStyle = manager != null ? manager.StyleResolved : default(ToolbarStyle);

			// With Office2007 resolution enforced, alignment and image are pinned and removed from
			// the request before style or control settings are merged, so user values for them
			// never apply.
			if (manager != null && manager.EnforceOffice2007Resolution )
			{
				// If the Office2007Resolution is set, remove the align props because they are not 
				// supported on the tab element.
				// 
				if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
				{
					appearance.TextVAlign = VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}

				// Remove image align props as well since the tab element does not
				// support those props.
				// 
				if ( 0 != ( requestedProps & AppearancePropFlags.Image ) )
				{
					appearance.Image = null;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			AppStyling.UIRole uiRole = this.UIRole;

			// The resolution order decides whether the app style role is applied before or after
			// the caption's own appearance. Each step only fills flags still requested, so
			// whichever runs first wins.
			if (orderInfo.UseStyleBefore && null != uiRole)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (orderInfo.UseControlInfo && this.HasCaptionAppearance)
				this.CaptionAppearance.MergeData(ref appearance, ref requestedProps);

			if (orderInfo.UseStyleAfter && null != uiRole)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Flags are cleared with XOR only inside their own bit test, so the toggle always
			// clears and never sets.
			if ( ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
			{
				// Styles other than Fluent, Scenic and Office2010 still have the flag cleared but
				// get no alignment value. This reads Ribbon without a null check.
				RibbonStyle ribbonStyle = this.Ribbon.Style;
			
				switch (ribbonStyle)
				{
					case RibbonStyle.Fluent:
					case RibbonStyle.Scenic:
						appearance.TextHAlign = HAlign.Left;
						break;
					case RibbonStyle.Office2010:
						appearance.TextHAlign = HAlign.Center;
						break;
				}
				requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 )
			{
				appearance.ImageVAlign = VAlign.Bottom;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
			}

			if (resolvedStyle == ToolbarStyle.Office2007)
			{
                #region ForeColor

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					if (this.Ribbon.IsOnGlassArea)
					{
						// Use white foreground color when maximized.
						//
						bool isVistaOrNewer = Environment.OSVersion.Version >= new Version(6, 1);
						Form dockedTo = this.ToolbarsManager.DockWithinContainer as Form;
						if (!isVistaOrNewer && dockedTo != null && dockedTo.WindowState == FormWindowState.Maximized)
							appearance.ForeColor = Color.White;
						else
							appearance.ForeColor = Color.Black;
					}
					else if (Utilities.IsHighContrast)
						appearance.ForeColor = SystemColors.ActiveCaptionText;
					else
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;

					requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
				}

				#endregion //ForeColor

                #region BackColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					if (Utilities.IsHighContrast)
						appearance.BackColor = SystemColors.ActiveCaption;
					else
						appearance.BackColor = this.DefaultBackColor;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				#endregion //BackColor

                #region BackColor2

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = Color.Transparent;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				#endregion //BackColor2

				
				#region BorderColor

				// Office2007 sets a border colour only in high contrast. Otherwise the flag stays
				// requested.
				if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
				{
					appearance.BorderColor = this.DefaultBackColor;  // consistent with behavior in senic style
					requestedProps ^= AppearancePropFlags.BorderColor;
				}

				#endregion //BorderColor
				
			}
			else if (resolvedStyle == ToolbarStyle.ScenicRibbon)
			{
                #region ForeColor

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = ScenicRibbonColorTable.Colors.TabForeColor;

					requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
				}

				#endregion //ForeColor

                #region BackColor2

				Color baseColor = this.DefaultBackColor;

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = baseColor;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				#endregion //BackColor2

				// An empty BackColor2, whether from the user or unrequested, falls back to the
				// base colour so the derived back and border colours are never built from an empty
				// colour.
				Color		backColor2 = appearance.BackColor2;
				
				// Need to consider what the edit control will use (which is backcolor2 if specified
				// otherwise the element (category) color). Also we shouldn't allow it to be transparent
				// since it has borders around it that we need to draw
				if (backColor2.IsEmpty)
				{
					backColor2 = baseColor;
				}


                #region BackColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					// Back colour is the darkened BackColor2 at alpha 128, which is half
					// transparent. The border uses the same darkened colour at full opacity.
					appearance.BackColor = Color.FromArgb( 128, ControlPaint.Dark( backColor2, .01f ) );

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				#endregion //BackColor

                #region BorderColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
				{
					appearance.BorderColor = ControlPaint.Dark( backColor2, .01f );
					
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				#endregion //BorderColor
			}
			else if ( resolvedStyle == ToolbarStyle.Office2010 )
			{
                #region ForeColor

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = Color.White;

					requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
				}

				#endregion //ForeColor

                #region BackColor2

				Color baseColor = this.DefaultBackColor;				

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = Color.Transparent;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				#endregion //BackColor2

				Color		backColor2 = appearance.BackColor2;
				
				// Need to consider what the edit control will use (which is backcolor2 if specified
				// otherwise the element (category) color). Also we shouldn't allow it to be transparent
				// since it has borders around it that we need to draw
				if (backColor2.IsEmpty)
					backColor2 = baseColor;


                #region BackColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = baseColor;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				#endregion //BackColor

                #region BorderColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
				{
					appearance.BorderColor = ControlPaint.Dark( baseColor, .01f );
					
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				#endregion //BorderColor

				#region FontBold
				if ((requestedProps & AppearancePropFlags.FontBold) != 0)
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps ^= AppearancePropFlags.FontBold;
				}
				#endregion //FontBold
			}
			else
			{
                #region ForeColor

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					AppearanceData	tmpAppearance = new AppearanceData();
					AppearancePropFlags	tmpFlags = AppearancePropFlags.ForeColor;

					this.Ribbon.ResolveCaptionAreaAppearance( ref tmpAppearance, ref tmpFlags );

                    // The ForeColor flag is cleared only when the caption area supplied a colour.
                    // Otherwise it stays requested for later resolution.
                    if ( !tmpAppearance.ForeColor.IsEmpty && tmpAppearance.ForeColor != Color.Empty )
                    {
                        appearance.ForeColor = tmpAppearance.ForeColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                    }
					
				}

                #endregion //ForeColor

                #region BackColor

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = Color.Transparent;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

                #endregion //BackColor

                #region BackColor2

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = this.DefaultBackColor;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				#endregion //BackColor2
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
			{
				if (Utilities.IsHighContrast)
					appearance.BackGradientStyle = GradientStyle.None;
				else
					appearance.BackGradientStyle = GradientStyle.Vertical;

				requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
			}

			// Semi-transparent when the group is hidden but still shown for customizing
			if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !this.visible && this.VisibleResolved)
			{
				appearance.AlphaLevel = 125;    // some what transparent
				requestedProps = requestedProps ^ AppearancePropFlags.AlphaLevel;
			}
      
			// Last step: the flag bits in this mask are cleared from the request whether or not
			// they were resolved above, so no later resolution step fills them in for the caption.
			requestedProps &= ~(AppearancePropFlags)0x3E00008;
		}
		#endregion // ResolveCaptionAppearance
    
		#region VerifyCanBeModified
		internal void VerifyCanBeModified()
		{
			if (this.CanBeModified == false)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_113"));
		}
		#endregion // VerifyCanBeModified

		#endregion // Internal Methods
		#region Private Methods
		#region CreateAppearanceHolder
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null == appearanceHolder)
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
		}
		#endregion // CreateAppearanceHolder

		#region DisposeAppearanceHolder
		private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null != appearanceHolder)
			{
				// Unhook from the appearance object
				appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				appearanceHolder.Reset();
				// The holder is reset and the field cleared, so a later CaptionAppearance read
				// creates a new holder.
				appearanceHolder = null;
			}
		}
		#endregion // DisposeAppearanceHolder

		#region HookUnderlyingContextualTabGroup
		private void HookUnderlyingContextualTabGroup()
		{
			if (this.underlyingContextualTabGroup == null)
				return;

			// The merged group uses the child's settings objects directly rather than copies. Its
			// own settings are detached from this group's change handler and replaced.
			this.InternalSetSettings(this.underlyingContextualTabGroup.GroupSettings, ref this.groupSettings);
			this.InternalSetSettings(this.underlyingContextualTabGroup.TabSettings, ref this.tabSettings);

			this.underlyingContextualTabGroup.SubObjectPropChanged += this.UnderlyingContextualTabGroupPropChangedHandler;
		}
		#endregion // HookUnderlyingContextualTabGroup

		#region InternalSetSettings
		private void InternalSetSettings<T>(T newSettings, ref T settingsMember) where T : SubObjectBase
		{
			if (null != settingsMember)
				settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			settingsMember = newSettings;
		}
		#endregion // InternalSetSettings
  
		#region OnUnderlyingContextualTabGroupPropChanged
		private void OnUnderlyingContextualTabGroupPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes are ignored until the manager has finished initializing. Nothing is copied
			// while loading.
			if (this.ToolbarsManager == null || !this.ToolbarsManager.Initialized)
				return;

			ContextualTabGroup tabGroupSource = propChangeInfo.Source as ContextualTabGroup;

			if (tabGroupSource == null)
				return;

			if (!(propChangeInfo.PropId is PropertyIds))
				return;

			PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

			switch (propId)
			{
				case PropertyIds.Visible:
					this.Visible = tabGroupSource.Visible;
					break;

				case PropertyIds.Caption:
					this.Caption = tabGroupSource.Caption;
					break;

				case PropertyIds.CaptionAppearance:
					this.CaptionAppearance = tabGroupSource.CaptionAppearance;
					break;
			}			
		}
		#endregion // OnUnderlyingContextualTabGroupPropChanged

		#region ProcessGroupSettingsChange
		private void ProcessGroupSettingsChange(PropChangeInfo propChange)
		{
			if (null == propChange || !(propChange.PropId is PropertyIds))
				return;
			
			PropertyIds propId = (PropertyIds)propChange.PropId;
			switch (propId)
			{
				case PropertyIds.CanCollapse:
					this.InvalidateGroupLayouts(true);
					break;
			}			
		}
		#endregion // ProcessGroupSettingsChange

		#region UnhookUnderlyingContextualTabGroup
		private void UnhookUnderlyingContextualTabGroup()
		{
			if (this.underlyingContextualTabGroup == null)
				return;

			// Unhooking leaves both settings fields null, so the next GroupSettings or TabSettings
			// read creates fresh settings owned by this group.
			this.InternalSetSettings<RibbonGroupSettings>(null, ref this.groupSettings);
			this.InternalSetSettings<RibbonTabSettings>(null, ref this.tabSettings);

			this.underlyingContextualTabGroup.SubObjectPropChanged -= this.UnderlyingContextualTabGroupPropChangedHandler;
			this.underlyingContextualTabGroup = null;
		}
		#endregion // UnhookUnderlyingContextualTabGroup

		#region SetAppearanceHolder
		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			// if we don't have the appearance holder, create one
			bool exists = null != appearanceHolder;

			// or if it does not have the appearance or if the appearance was changed, create one 
			// to set the new appearance (the flags may differ as well)
			if (!exists || appearanceHolder.HasAppearance == false || value != appearanceHolder.Appearance)
			{
				if (!exists)
					this.CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		}
		#endregion // SetAppearanceHolder

		#endregion // Private Methods

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion

		#region IDeserializationCallback Members

		/// <summary>
		/// Occurs after deserialization.
		/// </summary>
		protected virtual void OnDeserialization(object sender)
		{

		}

		/// <summary>
		/// Deserialized sub objects arrive without event subscriptions, so change handlers are
		/// attached again here before the virtual hook runs.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (this.groupSettings != null)
				this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if (this.tabs != null)
				this.tabs.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if (this.tabSettings != null)
				this.tabSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if (this.captionAppearanceHolder != null)
				this.captionAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			this.OnDeserialization(sender);
		}

		#endregion

		#region ISerializable.GetObjectData
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entries are written only for non-default values. The deserialization constructor
			// keeps defaults for any name it does not find, so both sides must use the same names.
			if (this.caption != ContextualTabGroup.DefaultCaption)
				Utils.SerializeProperty(info, "Caption", this.caption);

			// The caption appearance is written whenever a holder exists, even an empty one,
			// unlike the ShouldSerialize check used at design time.
			if (null != this.captionAppearanceHolder)
				Utils.SerializeProperty(info, "CaptionAppearance", this.captionAppearanceHolder);
			
			if (this.ShouldSerializeGroupSettings())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			if (this.ShouldSerializeTabSettings())
				Utils.SerializeProperty(info, "TabSettings", this.tabSettings);

			if (this.visible != ContextualTabGroup.DefaultVisible)
				Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			this.SerializeTag(info);

			if (this.isMdiMergeContextualTabGroup)
				Utils.SerializeProperty(info, "IsMdiMergeContextualTabGroup", this.isMdiMergeContextualTabGroup);


			this.GetObjectData(info, context);
		}
		#endregion // ISerializable.GetObjectData

		#region Base class overrides

		#region OnAddedToCollection
		/// <summary>
		/// This method is called when the instance is added to its primary collection.
		/// This method should be overriden rather than adding handlers to the CollectionChanged event.
		/// </summary>
		/// <param name="primaryCollection">Primary collection to which the instance was added to.</param>
		/// <seealso cref="OnRemovedFromCollection"/>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			// Initialization runs only for a ContextualTabGroupCollection. Being added to any
			// other keyed collection does not make that collection primary.
			if (primaryCollection is ContextualTabGroupCollection)
			{
				base.OnAddedToCollection(primaryCollection);
				this.Initialize();
			}
		}
		#endregion // OnAddedToCollection

		#region OnDispose
		/// <summary>
		/// When overridden allows an object to perform cleanup before it gets disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder(ref this.captionAppearanceHolder);

			if (this.HasTabSettings)
				this.TabSettings.Dispose();

			if (this.HasGroupSettings)
				this.GroupSettings.Dispose();

			if (null != this.tabs)
				this.tabs.Dispose();

			base.OnDispose();
		}
		#endregion // OnDispose

		#region OnRemovedFromCollection
		/// <summary>
		/// This method is called when the instance is removed from its primary collection.
		/// This method should be overriden rather than adding handlers to the CollectionChanged event.
		/// </summary>
		/// <param name="primaryCollection">Primary collection from which the instance was removed from.</param>
		/// <seealso cref="OnAddedToCollection"/>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			base.OnRemovedFromCollection(primaryCollection);
		}
		#endregion // OnRemovedFromCollection

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property on a sub object owned by this instance changes.
		/// </summary>
		/// <param name="propChange">Object containing property-change information.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds id;

			#region PropertyIds

			// Changes raised from inside a tab carry a Trigger and are dropped. Only direct
			// collection changes are passed on as Tabs.
			if (propChange.Source == this.tabs)
			{
				// ignore changes event though we may be called because someone modified 
				// one of the tab objects themselves.
				if (propChange.Trigger != null)
					return;

				// notify anyone listening that the tab settings on the group has changed
				id = PropertyIds.Tabs;
			}
			else if (propChange.Source == this.tabSettings)
				id = PropertyIds.TabSettings;            
			else if (propChange.Source == this.groupSettings)
			{
				// A CanCollapse change in group settings forces every tab in the group to rebuild
				// its group layouts with items, before listeners are notified.
				this.ProcessGroupSettingsChange(propChange.Trigger);
				id = PropertyIds.GroupSettings;
			}
			else if (this.captionAppearanceHolder != null && propChange.Source == this.captionAppearanceHolder.RootAppearance)
				id = PropertyIds.CaptionAppearance;
			else
				id = (PropertyIds)(-1);

			#endregion // PropertyIds

			this.NotifyPropChange(id, propChange);
		}
		#endregion // OnSubObjectPropChanged


		/// <summary>
		/// Returns a string representation of the instance.
		/// </summary>
		/// <returns>String representation of the object.</returns>
		public override string ToString()
		{
			// Inherited groups are marked with a leading asterisk, for example "*[ key ] -
			// caption".
			return String.Format("{0}[ {1} ] - {2}", this.Inherited ? "*" : String.Empty, this.Key, this.Caption);
		} 
		#endregion // Base class overrides

		#region ContextualTabGroupAccessibleObject

		#region ContextualTabGroupAccessibilityObject property
		/// <summary>
		/// Gets the AccessibleObject for this ContextualTabGroup
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public AccessibleObject ContextualTabGroupAccessibilityObject
		{
			get
			{
				if (this.contextualTabGroupAccessibilityObject == null)
					this.contextualTabGroupAccessibilityObject = new ContextualTabGroupAccessibleObject(this);

				return this.contextualTabGroupAccessibilityObject.AccessibleObject;
			}
		}
		#endregion // ContextualTabGroupAccessibilityObject property 

		#region ContextualTabGroupAccessibleObject class
		/// <summary>
		/// AccessibilityObject class for the ContextualTabGroup
		/// </summary>
		public class ContextualTabGroupAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

			private ContextualTabGroup contextualTabGroup;

			#endregion // Member Variables

			#region ContextualTabGroupAccessibleObject constructor
			/// <summary>
			/// Initializes a new <see cref="ContextualTabGroup.ContextualTabGroupAccessibleObject"/>
			/// </summary>
			/// <param name="contextualTabGroup"> The ContextualTabGroup for which this object is being created</param>
			public ContextualTabGroupAccessibleObject(ContextualTabGroup contextualTabGroup)
			{
				this.contextualTabGroup = contextualTabGroup;
			}
			#endregion // ContextualTabGroupAccessibleObject constructor

			#region Bounds

			/// <summary>
			/// Gets the location and size of the ContextualTabGroup's caption
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					ContextualTabGroupCaptionUIElement element = this.ContextualTabGroupCaptionUIElement;

					if (element != null)
						rect = element.Rect;
					
					// This reads Ribbon without a null check, so a group outside a ribbon throws
					// here. The caption rectangle is relative to the container and is turned into
					// screen coordinates.
					Control container = this.Ribbon.RibbonContainer;
                    
					if (container == null)
						return Rectangle.Empty;
                    
					rect = container.RectangleToScreen(rect);
                    
					return rect;
				}
			}
			#endregion // Bounds
	
			#region GetMarshallingControl

			/// <summary>
			/// Returns the control's marshalling control
			/// </summary>
			/// <returns>The marshalling control</returns>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.Ribbon.ToolbarsManager;

				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion // GetMarshallingControl	
    
			#region Name

			/// <summary>
			/// Gets or sets Name of the contextual tabgroup
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ((name != null) && (name.Length > 0))
						return name;
					else
						return this.contextualTabGroup.Caption;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Navigate

			/// <summary>
			/// Override This method so that detailed information about this ContextualTabGroup can be enclosed.
			/// </summary>
			/// <param name="navdir">The AccessibleNavigation enumurate object.</param>
			/// <returns>An AccessibleObject.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// lastIndex is the last valid position. The Left and Right checks read the cached index
				// field, which may be stale, while the step below uses the refreshed Index
				// property.
				int lastIndex = this.contextualTabGroup.ParentCollection.Count - 1;

				switch (navdir)
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						{
							// no vertical neighbours so navigate to parent
							return this.Parent.Navigate(navdir);
						}
					case AccessibleNavigation.Left:
						{
							//intercept
							if (contextualTabGroup.index > 0)
								navdir = AccessibleNavigation.Previous;
							else				//first ContextualTabGroup so navigate to parent
								return this.Parent.Navigate(navdir);

							break;
						}
					case AccessibleNavigation.Right:
						{
							if (contextualTabGroup.index < lastIndex)
							{
								//intercept
								navdir = AccessibleNavigation.Next;
							}
							else		// last ContextualTabGroup so try navigate to parent
								return this.Parent.Navigate(navdir);
						}
						break;
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						break;
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return null;
				}

				// Current index of ContextualTabGroup
				int index = this.contextualTabGroup.Index;

				// assumes navdir = Previous or Next - this is the
				// result of an intercept
				switch (navdir)
				{
					case AccessibleNavigation.Next:
						{
							index++;
							break;
						}
					case AccessibleNavigation.Previous:
						{
							index--;
							break;
						}
				}

				// If index out of bounds return null
				if (index < 0 || index > lastIndex)
					return null;

				return this.contextualTabGroup.ParentCollection[index].ContextualTabGroupAccessibilityObject;
        
			}
			#endregion // Navigate

			#region Parent

			/// <summary>
			/// Gets the object's accessibility parent.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonCaptionAreaAccessibilityObject;
				}
			}
			#endregion // Parent

			#region Role

			/// <summary>
			/// Gets the role of the caption
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}
			#endregion // Role

			#region State

			/// <summary>
			/// Gets the state of the caption
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					
					// Having no caption element, or being hidden, reports Invisible. Both checks
					// set the same bit.
					if (this.ContextualTabGroupCaptionUIElement == null)
						state |= AccessibleStates.Invisible;

					if (this.contextualTabGroup.VisibleResolved == false)
						state |= AccessibleStates.Invisible;

					return state;
				}
			}
			#endregion // State

			#region Private
			
			private ContextualTabGroupCaptionUIElement ContextualTabGroupCaptionUIElement
			{
				get
				{
					return this.Ribbon.GetRibbonElement( typeof( ContextualTabGroupCaptionUIElement ), this.contextualTabGroup ) as ContextualTabGroupCaptionUIElement;
				}
			}

			private Ribbon Ribbon
			{
				get
				{
					return this.contextualTabGroup.Ribbon;
				}
			}
			#endregion // Private

			#region ContextualTabGroup
			/// <summary>
			/// Gets a reference to the associated ContextualTabGroup
			/// </summary>
			public ContextualTabGroup ContextualTabGroup
			{
				get
				{
					return this.contextualTabGroup;
				}
			}
			#endregion //ContextualTabGroup
			
		}		
		#endregion // ContextualTabGroupAccessibleObject
		
		#endregion // ContextualTabGroupAccessibleObject

		#region ContextualTabGroupConverter
		/// <summary>
		/// TypeConverter used to perform design-time serialization by generating
		/// the appropriate code for a ContextualTabGroup object.
		/// </summary>
		public class ContextualTabGroupConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether this converter can convert an object to the specified type
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);

			}

			/// <summary>
			/// Converts the type to an InstanceDescriptor
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == typeof(InstanceDescriptor) )
				{
					Type objType = value.GetType();

					// Design-time code rebuilds the group with the single key constructor only.
					// The caption and other values are emitted as separate property assignments.
					System.Reflection.ConstructorInfo constructorInfo = objType.GetConstructor( new Type[] { typeof (string) } );
					ContextualTabGroup tabGroup = (ContextualTabGroup)value;
					return new InstanceDescriptor( constructorInfo, new object[] { tabGroup.Key }, false );
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion // ContextualTabGroupConverter

	}
	#endregion // ContextualTabGroup Class
}
