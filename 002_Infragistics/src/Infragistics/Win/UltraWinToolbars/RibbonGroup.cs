using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A semi-independent collection of Tools that can identify another Group as its ancestor. 
	/// </summary>
	[ TypeConverter( typeof( RibbonGroup.RibbonGroupConverter ) )]
	[Serializable]
	public class RibbonGroup : KeyedSubObjectBase, IToolsCollectionOwner, ISerializable, IDeserializationCallback, IKeyTipProvider, IKeyTipContainer
	{
		#region Private/Internal Variables

		private const string DefaultCaption					= null;
		private const RibbonGroupToolLayoutDirection DefaultLayoutDirection			= RibbonGroupToolLayoutDirection.Vertical;
		private const bool DefaultVisible						= true;
		private const string DefaultKeyTip					= null;
		private	const string DefaultPopupKeyPrefix				= "_PopupRibbonGroupTool.key_";
		private const RibbonGroupLayoutAlignment DefaultLayoutAlignment	= RibbonGroupLayoutAlignment.Default;
		private const int				DEFAULT_MERGEORDER		= 0;

		private string					dialogBoxLauncherKey		= string.Empty;	
		private ButtonTool				dialogBoxLauncherTool		= null;
		/// <summary>
		/// Starting above any real version forces the first launcher lookup to run.
		/// </summary>
		private int						lastDialogBoxLauncherVersion = int.MaxValue;
		private string					caption;
		private RibbonGroupSettings		settings;
		private ToolsCollection			tools;
		private bool					visible						= true;
		private bool					isHotTracked;
		private RibbonGroupLayoutItem	layout;
		private RibbonGroupToolLayoutDirection layoutDirection;
		private RibbonGroupSettingsResolved settingsResolved;
		private RibbonGroupMenuAgent	groupMenuAgent;
		private ToolBase.LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo;
		private int						index;
		private RibbonToolSize			preferredToolSize		= RibbonToolSize.Default;
		private RibbonGroup				underlyingGroup;
		private string					keyTip;
		private PopupRibbonGroupTool	owningPopupTool;
		private PopupRibbonGroupTool rootPopupGroupTool;
		private bool inherited;
		private RibbonGroupLayoutAlignment layoutAlignment;
		private AccessibleObject		ribbonGroupAccessibilityObject;
		private AccessibleObject		ribbonGroupButtonAccessibilityObject;
		private AccessibleObject		dialogBoxLauncherAccessibilityObject;
		private int					mergeOrder = DEFAULT_MERGEORDER;
		private bool					isMdiMergeGroup;
		private RibbonGroup				underlyingMdiGroup;
		private string					mergedDialogBoxLauncherKey;
		private RibbonGroupCollection	parentCollection;
		private RibbonGroup				cachedAttachedParentMdiGroup;
		private SubObjectPropChangeEventHandler	underlyingRibbonGroupPropChangedHandler;
		private bool isStockItem = false;
		private object ribbonCustomizedCaptionImage = null;
		private object ribbonCustomizedCollapsedImage = null;
		private object ribbonCustomizedStockCaptionImage = null;
		private object ribbonCustomizedStockCollapsedImage = null;
		
		private string ribbonCustomizationMergedTabKey = null;
		private string ribbonCustomizationMergedGroupKey = null;
		/// <summary>
		/// This holds the keys of merge placeholder tools that were removed during ribbon
		/// customization.
		/// </summary>
		private List<string> nonAutogenerateMergeToolKeys = null;

		#endregion Private/Internal Variables

		#region Constructors

		/// <summary>
		/// Initializes an instance of a RibbonGroup
		/// </summary>
		/// <param name="key">Identification key</param>
		public RibbonGroup( string key ) : this( key, key )
		{
		}

		/// <summary>
		/// Initializes an instance of a RibbonGroup
		/// </summary>
		/// <param name="key">Identification key</param>
		/// <param name="caption">Text used on the caption bar of this group. Null or the emtpy string "" to disable</param>
		public RibbonGroup( string key, string caption ) : base( key )
		{
			// The single-argument constructor passes the key here as the caption as well.
			this.caption = caption;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonGroup"/> class.
		/// </summary>
		/// <param name="owner">Owning popup tool</param>
		/// <param name="underlyingGroup">Underlying ribbon group that settings are retrieved from</param>
		internal RibbonGroup( PopupRibbonGroupTool owner, RibbonGroup underlyingGroup ) : 
			base( (string)null )
		{
			// A popup copy has no key and forwards most properties to the group it shows.
			this.owningPopupTool = owner;
			this.underlyingGroup = underlyingGroup;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Streaming context</param>
		protected RibbonGroup( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name. Unknown names are ignored, and any property missing
			// from the stream keeps its field initializer. Handlers for the restored tools and
			// settings are attached later, in IDeserializationCallback.OnDeserialization.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "DialogBoxLauncherKey":
						this.dialogBoxLauncherKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.dialogBoxLauncherKey );
						break;
					case "Settings":
						this.settings = (RibbonGroupSettings)Utils.DeserializeProperty( entry, typeof( RibbonGroupSettings ), this.settings );
						break;
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof( ToolsCollection ), this.tools );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "LayoutDirection":
						this.layoutDirection = (RibbonGroupToolLayoutDirection)Utils.DeserializeProperty( entry, typeof( RibbonGroupToolLayoutDirection ), this.layoutDirection );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), base.Key );
						break;
					case TagSerializationName:
						this.DeserializeTag( entry );
						break;
					case "PreferredToolSize":
						this.preferredToolSize = (RibbonToolSize)Utils.DeserializeProperty( entry, typeof( RibbonToolSize ), this.preferredToolSize );
						break;
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty( entry, typeof( string ), this.keyTip );
						break;
					case "LayoutAlignment":
						this.layoutAlignment = (RibbonGroupLayoutAlignment)Utils.DeserializeProperty( entry, typeof( RibbonGroupLayoutAlignment ), this.layoutAlignment );
						break;
					case "MergeOrder":
						this.mergeOrder = (int)Utils.DeserializeProperty( entry, typeof( int ), this.mergeOrder );
						break;
					case "IsMdiMergeGroup":
						this.isMdiMergeGroup = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isMdiMergeGroup );
						break;
					case "IsStockItem":
						// This goes through the property setter, so only customized images read
						// before this entry are moved to the stock fields. Images that appear
						// later in the stream stay where they are read.
						this.IsStockItem = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "RibbonCustomizedCaptionImage":
						this.ribbonCustomizedCaptionImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
					case "RibbonCustomizedCollapsedImage":
						this.ribbonCustomizedCollapsedImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
					case "RibbonCustomizedStockCaptionImage":
						this.ribbonCustomizedStockCaptionImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
					case "RibbonCustomizedStockCollapsedImage":
						this.ribbonCustomizedStockCollapsedImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;

						case "RibbonCustomizationMergedTabKey":
							this.ribbonCustomizationMergedTabKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.ribbonCustomizationMergedTabKey);
							break;
						case "RibbonCustomizationMergedGroupKey":
							this.ribbonCustomizationMergedGroupKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.ribbonCustomizationMergedGroupKey);
							break;
						case "NonAutogenerateMergeToolKeys":
							this.nonAutogenerateMergeToolKeys = (List<string>)Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
							break;
				}
			}
		}

		/// <summary>
		/// Initializes an instance of a RibbonGroup
		/// </summary>
		/// <param name="key">Identification key</param>
		/// <param name="caption">Text used on the caption bar of this group. Null or the emtpy string "" to disable</param>
		/// <param name="isMdiMergeGroup">Indicates if the group is used for mdi merge</param>
		internal RibbonGroup( string key, string caption, bool isMdiMergeGroup ) : 
			this( key, caption )
		{
			this.isMdiMergeGroup = isMdiMergeGroup;
		}

		#endregion Constructors

		#region Public

		#region Properties

		#region Public Properties

		/// <summary>
		/// The attached parent which has a group with the same Key as this group.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup AttachedParentMdiGroup
		{
			// The match is found by case-insensitive key among the attached parent tab's groups.
			// Only a successful match is cached, so a miss is searched again on every read.
			// ClearCachedMdiInfo drops the cache when the parent manager is detached.
			get
			{
				if ( this.cachedAttachedParentMdiGroup == null )
				{
					RibbonTab tab = this.Tab;
					if (tab == null)
						return null;

					RibbonTab parentTab = tab.AttachedParentTab;
					if (parentTab == null)
						return null;

					string lowercaseKey = this.KeyLowercaseInterned;
					foreach ( RibbonGroup parentGroup in parentTab.Groups )
					{
						if ( parentGroup.KeyLowercaseInterned == lowercaseKey )
						{
							this.cachedAttachedParentMdiGroup = parentGroup;
							break;
						}
					}
				}

				return this.cachedAttachedParentMdiGroup;
			}
		}

		/// <summary>
		/// Returns or sets the key of the tool used for the dialog box launcher.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_DialogBoxLauncherKey" )]
		[ LocalizedCategoryAttribute2( "LC_Behavior" )]
		[ DefaultValue( "" )]
		[ Editor( typeof( Infragistics.Win.UltraWinToolbars.RibbonGroup.DialogBoxLauncherToolUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string DialogBoxLauncherKey
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.DialogBoxLauncherKey;

				return this.dialogBoxLauncherKey;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.DialogBoxLauncherKey = value;
					return;
				}

				// Null is stored as "". DialogBoxLauncherToolUITypeEditor returns null for its
				// none entry, so that choice ends up as "".
				if( value == null )
					value = string.Empty;

				if( value != this.dialogBoxLauncherKey )
				{
					// The old launcher tool is released before the key changes.
					// DialogBoxLauncherTool then resolves the new key on its next read.
					this.UnhookDialogBoxLauncherTool();

					this.dialogBoxLauncherKey = value;

					this.NotifyPropChange( PropertyIds.DialogBoxLauncherKey );
				}
			}
		}

		/// <summary>
		/// Returns or sets the caption that displays in the GroupCaptionArea. NOTE: If this property is not set the UserInterfaceStrings.<see cref="UserInterfaceStrings.RibbonGroupCaption">RibbonGroupCaption</see> value will be used. 
		/// If that value is null/empty then the caption will not be displayed.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_Caption" )]
		[ LocalizedCategoryAttribute2( "LC_Appearance" )]
		[ DefaultValue( null ) ]
		[ Localizable( true ) ]
		public string Caption
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Caption;

				return this.caption;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.Caption = value;
					return;
				}

				if( value != this.caption )
				{
					this.VerifyCanBeModified();

					this.caption = value;
					
					this.DirtyAllMetrics();

					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		/// <summary>
		/// Returns the UIElement for the DropDownButtonUIElement associated with this RibbonGroup. Valid only when the Layout.Mode is Collapsed or Auto and this RibbonGroup is on the current RibbonTab. False otherwise.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement DropDownButtonUIElement
		{
			get
			{
				UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
				if( ultraToolbarsManager == null )
					return null;

				return ultraToolbarsManager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
			}
		}

		/// <summary>
		/// Gets or sets the key tip of the RibbonGroup
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_KeyTip" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[ DefaultValue( null ) ]
		[ Localizable( true ) ]
		public string KeyTip
		{
			get
			{
				return this.keyTip;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.KeyTip = value;
					return;
				}

				// ValidateKeyTip can rewrite the value by reference, so the comparison uses the
				// validated value.
				ToolbarsManagerUtilities.ValidateKeyTip( ref value );

				if( value != this.keyTip )
				{
					this.VerifyCanBeModified();

					this.keyTip = value;

					this.NotifyPropChange( PropertyIds.KeyTip );
				}
			}
		}

		/// <summary>
		/// Indicates if this group is a "Stock" group. This is used when applying ribbon customizations since attributes from the stock group that have not been customized can be updated dynamically when the customizations are applied.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsStockItem
		{
			get
			{
				RibbonGroup underlyingGroup = this.UnderlyingMdiGroup;

				if ( underlyingGroup != null )
					return underlyingGroup.IsStockItem;

				return this.isStockItem;
			}
			// Marking the group as stock moves any customized caption and collapsed images into
			// the stock slots. That move always happens on this instance, even when the flag
			// itself is forwarded to the underlying MDI group below.
			set
			{
				if ( value == true )
				{
					// we've set this to be a stock item and the undelrying property is where 
					// the underlying image is tracked so we need to move it there
					if ( null != this.ribbonCustomizedCaptionImage )
					{
						this.ribbonCustomizedStockCaptionImage = this.ribbonCustomizedCaptionImage;
						this.ribbonCustomizedCaptionImage = null;
					}

					// no point in retaining but should probably not have the value set - so we'll move
					// it to the stock one
					if ( null != this.ribbonCustomizedCollapsedImage )
					{
						this.ribbonCustomizedStockCollapsedImage = this.ribbonCustomizedCollapsedImage;
						this.ribbonCustomizedCollapsedImage = null;
					}
				}

				RibbonGroup underlyingGroup = this.UnderlyingMdiGroup;

				if ( underlyingGroup != null )
				{
					underlyingGroup.IsStockItem = value;
					return;
				}

				this.isStockItem = value;
			}
		}

		/// <summary>
		/// The direction of tools within this RibbonGroup. This property is inherited from the parent <see cref="RibbonTab"/>.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_LayoutDirection" ) ]
		[ LocalizedCategoryAttribute2( "LC_Layout" ) ]
		[ DefaultValue( Infragistics.Win.UltraWinToolbars.RibbonGroup.DefaultLayoutDirection  ) ]
		public RibbonGroupToolLayoutDirection LayoutDirection
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.LayoutDirection;

				return this.layoutDirection;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.LayoutDirection = value;
					return;
				}

				if( value != this.layoutDirection )
				{
					this.VerifyCanBeModified();

					this.layoutDirection = value;
					this.InvalidateLayoutItems();

					this.NotifyPropChange( PropertyIds.LayoutDirection );
				}
			}
		}

		/// <summary>
		/// Returns or sets the alignment of the tools in this this group.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_LayoutAlignment" ) ]
		[ LocalizedCategoryAttribute2( "LC_Layout" ) ]
		[ DefaultValue( RibbonGroup.DefaultLayoutAlignment ) ]
		public RibbonGroupLayoutAlignment LayoutAlignment
		{
			get
			{
				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.LayoutAlignment;

				return this.layoutAlignment;
			}
			set
			{
				if ( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.LayoutAlignment = value;
					return;
				}

				if ( value != this.layoutAlignment )
				{
					this.VerifyCanBeModified();

					this.layoutAlignment = value;
					this.InvalidateLayoutItems();

					this.NotifyPropChange( PropertyIds.LayoutAlignment );
				}
			}
		}

		/// <summary>
		/// Returns the resolved layout alignment for the group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroupLayoutAlignment LayoutAlignmentResolved
		{
			get
			{
				RibbonGroupLayoutAlignment resolved = this.layoutAlignment;

				if ( resolved == RibbonGroupLayoutAlignment.Default )
					resolved = RibbonGroupLayoutAlignment.Near;

				return resolved;
			}
		}

		/// <summary>
		/// Indicates the order in which goups will reside in a group being merged.
		/// </summary>
		/// <remarks>
		/// <p class="body">Master Group Members will be sorted by the merge order.</p>
		/// <p class="note"><b>Note: </b> Group that do not have a MergeOrder set, will be placed to the right of Groups that have a MergeOrder specified.</p>
		/// </remarks>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_MergeOrder" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		[ DefaultValue( DEFAULT_MERGEORDER ) ]
		public int MergeOrder
		{
			get
			{
				return this.mergeOrder;
			}
			set
			{
				// This setter does not forward to UnderlyingGroup, so a popup copy keeps its own
				// merge order.
				if( value != this.mergeOrder )
				{
					this.VerifyCanBeModified();

					this.mergeOrder = value;

					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}

		/// <summary>
		/// Possibly owning popup ribbon group tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public PopupRibbonGroupTool OwningPopupTool
		{
			get
			{
				return this.owningPopupTool;
			}
		}

		/// <summary>
		/// Collection containing this instance
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroupCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		/// <summary>
		/// Returns or sets the preferred size for tools in this ribbon group.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_PreferredToolSize" ) ]
		[ LocalizedCategoryAttribute2( "LC_Layout" ) ]
		[ DefaultValue( RibbonToolSize.Default ) ]
		public RibbonToolSize PreferredToolSize
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.PreferredToolSize;

				return this.preferredToolSize;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.PreferredToolSize = value;
					return;
				}

				if( value != this.preferredToolSize )
				{
					this.VerifyCanBeModified();

					this.preferredToolSize = value;
					this.InvalidateLayoutItems();

					this.NotifyPropChange( PropertyIds.PreferredToolSize );
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="Ribbon"/> the RibbonGroup is a part of
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Ribbon Ribbon
		{
			get
			{
				UltraToolbarsManager manager;

				// A popup copy has no tab of its own and reaches the ribbon through the manager
				// its owning popup tool is shown in.
				if ( this.owningPopupTool != null )
				{
					manager = this.owningPopupTool.ToolbarsManagerInControl;
					if ( manager != null )
						return manager.Ribbon;
				}

				RibbonTab tab = this.Tab;
				if ( tab != null )
					return tab.Ribbon;

				return null;
			}
		}

		/// <summary>
		/// The image used when the ribbon group caption area is visible [Get/Set]
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object RibbonCustomizedCaptionImage
		{
			get
			{
				return this.ribbonCustomizedCaptionImage;
			}
			set
			{
				if ( value != this.ribbonCustomizedCaptionImage )
				{
					this.ribbonCustomizedCaptionImage = value;
				}
			}
		}
		internal bool ShouldSerializeRibbonCustomizedCaptionImage()
		{
			return null != this.RibbonCustomizedCaptionImage;
		}

		/// <summary>
		/// The image used when the ribbon group caption area is hidden [Get/Set]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object RibbonCustomizedCollapsedImage
		{
			get
			{
				return this.ribbonCustomizedCollapsedImage;
			}
			set
			{
				if (value != this.ribbonCustomizedCollapsedImage)
				{
					this.ribbonCustomizedCollapsedImage = value;
				}
			}
		}
		internal bool ShouldSerializeRibbonCustomizedCollapsedImage()
		{
			return null != this.RibbonCustomizedCollapsedImage;
		}

		/// <summary>
		/// Identifies the settings to use when the <see cref="RibbonGroup"/> is displayed.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_Settings" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public RibbonGroupSettings Settings
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Settings;

				if( this.settings == null )
				{
					// Settings are created on first read, and change notifications from them are
					// routed through SubObjectPropChangeHandler.
					this.settings = new RibbonGroupSettings( this );
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if this instance has settings
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSettings
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return false;

				return this.settings != null;
			}
		}
		/// <summary>
		/// Used by the PropertyGrid to determine if the Settings should be serialized.
		/// </summary>
		public bool ShouldSerializeSettings()
		{
			if( this.UnderlyingGroup != null )
				return false;

			// Settings borrowed from a merged MDI child have a different Owner and are never
			// serialized with this group. A forwarding popup copy never serializes settings
			// either.
			return( this.settings != null && this.settings.Owner == this && this.settings.ShouldSerialize() );
		}		
		/// <summary>
		/// Resets the Settings to its default value.
		/// </summary>
		public void ResetSettings()
		{
			if( this.UnderlyingGroup != null )
			{
				this.UnderlyingGroup.ResetSettings();
				return;
			}

			if( this.settings != null )
				this.settings.Reset();	
		}

		/// <summary>
		/// Returns the resolved <see cref="RibbonGroupSettings"/>.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public RibbonGroupSettingsResolved SettingsResolved
		{
			get
			{
				if( this.settingsResolved == null )
					this.settingsResolved = new RibbonGroupSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		/// <summary>
		/// The <see cref="RibbonTab"/> that this RibbonGroup is contained within.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public RibbonTab Tab
		{
			get
			{
				if( this.underlyingGroup != null )
					return this.underlyingGroup.Tab;

				if( this.parentCollection != null )
					return this.parentCollection.Tab;
				
				return null;
			}
		}

		/// <summary>
		/// Gets the tools.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_Tools" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ToolsCollection Tools
		{
			get
			{
				if( this.tools == null )
				{
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.tools;
			}
		}

		internal bool HasTools
		{
			get
			{
				if ( this.tools != null )
					return this.tools.HasTools;

				return false;
			}
		}
		/// <summary>
		/// Used by the PropertyGrid to determine if the Tools should be serialized.
		/// </summary>
		public bool ShouldSerializeTools()
		{
			if( this.tools != null )
				return this.tools.Count > 0;

			return false;
		}
		/// <summary>
		/// Resets the Tools to its default value.
		/// </summary>
		public void ResetTools()
		{
			if( this.tools != null )
				this.tools.Clear();
		}

		/// <summary>
		/// Returns the <see cref="UIElement"/> for this instance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement UIElement
		{
			get
			{
				UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
				if( ultraToolbarsManager == null )
					return null;

				return ultraToolbarsManager.GetUIElement( typeof( RibbonGroupUIElement ), this );
			}
		}

		/// <summary>
		/// Returns the <see cref="UnderlyingGroup"/> if the <see cref="RibbonGroup"/> was created by menu merging. This returns null in all other cases.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup UnderlyingGroup
		{ 
			get
			{
				return this.underlyingGroup;
			}
		}

		/// <summary>
		/// Returns the underlying mdi group or null of this instance is not a group for mdi merge. NOTE: Only only used internally by the platform.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup UnderlyingMdiGroup
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.UnderlyingMdiGroup;
				
				return this.underlyingMdiGroup;
			}
		}

		/// <summary>
		/// Returns or sets a boolean value that controls if the button is added to the <see cref="ToolsCollection"/> contained by this <see cref="RibbonGroup"/>.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_Visible" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		[ DefaultValue( RibbonGroup.DefaultVisible ) ]
		public bool Visible
		{
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.Visible;

				return this.visible;
			}
			set
			{
				if( this.UnderlyingGroup != null )
				{
					this.UnderlyingGroup.Visible = value;
					return;
				}

				if( value != this.visible )
				{
					this.VerifyCanBeModified();

					this.visible = value;
					// Visibility affects the tab's arrangement, so the group layout is fully
					// invalidated rather than only its items. Hiding also moves any hosted
					// controls out of the group.
					this.InvalidateLayout();

					if( value == false )
						this.HideContainedControls();

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Returns the accessible object representing this group.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject RibbonGroupAccessiblilityObject
		{
			// The object is created on first read by the manager and receives the group as
			// context. The group must be in a ribbon when this is first read.
			get
			{
				if ( this.ribbonGroupAccessibilityObject == null )
				{
					object[] context = new object[] { Infragistics.Win.UltraWinToolbars.Ribbon.RibbonAccessibleObjectContext.RibbonGroup, this };
					this.ribbonGroupAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
				}

				return this.ribbonGroupAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns the accessible object representing the drop down button of this group.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject RibbonGroupButtonAccessiblilityObject
		{
			get
			{
				if ( this.ribbonGroupButtonAccessibilityObject == null )
				{
					object[] context = new object[] { Infragistics.Win.UltraWinToolbars.Ribbon.RibbonAccessibleObjectContext.RibbonGroupButton, this };
					this.ribbonGroupButtonAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
				}

				return this.ribbonGroupButtonAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns the accessible object representing the dialog box launcher of this group.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject DialogBoxLauncherAccessiblilityObject
		{
			get
			{
				if ( this.dialogBoxLauncherAccessibilityObject == null )
				{
					object[] context = new object[] { Infragistics.Win.UltraWinToolbars.Ribbon.RibbonAccessibleObjectContext.DialogBoxLauncher, this };
					this.dialogBoxLauncherAccessibilityObject = this.Ribbon.ToolbarsManager.CreateAccessibilityInstance( context );
				}

				return this.dialogBoxLauncherAccessibilityObject;
			}
		}

		#endregion Public Properties

		#region Base Class Overrides

		/// <summary>
		/// Gets or sets the key for the subobject. When setting the key, the specified value must be unique with
		/// respect to other subobjects in the collection.
		/// </summary>
		/// <exception cref="ArgumentException">The specified key is already in use.</exception>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescriptionAttribute2( "LD_RibbonGroup_P_Key" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[ MergableProperty( false ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				if( value != this.Key )
				{
					// Changing the key also renames the root popup tool, because its key is
					// derived from this key.
					base.Key = value;

					this.SynchronizePopupGroupToolKey();
				}
			}
		}

		/// <summary>
		/// Called when the member is added to a primary collection.] NOTE: This is invoked after the instance
		/// has been added to the collection but before its property changed event has fired. NOTE: Controls cannot
		/// be added to the collection if the underlying SubObjectsCollectionBase.AddingToCollection returns false.
		/// </summary>
		/// <param name="primaryCollection">The parent collection</param>
		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			// Collections other than RibbonGroupCollection are ignored entirely, and the base
			// method is not called for them. For a group collection, the parent is set before
			// Initialize so that Tab and ToolbarsManager resolve.
			RibbonGroupCollection groups = primaryCollection as RibbonGroupCollection;

			if( groups != null )
			{
				base.OnAddedToCollection( primaryCollection );

				this.parentCollection = groups;

				this.Initialize();
			}
		}

		/// <summary>
		/// Called at the end of the Dispose method to allow derived classes to cleanup resources. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The Dispose method, another overload of Dispose, and the destructor call this virtual method. Derivative classes can override this method to provide the class-specific implementation.
		/// </p>
		/// <p class="body">Note that components may be null.</p>
		/// <p class="note"><b>Note: </b> By default this method will raise the <see cref="KeyedSubObjectBase.Disposed"/> event.</p>
		/// </remarks>
		protected override void OnDispose()
		{
			if( this.tools != null )
				this.tools.Dispose();

			// HasSettings avoids creating a settings object just to dispose it. It is false for a
			// forwarding popup copy, so the underlying group's settings are left alone.
			if( this.HasSettings )
				this.Settings.Dispose();

			this.UnhookDialogBoxLauncherTool();

			// Passing false removes the root popup tool from the manager's Tools even while the
			// QAT references it.
			this.RemoveRootPopupGroupTool( false );

			base.OnDispose();
		}

		/// <summary>
		/// Called when the member is removed from a primary collection.] NOTE: This is invoked after the instance
		/// has been removed from the collection but its property changed event has fired.
		/// </summary>
		/// <param name="primaryCollection">The parent collection</param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			// Cleanup runs only for the collection that owns this group. Removal from any other
			// collection just calls the base method.
			if( primaryCollection == this.parentCollection )
			{
				this.parentCollection = null;

				this.UnhookDialogBoxLauncherTool();

				this.RemoveRootPopupGroupTool( false );
			}

			base.OnRemovedFromCollection( primaryCollection );
		}

		/// <summary>
		/// Called when a PropChange notification has been received from a SubObject.
		/// </summary>
		/// <param name="propChange">The PropChange details</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Launcher notifications are consumed here and are not forwarded through
			// NotifyPropChange. Only the elements are redrawn.
			if ( propChange.Source == this.dialogBoxLauncherTool )
			{
				if ( PropertyIds.Checked.Equals( propChange.PropId ) )
				{
					UIElement root = this.UIElement;

					if ( root != null )
					{
						// mark the descendants dirty
						root.DirtyChildElements(true);
					}
				}
			}
			else
			{
				// The innermost change is examined. This lets a Tools or CanCollapse change deep
				// inside a tool still invalidate the layout.
				PropChangeInfo trigger = propChange.FindTrigger( null );

				if ( trigger.PropId is PropertyIds )
				{
					PropertyIds propId = (PropertyIds)trigger.PropId;

					switch ( propId )
					{
						case PropertyIds.Tools:
						case PropertyIds.CanCollapse:
							this.InvalidateLayoutItems();
							break;
					}
				}

				// The forwarded notification is tagged by source. Changes from the tools
				// collection become Tools, changes from settings become Settings, and anything
				// else is Undefined.
				PropertyIds notifySrc;
				if ( propChange.Source == this.tools )
					notifySrc = PropertyIds.Tools;
				else if ( propChange.Source == this.settings )
					notifySrc = PropertyIds.Settings;
				else
					notifySrc = PropertyIds.Undefined;

				this.NotifyPropChange( notifySrc, propChange );
			}
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>Key and Caption of this instance.</returns>
		public override string ToString()
		{
			// For example, key "Clipboard" with caption "Clip" gives "[ Clipboard ] - Clip".
			return string.Format( "[ {0} ] - {1}", this.Key, this.Caption );
		}

		#endregion Base Class Overrides

		#endregion Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Adds the containing <see cref="PopupRibbonGroupTool"/> into the <see cref="RibbonTab.QuickAccessToolbar"/>/<see cref="UltraToolbarsManager.Tools"/>, if necessary.
		/// </summary>
		public void AddToQuickAccessToolbar()
		{
			// The checks run in this order: not a popup copy, not already in the QAT, and placed
			// in a ribbon tab. Only after they pass is disposal verified and the root popup tool
			// created and referenced by key.
			if ( this.OwningPopupTool != null )
				throw new InvalidOperationException( LocalizedText.GetString( "CannotAddPopupRibbonGroupToQat" ) );

			if ( this.rootPopupGroupTool != null )
				throw new InvalidOperationException( LocalizedText.GetString( "RibbonGroupAlreadyInQat" ) );

			if ( this.Tab == null || this.Ribbon == null )
				throw new InvalidOperationException( LocalizedText.GetString( "RibbonGroupNotInRibbon" ) );

			this.VerifyNotDisposed();
			PopupRibbonGroupTool tool = this.GetRootPopupTool();
			this.Ribbon.QuickAccessToolbar.Tools.AddTool( tool.Key );
		}

		/// <summary>
		/// Ensures that this instance can be seen; scrolling the <see cref="Ribbon"/> if it is minimized.
		/// </summary>
		public void BringIntoView()
		{
			if ( this.Ribbon == null )
				throw new System.InvalidOperationException( LocalizedText.GetString( "RibbonGroup_NotAddedToRibbon" ) );

			this.Ribbon.BringIntoView( this );
		}

		/// <summary>
		/// For internal use only
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public RibbonGroup CloneForRibbonCustomization( List<string> excludedToolKeys )
		{
			// The clone starts from the key and copies only the values that differ from their
			// defaults. Settings and images are cloned. Strings are immutable, so their Clone
			// yields the same text. Tools whose keys are listed in excludedToolKeys are skipped,
			// and the list is passed down for nested tools.
			RibbonGroup clone = new RibbonGroup( this.Key );

			if ( this.caption != null )
				clone.caption = this.caption;

			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( this.dialogBoxLauncherKey ) )
				clone.dialogBoxLauncherKey = this.dialogBoxLauncherKey;

			if ( RibbonGroupLayoutAlignment.Default != this.layoutAlignment )
				clone.layoutAlignment = this.layoutAlignment;

			if ( RibbonGroupToolLayoutDirection.Vertical != this.layoutDirection )
				clone.layoutDirection = this.layoutDirection;

			if ( this.keyTip != null )
				clone.keyTip = this.keyTip;

			if ( this.preferredToolSize != RibbonToolSize.Default )
				clone.preferredToolSize = this.preferredToolSize;

			if (this.ShouldSerializeSettings())
			{
				clone.settings = (RibbonGroupSettings)this.settings.Clone(clone);
				clone.settings.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}

			if (this.ShouldSerializeRibbonCustomizedCaptionImage())
			{
				if (this.ribbonCustomizedCaptionImage is string)
					clone.ribbonCustomizedCaptionImage = ((string)this.ribbonCustomizedCaptionImage).Clone();
				else if (this.ribbonCustomizedCaptionImage is Image)
					clone.ribbonCustomizedCaptionImage = ((Image)this.ribbonCustomizedCaptionImage).Clone();
			}

			if (this.ShouldSerializeRibbonCustomizedCollapsedImage())
			{
				if (this.ribbonCustomizedCollapsedImage is string)
					clone.ribbonCustomizedCollapsedImage = ((string)this.ribbonCustomizedCollapsedImage).Clone();
				else if (this.ribbonCustomizedCollapsedImage is Image)
					clone.ribbonCustomizedCollapsedImage = ((Image)this.ribbonCustomizedCollapsedImage).Clone();
			}

			if (this.ShouldSerializeRibbonCustomizedStockCaptionImage())
			{
				if (this.ribbonCustomizedStockCaptionImage is string)
					clone.ribbonCustomizedStockCaptionImage = ((string)this.ribbonCustomizedStockCaptionImage).Clone();
				else if (this.ribbonCustomizedStockCaptionImage is Image)
					clone.ribbonCustomizedStockCaptionImage = ((Image)this.ribbonCustomizedStockCaptionImage).Clone();
			}

			if (this.ShouldSerializeRibbonCustomizedStockCollapsedImage())
			{
				if (this.ribbonCustomizedStockCollapsedImage is string)
					clone.ribbonCustomizedStockCollapsedImage = ((string)this.ribbonCustomizedStockCollapsedImage).Clone();
				else if (this.ribbonCustomizedStockCollapsedImage is Image)
					clone.ribbonCustomizedStockCollapsedImage = ((Image)this.ribbonCustomizedStockCollapsedImage).Clone();
			}

			if (this.ShouldSerializeTag())
				clone.Tag = this.Tag;

			if (!this.visible)
				clone.visible = this.visible;

			if ( this.HasTools )
			{
				foreach ( ToolBase tool in this.tools )
				{
					if ( null != excludedToolKeys && excludedToolKeys.Contains( tool.Key ) )
						continue;

					clone.Tools.InsertToolForRibbonCustomization( -1, tool, true, excludedToolKeys );
				}
			}

			clone.isMdiMergeGroup = this.isMdiMergeGroup;
			// Merge state is copied by reference. The clone points at the same underlying and MDI
			// groups as this instance, not at copies of them.
			clone.underlyingGroup = this.underlyingGroup;
			clone.underlyingMdiGroup = this.underlyingMdiGroup;

			return clone;
		}

		/// <summary>
		/// For internal use only, use <see cref="AddToQuickAccessToolbar"/>.
		/// </summary>
		/// <seealso cref="AddToQuickAccessToolbar"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertIntoQuickAccessToolbar(int position)
		{
			// The preconditions are the same as for AddToQuickAccessToolbar. The difference is
			// that the tool key is inserted at position instead of being appended.
			if ( this.OwningPopupTool != null )
				throw new InvalidOperationException( LocalizedText.GetString( "CannotAddPopupRibbonGroupToQat" ) );

			if ( this.rootPopupGroupTool != null )
				throw new InvalidOperationException( LocalizedText.GetString( "RibbonGroupAlreadyInQat" ) );

			if ( this.Tab == null || this.Ribbon == null )
				throw new InvalidOperationException( LocalizedText.GetString( "RibbonGroupNotInRibbon" ) );

			this.VerifyNotDisposed();
			PopupRibbonGroupTool tool = this.GetRootPopupTool();
            this.Ribbon.QuickAccessToolbar.Tools.InsertTool(position, tool.Key);
		}

		/// <summary>
		/// Used by the PropertyGrid to determine if the properties should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			return 
				this.caption != RibbonGroup.DefaultCaption || ( this.dialogBoxLauncherKey != null && this.dialogBoxLauncherKey.Length > 0 ) ||
				this.ShouldSerializeTag() || this.ShouldSerializeTools() || this.ShouldSerializeSettings() ||
				this.layoutDirection != RibbonGroup.DefaultLayoutDirection || this.preferredToolSize != RibbonToolSize.Default ||
				this.keyTip != RibbonGroup.DefaultKeyTip || this.layoutAlignment != RibbonGroup.DefaultLayoutAlignment ||
				this.preferredToolSize != RibbonToolSize.Default || this.mergeOrder != RibbonGroup.DEFAULT_MERGEORDER ||
				this.visible != RibbonGroup.DefaultVisible;
		}

		/// <summary>
		/// Resets the various properties to their default values
		/// </summary>
		public void Reset()
		{
			// Each step goes through its public setter, so each can raise a notification, forward
			// to UnderlyingGroup, or throw via VerifyCanBeModified. The customized images below
			// only have their fields cleared and raise no notification.
			this.Caption = RibbonGroup.DefaultCaption;
			this.DialogBoxLauncherKey = string.Empty;
			this.LayoutDirection = RibbonGroup.DefaultLayoutDirection;
			this.ResetTag();
			this.ResetTools();
			this.ResetSettings();
			this.KeyTip = RibbonGroup.DefaultKeyTip;
			this.LayoutAlignment = RibbonGroup.DefaultLayoutAlignment;
			this.PreferredToolSize = RibbonToolSize.Default;
			this.MergeOrder = RibbonGroup.DEFAULT_MERGEORDER;
			this.Visible = RibbonGroup.DefaultVisible;
			
			this.RibbonCustomizedCaptionImage = null;
			this.RibbonCustomizedCollapsedImage = null;
			this.ribbonCustomizedStockCaptionImage = null;
			this.ribbonCustomizedStockCollapsedImage = null;
		}

		/// <summary>
		/// Used to synchronize the keys of the group and the tab that this group was merged with.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This method does nothing unless a ribbon customization is in progress
		/// or the group is not associated with a toolbars manager.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SynchronizeRibbonCustomizationMergedKeys()
		{
			// This does nothing when a manager exists and no ribbon customization is running. It
			// proceeds when there is no manager at all.
			if ( this.ToolbarsManager != null && !this.ToolbarsManager.RibbonCustomizationInProgress )
				return;

			if ( this.IsMdiMergeGroup && this.UnderlyingMdiGroup != null )
			{
				RibbonGroup mergedWith = this.UnderlyingMdiGroup;
				RibbonTab mergedWithTab = mergedWith.Tab;

				// The lowercase interned key of the merged group is stored, not its displayed key.
				this.ribbonCustomizationMergedGroupKey = mergedWith.KeyLowercaseInterned;

				if ( null != mergedWithTab )
					this.ribbonCustomizationMergedTabKey = mergedWithTab.Key;
			}
			else
			{
				this.ribbonCustomizationMergedGroupKey = null;
			}
		}
		#endregion Public Methods

		#region Internal Methods

		internal void AccessibilityNotifyClients( AccessibleEvents accEvent, int childID )
		{
			// Notifications are raised only when the group element is hosted in a dock area.
			// Otherwise they are dropped.
			UltraToolbarsDockArea docArea = this.UIElement == null ? null : this.UIElement.Control as UltraToolbarsDockArea;
			if( docArea != null )
				docArea.AccessibilityNotifyClientsInternal( accEvent, childID );
		}

		/// <summary>
		/// Returns the size of the caption area including the borders
		/// </summary>
		/// <param name="includeBorder">Indicates if the border size should be included</param>
		/// <returns></returns>
		internal Size CalculateCaptionSize( bool includeBorder )
		{
			// The base size is widened by the left and right borders, and only the bottom border
			// is added to the height. Example: a 60×18 caption with borders of 1, 1 and 2 becomes
			// 62×20. Without a ribbon, the borders are zero.
			Size preferredSize = this.CalculateCaptionSize();
			
			if ( includeBorder )
			{
				Ribbon ribbon = this.Ribbon;
				UIElementBorderWidths borderWidths = ribbon == null ? new UIElementBorderWidths() : ribbon.GetGroupBorderWidths();
				preferredSize.Width += borderWidths.Left + borderWidths.Right;
				preferredSize.Height += borderWidths.Bottom;
			}

			return preferredSize;
		}

		internal void CloseAllOpenSubmenus( ToolBase excludeTool )
		{
			this.CloseAllOpenSubmenus( excludeTool, false );
		}
		/// <summary>
		/// Only submenus whose menu agent already exists are closed, so closing never creates an
		/// agent.
		/// </summary>
		internal void CloseAllOpenSubmenus( ToolBase excludeTool, bool delay )
		{
			foreach( ToolBase tool in this.Tools )
			{
				if( ! tool.Equals( excludeTool ) && tool.PopupTool != null )
				{
					PopupToolBase pTool = tool.PopupTool;
					if( pTool.IsMenuAgentCreated )
						pTool.MenuAgent.CloseDropDown( delay );
				}
			}
		}

		internal void CloseAllPopups( )
		{
			if( this.IsGroupPopupOpen )
				this.GroupMenuAgent.CloseDropDown( false );

			this.CloseAllOpenSubmenus( null );
		}

		internal void DirtyAllMetrics()
		{
			this.InvalidateLayoutItems();
		}

		/// <summary>
		/// This undoes MergeMdiChildGroup. It releases the underlying child group of a merge-only
		/// group, disconnects merged tools, and clears the merged launcher key. Unhooking makes the
		/// launcher be resolved again from the group's own key.
		/// </summary>
		internal void DisconnectMergedTools()
		{
			if( this.IsMdiMergeGroup )
				this.InternalSetUnderlyingGroup( null );
			
			if( this.HasTools )
				this.Tools.DisconnectMergedTools();

			this.mergedDialogBoxLauncherKey = null;

			this.UnhookDialogBoxLauncherTool();
		}

		internal void DropDown()
		{
			this.DropDown( SplitMonitorAction.ShiftToMonitorWithExclusionRect );
		}

		internal void DropDown( SplitMonitorAction splitMonitorAction )
		{
			UltraToolbarsManager ultraManager = this.ToolbarsManager;
			UIElement btnElement = ultraManager == null ? null : ultraManager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
			this.DropDown( btnElement, splitMonitorAction );
		}

		internal void DropDown( UIElement btnElement, SplitMonitorAction splitMonitorAction )
		{
			UltraToolbarsManager ultraManager = this.ToolbarsManager;
			if( btnElement != null && ultraManager != null )
			{
				Control owningControl = btnElement.ControlElement == null ? null : btnElement.ControlElement.Control;
				if( owningControl != null )
				{
					bool alignRight = ultraManager.RightAlignedMenusResolved;
					
					// make the rectangle of the element taller if we're in a tabbed layout so that it extends down to the tabs
					Rectangle btnRect = btnElement.Rect;
					// In these two styles, the exclusion rectangle is stretched down to the bottom
					// of the tab page. The popup then opens below the whole page and not just
					// below the button.
					if( ultraManager.StyleResolved == ToolbarStyle.ScenicRibbon || ultraManager.StyleResolved == ToolbarStyle.Office2010 )
					{
						Rectangle rect;

						UIElement groupArea = btnElement.GetAncestor( typeof( RibbonTabPageUIElement ) );
						if( groupArea != null )
						{
							rect = groupArea.Rect;

							// our rect is already located within the tabpage area
							btnRect.Height = rect.Bottom - btnRect.Top;
						}
					}

					// now need to convert the rect to screen coordinates
					Rectangle exclusionRect = owningControl.RectangleToScreen( btnRect );
					Point menuPoint;
					// Right-aligned menus anchor at the exclusion rectangle's bottom-right corner,
					// and all others anchor at the bottom-left.
					if( alignRight )
						menuPoint = new Point( exclusionRect.Right, exclusionRect.Bottom );
					else
						menuPoint = new Point( exclusionRect.X, exclusionRect.Bottom );

					this.DropDown( owningControl, menuPoint, exclusionRect, false, false, alignRight, true, splitMonitorAction );
				}
			}
		}

		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, SplitMonitorAction splitMonitorAction )
		{
			// Only a collapsed group opens its popup. It first closes any other submenu open in
			// the tab, and otherwise does nothing.
			if( this.Layout.IsCollapsed )
			{
				RibbonTab tab = this.Tab;
				if( tab != null )
					tab.CloseAllOpenSubmenus( this );

				this.GroupMenuAgent.DropDown( owningControl, point, exclusionRect, DropDownPosition.BelowExclusionRect, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction );
			}
		}

		/// <summary>
		/// This returns a screen Y coordinate for a key-tip row. Example: with a top of 100, a
		/// height of 90 and a caption 20 high, row 0 gives 100 and row 1 gives 100 + (90 − 20) / 2
		/// = 135. Row 2 gives 190 − 20 = 170. Row 3 gives 190 plus half the key-tip height, which
		/// is 198 for a height of 16. Any other row gives the bottom, 190.
		/// </summary>
		internal int GetKeyTipCenterLine( int keyTipRow )
		{
			UIElement element;

			if ( this.UIElement != null )
				element = this.UIElement;
			else
				element = this.DropDownButtonUIElement;

			// When the group has neither a group element nor a drop-down button element, 0 is
			// returned.
			if ( element == null )
				return 0;

			Rectangle rect = element.Control.RectangleToScreen( element.Rect );

			RibbonGroupCaptionAreaUIElement captionArea = (RibbonGroupCaptionAreaUIElement)element.GetDescendant( typeof( RibbonGroupCaptionAreaUIElement ) );
			int captionHeight = 0;
			if ( captionArea != null )
				captionHeight = captionArea.Rect.Height;

			switch ( keyTipRow )
			{
				case 0:
					return rect.Top;
				case 1:
					return rect.Top + ( rect.Height - captionHeight ) / 2;
				case 2:
					return rect.Bottom - captionHeight;
				case 3:
					return rect.Bottom + Infragistics.Win.UltraWinToolbars.KeyTip.GetKeyTipHeight( this.ToolbarsManager ) / 2;
				default:
					return rect.Bottom;
			}
		}

		/// <summary>
		/// The tool providers come first, and the dialog box launcher, if there is one, is appended
		/// as the last provider.
		/// </summary>
		internal IKeyTipProvider[] GetKeyTipProviders()
		{
			IKeyTipProvider[] keyTipProviders = this.Tools.GetKeyTipProviders();

			int count = keyTipProviders.Length;

			ButtonTool dialogBoxLauncher = this.DialogBoxLauncherTool;
			if ( dialogBoxLauncher != null )
				count++;

			IKeyTipProvider[] providers = new IKeyTipProvider[ count ];

			int destinationIndex = 0;
			keyTipProviders.CopyTo( providers, destinationIndex );
			destinationIndex += keyTipProviders.Length;

			if ( dialogBoxLauncher != null )
				providers[ destinationIndex++ ] = new DialogBoxLauncherKeyTipProvider( dialogBoxLauncher, this );

			return providers;
		}
		/// <summary>
		/// The key combines the prefix, the tab key and the group key. For example, tab "Home" and
		/// group "Clipboard" give "_PopupRibbonGroupTool.key_Home.Clipboard". Without a tab it is
		/// the prefix plus the group key. Because it depends on both keys,
		/// SynchronizePopupGroupToolKey runs when either key changes.
		/// </summary>
		internal string GetPopupGroupKey()
		{
			if ( this.Tab != null )
				return DefaultPopupKeyPrefix + this.Tab.Key + "." + this.Key;

			return DefaultPopupKeyPrefix + this.Key;
		}

		/// <summary>
		/// The root popup tool is created once and registered in the manager's Tools. It stays null
		/// for a group that is itself a popup copy, or that has no manager yet.
		/// </summary>
		internal PopupRibbonGroupTool GetRootPopupTool()
		{
			if ( this.rootPopupGroupTool == null &&
				this.owningPopupTool == null && this.ToolbarsManager != null )
			{
				string popupKey = this.GetPopupGroupKey();
				
				this.rootPopupGroupTool = new PopupRibbonGroupTool( popupKey );
				this.rootPopupGroupTool.Initialize( this );

				this.ToolbarsManager.Tools.Add( this.rootPopupGroupTool );
			}

			return this.rootPopupGroupTool;
		}

		/// <summary>
		/// With onlyIfOpen set, null is returned unless the popup involved is open or opening. A
		/// popup copy uses its owner's agent layout, a collapsed group uses its own popup layout,
		/// and any other group uses its in-place layout.
		/// </summary>
		internal RibbonGroupLayoutItem GetCurrentToolLayout( bool onlyIfOpen )
		{
 			if ( this.OwningPopupTool != null )
			{
				if ( onlyIfOpen && 
					!this.OwningPopupTool.IsOpen &&
					!this.OwningPopupTool.IsOpening )
					return null;

				return ( (RibbonGroupMenuAgent)this.OwningPopupTool.MenuAgent ).GroupLayout;
			}
			else if ( this.Layout.IsCollapsed )
			{
				if ( onlyIfOpen &&
					!this.IsGroupPopupOpening &&
					!this.IsGroupPopupOpen )
					return null;

				return this.GroupMenuAgent.GroupLayout;
			}
			else				
				return this.Layout;
		}

		internal void GetToolsThatMatchMnemonic( char charCode, List<IProcessMnemonic> toolsForThisMnemonic )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool.IsMnemonic( charCode ) )
					toolsForThisMnemonic.Add( tool );
			}
		}

		/// <summary>
		/// Any control container whose hosted control currently lives in this group, directly or
		/// through an instance tool, gives that control up. This is called when the group is
		/// hidden, so the control does not stay visible.
		/// </summary>
		internal void HideContainedControls()
		{
			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase tool = this.Tools[ i ];

				ControlContainerTool controlContainer = tool as ControlContainerTool;

				if ( controlContainer == null && tool != null )
					controlContainer = tool.UnderlyingTool as ControlContainerTool;

				if ( controlContainer != null )
				{
					if ( controlContainer == controlContainer.ToolWithContainedControl ||
						controlContainer.ToolWithContainedControl == tool )
					{
						// this will move to the menu that owns the control
						controlContainer.SetToolWithContainedControl( false, null );
					}
				}
			}
		}

		internal void HookupAllSubObjects()
		{
			this.Tools.HookUpTools();
		}

		internal void HookUpDeserializedPopupGroup( PopupRibbonGroupTool popupTool )
		{
			this.rootPopupGroupTool = popupTool;
			popupTool.Initialize( this );
		}

		/// <summary>
		/// Without a manager, nothing is initialized. Bumping the tools version makes every tool
		/// drop its cached connection and reattach to this group.
		/// </summary>
		internal void Initialize()
		{
			if ( this.ToolbarsManager != null )
			{
				if ( this.tools != null )
				{
					this.tools.Initialize( this );

					// force all tools to reconnect with us
					this.tools.BumpVersion();
				}

				if ( this.settings != null )
				{
					this.settings.Initialize(this);
				}
			}
		}

		internal void InternalSetUnderlyingGroup( RibbonGroup underlyingMdiChildGroup )
		{
			if( underlyingMdiChildGroup == this.underlyingMdiGroup )
				return;

			// Only a group owned by the active MDI child's manager is accepted. A group from any
			// other child is ignored silently. This line dereferences this.ToolbarsManager, so the
			// group must already belong to a manager when a non-null group is passed.
			if( underlyingMdiChildGroup != null && underlyingMdiChildGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			// The old group is unhooked before the field changes. Its settings and prop-change
			// subscription are therefore released from the group that actually owned them.
			this.UnhookUnderlyingMdiGroup();

			this.underlyingMdiGroup = underlyingMdiChildGroup;

			this.HookUnderlyingMdiGroup();
		}

		internal void InvalidateElements()
		{
			UIElement groupElement = this.UIElement;
			if( groupElement != null )
				groupElement.Invalidate( false );

			if( this.Layout.IsCollapsed )
			{
				UltraToolbarsManager ultraManager = this.ToolbarsManager;
				if( ultraManager != null )
				{
					UIElement dropDownButtonUIElement = ultraManager.GetUIElement( typeof( RibbonGroupButtonUIElement ), this );
					if( dropDownButtonUIElement != null )
						dropDownButtonUIElement.DirtyChildElements();
				}
			}
		}

		internal void InvalidateDialogBoxLauncher()
		{
			UIElement groupElement = this.UIElement;

			if( groupElement != null )
			{
				UIElement launcherElement = groupElement.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) );
				if( launcherElement != null )
					launcherElement.Invalidate();
			}
		}

		internal void InvalidateLayout()
		{
			this.Layout.InvalidateLayout( true );

			if( this.Tab != null )
				this.Tab.Layout.InvalidateLayoutItems();
		}

		internal void InvalidateLayoutItems()
		{
			this.Layout.InvalidateLayoutItems();

			if( this.Tab != null )
				this.Tab.Layout.InvalidateLayoutItems();
		}

		internal  bool IsInView( ToolBase tool )
		{
			if( this.OwningPopupTool != null && !this.OwningPopupTool.IsOpen )
				return false;
			
			if( this.Layout.IsCollapsed && !this.IsGroupPopupOpen )
				return false;

			return true;
		}

		internal bool IsMnemonic( char charCode )
		{
			if( ! this.IsVisibleResolved )
				return false;

			return Control.IsMnemonic( charCode, this.Caption );
		}

		internal void LayoutItems( Rectangle rect, RibbonGroupUIElement element, ArrayList oldElements )
		{
			// While the group popup is open or opening, layout is applied to the popup's layout so
			// that the in-place layout is not disturbed.
			if( this.IsGroupPopupOpen || this.IsGroupPopupOpening )
				this.GroupMenuAgent.GroupLayout.LayoutContainer( rect, element, oldElements );
			else
				this.Layout.LayoutContainer( rect, element, oldElements );
		}

		/// <summary>
		/// This merges an MDI child's group into this parent group. Children from a manager other
		/// than the active MDI child are ignored.
		/// </summary>
		internal void MergeMdiChildGroup( RibbonGroup childGroup )
		{
			if( childGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			if( this.IsMdiMergeGroup )
			{
				this.InternalSetUnderlyingGroup( childGroup );

				// For a merge-only group, the child's launcher key is taken through the property
				// setter. The setter raises a notification and unhooks the current launcher tool.
				this.DialogBoxLauncherKey = childGroup.DialogBoxLauncherKey;
			}

			if( this.HasTools || childGroup.HasTools )
				this.Tools.MergeMdiChildTools( childGroup.Tools );

			// The child's raw key is recorded as the merged key. DialogBoxLauncherTool then
			// searches the manager's MergedTools for it. Unhooking forces that lookup on the next
			// read.
			this.mergedDialogBoxLauncherKey = childGroup.dialogBoxLauncherKey;
			this.UnhookDialogBoxLauncherTool();

			// When the child's group sits in the QAT, the merged parent is added too, and it takes
			// the child's QAT merge order. AddToQuickAccessToolbar throws if this group is a popup
			// copy or is not in a ribbon.
			if ( childGroup.IsRootPopupGroupToolInQat && !this.IsRootPopupGroupToolInQat )
			{
				this.AddToQuickAccessToolbar();
				this.rootPopupGroupTool.SharedProps.MergeOrder = childGroup.rootPopupGroupTool.SharedProps.MergeOrder;
			}
		}

		internal void OnCustomizeModeBegin()
		{
			this.Layout.InvalidateLayoutItems();
		}

		internal void OnCustomizeModeEnd()
		{
			this.Layout.InvalidateLayoutItems();
		}

		/// <summary>
		/// This toggles the popup. Before opening, the group is scrolled into view and the child
		/// elements are verified, so the button rectangle used for positioning is current.
		/// </summary>
		internal void OnGroupButtonClicked( RibbonGroupButtonUIElement buttonElement )
		{
			if( this.IsGroupPopupOpen )
			{
				this.GroupMenuAgent.CloseDropDown( false );
			}
			else
			{
				ControlUIElementBase ctrlElement = buttonElement.ControlElement;
				this.BringIntoView();
				ctrlElement.VerifyChildElements();
				this.DropDown( SplitMonitorAction.ShiftToMonitorWithCursor );
			}
		}

		internal bool OnMnemonicPressed()
		{
			this.DropDown();
			return this.IsGroupPopupOpen || this.IsGroupPopupOpening;
		}

		/// <summary>
		/// With onlyIfNotInQat set, a tool that the QAT still references stays in the manager's
		/// Tools. The field is always cleared either way.
		/// </summary>
		internal void RemoveRootPopupGroupTool( bool onlyIfNotInQat )
		{
			if ( this.rootPopupGroupTool != null )
			{
				if ( !onlyIfNotInQat || !this.IsRootPopupGroupToolInQat )
					this.ToolbarsManager.Tools.Remove( this.rootPopupGroupTool );

				this.rootPopupGroupTool = null;
			}
		}

		internal void OnMdiParentManagerDetached()
		{
			this.ClearCachedMdiInfo();
		}

		internal void OnTabKeyChanged()
		{
			this.SynchronizePopupGroupToolKey();
		}

		/// <summary>
		/// Mouse down, up and double-click are swallowed while transitions run on a ribbon that
		/// cannot hot-track this group. Design mode and an active resize are exempt. This assumes
		/// the group is in a ribbon.
		/// </summary>
		internal bool PreventMouseInputNotification( UIElementInputType inputType )
		{
			switch( (UIElementInputType)inputType )
			{
				case UIElementInputType.MouseDown:
				case UIElementInputType.MouseUp:
				case UIElementInputType.MouseDoubleClick:
					Ribbon ribbon = this.Ribbon;
					if( ! ribbon.IsDesignMode && ribbon.AreTransitionsEnabled && ! this.ToolbarsManager.IsInResize && ! ribbon.CanHotTrack( this ) )
						return true;
					break;
			}

			return false;
		}

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if( ribbon != null )
				ribbon.ResolveGroupAppearance( this, ref appearance, ref requestedProps );
		}

		internal void ResolveButtonAppearance( UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if( ribbon != null )
				ribbon.ResolveGroupButtonAppearance( this, state, ref appearance, ref requestedProps );
		}

		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;
			if( ribbon != null )
				ribbon.ResolveGroupCaptionAppearance( this, ref appearance, ref requestedProps );
		}

		internal void SetDialogBoxLauncherForceMouseOver( bool forceMouseOver )
		{
			UIElement groupElement = this.UIElement;
			if( groupElement != null )
			{
				RibbonGroupDialogBoxLauncherUIElement launcherElement = groupElement.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) ) as RibbonGroupDialogBoxLauncherUIElement;
				if( launcherElement != null )
					launcherElement.ForceMouseOver = forceMouseOver;
			}
		}

		internal void SetDropDownButtonForceMouseOver( bool forceMouseOver )
		{
			RibbonGroupButtonUIElement groupButton = this.DropDownButtonUIElement as RibbonGroupButtonUIElement;
			if( groupButton != null )
				groupButton.ForceMouseOver = forceMouseOver;
		}

		internal void SetNestedItemWithFocus( RibbonItem newItemWithFocus, bool bringIntoView )
		{
			// For a collapsed group, the popup is opened when focus must be brought into view. If
			// it fails to open, focus falls back to the group's drop-down button, and the method
			// returns early.
			if( this.Layout.IsCollapsed ) //IsCollapsed - could be minimized tab or a collapsed group
			{
				if( bringIntoView && ! this.IsGroupPopupOpen )
				{
					this.BringIntoView();
					this.DropDown();
					if( ! this.IsGroupPopupOpen )
					{
						this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), bringIntoView );
						return;
					}
				}

				if( this.IsGroupPopupOpen )
					this.GroupMenuAgent.ItemWithFocus = newItemWithFocus;

				this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), bringIntoView );
			}
			else if( this.OwningPopupTool != null )
			{
				// Inside a popup copy, focus is placed in the owning tool's menu, which is opened
				// first when it must be brought into view.
				RibbonGroupMenuAgent groupMenuAgent = this.OwningPopupTool.MenuAgent as RibbonGroupMenuAgent;
				if( bringIntoView && ! groupMenuAgent.IsOpen )
				{
					this.OwningPopupTool.BringIntoView();
					this.OwningPopupTool.DropDown();
				}

				groupMenuAgent.ItemWithFocus = newItemWithFocus;
			}
			else
			{
				this.Tab.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
			}
		}

		/// <summary>
		/// Every value-changing setter calls this before storing. Reset and the underlying-group
		/// sync therefore throw NotSupportedException on an inherited group in the designer.
		/// </summary>
		internal void VerifyCanBeModified()
		{
			if( !this.CanBeModified )
				throw new NotSupportedException( LocalizedText.GetString( "LE_V2_Exception_113" ) );
		}

		#endregion Internal Methods

		#region Private Methods

		private Size CalculateCaptionSize()
		{
			Ribbon ribbon = this.Ribbon;
			Size preferredSize;
			if ( ribbon != null )
			{
				preferredSize = ribbon.CalculateGroupCaptionSize( this );
				// The width comes from the measured caption, while the height is always the
				// ribbon's default caption height.
				preferredSize.Height = ribbon.Metrics.DefaultGroupCaptionHeight;
			}
			else
				preferredSize = Size.Empty;

			return preferredSize;
		}

		private void ClearCachedMdiInfo()
		{
			this.cachedAttachedParentMdiGroup = null;
		}

		private void HookDialogBoxLauncherTool()
		{
			// Only state buttons are subscribed, because the only launcher change acted on is
			// Checked. OnSubObjectPropChanged handles it by dirtying the group's child elements.
			if ( this.dialogBoxLauncherTool is StateButtonTool )
				this.dialogBoxLauncherTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		private void HookUnderlyingMdiGroup()
		{
			if( this.underlyingMdiGroup == null )
				return;

			// While merged, this group uses the child group's settings object directly.
			// InternalSetSettings detaches the handler from the previous settings but does not
			// subscribe to the new ones.
			this.InternalSetSettings( this.underlyingMdiGroup.Settings );

			this.underlyingMdiGroup.SubObjectPropChanged += this.UnderlyingRibbonGroupPropChangedHandler;
		}

		private void InternalSetSettings( RibbonGroupSettings settings )
		{
			if( this.settings != null )
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.settings = settings;
		}

		private void OnUnderlyingRibbonGroupPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes are ignored until the manager has finished initializing. The listed
			// properties are then copied through the normal setters, so layout invalidation and
			// notifications still happen. Settings, tools and MergeOrder are not copied.
			if( this.ToolbarsManager == null || ! this.ToolbarsManager.Initialized )
				return;

			RibbonGroup tool = propChangeInfo.Source as RibbonGroup;
			if( tool == null )
				return;

			if( ! ( propChangeInfo.PropId is PropertyIds ) )
				return;

			PropertyIds id = (PropertyIds)propChangeInfo.PropId;
			switch( id )
			{
				case PropertyIds.Caption:
					this.Caption = tool.Caption;
					break;
				case PropertyIds.LayoutDirection:
					this.LayoutDirection = tool.LayoutDirection;
					break;
				case PropertyIds.Visible:
					this.Visible = tool.Visible;
					break;
				case PropertyIds.PreferredToolSize:
					this.PreferredToolSize = tool.PreferredToolSize;
					break;
				case PropertyIds.KeyTip:
					this.KeyTip = tool.KeyTip;
					break;
				case PropertyIds.LayoutAlignment:
					this.LayoutAlignment = tool.LayoutAlignment;
					break;
			}
		}

		private void UnhookDialogBoxLauncherTool()
		{
			if ( this.dialogBoxLauncherTool is StateButtonTool )
				this.dialogBoxLauncherTool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// If there is no ribbon or it is in design mode and we are backed by a tool
			// then hold onto its key so it can resync later.
			//
			if ( null == this.Ribbon || this.Ribbon.IsDesignMode )
			{
				if ( null != this.dialogBoxLauncherTool )
					this.dialogBoxLauncherKey = this.dialogBoxLauncherTool.Key;
			}

			this.dialogBoxLauncherTool = null;

			// This marks the cached launcher as stale. The next DialogBoxLauncherTool read sees a
			// version that does not match the collection and looks the tool up again. The field
			// starts at int.MaxValue for the same reason.
			this.lastDialogBoxLauncherVersion = int.MinValue;
		}

		private void UnhookUnderlyingMdiGroup()
		{
			if( this.underlyingMdiGroup == null )
				return;

			// Dropping the shared settings makes the Settings getter create a fresh, unshared
			// instance the next time it is read.
			this.InternalSetSettings( null );

			this.underlyingMdiGroup.SubObjectPropChanged -= this.UnderlyingRibbonGroupPropChangedHandler;
			this.underlyingMdiGroup = null;
		}

		private void SynchronizePopupGroupToolKey()
		{
			if ( this.rootPopupGroupTool != null )
				this.rootPopupGroupTool.Key = this.GetPopupGroupKey();
		}

		#endregion Private Methods

		#region Protected Methods

		/// <summary>
		/// Called after the serialization data of the group has been written so derived classes can add their own.
		/// </summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Streaming context</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Called after the group has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion Protected Methods

		#endregion Methods
		
		#endregion Public

		#region Internal

		#region Properties

		#region Internal Properties
		
		/// <summary>
		/// Returns the <see cref="ButtonTool"/> used as the dialog box launcher.
		/// </summary>
		internal ButtonTool DialogBoxLauncherTool
		{
			// Resolves the launcher tool lazily and caches it. The lookup only reruns when the
			// version of the searched collection differs from lastDialogBoxLauncherVersion. A
			// merged key is looked up in MergedTools; any other key is looked up in the manager's
			// own Tools.
			get
			{
				if( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.DialogBoxLauncherTool;

				Ribbon ribbon = this.Ribbon;
				if( ribbon != null )
				{
					string dialogBoxLauncherKey = this.DialogBoxLauncherKeyResolved;

					// The key matches mergedDialogBoxLauncherKey only after an MDI merge or after
					// the hidden-tool fallback below. That is when the merged collection must be
					// searched instead of the root tools.
					ToolsCollectionBase toolsCollection = ( dialogBoxLauncherKey == this.mergedDialogBoxLauncherKey ) ? ribbon.ToolbarsManager.MergedTools : ribbon.ToolbarsManager.Tools;
					if( this.lastDialogBoxLauncherVersion != toolsCollection.Version )
					{
						// The cached tool is replaced only when there is none, its key no longer
						// matches, or it belongs to another manager. A version bump alone does not
						// drop a still-valid tool.
						if( this.dialogBoxLauncherTool == null || dialogBoxLauncherKey != this.dialogBoxLauncherTool.Key ||  this.dialogBoxLauncherTool.ToolbarsManager != ribbon.ToolbarsManager )
						{
							int toolIndex = toolsCollection.IndexOf( dialogBoxLauncherKey );
							if( toolIndex >= 0 )
							{
								this.UnhookDialogBoxLauncherTool();

								// set the tool thats acting as the drop down button being used
								ToolBase tempTool = toolsCollection[ toolIndex ];
								// The collection entry may be an instance tool that wraps a root
								// tool. The underlying ButtonTool is preferred, and the entry
								// itself is used only when it has none.
								this.dialogBoxLauncherTool = tempTool.UnderlyingTool as ButtonTool;
								if( this.dialogBoxLauncherTool == null )
									this.dialogBoxLauncherTool = tempTool as ButtonTool;

								// If the found tool is hidden by the mdi merge, keep searching in the merged tools
								// for the tool with the same key
								// 
								if( toolsCollection is RootToolsCollection && this.dialogBoxLauncherTool != null && this.dialogBoxLauncherTool.IsHiddenByMdiMerge )
								{
									// Setting mergedDialogBoxLauncherKey to the raw key makes
									// DialogBoxLauncherKeyResolved equal it on the next read. The
									// recursive call then searches MergedTools.
									// UnhookDialogBoxLauncherTool above reset the version, so the
									// nested call performs a fresh lookup.
									this.dialogBoxLauncherTool = null;
									this.mergedDialogBoxLauncherKey = this.dialogBoxLauncherKey;
									return DialogBoxLauncherTool;
								}

								// hook up to the tool so we can celan up when necessary
								this.HookDialogBoxLauncherTool();
							}
						}

						// This is recorded even when no tool with the key was found. A missing
						// launcher is therefore not searched for again until the collection's
						// version changes.
						this.lastDialogBoxLauncherVersion = toolsCollection.Version;
					}
				}

				return dialogBoxLauncherTool;
			}
		}

		internal bool AreTransitionsEnabled
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if( ribbon != null )
					return ribbon.AreTransitionsEnabled;

				return false;
			}
		}

		internal bool AreToolTransitionsEnabled
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				// Tool transitions are enabled when the resolved transition areas include the
				// tool-button flag.
				if( ribbon != null && ribbon.ToolbarsManager != null )
					return ( ToolbarTransitionAreas.TransitionToolButtons & ribbon.ToolbarsManager.TransitionAreasResolved ) != ToolbarTransitionAreas.None;

				return false;
			}
		}

		/// <summary>
		/// Inherited groups are read-only only in design mode. At run time, or with no manager, any
		/// group can be modified.
		/// </summary>
		internal bool CanBeModified
		{
			get
			{
				if( this.inherited && this.ToolbarsManager != null )
					return ! this.ToolbarsManager.IsDesignMode;

				return true;
			}
		}								
		
		internal Size CaptionSize
		{
			get
			{
				return this.CalculateCaptionSize( false );
			}
		}

		internal bool CanHotTrack
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				UltraToolbarsManager ultratoolbarsManager = ribbon == null ? null : ribbon.ToolbarsManager;

				if ( ultratoolbarsManager != null )
					return ribbon.CanHotTrack( this );

				return false;
			}
		}

		/// <summary>
		/// Mnemonic underlines are shown only on a collapsed group, where the caption appears on
		/// the drop-down button.
		/// </summary>
		internal HotkeyPrefix HotkeyPrefix
		{
			get
			{
				if( ! this.Layout.IsCollapsed )
					return HotkeyPrefix.Hide;

				return HotkeyPrefix.Show;
			}
		}

		/// <summary>
		/// The index of this group in the underlying group collection. If not in a collection, -1 is returned.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal int Index
		{
			// The cached index is trusted only while it still points at this instance. Otherwise
			// it is looked up again. When the group has no parent collection, -1 is returned.
			get
			{
				if( this.parentCollection != null )
				{
					// if we have an index and it's maps to our instance, done
					if( this.index >= 0 &&
						this.index < this.parentCollection.Count &&
						this.parentCollection[ this.index ] == this )
					{
						// done
					}
					else
					{
						// otherwise, find out
						this.index = this.parentCollection.IndexOf( this );
					}
				}
				else
				{
					this.index = -1;
				}

				return this.index;
			}
		}

		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
		/// <summary>
		/// Only the child's non-default values are copied, written straight to the fields. This
		/// raises no notifications, skips VerifyCanBeModified, and leaves MergeOrder untouched.
		/// </summary>
		internal void InitializeMdiMergeGroupFromChild( RibbonGroup group )
		{
			// synchronize with the child
			if ( group.caption != null )
				this.caption = group.caption;

			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( group.dialogBoxLauncherKey ) )
				this.dialogBoxLauncherKey = group.dialogBoxLauncherKey;

			if ( group.layoutAlignment != RibbonGroupLayoutAlignment.Default )
				this.layoutAlignment = group.layoutAlignment;

			if ( group.layoutDirection != RibbonGroupToolLayoutDirection.Vertical )
				this.layoutDirection = group.layoutDirection;

			if ( group.keyTip != null )
				this.keyTip = group.keyTip;

			if ( group.preferredToolSize != RibbonToolSize.Default )
				this.preferredToolSize = group.preferredToolSize;

			if ( group.ShouldSerializeTag() )
				base.Tag = group.Tag;

			if ( !group.visible )
				this.visible = group.visible;
		}

		internal ImageList ImageList
		{
			get 
			{
				Ribbon ribbon = this.Ribbon;
				if ( ribbon == null )
					return null;
				return ribbon.ImageList;
			}
		}


		internal bool IsDialogBoxLauncherActivatable
		{
			get
			{
				// The visibility check comes first and already ensures DialogBoxLauncherTool is
				// non-null before EnabledResolved is read.
				return this.IsDialogBoxLauncherVisible &&
					this.DialogBoxLauncherTool.EnabledResolved;
			}
		}

		internal bool IsDialogBoxLauncherVisible
		{
			get
			{
				return this.DialogBoxLauncherTool != null && this.DialogBoxLauncherTool.VisibleResolved;
			}
		}

		/// <summary>
		/// Indicates if the group was added via an mdi merge operation but there is no 
		/// current mdi child group to merge.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsHiddenByMdiMerge
		{
			get
			{
				if(this.isMdiMergeGroup == true && this.underlyingMdiGroup == null)
					return true;

				return false;
			}
		}

		internal bool IsHotTracked
		{
			get { return this.isHotTracked; }
			set { this.isHotTracked = value; }
		}

		internal bool IsHotTrackResolved
		{
			get { return this.isHotTracked && this.CanHotTrack; }
		}

		internal bool IsGroupPopupOpening
		{
			get
			{
				if( this.groupMenuAgent != null )
					return this.groupMenuAgent.IsOpening;
				
				return false;
			}
		}

		internal bool IsGroupPopupOpen
		{
			get
			{
				if( this.groupMenuAgent != null )
					return this.groupMenuAgent.IsOpen;

				return false;
			}
		}

		/// <summary>
		/// The uncustomized list is checked by the computed key. This can report the group as being
		/// in the QAT before any root popup tool has been created.
		/// </summary>
		internal bool IsRootPopupGroupToolInQat
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager != null )
				{
					ToolsCollectionBase customizedTools = manager.Ribbon.QuickAccessToolbar.Tools;
					if ( customizedTools.IsKeyInUnCustomizedList( this.GetPopupGroupKey() ) )
						return true;

					if (  this.rootPopupGroupTool != null && customizedTools.Exists( this.rootPopupGroupTool.Key ) )
						return true;
				}

				return false;
			}
		}

		internal bool IsMdiMergeGroup
		{
			get { return this.isMdiMergeGroup; }
		}

		/// <summary>
		/// A popup copy is visible only while its owner is open. A tab group is visible only when
		/// its tab is visible and selected.
		/// </summary>
		internal bool IsVisibleResolved
		{
			get
			{
				if( this.OwningPopupTool != null )
					return this.OwningPopupTool.VisibleResolved && this.OwningPopupTool.IsOpen;

				RibbonTab tab = this.Tab;
				Ribbon ribbon = tab == null ? null : tab.Ribbon;

				if( ribbon != null && tab.VisibleResolved && ribbon.SelectedTab == tab )
					return true;

				return false;
			}
		}

		internal ToolBase.LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
		{
			get { return this.largeRibbonButtonTextInfo; }
			set { this.largeRibbonButtonTextInfo = value; }
		}

		internal RibbonGroupLayoutItem Layout
		{
			get
			{
				if( this.layout == null )
					this.layout = new RibbonGroupLayoutItem( this );

				return this.layout;
			}
		}

		/// <summary>
		/// A non-empty merged key takes precedence over the group's own key. Null and "" both fall
		/// back to the group's own key.
		/// </summary>
		internal string DialogBoxLauncherKeyResolved
		{
			get
			{
				if( this.mergedDialogBoxLauncherKey == null || this.mergedDialogBoxLauncherKey.Length == 0 )
					return this.dialogBoxLauncherKey;

				return this.mergedDialogBoxLauncherKey;
			}
		}

		/// <summary>
		/// Lightweight accessor around the underlying mdi group property.
		/// </summary>
		internal int MergeOrderResolved
		{
			get 
			{
				// While merged, the MDI child group's merge order is used in place of this group's
				// own value.
				RibbonGroup underlyingGroup = this.UnderlyingMdiGroup;

				if ( underlyingGroup != null )
					return underlyingGroup.MergeOrder;

				return this.MergeOrder;
			}
		}

		internal RibbonGroupMenuAgent GroupMenuAgent
		{
			get
			{
				if( this.groupMenuAgent == null )
					this.groupMenuAgent = new RibbonGroupMenuAgent( this );

				return this.groupMenuAgent;
			}
		}

		internal List<string> NonAutogenerateMergeToolKeys
		{
			get
			{
				if ( null == this.nonAutogenerateMergeToolKeys )
					this.nonAutogenerateMergeToolKeys = new List<string>();

				return this.nonAutogenerateMergeToolKeys;
			}
		}

		internal bool HasNonAutogenerateMergeToolKeys
		{
			get
			{
				return null != this.nonAutogenerateMergeToolKeys && this.nonAutogenerateMergeToolKeys.Count > 0;
			}
		}

		internal string RibbonCustomizationMergedGroupKey
		{
			get { return this.ribbonCustomizationMergedGroupKey; }
		}

		internal bool ShouldSerializeRibbonCustomizationMergedGroupKey()
		{
			return !string.IsNullOrEmpty(this.RibbonCustomizationMergedGroupKey);
		}

		internal string RibbonCustomizationMergedTabKey
		{
			get { return this.ribbonCustomizationMergedTabKey; }
		}

		internal bool ShouldSerializeRibbonCustomizationMergedTabKey()
		{
			return !string.IsNullOrEmpty(this.RibbonCustomizationMergedTabKey);
		}

		internal object RibbonCustomizedStockCaptionImage
		{
			get
			{
				return this.ribbonCustomizedStockCaptionImage;
			}
		}

		internal bool ShouldSerializeRibbonCustomizedStockCaptionImage()
		{
			return null != this.RibbonCustomizedStockCaptionImage;
		}

		internal object RibbonCustomizedStockCollapsedImage
		{
			get
			{
				return this.ribbonCustomizedStockCollapsedImage;
			}
		}
		internal bool ShouldSerializeRibbonCustomizedStockCollapsedImage()
		{
			return null != this.RibbonCustomizedStockCollapsedImage;
		}

		/// <summary>
		/// Resolution order is: the owning popup tool's manager, then the ribbon's manager, then
		/// the root popup tool's manager. The last case covers a group that is known only from the
		/// QAT.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if( this.OwningPopupTool != null )
					return this.OwningPopupTool.ToolbarsManagerInControl;

				Ribbon ribbon = this.Ribbon;
				if( ribbon != null )
					return ribbon.ToolbarsManager;

				if( this.rootPopupGroupTool != null )
					return this.rootPopupGroupTool.ToolbarsManager;

				return null;
			}
		}
		
		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				if ( toolbarsManager == null )
					return null;

				if( this.Layout.IsCollapsed )
					return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.RibbonGroupDropDown );

                else
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.RibbonGroup);
			}
		}
		
		internal Infragistics.Win.AppStyling.UIRole UIRoleCaption
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				if ( toolbarsManager == null )
					return null;

                else
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.RibbonGroupCaption);
			}
		}
		
		internal Infragistics.Win.AppStyling.UIRole UIRoleCollapsed
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				if ( toolbarsManager == null )
					return null;

                else
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.RibbonGroupCollapsed);
			}
		}
		
		internal bool VisibleResolved
		{
			get
			{
				// While customizing in the designer, every group is treated as visible. A
				// merge-only group with no child group to show is hidden.
				Ribbon ribbon = this.Ribbon;
				if( ribbon != null && ribbon.Customizing && ribbon.IsDesignMode )
					return true;

				if ( this.UnderlyingGroup != null )
					return this.UnderlyingGroup.VisibleResolved;
				else if ( this.IsHiddenByMdiMerge )
					return false;

				return this.Visible;
			}
		}

		/// <summary>
		/// Represents a <see cref="SubObjectPropChangeEventHandler"/> bound to the <see cref="OnUnderlyingRibbonGroupPropChanged"/> method.
		/// </summary>
		protected internal SubObjectPropChangeEventHandler UnderlyingRibbonGroupPropChangedHandler
		{
			// The delegate is created once, so subscribing and unsubscribing always use the same
			// instance.
			get
			{
				if ( this.underlyingRibbonGroupPropChangedHandler == null )
					this.underlyingRibbonGroupPropChangedHandler = new SubObjectPropChangeEventHandler( this.OnUnderlyingRibbonGroupPropChanged );

				return this.underlyingRibbonGroupPropChangedHandler;
			}
		}

		#endregion Internal Properties

		#endregion Properties

		#endregion Internal

		#region Interface Implementations

		#region IToolsCollectionOwner

		/// <summary>
		/// Unlike the internal ToolbarsManager, this resolves only through the ribbon. A group that
		/// is not in a ribbon reports no manager to its tools collection.
		/// </summary>
		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if ( ribbon == null )
					return null;

				return ribbon.ToolbarsManager;
			}
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		/// <summary>
		/// The same tool key may appear more than once in a group, and every tool added is cloned
		/// into the collection.
		/// </summary>
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Always;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return true;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.InvalidateLayoutItems();

			// During ribbon customization, each add or remove recaches the MDI merge tool
			// positions, so customization can restore them later.
			if ( this.ToolbarsManager != null && this.ToolbarsManager.RibbonCustomizationInProgress )
				this.Tools.CacheMdiMergeToolsPositionsAndOccurrences( this.Tools.CloneIntoList(), true );

			// A placeholder tool that is added back is removed from the non-autogenerate list. A
			// removal records its key there only while customization is in progress.
			if ( tool is MdiMergePlaceholderTool && this.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
				this.NonAutogenerateMergeToolKeys.Remove( tool.Key );
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// The size chosen for the tool in this group's layout is cleared once the tool leaves
			// the group.
			tool.SetCurrentToolSize( null );
			this.InvalidateLayoutItems();

			if ( this.ToolbarsManager != null && this.ToolbarsManager.RibbonCustomizationInProgress )
			{
				this.Tools.CacheMdiMergeToolsPositionsAndOccurrences( this.Tools.CloneIntoList(), true );

				if ( tool is MdiMergePlaceholderTool && !this.NonAutogenerateMergeToolKeys.Contains( tool.Key ) )
					this.NonAutogenerateMergeToolKeys.Add( tool.Key );
			}
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return tool != null;
		}

		#endregion IToolsCollectionOwner

		#region IDeserializationCallback

		/// <summary>
		/// The deserialization constructor assigns the tools and settings fields without
		/// subscribing to them. Child change notifications are wired here, once the whole object
		/// graph exists. The derived hook runs after that.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( this.tools != null )
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.settings != null )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		#endregion IDeserializationCallback

		#region ISerializable

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only values that differ from their defaults are written. The deserialization
			// constructor therefore sees an absent entry as the default. Derived classes append
			// their data last, through the virtual GetObjectData.
			if ( this.caption != null )
				Utils.SerializeProperty( info, "Caption", this.caption );

			if ( this.dialogBoxLauncherKey != null )
				Utils.SerializeProperty( info, "DialogBoxLauncherKey", this.dialogBoxLauncherKey );

			if ( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", this.tools );

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( !this.visible )
				Utils.SerializeProperty( info, "Visible", this.visible );

			if ( this.layoutDirection != RibbonGroup.DefaultLayoutDirection )
				Utils.SerializeProperty( info, "LayoutDirection", this.layoutDirection );

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			this.SerializeTag( info );

			if ( this.preferredToolSize != RibbonToolSize.Default )
				Utils.SerializeProperty( info, "PreferredToolSize", this.preferredToolSize );

			if ( this.keyTip != null )
				Utils.SerializeProperty( info, "KeyTip", this.keyTip );

			if ( this.layoutAlignment != RibbonGroup.DefaultLayoutAlignment )
				Utils.SerializeProperty( info, "LayoutAlignment", this.layoutAlignment );

			if ( this.mergeOrder != RibbonGroup.DEFAULT_MERGEORDER )
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

			if ( this.isMdiMergeGroup )
				Utils.SerializeProperty( info, "IsMdiMergeGroup", this.isMdiMergeGroup );

			if ( this.isStockItem )
				Utils.SerializeProperty( info, "IsStockItem", this.isStockItem );

			if ( this.ShouldSerializeRibbonCustomizedCaptionImage() )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedCaptionImage", this.RibbonCustomizedCaptionImage );

			if ( this.ShouldSerializeRibbonCustomizedCollapsedImage() )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedCollapsedImage", this.RibbonCustomizedCollapsedImage );

			if ( this.ShouldSerializeRibbonCustomizedStockCaptionImage() )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedStockCaptionImage", this.RibbonCustomizedStockCaptionImage );

			if ( this.ShouldSerializeRibbonCustomizedStockCollapsedImage() )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedStockCollapsedImage", this.RibbonCustomizedStockCollapsedImage );

			if ( this.ShouldSerializeRibbonCustomizationMergedTabKey() )
				Utils.SerializeProperty( info, "RibbonCustomizationMergedTabKey", this.ribbonCustomizationMergedTabKey );

			if ( this.ShouldSerializeRibbonCustomizationMergedGroupKey() )
				Utils.SerializeProperty( info, "RibbonCustomizationMergedGroupKey", this.ribbonCustomizationMergedGroupKey );

			if ( this.HasNonAutogenerateMergeToolKeys )
				Utils.SerializeObjectProperty( info, "NonAutogenerateMergeToolKeys", this.nonAutogenerateMergeToolKeys );

			this.GetObjectData( info, context );
		}

		#endregion ISerializable

		#region IKeyTipProvider

		bool IKeyTipProvider.Activate()
		{
			this.DropDown();
			return this.GroupMenuAgent.IsOpen;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.MiddleCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return LocalizedText.GetString( "RibbonGroupAutoGeneratePrefix" ); }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.Caption; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			return (object)this == (object)provider;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return true; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get { return this.DropDownButtonUIElement != null; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.KeyTip; }
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				UIElement element = this.DropDownButtonUIElement;
				if ( element == null )
					return Point.Empty;

				Rectangle rect = element.Control.RectangleToScreen( element.Rect );
				return new Point( ( rect.Left + rect.Right ) / 2, this.GetKeyTipCenterLine( 3 ) );
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return Utilities.GetFirstMnemonicChar( ( (IKeyTipProvider)this ).Caption ); }
		}

		Control IKeyTipProvider.OwningControl
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if ( ribbon == null )
					return null;

				return ribbon.RibbonContainer;
			}
		}

		#endregion IKeyTipProvider

		#region IKeyTipContainer

		void IKeyTipContainer.Deactivate()
		{
			this.CloseAllPopups();
			this.Tab.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this ), true );
		}

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			return this.GetKeyTipProviders();
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return true; }
		}

		#endregion IKeyTipContainer

		#endregion Interface Implementations

		#region Nested Classes

		#region RibbonGroupConverter

		/// <summary>
		/// Class to converter a ribbongroup to an instance descriptor.
		/// </summary>
		public class RibbonGroupConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the arguments.
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture,  object value,  Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					// Designer code recreates the group through its string constructor from the
					// key alone. Passing false marks the descriptor as incomplete, so the
					// remaining properties are serialized separately.
					ConstructorInfo constructor = value.GetType().GetConstructor( new Type[] { typeof( string ) } );
					RibbonGroup group = (RibbonGroup)value;
					return new InstanceDescriptor( constructor, new object[] { group.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion RibbonGroupConverter

		#region DialogBoxLauncherToolUITypeEditor
		/// <summary>
		/// UITypeEditor used to pick the key of the dialog box launcher tool.
		/// </summary>
		public sealed class DialogBoxLauncherToolUITypeEditor : UITypeEditor
		{
			private IWindowsFormsEditorService edSvc;
			
			/// <summary>
			/// Indicates whether this editor uses a dropdown user interface, or if it modifies values alone, using a modal dialog box.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
			public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				return UITypeEditorEditStyle.DropDown;
			}
			
			/// <summary>
			/// Edits the specified object's value using the editor style indicated by GetEditStyle.
			/// </summary>
			/// <param name="context">Provides context information about the object.</param>
			/// <param name="provider">Used to obtain the corresponding IWindowsFormsEditorService.</param>
			/// <param name="value">The object to edit.</param>
			public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				if ( context != null && context.Instance != null && provider != null )
				{
					this.edSvc = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

					if ( edSvc != null )
					{
						List<string> items = new List<string>();

						RibbonGroup ribbonGroup = context.Instance as RibbonGroup;
						if ( ribbonGroup == null )
							return value;

						UltraToolbarsManager ribbon = ribbonGroup.ToolbarsManager;

						if ( ribbon == null )
							return value;

						// add a 'none' item to clear the value
						string noneLiteral = LocalizedText.GetString( "NoneLiteral" );
						// The none entry comes first. When it is selected, the same localized
						// string instance comes back and is mapped to null.
						items.Add( noneLiteral );

						foreach ( ToolBase tool in ribbon.Tools )
						{
							if ( tool is ButtonTool )
								items.Add( tool.Key );
						}


						// put this list into a list box.
						object[] buttonItems = items.ToArray();
						object selectedItem = ribbonGroup.DialogBoxLauncherKey;
						DropDownListBox list = new DropDownListBox( buttonItems, selectedItem, true );
						list.Click += new EventHandler( OnListClick );
						// The list is shrunk to its preferred height when that height is smaller
						// than the list.
						if ( list.PreferredHeight < list.Height )
							list.Height = list.PreferredHeight;

						// Display the list
						edSvc.DropDownControl( list );

						if ( list.SelectedItem != null && list.WasItemClicked )
						{
							value = list.SelectedItem as string;
							if ( object.ReferenceEquals( value, noneLiteral ) )
								value = null;
						}
					}
				}

				return value;
			}
			
			private void OnListClick( object sender, EventArgs e )
			{
				if ( this.edSvc != null )
					this.edSvc.CloseDropDown( );
			}
		}
		#endregion DialogBoxLauncherToolUITypeEditor

		#region RibbonGroupAccessibleObject Class

		/// <summary>
		/// Class representing the accessibility object for the <see cref="RibbonGroup"/>.
		/// </summary>
		public class RibbonGroupAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Data members

			private RibbonGroup ribbonGroup;

			#endregion Private Data members

			#region Constructor
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="ribbonGroup">RibbonGroup Instance</param>
			public RibbonGroupAccessibleObject( RibbonGroup ribbonGroup ) : base()
			{
				this.ribbonGroup = ribbonGroup;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			
			/// <summary>
			/// Used for setting Bounds
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					Rectangle bounds = Rectangle.Empty;
					RibbonGroupUIElement groupElement = this.RibbonGroupUIElement;

					//Get the Rectangle based on RibbonGroupUIElement
					if ( groupElement != null )
					{
						bounds = groupElement.Rect;
						bounds = groupElement.Control.RectangleToScreen( bounds );
					}
					else
					{
						//Get the Rectangle based on RibbonContainer
						Control ribbonContainer = this.ribbonGroup.Ribbon.RibbonContainer;

						if ( ribbonContainer == null )
							return Rectangle.Empty;

						bounds = ribbonContainer.RectangleToScreen( bounds );
					}
					
					return bounds;
				}
			}

			#endregion Bounds

			#region GetChild

			/// <summary>
			/// Gets the child of RibbonGroup.
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>Child AccessibleObject</returns>
			public override AccessibleObject GetChild( int index )
			{
				// Children are the tools in order, followed by the dialog box launcher at index
				// Tools.Count when one exists.
				if ( index < this.ribbonGroup.Tools.Count )
					return this.ribbonGroup.Tools[index].AccessibilityObject;

				index -= this.ribbonGroup.Tools.Count;

				if ( index == 0 && this.ribbonGroup.DialogBoxLauncherTool != null )
					return this.ribbonGroup.DialogBoxLauncherAccessiblilityObject;

				return null;
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Gets the Number of Children contained in RibbonGroup.
			/// </summary>
			/// <returns>No. of children contained</returns>
			public override int GetChildCount()
			{
				int count = 0;

				count = this.ribbonGroup.Tools.Count;

				if ( this.ribbonGroup.DialogBoxLauncherTool != null )
					count++;

				return count;
			}

			#endregion GetChildCount

			#region GetMarshallingControl
			/// <summary>
			/// Gets the control to use for marshalling.
			/// </summary>
			/// <returns>The control.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;

				if ( manager == null )
					return null;

				return manager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			/// <summary>
			/// Get/Set Name property
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( name != null && name.Length > 0)
						return name;

					return this.ribbonGroup.Caption;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate

			/// <summary>
			/// Navigates the RibbonGroup.
			/// </summary>
			/// <param name="navdir">AccessibleNavigation Direction</param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
						#region FirstChild
						// First Child
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
						#endregion FirstChild

						#region LastChild
						// Last Child
					case AccessibleNavigation.LastChild:
					{
						int index = this.GetChildCount() - 1;
						if ( index < 0 )
							return null;

						return this.GetChild( index );
					}
						#endregion LastChild
				}

				// Sibling navigation applies only to a group shown in place. A group on a popup,
				// or collapsed, returns null for every direction other than first and last child.
				if ( this.IsOnPopup )
					return null;

				switch ( navdir )
				{
						#region left,previous
						// left or previous
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Left:
					{
						int index = this.ribbonGroup.Index - 1;
						if ( index < 0 )
							return null;

						RibbonGroup group = this.ribbonGroup.Tab.Groups[ index ];
						// A collapsed sibling is represented by its drop-down button object, not
						// by the group object.
						if ( group.Layout.IsCollapsed )
							return group.RibbonGroupButtonAccessiblilityObject;

						return group.RibbonGroupAccessiblilityObject;
					}
						#endregion left,previous

						#region right,next
						// right or next
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					{
						int lastIndex = this.ribbonGroup.Tab.Groups.Count - 1;

						int index = this.ribbonGroup.Index + 1;
						if ( index <= lastIndex )
						{
							RibbonGroup group = this.ribbonGroup.Tab.Groups[ index ];
							if ( group.Layout.IsCollapsed )
								return group.RibbonGroupButtonAccessiblilityObject;

							return group.RibbonGroupAccessiblilityObject;
						}
						else
						{
							// Moving past the last group goes to the ribbon's left pager button.
							return this.ribbonGroup.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;
						}
					}
						#endregion right,next
				}

				return null;
			}

			#endregion Navigate

			#region Parent

			/// <summary>
			/// Get Parent Accessible Object
			/// </summary>
			public override AccessibleObject Parent 
			{ 
				get
				{
					if( this.ribbonGroup.owningPopupTool != null )
						return this.ribbonGroup.owningPopupTool.AccessibilityObject;

					// A collapsed group is nested under its drop-down button. A popup copy is
					// nested under its owning tool.
					if ( this.ribbonGroup.Layout.IsCollapsed )
						return ribbonGroup.RibbonGroupButtonAccessiblilityObject;

					return this.ribbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}

			#endregion Parent

			#region Role

			/// <summary>
			/// Get Role 
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get
				{
					return AccessibleRole.ToolBar;
				}
			}

			#endregion Role

			#region State

			/// <summary>
			/// Get State
			/// </summary>
			public override AccessibleStates State 
			{ 
				get
				{
					AccessibleStates state = AccessibleStates.None;

					if ( this.RibbonGroupUIElement == null )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion State
			#endregion Overrides

			#region Properties

			#region RibbonGroup

			/// <summary>
			/// Provides access to RibbonGroup to which this accessible object belongs.
			/// </summary>
			protected internal RibbonGroup RibbonGroup
			{
				get { return this.ribbonGroup; }
			}

			#endregion RibbonGroup
			
			#region RibbonGroupUIElement

			/// <summary>
			/// Get the RibbonGroupUIElement
			/// </summary>
			private RibbonGroupUIElement RibbonGroupUIElement
			{
				get { return this.ribbonGroup.UIElement as RibbonGroupUIElement; }
			}

			#endregion RibbonGroupUIElement

			#region IsOnPopup

			/// <summary>
			/// Is this ribbon group currently on the popup
			/// </summary>
			private bool IsOnPopup
			{
				get
				{
					// A popup copy always counts as on a popup, while a tab group counts only when
					// collapsed.
					if ( this.ribbonGroup.owningPopupTool == null )
						return this.ribbonGroup.Layout.IsCollapsed;

					return true;
				}
			}

			#endregion IsOnPopup

			#endregion Properties
		}

		#endregion RibbonGroupAccessibleObject Class

		#region RibbonGroupButtonAccessibleObject Class

		/// <summary>
		/// Class representing the accessiblity object for the ribbon <see cref="RibbonGroup"/> <see cref="DropDownButtonUIElement"/>.
		/// </summary>
		public class RibbonGroupButtonAccessibleObject : RibbonGroupAccessibleObject 
		{
			#region Constructor
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="ribbonGroup">RibbonGroup Instance</param>
			public RibbonGroupButtonAccessibleObject( RibbonGroup ribbonGroup ) : base( ribbonGroup )
			{
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			
			/// <summary>
			/// Used for setting Bounds
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					Rectangle bounds = Rectangle.Empty;
					RibbonGroupButtonUIElement buttonElement = this.RibbonGroupButtonUIElement;

					//Get the Rectangle based on RibbonGroupUIElement
					if ( buttonElement != null )
					{
						bounds = buttonElement.Rect;
						bounds = buttonElement.Control.RectangleToScreen( bounds );
					}
					else
					{
						//Get the Rectangle based on RibbonContainer
						Control ribbonContainer = this.RibbonGroup.Ribbon.RibbonContainer;

						if ( ribbonContainer == null )
							return Rectangle.Empty;

						bounds = ribbonContainer.RectangleToScreen( bounds );
					}
					
					return bounds;
				}
			}

			#endregion Bounds
			
			#region DefaultAction

			/// <summary>
			/// Gets the default action for RibbonGroup
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if ( this.RibbonGroup.IsGroupPopupOpen )
						return LocalizedText.GetString( "DefaultAction_RibbonGroupButtonClose" );
					else
						return LocalizedText.GetString( "DefaultAction_RibbonGroupButtonOpen" );
				}
			}

			#endregion DefaultAction

			#region DoDefaultAction

			/// <summary>
			/// Do the default action for RibbonGroup
			/// </summary>
			public override void DoDefaultAction()
			{
				this.RibbonGroup.OnGroupButtonClicked( this.RibbonGroupButtonUIElement );
			}

			#endregion DoDefaultAction

			#region GetChild
			
			/// <summary>
			/// Gets the child of RibbonGroup.
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>Child AccessibleObject</returns>
			public override AccessibleObject GetChild(int index)
			{
				// The button's only child is the group itself, and only while the group popup is
				// open.
				if ( index == 0 )
				{
					if ( this.RibbonGroup.IsGroupPopupOpen )
						return this.RibbonGroup.RibbonGroupAccessiblilityObject;
				}

				return null;
			}

			#endregion GetChild
			
			#region GetChildCount
			/// <summary>
			/// Gets the Number of Children contained in RibbonGroup.
			/// </summary>
			/// <returns>No. of children contained</returns>
			public override int GetChildCount()
			{
				int count = 0;

				if ( this.RibbonGroup.IsGroupPopupOpen )
					count++;

				return count;
			}

			#endregion GetChildCount

			#region Navigate

			/// <summary>
			/// Navigates the RibbonGroup.
			/// </summary>
			/// <param name="navdir">AccessibleNavigation Direction</param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return this.GetChild( 0 );

					default:
						return base.Navigate ( navdir );
				}
			}

			#endregion Navigate

			#region Parent

			/// <summary>
			/// Get Parent Accessible Object
			/// </summary>
			public override AccessibleObject Parent 
			{ 
				get
				{
					return this.RibbonGroup.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}

			#endregion Parent

			#region Role

			/// <summary>
			/// Get Role 
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get
				{
					return AccessibleRole.ButtonDropDownGrid;
				}
			}

			#endregion Role

			#region State
			
			/// <summary>
			/// Get State
			/// </summary>
			public override AccessibleStates State 
			{ 
				get
				{
					AccessibleStates state = AccessibleStates.None;

					if ( this.RibbonGroupButtonUIElement == null )
						state |= AccessibleStates.Invisible;
					else
						state |= AccessibleStates.Focusable;

					RibbonItem itemWithFocus = null;
					// When the ribbon is minimized, focus is tracked by the tab menu agent and not
					// by the ribbon.
					if ( RibbonGroup.Ribbon.IsMinimized )
					{
						itemWithFocus = RibbonGroup.Ribbon.TabMenuAgent.ItemWithFocus;
					}
					else
					{
						itemWithFocus = RibbonGroup.Ribbon.ItemWithFocus;
					}
					if ( itemWithFocus != null && itemWithFocus.ItemType == RibbonItemType.RibbonGroupDropDownButton && itemWithFocus.Context == RibbonGroup )
						state |= AccessibleStates.Focused;

					return state;
				}
			}

			#endregion State
			#endregion Overrides

			#region Properties
			#region RibbonGroupButtonUIElement

			/// <summary>
			/// Get the RibbonGroupButtonUIElement
			/// </summary>
			private RibbonGroupButtonUIElement RibbonGroupButtonUIElement
			{
				get { return this.RibbonGroup.DropDownButtonUIElement as RibbonGroupButtonUIElement; }
			}

			#endregion RibbonGroupButtonUIElement
			#endregion Properties
		}

		#endregion RibbonGroupButtonAccessibleObject Class

		#region DialogBoxLauncherAccessibleObject Class

		/// <summary>
		/// Class representing the accessibility object for the ribbon <see cref="RibbonGroup"/> <see cref="RibbonGroup.DialogBoxLauncherTool"/>.
		/// </summary>
		public class DialogBoxLauncherAccessibleObject : AccessibleObjectWrapper 
		{
			#region Private Data members

			private RibbonGroup ribbonGroup;

			#endregion Private Data members

			#region Constructor
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="ribbonGroup">RibbonGroup Instance</param>
			public DialogBoxLauncherAccessibleObject( RibbonGroup ribbonGroup ) : base()
			{
				this.ribbonGroup = ribbonGroup;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds

			/// <summary>
			/// Gets the Bounds of AccessibleObject
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					Rectangle bounds = Rectangle.Empty;
					RibbonGroupDialogBoxLauncherUIElement dialogBoxLauncherElement = this.RibbonGroupDialogBoxLauncherUIElement;

					//Get the Rectangle based on RibbonGroupDialogBoxLauncherUIElement
					if ( dialogBoxLauncherElement != null )
					{
						bounds = dialogBoxLauncherElement.Rect;
						bounds = dialogBoxLauncherElement.Control.RectangleToScreen( bounds );
					}
					else
					{
						//Get the Rectangle based on RibbonContainer
						Control ribbonContainer = this.ribbonGroup.Ribbon.RibbonContainer;

						if ( ribbonContainer == null )
							return Rectangle.Empty;

						bounds = ribbonContainer.RectangleToScreen( bounds );
					}
					
					return bounds;
				}
			}

			#endregion Bounds

			#region DefaultAction

			/// <summary>
			/// Gets the default action of the accessible object.
			/// </summary>
			public override string DefaultAction 
			{ 
				get
				{
					if ( this.Tool != null )
						return this.Tool.DefaultActionInternal;
						
					return base.Description;
				}
			}

			#endregion DefaultAction

			#region Description

			/// <summary>
			/// Gets or sets the description of the accessible object.
			/// </summary>
			public override string Description
			{
				get
				{
					ToolBase tool = this.Tool;
					if ( tool == null )
						return base.Description;

					string description = null;

					ToolBase underlyingTool = tool.UnderlyingTool;
					if ( underlyingTool != null )
					{
						description = underlyingTool.SharedProps.AccessibleDescription;
						if ( description != null && description.Length > 0 )
							return description;
					}

					description = tool.ToolTipTextResolved;
					if ( description != null && description.Length > 0 )
						return description;

					return tool.CaptionAsToolTip;
				}
			}

			#endregion Description

			#region DoDefaultAction

			/// <summary>
			/// Performs the specified <see cref="AccessibleObject.DefaultAction"/>
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.Tool != null )
					this.Tool.DoDefaultActionInternal();
				else
					base.DoDefaultAction();
			}

			#endregion DoDefaultAction

			#region GetChild
			
			/// <summary>
			/// Gets the child of Dialog Box Launcher associated with this Ribbon Group.
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>Child AccessibleObject</returns>
			public override AccessibleObject GetChild( int index )
			{
				if ( this.Tool != null )
					return this.Tool.GetAccessibleChild( index );

				return base.GetChild (index);
			}

			#endregion GetChild
			
			#region GetChildCount

			/// <summary>
			/// Gets the Number of Children contained in Dialog Box Launcher associated with this Ribbon Group.
			/// </summary>
			/// <returns>No. of children contained</returns>
			public override int GetChildCount()
			{
				if ( this.Tool != null )
					return this.Tool.AccessibleChildCount;

				return base.GetChildCount ();
			}

			#endregion GetChildCount
			#region GetMarshallingControl

			/// <summary>
			/// Gets the control to use for marshalling.
			/// </summary>
			/// <returns>The control.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.ribbonGroup.Ribbon.ToolbarsManager;

				if ( manager == null )
					return null;

				return manager.DockWithinContainer;
			}

			#endregion GetMarshallingControl

			#region KeyboardShortcut
			
			/// <summary>
			/// Gets keyboard shortcut of AccessibilityObject
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					if ( this.Tool != null )
						return this.Tool.KeyboardShortcut;

					return base.KeyboardShortcut;
				}
			}

			#endregion KeyboardShortcut

			#region Name
			
			/// <summary>
			/// Gets or sets the name property
			/// </summary>
			public override string Name
			{
				get
				{
					if ( this.Tool == null )
						return LocalizedText.GetString( "AccessibleName_DialogBoxLauncher" );

					// Name fallback order is: an explicitly set name, then the underlying tool's
					// accessible name, then the tooltip for a quick customize tool, then the
					// caption.
					string name = base.Name;

					if ( name != null && name.Length > 0)
						return name;
					
					if ( this.Tool.UnderlyingTool != null )
					{
						name = this.Tool.UnderlyingTool.SharedProps.AccessibleName;
						if ( name != null && name.Length > 0 )
							return name;

						if ( this.Tool.UnderlyingTool is QuickCustomizeTool )
							return this.Tool.ToolTipTextResolved;
					}

					return this.Tool.CaptionAsToolTip;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name
			
			#region Navigate

			/// <summary>
			/// Navigates the RibbonGroup.
			/// </summary>
			/// <param name="navdir">AccessibleNavigation Direction</param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
						#region up,previous
						// up or previous
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
					{
						// Moving up or back from the launcher lands on the group's last tool. It
						// returns null when the group has no tools.
						int index = this.ribbonGroup.Tools.Count - 1;
						if ( index < 0 )
							return null;

						ToolBase tool = this.ribbonGroup.Tools[index];
						return tool.AccessibilityObject;
					}
						#endregion up,previous
				}

				return null;
			}

			#endregion Navigate

			#region Parent
			
			/// <summary>
			/// Gets the Parent Accessible Object
			/// </summary>
			public override AccessibleObject Parent 
			{ 
				get
				{
					return this.ribbonGroup.RibbonGroupAccessiblilityObject;
				}
			}

			#endregion Parent

			#region Role
			
			/// <summary>
			/// Gets Role 
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get
				{
					if ( this.Tool == null )
						return AccessibleRole.PushButton;

					return this.Tool.AccessibleRoleResolved;
				}
			}

			#endregion Role

			#region State
			
			/// <summary>
			/// Gets State
			/// </summary>
			public override AccessibleStates State 
			{ 
				get
				{
					if ( this.Tool == null )
						return AccessibleStates.Unavailable | AccessibleStates.Invisible;

					AccessibleStates	state	= AccessibleStates.None;
					Rectangle			rect	= this.Bounds;
					Size				size	= rect.Size;

					// A zero-size bounds means the launcher is not laid out, so it is reported
					// invisible. It is focusable only when laid out and enabled.
					if ( size.IsEmpty )
						state |= AccessibleStates.Invisible;
					else if ( this.Tool.EnabledResolved )
						state |= AccessibleStates.Focusable;

					RibbonItem itemWithFocus = null;

					// The launcher's focus is read from whichever agent is showing the group: the
					// owning popup's menu, the collapsed group's popup, or the ribbon itself.
					if ( this.ribbonGroup.OwningPopupTool != null )
						itemWithFocus = ( (RibbonGroupMenuAgent)this.ribbonGroup.OwningPopupTool.MenuAgent ).ItemWithFocus;
					else if ( ribbonGroup.Layout.IsCollapsed )
						itemWithFocus = ribbonGroup.GroupMenuAgent.ItemWithFocus;
					else
						itemWithFocus = ribbonGroup.Ribbon.ItemWithFocus;
					
					//Check if item has focus
					if ( itemWithFocus != null && itemWithFocus.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher && itemWithFocus.Context == ribbonGroup )
						state |= AccessibleStates.Focused;

					AccessibleStates itemState = this.Tool.AccessibleState;

					//Check if item is Checked
					if ( ( itemState & AccessibleStates.Checked ) == AccessibleStates.Checked )
						state |= AccessibleStates.Checked;

					return state;
				}
			}

			#endregion State
			
			#region Value

			/// <summary>
			/// Gets or sets the value property of the AccessibleObject
			/// </summary>
			public override string Value 
			{
				get
				{
					if ( this.Tool != null )
						return this.Tool.AccessibleValue;

					return base.Value;
				}
				set
				{
					if ( this.Tool == null )
						base.Value = value;
					else
						this.Tool.AccessibleValue = value;
				}
			}

			#endregion Value
			#endregion Overrides

			#region Properties

			#region Tool
			/// <summary>
			/// Provides access to the tool for which this instance represents accessible information.
			/// </summary>
			public ToolBase Tool
			{
				get { return this.ribbonGroup.DialogBoxLauncherTool; }
			}
			#endregion Tool

			#region RibbonGroupUIElement

			/// <summary>
			/// Get the RibbonGroupUIElement
			/// </summary>
			private RibbonGroupUIElement RibbonGroupUIElement
			{
				get { return this.ribbonGroup.UIElement as RibbonGroupUIElement; }
			}
				
			#endregion RibbonGroupUIElement

			#region RibbonGroupDialogBoxLauncherUIElement

			private RibbonGroupDialogBoxLauncherUIElement RibbonGroupDialogBoxLauncherUIElement
			{
				get
				{
					if ( this.Tool == null )
						return null;

					RibbonGroupUIElement element = this.RibbonGroupUIElement;
					if ( element == null )
						return null;

					return element.GetDescendant( typeof( RibbonGroupDialogBoxLauncherUIElement ) ) as RibbonGroupDialogBoxLauncherUIElement;
				}
			}
			#endregion RibbonGroupDialogBoxLauncherUIElement

			#endregion Properties
		}

		#endregion DialogBoxLauncherAccessibleObject Class
		
		#endregion Nested Classes
	}
}
