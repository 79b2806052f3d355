// Stand-in for the absent part of the controls library: the missing half of ToolBase (owner, shared and instance props, resolution, click).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase
	{
		#region Nested types

		/// <summary>The phases of a tool's appearance resolution.</summary>
		internal enum AppearanceResolutionPhase
		{
			Initial,
			Tool,
			ToolOwner,
			Hot,
			HotTrack,
			Pressed,
			Resolved,
			TransitionToSystemDefaults,
			Final
		}

		/// <summary>What a phase of the appearance resolution works with.</summary>
		protected internal struct ResolveAppearancePhaseInfo
		{
			internal AppearanceResolutionPhase Phase;
			internal bool UseLargeImages;
			internal bool EditArea;
			internal bool DrawAsActive;
			internal UltraToolbarsManager Manager;
			internal UIRole UIRole;
			internal UIRole OwnerUIRole;
			internal ResolutionOrderInfo ResolutionOrder;
			internal SettingsBase OwnerSettings;
			internal SettingsBase ManagerSettings;
			internal SettingsBase OwnerParentSettings;
			internal SettingsBase OwnerGrandparentSettings;
			internal MenuSettings MenuSettings;
			internal ToolbarSettingsBase ToolbarSettingsBase;
		}

		/// <summary>The two text lines of a large ribbon button.</summary>
		internal class LargeRibbonButtonTextInfoCache
		{
			internal string Line1 = string.Empty;
			internal string Line2 = string.Empty;
			internal Size Line1Size = Size.Empty;
			internal Size Line2Size = Size.Empty;
			internal int LineCount;

			internal Size TotalTextSize
			{
				get { return new Size( Math.Max( this.Line1Size.Width, this.Line2Size.Width ), this.Line1Size.Height + this.Line2Size.Height ); }
			}
		}

		/// <summary>The part of a ribbon button whose appearance is resolved, and its state.</summary>
		internal class ResolveAppearanceRibbonButtonInfo
		{
			internal readonly UIElementButtonType ButtonType;
			internal readonly UIElementButtonState ButtonState;

			internal ResolveAppearanceRibbonButtonInfo( UIElementButtonType buttonType, UIElementButtonState buttonState )
			{
				this.ButtonType = buttonType;
				this.ButtonState = buttonState;
			}
		}

		#endregion Nested types

		#region Owner

		/// <summary>The collection that holds this tool (null when none).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolsCollectionBase ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The object that owns the tool's collection (manager, toolbar, popup menu, ribbon group …).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Owner
		{
			get { return null != this.parentCollection ? this.parentCollection.Owner : null; }
		}

		/// <summary>The manager of the tool: through its collection, else through its root tool.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.parentCollection )
				{
					UltraToolbarsManager manager = this.parentCollection.ToolbarsManager;
					if ( null != manager )
						return manager;
				}

				if ( null != this.sharedProps && null != this.sharedProps.RootTool && this.sharedProps.RootTool != this )
					return this.sharedProps.RootTool.ToolbarsManager;

				if ( null != this.attachedParentTool )
					return this.attachedParentTool.ToolbarsManager;

				return null;
			}
		}

		/// <summary>The manager whose control shows the tool (the manager itself here).</summary>
		internal UltraToolbarsManager ToolbarsManagerInControl
		{
			get { return this.ToolbarsManager; }
		}

		internal bool OwnerIsNull
		{
			get { return null == this.Owner; }
		}

		internal bool OwnerIsToolbarsManager
		{
			get { return this.Owner is UltraToolbarsManager; }
		}

		internal bool OwnerIsMenu
		{
			get { return this.Owner is PopupMenuTool; }
		}

		internal bool OwnerIsMenuInternal
		{
			get { return this.OwnerIsMenu; }
		}

		internal bool OwnerIsToolbarBase
		{
			get { return this.Owner is UltraToolbarBase; }
		}

		internal bool OwnerIsToolbarInternal
		{
			get { return this.OwnerIsToolbarBase; }
		}

		internal bool OwnerIsRibbonGroup
		{
			get { return this.Owner is RibbonGroup; }
		}

		internal bool OwnerIsApplicationMenuArea
		{
			get { return this.Owner is ApplicationMenuAreaBase; }
		}

		internal bool OwnerIsApplicationMenu2010NavigationMenu
		{
			get { return this.Owner is NavigationMenu; }
		}

		/// <summary>The popup menu that holds this tool (null when another owner holds it).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PopupMenuTool OwningMenu
		{
			get { return this.Owner as PopupMenuTool; }
		}

		internal PopupMenuTool OwningMenuInternal
		{
			get { return this.OwningMenu; }
		}

		/// <summary>The toolbar that holds this tool (null when another owner holds it).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbar OwningToolbar
		{
			get { return this.Owner as UltraToolbar; }
		}

		internal UltraToolbarBase OwningToolbarBase
		{
			get { return this.Owner as UltraToolbarBase; }
		}

		internal UltraToolbarBase OwningToolbarInternal
		{
			get { return this.OwningToolbarBase; }
		}

		/// <summary>The ribbon group that holds this tool (null when another owner holds it).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonGroup OwningRibbonGroup
		{
			get { return this.Owner as RibbonGroup; }
		}

		internal ApplicationMenuAreaBase OwningApplicationMenuArea
		{
			get { return this.Owner as ApplicationMenuAreaBase; }
		}

		internal NavigationMenu OwningApplicationMenu2010NavigationMenu
		{
			get { return this.Owner as NavigationMenu; }
		}

		internal object OwnerInternal
		{
			get { return this.Owner; }
		}

		/// <summary>Whether the tool is held by <paramref name="owner"/>.</summary>
		internal bool IsWithinOwner( object owner )
		{
			return null != owner && this.Owner == owner;
		}

		internal bool IsOnQat
		{
			get { return this.Owner is QuickAccessToolbar; }
		}

		internal bool IsOnBackStage
		{
			get { return false; }
		}

		internal bool IsOnMainMenuBar
		{
			get
			{
				UltraToolbar toolbar = this.OwningToolbar;
				return null != toolbar && toolbar.IsMainMenuBar;
			}
		}

		/// <summary>Whether this is the root tool (in the manager's tools) rather than an instance on a toolbar or menu.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsRootTool
		{
			get
			{
				if ( null != this.parentCollection )
					return this.parentCollection.OwnerIsToolbarsManager;

				return null == this.sharedProps || this.sharedProps.RootTool == this;
			}
		}

		/// <summary>The tool whose props this tool shows (this one, or the tool it was merged onto).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolBase UnderlyingTool
		{
			get { return null != this.underlyingTool ? this.underlyingTool : this; }
		}

		internal ToolBase ToolBeingDisplayed
		{
			get { return this; }
		}

		internal ToolBase ClonedFromTool
		{
			get { return this.clonedFromTool; }
		}

		/// <summary>The popup tool this tool is (null when it is not one).</summary>
		internal PopupToolBase PopupTool
		{
			get { return this as PopupToolBase; }
		}

		/// <summary>Whether <paramref name="tool"/> is an instance of the same logical tool.</summary>
		internal bool IsSameLogicalTool( ToolBase tool )
		{
			return null != tool && ( tool == this || tool.SharedProps == this.SharedProps );
		}

		/// <summary>The position of the tool in its collection (-1 when none).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get { return null != this.parentCollection ? this.parentCollection.IndexOf( this ) : this.index; }
		}

		#endregion Owner

		#region SharedProps and InstanceProps

		/// <summary>
		/// The properties that every instance of the tool shares. An instance on a toolbar or menu
		/// uses the props of the manager's root tool with its key.
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ToolBase_P_SharedProps" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public SharedProps SharedProps
		{
			get
			{
				this.HookupSharedProps( );

				if ( null == this.sharedProps )
				{
					SharedProps props = new SharedProps( );
					props.InternalSetRootTool( this );
					this.SetSharedProps( props );
					this.OnCreateSharedProps( );
				}

				return this.sharedProps;
			}
		}

		/// <summary>
		/// An instance in a toolbar's, menu's or group's collection takes the shared props of the
		/// manager's root tool with its key (once the manager is known).
		/// </summary>
		internal void HookupSharedProps( )
		{
			if ( ( null == this.sharedProps || this.sharedProps.RootTool == this ) && null != this.parentCollection
				&& !this.parentCollection.OwnerIsToolbarsManager && !( this.parentCollection.Owner is SharedProps ) )
			{
				UltraToolbarsManager manager = this.parentCollection.ToolbarsManager;
				if ( null != manager && manager.Tools.Exists( this.Key ) )
				{
					ToolBase rootTool = manager.Tools[ this.Key ];
					if ( rootTool != this )
						this.SetSharedProps( rootTool.SharedProps );
				}
			}
		}

		/// <summary>Points the tool at the shared props (of its root tool), moving it among the instances.</summary>
		private void SetSharedProps( SharedProps props )
		{
			if ( this.sharedProps == props )
				return;

			SharedProps old = this.sharedProps;
			if ( null != old )
			{
				old.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				old.ToolInstances.RemoveInstance( this );
			}

			this.sharedProps = props;
			props.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.parentCollection && !( this.parentCollection.Owner is SharedProps ) )
				props.ToolInstances.AddInstance( this );
		}

		/// <summary>
		/// The properties of this instance of the tool (null for a tool in the manager's root
		/// tools; a tool not yet in a collection gets them, as designer code sets them first).
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ToolBase_P_InstanceProps" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public InstanceProps InstanceProps
		{
			get
			{
				if ( null == this.instanceProps && ( null == this.parentCollection || !this.parentCollection.OwnerIsToolbarsManager ) )
					this.InternalSetInstanceProps( new InstanceProps( this ) );

				return this.instanceProps;
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasInstanceProps
		{
			get { return null != this.instanceProps; }
		}

		internal void InternalSetInstanceProps( InstanceProps props )
		{
			if ( null != this.instanceProps )
				this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.instanceProps = props;

			if ( null != props )
			{
				props.Initialize( this );
				props.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>Only a root tool writes its shared props; an instance finds them by key.</summary>
		protected bool ShouldSerializeSharedProps( )
		{
			return null != this.sharedProps && this.sharedProps.RootTool == this && this.sharedProps.ShouldSerialize( );
		}

		protected bool ShouldSerializeInstanceProps( )
		{
			return null != this.instanceProps && this.instanceProps.ShouldSerialize( );
		}

		public void ResetSharedProps( )
		{
			if ( null != this.sharedProps )
				this.sharedProps.Reset( );
		}

		public void ResetInstanceProps( )
		{
			if ( null != this.instanceProps )
				this.instanceProps.Reset( );
		}

		protected virtual int ExtraSharedPropsCount
		{
			get { return 0; }
		}

		protected void SetExtraSharedProps( object extraSharedProps, int extraSharedPropsIndex )
		{
			this.SharedProps.SetExtraSharedProps( extraSharedProps, extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}

		/// <summary>Raises a change of the property from a derived tool.</summary>
		protected void CallNotifyPropChange( PropertyIds propId )
		{
			this.NotifyPropChange( propId );
		}

		#endregion SharedProps and InstanceProps

		#region Initialize, clone

		/// <summary>Called when the tool joins a collection (also after it was read back).</summary>
		protected internal virtual void Initialize( ToolsCollectionBase parentCollection )
		{
			if ( null != this.sharedProps )
			{
				this.sharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.sharedProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null == this.sharedProps.RootTool )
					this.sharedProps.Initialize( this );
			}

			if ( null != this.instanceProps )
				this.InternalSetInstanceProps( this.instanceProps );
		}

		/// <summary>
		/// Copies the source tool's state. A new instance shares the source's shared props; a full
		/// copy gets its own copy of them.
		/// </summary>
		protected internal virtual void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			this.isCopyingToolSettings = true;
			try
			{
				this.clonedFromTool = sourceTool;
				this.isClonedTool = true;

				if ( cloneNewInstance )
					this.SetSharedProps( sourceTool.SharedProps );
				else
					this.SetSharedProps( sourceTool.SharedProps.Clone( this ) );

				if ( null != sourceTool.instanceProps )
					this.InternalSetInstanceProps( sourceTool.instanceProps.Clone( this ) );

				this.customizedCaption = sourceTool.customizedCaption;
				this.customizedImage = sourceTool.customizedImage;
				this.customizedDisplayStyle = sourceTool.customizedDisplayStyle;
				this.customizedIsFirstInGroup = sourceTool.customizedIsFirstInGroup;
				this.customizedRecentlyUsed = sourceTool.customizedRecentlyUsed;
				this.customizedVisible = sourceTool.customizedVisible;
				this.isStockItem = sourceTool.isStockItem;

				if ( sourceTool.ShouldSerializeTag( ) )
					this.Tag = sourceTool.Tag;
			}
			finally
			{
				this.isCopyingToolSettings = false;
			}
		}

		internal void InitializeFromInternal( ToolBase sourceTool, bool cloneNewInstance )
		{
			this.InitializeFrom( sourceTool, cloneNewInstance );
		}

		internal virtual void OnToolbarsManagerInitialized( )
		{
		}

		internal virtual void OnToolbarManagerDisposing( )
		{
		}

		internal virtual void SyncControlAfterLoad( )
		{
		}

		/// <summary>Removes the tool from its collection.</summary>
		internal void Delete( )
		{
			if ( null != this.parentCollection )
				this.parentCollection.Remove( this );
		}

		internal bool CanBeModified
		{
			get { return !this.isSerializing; }
		}

		internal bool InheritedResolved
		{
			get { return this.inherited || this.isInstanceInherited; }
		}

		#endregion Initialize, clone

		#region Click

		/// <summary>Raises the manager's ToolClick for this tool.</summary>
		protected internal virtual void OnToolClick( )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null != manager )
				manager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		/// <summary>The tool's shortcut was pressed: a click when it is enabled.</summary>
		protected internal virtual void OnShortcutKeyPressed( )
		{
			if ( this.EnabledResolved )
				this.OnToolClick( );
		}

		internal virtual bool OnEnterKeyPressed( )
		{
			if ( !this.EnabledResolved )
				return false;
			this.OnToolClick( );
			return true;
		}

		internal virtual bool OnKeyTipActivate( )
		{
			return this.OnEnterKeyPressed( );
		}

		internal int ClickCount
		{
			get { return this.clickCount; }
		}

		internal void IncrementClickCount( )
		{
			this.clickCount++;
		}

		internal void ResetClickCount( )
		{
			this.clickCount = 0;
		}

		protected internal virtual void OnDeactivate( )
		{
		}

		internal void DeactivateToolUnlessOwnerHasCapture( )
		{
			this.OnDeactivate( );
		}

		#endregion Click

		#region Resolved values

		/// <summary>Whether the tool is enabled: its shared props, and the tool it is merged onto.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool EnabledResolved
		{
			get
			{
				ToolBase tool = this.UnderlyingTool;
				if ( !tool.SharedProps.Enabled )
					return false;

				PopupMenuTool menu = this.OwningMenu;
				if ( null != menu && menu != this && !menu.EnabledResolved )
					return false;

				return true;
			}
		}

		/// <summary>Whether the tool shows: the instance's Visible wins over the shared Visible.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool VisibleResolved
		{
			get
			{
				if ( null != this.instanceProps && this.instanceProps.Visible != DefaultableBoolean.Default )
					return this.instanceProps.Visible == DefaultableBoolean.True;

				if ( this.customizedVisible != DefaultableBoolean.Default )
					return this.customizedVisible == DefaultableBoolean.True;

				return this.UnderlyingTool.SharedProps.Visible;
			}
		}

		/// <summary>The display style: the customized one, else the instance's, else the shared one.</summary>
		internal ToolDisplayStyle DisplayStyleResolved
		{
			get
			{
				if ( this.customizedDisplayStyle != ToolDisplayStyle.Default )
					return this.customizedDisplayStyle;
				if ( null != this.instanceProps && this.instanceProps.DisplayStyle != ToolDisplayStyle.Default )
					return this.instanceProps.DisplayStyle;
				return this.UnderlyingTool.SharedProps.DisplayStyle;
			}
		}

		internal string CategoryResolved
		{
			get { return this.UnderlyingTool.SharedProps.Category; }
		}

		internal string CustomizerDescriptionResolved
		{
			get { return this.UnderlyingTool.SharedProps.CustomizerDescription; }
		}

		internal string ToolTipTextResolved
		{
			get
			{
				string text = this.UnderlyingTool.SharedProps.ToolTipText;
				return string.IsNullOrEmpty( text ) ? this.DefaultToolTipText : text;
			}
		}

		internal string CaptionAsToolTip
		{
			get { return this.CaptionResolved; }
		}

		internal Shortcut ShortcutResolved
		{
			get
			{
				SharedProps props = this.UnderlyingTool.SharedProps;
				return props.IsShortcutCustomized ? props.CustomizedShortcut : props.Shortcut;
			}
		}

		internal string KeyboardShortcut
		{
			get { return this.UnderlyingTool.SharedProps.ShortcutString; }
		}

		internal virtual string KeyTipResolvedInternal
		{
			get
			{
				if ( null != this.instanceProps && null != this.instanceProps.KeyTip )
					return this.instanceProps.KeyTip;
				return this.UnderlyingTool.SharedProps.KeyTip;
			}
		}

		internal RibbonToolSize PreferredSizeOnRibbonResolved
		{
			get
			{
				if ( this.ribbonCustomizedPreferredSize != RibbonToolSize.Default )
					return this.ribbonCustomizedPreferredSize;
				return null != this.instanceProps ? this.instanceProps.PreferredSizeOnRibbon : RibbonToolSize.Default;
			}
		}

		internal RibbonToolSize MinimumSizeOnRibbonResolved
		{
			get
			{
				if ( this.ribbonCustomizedMinimumSize != RibbonToolSize.Default )
					return this.ribbonCustomizedMinimumSize;
				return null != this.instanceProps ? this.instanceProps.MinimumSizeOnRibbon : RibbonToolSize.Default;
			}
		}

		internal bool IsLargeRibbonTool
		{
			get { return this.OwnerIsRibbonGroup && this.PreferredSizeOnRibbonResolved == RibbonToolSize.Large; }
		}

		/// <summary>The width of the tool: its set width, else its default width.</summary>
		internal int WidthResolved
		{
			get
			{
				if ( this.ShouldSerializeWidthProperties )
				{
					int width = null != this.instanceProps && this.instanceProps.Width >= 0 ? this.instanceProps.Width : this.SharedProps.Width;
					if ( width >= 0 )
						return width;
				}
				return this.DefaultSize.Width;
			}
		}

		/// <summary>Whether the tool keeps its own Width, MinWidth and MaxWidth.</summary>
		internal bool ShouldSerializeWidthProperties
		{
			get { return this.CanSetToolWidth; }
		}

		internal Size ImageSizeResolved
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? manager.ImageSizeSmall : new Size( DEFAULT_TOOL_WIDTH, DEFAULT_TOOL_HEIGHT );
			}
		}

		internal ImageList ImageList
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? manager.ImageListSmall : null;
			}
		}

		internal System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get { return System.Drawing.Text.HotkeyPrefix.Show; }
		}

		internal bool IsMnemonic( char charCode )
		{
			char mnemonic = Utilities.GetFirstMnemonicChar( this.CaptionResolved );
			return mnemonic != '\0' && char.ToUpperInvariant( mnemonic ) == char.ToUpperInvariant( charCode );
		}

		internal bool InstanceDisplaysText
		{
			get { return this.DisplayStyleResolved != ToolDisplayStyle.ImageOnlyOnToolbars || this.OwnerIsMenu || this.DefaultInstanceDisplaysTextOnToolbars; }
		}

		internal bool InstanceDisplaysImage
		{
			get { return this.InstanceDisplaysImageInternal; }
		}

		internal virtual bool InstanceDisplaysImageInternal
		{
			get { return this.DisplayStyleResolved != ToolDisplayStyle.TextOnlyAlways; }
		}

		internal UIRole CurrentUIRole
		{
			get
			{
				if ( this.OwnerIsMenu )
					return this.UIRoleOnMenus;
				if ( this.OwnerIsRibbonGroup )
					return this.UIRoleOnRibbonGroups;
				return this.UIRoleOnToolbars;
			}
		}

		#endregion Resolved values

		#region Customized values

		internal string CustomizedCaption
		{
			get { return this.customizedCaption; }
			set
			{
				if ( value != this.customizedCaption )
				{
					this.customizedCaption = value;
					this.NotifyPropChange( PropertyIds.CustomizedCaption );
				}
			}
		}

		internal bool ShouldSerializeCustomizedCaption( bool checkInstance )
		{
			return !string.IsNullOrEmpty( this.customizedCaption );
		}

		internal Image CustomizedImage
		{
			get { return this.customizedImage; }
			set
			{
				if ( value != this.customizedImage )
				{
					this.customizedImage = value;
					this.NotifyPropChange( PropertyIds.CustomizedImage );
				}
			}
		}

		internal bool ShouldSerializeCustomizedImage( bool checkInstance )
		{
			return null != this.customizedImage;
		}

		internal ToolDisplayStyle CustomizedDisplayStyle
		{
			get { return this.customizedDisplayStyle; }
			set
			{
				if ( value != this.customizedDisplayStyle )
				{
					this.customizedDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.CustomizedDisplayStyle );
				}
			}
		}

		internal bool ShouldSerializeCustomizedDisplayStyle( bool checkInstance )
		{
			return this.customizedDisplayStyle != ToolDisplayStyle.Default;
		}

		internal DefaultableBoolean CustomizedIsFirstInGroup
		{
			get { return this.customizedIsFirstInGroup; }
			set { this.customizedIsFirstInGroup = value; }
		}

		internal bool ShouldSerializeCustomizedIsFirstInGroup( bool checkInstance )
		{
			return this.customizedIsFirstInGroup != DefaultableBoolean.Default;
		}

		internal DefaultableBoolean CustomizedRecentlyUsed
		{
			get { return this.customizedRecentlyUsed; }
			set { this.customizedRecentlyUsed = value; }
		}

		internal bool ShouldSerializeCustomizedRecentlyUsed( bool checkInstance )
		{
			return this.customizedRecentlyUsed != DefaultableBoolean.Default;
		}

		internal DefaultableBoolean CustomizedVisible
		{
			get { return this.customizedVisible; }
			set
			{
				if ( value != this.customizedVisible )
				{
					this.customizedVisible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		internal bool ShouldSerializeCustomizedVisible( bool checkInstance )
		{
			return this.customizedVisible != DefaultableBoolean.Default;
		}

		internal object RibbonCustomizedSmallImage
		{
			get { return this.ribbonCustomizedSmallImage; }
		}

		internal object RibbonCustomizedLargeImage
		{
			get { return this.ribbonCustomizedLargeImage; }
		}

		internal object RibbonCustomizedStockSmallImage
		{
			get { return this.ribbonCustomizedStockSmallImage; }
		}

		internal object RibbonCustomizedStockLargeImage
		{
			get { return this.ribbonCustomizedStockLargeImage; }
		}

		internal bool ShouldSerializeRibbonCustomizedSmallImage( )
		{
			return null != this.ribbonCustomizedSmallImage;
		}

		internal bool ShouldSerializeRibbonCustomizedLargeImage( )
		{
			return null != this.ribbonCustomizedLargeImage;
		}

		internal bool ShouldSerializeRibbonCustomizedStockSmallImage( )
		{
			return null != this.ribbonCustomizedStockSmallImage;
		}

		internal bool ShouldSerializeRibbonCustomizedStockLargeImage( )
		{
			return null != this.ribbonCustomizedStockLargeImage;
		}

		internal bool ShouldSerializeRibbonCustomizedPreferredSize( )
		{
			return this.ribbonCustomizedPreferredSize != RibbonToolSize.Default;
		}

		internal bool ShouldSerializeRibbonCustomizedMinimumSize( )
		{
			return this.ribbonCustomizedMinimumSize != RibbonToolSize.Default;
		}

		internal bool ShouldSerializeRibbonCustomizedVisibility( )
		{
			return this.ribbonCustomizedVisibility != DefaultableBoolean.Default;
		}

		internal bool BumpedFromToolbar
		{
			get { return this.bumpedFromToolbar; }
			set { this.bumpedFromToolbar = value; }
		}

		internal int SpringWidth
		{
			get { return this.springWidth; }
			set { this.springWidth = value; }
		}

		/// <summary>Remembers where the tool stood before the user customized its collection.</summary>
		internal void CacheUnCustomizedInfo( ToolsCollectionBase collection )
		{
			this.cachedUnCustomizedIndex = collection.IndexOf( this );
		}

		internal void CacheInstanceIDInfo( )
		{
			if ( null != this.parentCollection )
				this.cachedOwnerIndex = this.parentCollection.IndexOf( this );
		}

		#endregion Customized values

		#region Defaults (overridden by the tools)

		protected internal virtual string DefaultCaption
		{
			get { return string.Empty; }
		}

		internal virtual string DefaultToolTipText
		{
			get { return string.Empty; }
		}

		internal Image DefaultImage
		{
			get { return null; }
		}

		protected internal virtual bool DefaultAllowMultipleInstances
		{
			get { return true; }
		}

		protected internal virtual bool DefaultShowInCustomizer
		{
			get { return true; }
		}

		internal bool DefaultIsFirstInGroup
		{
			get { return false; }
		}

		protected internal virtual bool DefaultInstanceDisplaysTextOnToolbars
		{
			get { return false; }
		}

		protected internal virtual HAlign DefaultTextHAlign
		{
			get { return HAlign.Default; }
		}

		/// <summary>The size the tool takes when nothing else sets it.</summary>
		public virtual Size DefaultSize
		{
			get { return new Size( DEFAULT_TOOL_WIDTH, DEFAULT_TOOL_HEIGHT ); }
		}

		public virtual Size MinimumSize
		{
			get { return new Size( DEFAULT_MIN_TOOL_WIDTH, DEFAULT_TOOL_HEIGHT ); }
		}

		protected internal virtual bool CanSetDisplayStyle
		{
			get { return true; }
		}

		protected internal virtual bool CanSetToolWidth
		{
			get { return false; }
		}

		protected internal virtual bool CanAddToQuickAccessToolbar
		{
			get { return true; }
		}

		public virtual bool CanActivate
		{
			get { return this.EnabledResolved && this.VisibleResolved; }
		}

		internal virtual bool ClosesApplicationMenuOnToolClick
		{
			get { return true; }
		}

		internal virtual bool IsLabelHeader
		{
			get { return false; }
		}

		/// <summary>Whether the tool is one the manager makes itself (it may have no key).</summary>
		internal virtual bool IsSpecialTool
		{
			get { return this is QuickCustomizeToolBase || this is QatCustomizeMenuTool; }
		}

		internal bool IsMdiMergeTool
		{
			get { return null != this.underlyingToolTypeID; }
		}

		internal bool IsHiddenByMdiMerge
		{
			get { return this.mdiMergeState == MdiMergeState.Hidden; }
		}

		#endregion Defaults (overridden by the tools)

		#region Visibility by place

		protected internal virtual bool IsVisibleOnMenus
		{
			get { return true; }
		}

		protected internal virtual bool IsVisibleOnToolbars
		{
			get { return true; }
		}

		protected internal virtual bool IsVisibleOnVerticalToolbars
		{
			get { return true; }
		}

		protected internal virtual bool IsVisibleOnRibbonGroup
		{
			get { return true; }
		}

		internal virtual bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			return this.IsVisibleOnToolbars;
		}

		internal bool IsVisibleOnMenu( PopupMenuTool menu )
		{
			return this.IsVisibleOnMenus;
		}

		internal bool IsVertical
		{
			get { return false; }
		}

		internal bool IsArrangedVertically
		{
			get { return false; }
		}

		#endregion Visibility by place

		#region Control containers and editors

		public virtual bool IsControlContainer
		{
			get { return false; }
		}

		/// <summary>The control the tool hosts (none for most tools; setting it is ignored then).</summary>
		public virtual Control Control
		{
			get { return null; }
			set { }
		}

		protected internal virtual ToolBase ToolWithContainedControl
		{
			get { return null; }
		}

		protected internal virtual bool IsContainedControlShared
		{
			get { return false; }
		}

		protected internal virtual void InternalSetToolWithContainedControl( ToolBase tool )
		{
		}

		internal void SetToolWithContainedControl( bool force, UltraToolbarsDockArea dockArea )
		{
			this.InternalSetToolWithContainedControl( this );
		}

		protected internal virtual EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		/// <summary>The value the tool edits (kept by the root tool; its instances share it).</summary>
		protected internal virtual object EditValue
		{
			get
			{
				ToolBase root = this.SharedProps.RootTool;
				return null != root && root != this ? root.EditValue : this.editValue;
			}
			set
			{
				ToolBase root = this.SharedProps.RootTool;
				if ( null != root && root != this )
					root.EditValue = value;
				else
					this.editValue = value;
			}
		}

		internal bool CanEnterEditMode
		{
			get { return null != this.Editor && this.EnabledResolved; }
		}

		internal bool IsToolInEditMode
		{
			get { return null != this.Editor && this.Editor.IsInEditMode; }
		}

		internal void EnterEditMode( bool selectAll )
		{
		}

		internal bool HasFocus
		{
			get { return this.IsToolInEditMode; }
		}

		#endregion Control containers and editors

		#region Display (plain)

		/// <summary>The element that shows the tool (none: the dock areas show plain tool strips).</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElement UIElement
		{
			// Always null in this stub, so DirtyOwnerElements never dirties anything and
			// GetOwnerElement gives null. In the library, this property returns the element that
			// shows the tool.
			get { return null; }
		}

		internal UIElement GetOwnerElement( )
		{
			return this.UIElement;
		}

		internal void DirtyOwnerElements( )
		{
			UIElement element = this.GetOwnerElement( );
			if ( null != element )
				element.DirtyChildElements( );
		}

		internal void DirtyMetrics( )
		{
			this.SharedProps.BumpMetricsVersion( );
		}

		internal virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		protected internal virtual bool DrawAsActive
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return this.forceDrawAsActive || ( null != manager && manager.ActiveTool == this );
			}
		}

		internal bool ForceDrawAsActive
		{
			get { return this.forceDrawAsActive; }
			set { this.forceDrawAsActive = value; }
		}

		protected internal virtual bool IsPressed
		{
			get { return false; }
		}

		internal static Color OuterGlowColor
		{
			get { return Color.White; }
		}

		internal TextPlacement CaptionPlacement
		{
			get { return TextPlacement.RightOfImage; }
		}

		internal LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
		{
			get
			{
				if ( null == this.largeRibbonButtonTextInfo )
					this.largeRibbonButtonTextInfo = new LargeRibbonButtonTextInfoCache( );
				return this.largeRibbonButtonTextInfo;
			}
		}

		protected internal virtual Size CalculateLogicalSizeOfToolInstance( )
		{
			return this.DefaultSize;
		}

		internal void SetCurrentToolSize( ToolSizeInfo toolSizeInfo )
		{
			this.currentToolSizeInfo = toolSizeInfo;
		}

		internal ColorMap[] GetColorRemapTable( object image, bool onToolbar, bool forceRemap )
		{
			return null;
		}

		internal void DrawToolInsertionBar( UIElement element, ref UIElementDrawParams drawParams )
		{
		}

		internal void DisplayToolTip( )
		{
			this.toolTipDisplayed = true;
		}

		internal void HideToolTip( )
		{
			this.toolTipDisplayed = false;
		}

		internal bool ShouldDisplayToolTip
		{
			get { return !this.toolTipDisplayed && this.VisibleResolved; }
		}

		internal void BringIntoView( )
		{
		}

		internal virtual bool BringIntoViewOnKeyTipActivate
		{
			get { return true; }
		}

		internal virtual bool DeactivateParentContainersOnKeyTipActivate
		{
			get { return true; }
		}

		internal virtual IKeyTipProvider[] GetKeyTipProviders( )
		{
			return new IKeyTipProvider[] { this };
		}

		internal IKeyTipContainer GetKeyTipContainer( )
		{
			return this.Owner as IKeyTipContainer;
		}

		/// <summary>Where a key tip of the tool shows: below the middle of its bounds.</summary>
		internal void GetKeyTipLocationInfo( out Point location, out ContentAlignment alignment )
		{
			Rectangle bounds = this.Bounds;
			location = new Point( bounds.Left + bounds.Width / 2, bounds.Bottom );
			alignment = ContentAlignment.TopCenter;
		}

		/// <summary>Resolves the appearance of the tool (plain: the tool's own appearances only).</summary>
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps, false, false, null );
		}

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, drawAsPressed, null );
		}

		internal void ResolveAppearance( bool largeImages, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( largeImages, ref appearance, ref requestedProps, drawAsActive, drawAsPressed, null );
		}

		internal void ResolveAppearance( bool largeImages, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed, object context )
		{
			bool onMenu = this.OwnerIsMenu;
			bool onRibbonGroup = this.OwnerIsRibbonGroup;
			if ( drawAsPressed )
				this.ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps, largeImages, onMenu, onRibbonGroup );
			if ( drawAsActive )
				this.ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase.Hot, ref appearance, ref requestedProps, largeImages, onMenu, onRibbonGroup );
			this.ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase.Resolved, ref appearance, ref requestedProps, largeImages, onMenu, onRibbonGroup );
		}

		/// <summary>Merges the instance's, then the shared appearances of the phase.</summary>
		internal void ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool largeImages, bool onMenu, bool onRibbonGroup )
		{
			bool onToolbar = !onMenu && !onRibbonGroup;
			if ( null != this.instanceProps )
				this.instanceProps.MergeAppearance( phase, ref appearance, ref requestedProps, largeImages, onMenu, onToolbar, onRibbonGroup );
			this.UnderlyingTool.SharedProps.MergeAppearance( phase, ref appearance, ref requestedProps, largeImages, onMenu, onToolbar, onRibbonGroup );
		}

		internal virtual void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion Display (plain)

		#region Accessibility

		protected internal virtual int AccessibleChildCount
		{
			get { return 0; }
		}

		internal string DefaultActionInternal
		{
			get { return this.DefaultAction; }
		}

		/// <summary>The value told to accessibility clients: the edited value of an editor tool (none for others).</summary>
		internal string AccessibleValue
		{
			get
			{
				if ( null == this.Editor )
					return null;
				object value = this.EditValue;
				return null != value ? value.ToString( ) : string.Empty;
			}
			set
			{
				if ( null != this.Editor )
					this.EditValue = value;
			}
		}

		internal AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates state = AccessibleStates.None;
				if ( !this.EnabledResolved )
					state |= AccessibleStates.Unavailable;
				if ( !this.VisibleResolved )
					state |= AccessibleStates.Invisible;
				return state;
			}
		}

		#endregion Accessibility

		#region Merge

		internal ToolBase GetUnderlyingTool( )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager || null == manager.ActiveMdiChildManager )
				return null;

			RootToolsCollection tools = manager.ActiveMdiChildManager.Tools;
			return tools.Exists( this.Key ) ? tools[ this.Key ] : null;
		}

		internal virtual void OnBeforeSetUnderlyingTool( ToolBase tool )
		{
		}

		internal void HookUnderlyingTool( )
		{
			if ( null != this.underlyingTool && this.underlyingTool != this )
				this.underlyingTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>The tool whose state this tool shows.</summary>
		internal ToolBase AttachToUnderlyingTool( )
		{
			return this.UnderlyingTool;
		}

		#endregion Merge

		#region More state

		/// <summary>Whether the tool came from an inherited form's manager.</summary>
		internal bool Inherited
		{
			get { return this.inherited; }
		}

		/// <summary>Whether the tool shows, on a menu or elsewhere.</summary>
		internal bool IsVisible( bool onMenu )
		{
			return this.VisibleResolved && ( onMenu ? this.IsVisibleOnMenus : this.IsVisibleOnToolbars );
		}

		internal DefaultableBoolean RibbonCustomizedVisibility
		{
			get { return this.ribbonCustomizedVisibility; }
			set
			{
				if ( this.ribbonCustomizedVisibility != value )
				{
					this.ribbonCustomizedVisibility = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>The outermost owner: the toolbar or ribbon group whose menus hold the tool.</summary>
		internal object UltimateOwner
		{
			get
			{
				ToolBase tool = this;
				while ( tool.OwnerIsMenu && tool.OwningMenu != tool && null != tool.OwningMenu.Owner )
					tool = tool.OwningMenu;
				return tool.Owner;
			}
		}

		internal bool IsActiveTool
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager && manager.ActiveTool == this;
			}
		}

		internal bool UseLargeImagesOnToolbarResolved
		{
			get
			{
				UltraToolbarBase toolbar = this.OwningToolbarBase;
				return null != toolbar && toolbar.UseLargeImagesResolved;
			}
		}

		internal virtual void OnAfterToolActivate( ToolEventArgs e )
		{
		}

		#endregion More state

		#region Menus and text

		/// <summary>Adds the menu items that show the tool on a menu (one item by default; a list adds one per item).</summary>
		internal virtual void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems )
		{
		}

		/// <summary>The size of the tool's caption.</summary>
		internal Size GetTextSize( )
		{
			return TextRenderer.MeasureText( this.CaptionResolved ?? string.Empty, Control.DefaultFont );
		}

		#endregion Menus and text
	}
}
