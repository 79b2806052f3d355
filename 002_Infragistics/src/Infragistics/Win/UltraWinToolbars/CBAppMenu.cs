using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Ultra ApplicationMenu2010 UIElement.
	/// </summary>
	public class ActivePopupNotchUIElement : UIElement
	{
		internal static System.Drawing.Size DefaultSizeOnNavigationMenu = new System.Drawing.Size( 8, 16 );
		internal static System.Drawing.Size DefaultSizeOnContentArea = new System.Drawing.Size( 6, 14 );

		private ApplicationMenu2010 applicationMenu;
		private PopupToolBase owningTool;

		internal ActivePopupNotchUIElement( UIElement parentElement, ApplicationMenu2010 backStage, PopupToolBase tool )
			: base( parentElement )
		{
			this.applicationMenu = backStage;
			this.owningTool = tool;
		}

		protected override bool ClipSelf { get { return true; } }

		/// <summary>
		/// Initializes the appearance (AppearanceData) associated with this UIElement.
		/// </summary>
		/// <param name="appearance">The AppearanceData instance to initialize.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The notch takes its colours from the content area, so it blends with the area it
			// points into.
			applicationMenu.ContentArea.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The region defined by the drawn triangle.
		/// </summary>
		public override System.Drawing.Region Region { get { return this.CreateRegion( this.Rect ); } }

		internal Point[] CreatePointsArray( Rectangle rect )
		{
			Point[] points = new Point[ 4 ];
			points[ 0 ] = new Point( rect.Right, rect.Top );
			// Apex of the notch: the left edge at half the height, so the triangle points left
			// with its flat side on the right edge. For a 16-pixel-high rect at Top 0 the apex
			// sits at y 8.
			points[ 1 ] = new Point( rect.Left, rect.Top + rect.Height / 2 );
			points[ 2 ] = new Point( rect.Right, rect.Bottom );
			// Repeats the first point so the closed path ends where it started; the type array
			// below must keep one entry per point, four here.
			points[ 3 ] = new Point( rect.Right, rect.Top );
			return points;
		}

		private Region CreateRegion( Rectangle rect )
		{
			Point[] pathArray;
			byte[] typeArray;
			pathArray = this.CreatePointsArray( rect );

			typeArray = new byte[] { (byte)PathPointType.Start,
									 (byte)PathPointType.Line,
									 (byte)PathPointType.Line,
									 (byte)PathPointType.Line };

			// Region is rebuilt from Rect on each read, so hit testing and clipping follow the
			// triangle rather than the whole rectangle.
			return new Region( new GraphicsPath( pathArray, typeArray ) );
		}
	}

	/// <summary>
	/// Represents the Office 2010 style application menu (backstage) of the ribbon.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ApplicationMenu2010 : ApplicationMenuBase, IDeserializationCallback
	{
		#region Private members

		private const bool DefaultDisableQAT = true;
		private const bool DefaultShowDefaultContextMenu = false;

		private AppearancesManager appearances;
		private BackStageManager backStageManager;
		private ContentArea contentArea;
		private NavigationMenu navigationMenu;
		private bool showDefaultContextMenu = DefaultShowDefaultContextMenu;
		private bool disableQAT = DefaultDisableQAT;
		private int toolsVersion = -1;
		private System.Drawing.Size minimumFormSize = ApplicationMenu2010.MinimumFormSizeDefault;

		private static readonly System.Drawing.Size MinimumFormSizeDefault = new System.Drawing.Size( 500, 400 );
		internal static readonly int FileMenuButtonOffsetFromLeftBorder = 3;

		#endregion Private members

		#region Constructors

		internal ApplicationMenu2010( Ribbon ribbon )
			: base( ribbon )
		{
		}

		/// <summary>
		/// ApplicationMenu2010 deserialization constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Context information.</param>
		protected ApplicationMenu2010( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Fields are reset to their defaults before reading, so a stream that lacks an entry
			// leaves the default in place rather than a stale value.
			this.disableQAT = DefaultDisableQAT;
			this.toolsVersion = -1;
			this.minimumFormSize = ApplicationMenu2010.MinimumFormSizeDefault;
			// Entries are matched by name and unknown names are skipped, so streams with extra or
			// missing entries still load. Sub-objects read here are not yet hooked to the change
			// handler; OnDeserialization does that.
			SerializationInfoEnumerator en = info.GetEnumerator();
			while ( en.MoveNext() )
			{
				SerializationEntry entry = en.Current;
				switch ( entry.Name )
				{
					case "NavigationMenu":
						this.navigationMenu = (NavigationMenu)Utils.DeserializeProperty( entry, typeof( NavigationMenu ), this.navigationMenu );
						break;

					case "ContentArea":
						this.contentArea = (ContentArea)Utils.DeserializeProperty( entry, typeof( ContentArea ), this.contentArea );
						break;

					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearances );
						break;

					case "MinimumFormSize":
						this.minimumFormSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof( System.Drawing.Size ), this.minimumFormSize );
						break;

					case "ShowDefaultContextMenu":
						this.showDefaultContextMenu = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showDefaultContextMenu );
						break;

					case "DisableQAT":
						this.disableQAT = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.disableQAT );
						break;
				}
			}
		}

		#endregion Constructors

		#region Base class overrides

		internal override ApplicationMenuAgentBase CreateMenuAgent()
		{
			return new BackStageMenuAgent( this );
		}

		internal override Infragistics.Win.UltraWinToolbars.FileMenuStyle FileMenuStyle { get { return Infragistics.Win.UltraWinToolbars.FileMenuStyle.ApplicationMenu2010; } }

		internal override List<IKeyTipProvider> GetKeyTipProviders()
		{
			List<IKeyTipProvider> providers = base.GetKeyTipProviders();
			// While closed, only the navigation tools offer key tips; while open, the key tips
			// come from the live menu items of the backstage agent.
			if ( !IsOpen )
			{
				providers.AddRange( NavigationMenu.Tools.GetKeyTipProviders() );
			}
			else
			{
				var backStage = BackStageMenuAgent;
				foreach ( MenuItemBase menuItem in backStage.MenuItems )
				{
					providers.AddRange( menuItem.GetKeyTipProviders() );
				}
			}
			return providers;
		}

		/// <summary>
		/// Serializes the properties of this object.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Context information.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only values that differ from their defaults are written, so the stream stays small
			// and a default change still reaches old data. The base class writes its own entries
			// last.
			if ( ShouldSerializeNavigationMenu() )
			{
				Utils.SerializeProperty( info, "NavigationMenu", this.navigationMenu );
			}
			if ( ShouldSerializeContentArea() )
			{
				Utils.SerializeProperty( info, "ContentArea", this.contentArea );
			}
			if ( this.appearances != null && this.appearances.ShouldSerialize() )
			{
				Utils.SerializeProperty( info, "Appearances", this.appearances );
			}

			if ( ShouldSerializeMinimumFormSize() )
			{
				Utils.SerializeProperty( info, "MinimumFormSize", this.minimumFormSize );
			}
			if ( ShouldSerializeShowDefaultContextMenu() )
			{
				Utils.SerializeProperty( info, "ShowDefaultContextMenu", this.showDefaultContextMenu );
			}
			if ( ShouldSerializeDisableQAT() )
			{
				Utils.SerializeProperty( info, "DisableQAT", this.disableQAT );
			}
			base.GetObjectData( info, context );
		}

		internal override void HookupAllSubObjects()
		{
			if ( this.navigationMenu != null )
			{
				this.navigationMenu.HookupTools();
			}
		}

		internal override void Initialize( Ribbon ribbon )
		{
			base.Initialize( ribbon );
			if ( this.navigationMenu != null )
			{
				this.navigationMenu.Initialize( this );
			}

			if ( this.contentArea != null )
			{
				this.contentArea.Initialize( this );
			}

			// Appearances loaded from a stream have no library until the ribbon's toolbars manager
			// is known; it is attached here.
			if ( this.appearances != null && this.ToolbarsManager != null )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		/// <summary>
		/// Called when this object is being disposed. Allows subclasses to release any unmanaged resources.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.appearances != null )
			{
				this.appearances.Dispose();
			}

			if ( this.navigationMenu != null )
			{
				this.navigationMenu.Dispose();
				// Unhooking the handler stops a disposed sub-object from calling back into this
				// menu.
				this.navigationMenu.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			if ( this.contentArea != null )
			{
				this.contentArea.Dispose();
				this.contentArea.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			if ( this.backStageManager != null )
			{
				this.backStageManager.Dispose();
				// Cleared so a later BackStageManager read builds a new manager rather than
				// returning a disposed one.
				this.backStageManager = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Called when a sub object notifies its listener objects that one of its properties has changed.
		/// </summary>
		/// <param name="propChange">Object containing information about what property changed in what sub-object.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any sub-object change invalidates the cached backstage size and the child elements
			// before listeners are told.
			this.DirtyUIElement();

			PropertyIds id;
			if ( propChange.Source == this.navigationMenu )
			{
				id = PropertyIds.NavigationMenu;
			}
			else if ( propChange.Source == this.contentArea )
			{
				id = PropertyIds.ContentArea;
			}
			else if ( propChange.Source == this.appearances )
			{
				// Appearance changes are passed on under their own property id, with the inner
				// trigger as the change info.
				id = (PropertyIds)propChange.PropId;
				propChange = propChange.Trigger;
			}
			else
			{
				// A change from an unknown source is forwarded with -1 as its id.
				id = (PropertyIds)( (int)( -1 ) );
			}

			this.NotifyPropChange( id, propChange );
		}

		internal override void RefreshDropDownContents()
		{
			try
			{
				BackStageMenuAgent agent = this.BackStageMenuAgent;

				// The active item is captured before ReInitialize rebuilds the menu items, so it
				// can be found again among the new items.
				MenuItemBase activeItem = agent.ActiveMenuItem;

				MenuItemBase[] activeItems = agent.HasMenuItems( agent.DefaultContext )
					? (MenuItemBase[])agent.MenuItems.All
					: null;

				this.MenuAgent.ReInitialize();


				this.AddMenuItemsToCollection( agent.MenuItems, this.NavigationMenu.Tools, activeItems );
				if ( this.BackStageManager.HasMenuInfoList )
				{
					// The menu list is refreshed before each tool refreshes its own drop-down
					// contents.
					for ( int i = 0, count = this.BackStageManager.MenuInfoList.Count; i < count; i++ )
					{
						this.BackStageManager.RefreshMenuList();
						this.BackStageManager.MenuInfoList[ i ].Tool.RefreshDropDownContents();
					}
					this.DirtyUIElement();
				}
				// Recording the tools version lets RefreshDropDownIfToolsWereChanged skip rebuilds
				// until the tool collection changes.
				this.toolsVersion = this.NavigationMenu.Tools.Version;

				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( null != manager
					&& manager.Initialized
					&& this.IsOpen )
				{
					// The earlier active item is matched with IsSameMenuItem, since the rebuilt
					// items are new objects.
					if ( null != activeItem && null == this.MenuAgent.ActiveMenuItem )
					{
						foreach ( MenuItemBase item in agent.MenuItems )
						{
							if ( item.IsSameMenuItem( activeItem ) )
							{
								item.Activate();
								break;
							}
						}

					}
					// Size and repaint are only redone while the menu is open and the manager is
					// initialized; Refresh needs a live popup control.
					this.MenuAgent.RecalculateDropdownSize();
					this.Refresh();
				}
			}
			catch
			{
			}
		}

		internal override void RefreshDropDownIfToolsWereChanged()
		{
			int count = this.NavigationMenu.Tools.Count;
			// A version of -1, set at start and by ResetDropDownVersion, never matches, so the
			// first call always rebuilds.
			if ( this.toolsVersion != this.NavigationMenu.Tools.Version )
			{
				this.RefreshDropDownContents();
			}
		}

		/// <summary>
		/// Resets the properties of <see cref="ApplicationMenu2010"/> to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetNavigationMenu();

			if ( null != appearances )
				appearances.Reset();

			this.ResetMinimumFormSize();

			this.ResetShowDefaultContextMenu();

			this.ResetContentArea();

			this.ResetDisableQAT();

			base.Reset();
		}

		internal override void ResetDropDownVersion()
		{
			this.toolsVersion = -1;
		}

		/// <summary>
		/// Indicates whether any properties have values different from their default values.
		/// </summary>
		/// <returns>True if any property needs to be serialized, false otherwise.</returns>
		public override bool ShouldSerialize()
		{
			// Returns true as soon as the base, the appearances or any own property holds a
			// non-default value.
			if ( !base.ShouldSerialize() )
			{
				if ( null == this.appearances || !this.appearances.ShouldSerialize() )
				{

					if ( !this.ShouldSerializeNavigationMenu() &&
						!this.ShouldSerializeMinimumFormSize() &&
						!this.ShouldSerializeShowDefaultContextMenu() &&
						!this.ShouldSerializeContentArea() &&
						!this.ShouldSerializeDisableQAT() )
					{
						return false;
					}
				}
			}
			return true;
		}

		internal override bool ShouldShowToolTipOnFileMenuButton { get { return false; } }

		/// <summary>
		/// Returns string representation of the instance. Used by the Visual Studio designer.
		/// Verifier - Internal Infragistics use only.
		/// </summary>
		/// <returns>Returns string.Empty.</returns>
		public override string ToString()
		{
			// An empty string keeps the expandable property grid row free of a type name.
			return string.Empty;
		}

		#endregion Base class overrides

		#region Public properties

		/// <summary>
		/// Gets <see cref="ContentArea"/> instance which exposes appearance
		/// of backstage content area surroundings.
		/// </summary>
		[LocalizedCategoryAttribute2( "LC_Data" )]
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_ContentArea" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ContentArea ContentArea
		{
			get
			{
				// Created on first read and hooked to the change handler, so later changes reach
				// NotifyPropChange.
				if ( null == contentArea )
				{
					contentArea = new ContentArea( this );
					contentArea.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return contentArea;
			}
		}

		/// <summary>
		/// Determines whether <see cref="ContentArea"/> property has any value set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasContentArea
		{
			get { return null != contentArea; }
		}

		/// <summary>
		/// Returns true if one or more properties of the the <see cref="ContentArea"/> property need to be serialized.
		/// Verifier - Internal Infragistics use only.
		/// </summary>
		/// <returns>True if serialization needed, false otherwise.</returns>
		public bool ShouldSerializeContentArea()
		{
			if ( null != contentArea )
				return contentArea.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Resets the <see cref="ContentArea"/> property to its default values.
		/// </summary>
		public void ResetContentArea()
		{
			if ( null != contentArea )
				contentArea.Reset();
		}

		/// <summary>
		/// Gets/Sets whether the Quick Access Toolbar is disabled. Default value is <b>true</b>.
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_DisableQAT" )]
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		public bool DisableQAT
		{
			get { return disableQAT; }
			set
			{
				if ( value != this.disableQAT )
				{
					this.disableQAT = value;
					this.NotifyPropChange( PropertyIds.DisableQAT );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized
		/// </summary>
		/// <returns>True if the DisableQAT property needs to be serialized.</returns>
		protected bool ShouldSerializeDisableQAT()
		{
			// The default is true, so only false is written.
			return false == this.disableQAT;
		}

		/// <summary>
		/// Resests the <see cref="DisableQAT"/> to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDisableQAT()
		{
			// Goes through the setter, so listeners hear of the reset when the value changes.
			this.DisableQAT = DefaultDisableQAT;
		}
		/// <summary>
		/// Gets/Sets the <see cref="Infragistics.Win.Appearance"/> used by backstage header.
		/// </summary>
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_HeaderAppearance" )]
		public AppearanceBase HeaderAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.Header ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIds.Header, value ); }
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HeaderAppearance"/> property needs to be serialized.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasHeaderAppearance { get { return this.AppearanceManager.HasAppearance( (int)AppearanceIds.Header ); } }

		/// <summary>
		/// Used by Visual Studio code serializer to determine if the HeaderAppearance property needs to be serialized.
		/// Verifier - Internal Infragistics use only.
		/// </summary>
		/// <returns>True if the property needs to be serialized. False otherwise.</returns>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIds.Header );
		}

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> property to its default value.
		/// </summary>
		public void ResetHeaderAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIds.Header );
		}

		/// <summary>
		/// Gets <see cref="NavigationMenu"/> instance which exposes the tools of
		/// the Navigation Menu on the Backstage left side.
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_NavigationMenu" )]
		[LocalizedCategoryAttribute2( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NavigationMenu NavigationMenu
		{
			get
			{
				if ( null == navigationMenu )
				{
					navigationMenu = new NavigationMenu( this );
					navigationMenu.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return navigationMenu;
			}
		}

		/// <summary>
		/// Determines whether <see cref="NavigationMenu"/> property has any value set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasNavigationMenu
		{
			get { return null != navigationMenu; }
		}

		/// <summary>
		/// Returns true if one or more properties of the the <see cref="NavigationMenu"/> property need to be serialized.
		/// Verifier - Internal Infragistics use only.
		/// </summary>
		/// <returns>True if serialization needed, false otherwise.</returns>
		public bool ShouldSerializeNavigationMenu()
		{
			if ( null != navigationMenu )
				return navigationMenu.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Resets the <see cref="NavigationMenu"/> property to its default values.
		/// </summary>
		public void ResetNavigationMenu()
		{
			if ( null != navigationMenu )
				navigationMenu.Reset();
		}

		/// <summary>
		/// Gets or sets the minimum size of the form on which the <see cref="Ribbon"/>
		/// displays this backstage menu. Negative width or height is not allowed.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_MinimumFormSize" )]
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		public System.Drawing.Size MinimumFormSize
		{
			get { return this.minimumFormSize; }
			set
			{
				// Zero is allowed; a negative width or height throws before any change is made.
				if ( value.Width < 0 || value.Height < 0 )
				{
					throw new ArgumentOutOfRangeException( "MinimumFormSize", value,
						string.Format( Shared.SR.GetString( "LE_ArgumentOutOfRange_ValueTooLow" ), "MinimumFormSize", System.Drawing.Size.Empty ) );
				}

				if ( this.minimumFormSize != value )
				{
					this.minimumFormSize = value;
					this.NotifyPropChange( PropertyIds.MinimumFormSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinimumFormSize"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if the MinimumFormSize property needs to be serialized. False otherwise.</returns>
		public bool ShouldSerializeMinimumFormSize()
		{
			return this.minimumFormSize != ApplicationMenu2010.MinimumFormSizeDefault;
		}

		/// <summary>
		/// Resets the <see cref="MinimumFormSize"/> property to its default value.
		/// </summary>
		public void ResetMinimumFormSize()
		{
			// Sets the field directly, so no property change notification is raised.
			this.minimumFormSize = ApplicationMenu2010.MinimumFormSizeDefault;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the default context menu is shown.
		/// Default value is <b>false</b>.
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ApplicationMenu2010_P_ShowDefaultContextMenu" )]
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		public bool ShowDefaultContextMenu
		{
			get { return this.showDefaultContextMenu; }
			set
			{
				if ( value != this.showDefaultContextMenu )
				{
					this.showDefaultContextMenu = value;
					this.NotifyPropChange( PropertyIds.ShowDefaultContextMenu );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShowDefaultContextMenu" /> property needs to be serialized.
		/// </summary>
		/// <returns>True if the  <see cref="ShowDefaultContextMenu" /> property needs to be serialized. False otherwise.</returns>
		protected bool ShouldSerializeShowDefaultContextMenu()
		{
			// The default is false, so only true is written.
			return this.showDefaultContextMenu;
		}

		/// <summary>
		/// Resets the <see cref="ShowDefaultContextMenu" /> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowDefaultContextMenu()
		{
			this.ShowDefaultContextMenu = false;
		}

		#endregion Public properties

		#region Private/Internal properties

		private AppearancesManager AppearanceManager
		{
			get
			{
				if ( null == this.appearances )
					this.CreateAppearancesManager();

				// Reattached on each read so the manager follows the toolbars manager's current
				// appearance library.
				if ( null != this.Ribbon && null != this.Ribbon.ToolbarsManager )
				{
					appearances.Appearances = this.ToolbarsManager.Appearances;
				}

				return this.appearances;
			}
		}

		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				// The order matches AppearanceIds: index 0 here is Header there. Both lists must
				// change together.
				return new System.Enum[]{
											PropertyIds.ApplicationMenu2010HeaderAppearance,
										};
			}
		}

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.Ribbon == null )
					return null;
				return this.Ribbon.ToolbarsManager;
			}
		}

		internal BackStageManager BackStageManager
		{
			get
			{
				if ( this.backStageManager == null )
				{
					this.backStageManager = new BackStageManager( this );
				}
				return this.backStageManager;
			}
		}
		internal bool HasBackStageManager { get { return this.backStageManager != null; } }

		internal BackStageMenuAgent BackStageMenuAgent { get { return this.MenuAgent as BackStageMenuAgent; } }
		#endregion Private/Internal properties

		#region Methods

		/// <summary>
		/// Pops up the BackStage and displays the <see cref="NavigationMenu"/>
		/// with <paramref name="activeContentTool"/> shown in the content area of the BackStage.
		/// </summary>
		/// <param name="activeContentTool">Tool instance to be shown in the content area.</param>
		public void DropDown( PopupToolBase activeContentTool )
		{
			Infragistics.Win.UltraWinToolbars.FileMenuStyle style = this.Ribbon.FileMenuStyleResolved;
			// Does nothing unless the ribbon resolves to this menu style or the menu is already
			// open.
			if ( style != this.FileMenuStyle )
				return;

			if ( this.IsOpen )
				return;

			// A tool that the menu agent does not hold is ignored, and the menu opens with the
			// current active content tool.
			if ( MenuAgent.ContainsTool( activeContentTool ) )
				this.NavigationMenu.ActiveContentTool = activeContentTool;


			Rectangle rect = this.BackStageMenuAgent.GetRectForApplicationMenuButton();
			this.BackStageMenuAgent.DropDown( rect, false );
		}

		private void CreateAppearancesManager()
		{
			System.Enum[] ids = ApplicationMenu2010.AppearanceManagerPropIds;
			this.appearances = new AppearancesManager( ids );
			this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			if ( null != this.Ribbon && null != this.Ribbon.ToolbarsManager )
			{
				appearances.Appearances = this.Ribbon.ToolbarsManager.Appearances;
			}
		}

		internal void DirtyUIElement()
		{
			if ( this.HasBackStageManager )
			{
				// Only existing objects are dirtied, so this never creates a manager or agent as a
				// side effect.
				this.BackStageManager.DirtyBackStageSize();
			}

			if ( this.HasMenuAgent )
			{
				BackStageViewControl viewControl = this.BackStageMenuAgent.PopupControl as BackStageViewControl;
				if ( null != viewControl )
				{
					viewControl.DirtyChildElements();
				}
			}
		}

		internal void DisconnectMergedItems()
		{
			if ( this.HasNavigationMenu )
			{
				this.NavigationMenu.DisconnectMergedItems();
			}
		}

		internal bool IsAnyOtherToolOnMenuActive( ToolBase excludeTool )
		{
			foreach ( ToolBase tool in this.NavigationMenu.Tools )
			{
				if ( !tool.Equals( excludeTool ) )
				{
					if ( this.IsToolActive( tool ) )
						return true;
				}
			}
			return false;
		}

		internal void MergeMdiChild( ApplicationMenu2010 childApplicationMenu )
		{
			this.NavigationMenu.MergeMdiChild( childApplicationMenu.NavigationMenu );
		}

		internal void Refresh()
		{
			BackStageViewControl viewControl = this.MenuAgent.PopupControl as BackStageViewControl;
			// Assumes the popup control is a BackStageViewControl; callers invoke this only while
			// the menu is open.
			viewControl.ControlElement.DirtyChildElements( true );
			viewControl.DockArea.DirtyChildElements();
			viewControl.Update();
		}

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set default color if it is not previously set
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				// The content area has no appearance lookup of its own; only the defaults here
				// fill BackColor and BorderColor if they are requested.
				appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
				// Each filled flag is cleared so later resolution steps do not overwrite it.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Color.FromArgb( 0x72, 0x8e, 0xad );
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		internal void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder( ToolbarsManager );
			UIRole role = StyleUtils.GetRole( this.ToolbarsManager,
												StyleUtils.Role.ApplicationMenu2010Header,
												out ro );

			// Order sets priority: the style role before, then the header appearance, then the
			// style role after. Whichever step fills a property first wins, and the defaults below
			// fill only what is left.
			if ( ro.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps,
							RoleState.Normal );

			if ( ro.UseControlInfo && this.HasHeaderAppearance )
				this.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

			if ( ro.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps,
							RoleState.Normal );

			// set default color if it is not previously set
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010HeaderBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
			{
				// Transparent second colours make the gradient and border fade out rather than end
				// sharply.
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010HeaderBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
			{
				appearance.BorderColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
			{
				appearance.BackGradientStyle = GradientStyle.HorizontalWithGlassBottom50;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		internal bool ShouldDrawToolAsActive( PopupToolBase tool )
		{
			if ( tool == this.NavigationMenu.ActiveContentTool )
				return true;

			// The first query with no manager builds the active tool state by replaying the
			// current active content tool.
			if ( !this.HasBackStageManager )
				this.NavigationMenu.OnActiveContentToolChanged( this.NavigationMenu.ActiveContentTool );

			return this.BackStageManager.ContainsTool( tool );
		}

		#endregion Methods

		#region IDeserializationCallback methods
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( navigationMenu != null )
				navigationMenu.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			if ( contentArea != null )
				contentArea.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			if ( this.appearances != null )
			{
				this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				// The manager is given the prop ids again, since they are not restored from the
				// stream.
				this.appearances.Initialize( null, AppearanceManagerPropIds );
			}
		}

		#endregion IDeserializationCallback methods

		enum AppearanceIds
		{
			Header
		}
	}

	/// <summary>
	/// Ultra ApplicationMenu2010 UIElement.
	/// </summary>
	public class BackStageContentAreaMenuUIElement : MenuItemAreaUIElement
	{
		internal BackStageContentAreaMenuUIElement( UIElement parent, MenuAgentBase menuAgent )
			: base( parent, menuAgent )
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			base.InitAppearance( ref appearance, ref requestedProps );
			// A transparent fallback lets the content area background show through the menu items
			// when no colour was set.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				// XOR clears the flag here only because the check above proved it was set.
				requestedProps ^= AppearancePropFlags.BackColor;
			}
		}

		protected override void PositionChildElements()
		{
			this.PositionMenuItems( MenuAgent.MenuItems, MenuAgent.GetFirstItemIndex( MenuAgent.DefaultContext ) );

		}

		internal void SetParentInternal( UIElement parent )
		{
			this.SetParent( parent );
		}


	}

	/// <summary>
	/// Ultra ApplicationMenu2010 content area UIElement.
	/// </summary>
	public class BackStageContentAreaUIElement : UIElement
	{
		private NavigationMenu menu;

		internal BackStageContentAreaUIElement( UIElement parent, NavigationMenu navigationMenu )
			: base( parent )
		{
			this.menu = navigationMenu;
		}

		/// <summary>
		/// Returns or sets which sides of the UIElement will draw a border. Not relevant for all UIElement subclasses.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides { get { return 0; } }

		/// <summary>
		/// Returns or sets how the border of the UIElement will be drawn. Not relevant for all UIElement subclasses.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Initializes the appearance (AppearanceData) associated with this UIElement.
		/// </summary>
		/// <param name="appearance">The AppearanceData instance to initialize.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.BackStage.ContentArea.ResolveAppearance( ref appearance, ref requestedProps );
		}


		protected override void PositionChildElements()
		{
			// The layout is rebuilt from scratch on each pass, so earlier separators never build
			// up.
			this.ChildElements.Clear();

			Rectangle availableArea = this.RectInsideBorders;
			Rectangle tempArea = availableArea;

			if ( menu.ApplicationMenu2010.HasBackStageManager && this.BackStage.BackStageManager.HasMenuInfoList )
			{
				int widthDelta = BackStage.ContentArea.SpaceBetweenColumns;

				List<BackStageManager.MenuInfo> menuInfoCollection = this.BackStage.BackStageManager.MenuInfoList;

				for ( int i = 0, count = menuInfoCollection.Count; i < count; i++ )
				{
					// The column gap is added before every column, the first one included.
					tempArea.X += widthDelta;
					tempArea.Width -= widthDelta;

					BackStageManager.MenuInfo menuInfo = menuInfoCollection[ i ];

					UIElement element = menuInfo.GetUIElement( this );

					// if each backstage menu items contains only one control that control will occupy all
					// available space
					if ( i == 0 && count == 1 )
					{
						PopupControlContainerTool tool = menuInfo.Tool as PopupControlContainerTool;
						if ( tool != null )
						{
							// A single container tool that agrees to resize takes the whole area,
							// and no columns or separators are laid out.
							if ( tool.ResizeControlToBackstageContentArea( availableArea ) )
							{
								element.Rect = availableArea;
								this.ChildElements.Add( element );
								return;
							}
						}
					}

					// each element will occupy its prefer width (depending on the control width)
					// and height ( based on the available space )
					Size size = menuInfo.PreferredSize;

					int height = size.Height;
					int distanceFromTop = this.BackStage.ContentArea.DistanceFromTop;

					if ( element is BackStageContentAreaMenuUIElement )
					{
						( (BackStageContentAreaMenuUIElement)element ).SetParentInternal( this );
						// Menu columns stretch to the remaining height but never shrink below
						// their preferred height.
						height = Math.Max( tempArea.Height - distanceFromTop, size.Height );
					}

					Rectangle elementRect = new Rectangle( tempArea.Location.X, tempArea.Location.Y + distanceFromTop, size.Width, height );
					tempArea.X += elementRect.Width;
					tempArea.Width -= elementRect.Width;

					element.Rect = elementRect;
					// insert the separator
					if ( i + 1 < count )
					{
						ContentAreaSeparatorUIElement separator = new ContentAreaSeparatorUIElement( this );
						separator.SetParentInternal( this );
						// A 1-pixel separator on the last column of the element just placed,
						// across the full height. For example, at X 10 with a gap of 8 and width
						// 200 it sits at x 217.
						Rectangle separatorRec = new Rectangle( new Point( tempArea.X - 1, tempArea.Y ), new Size( 1, tempArea.Height ) );
						separator.Rect = separatorRec;
						this.ChildElements.Add( separator );
					}

					this.ChildElements.Add( element );
				}
			}
		}

		/// <summary>
		/// Determines whether the UIElement will use an UIRole's UIElementStyle, and if so what the fallback UIRole should be.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.BackStage.Ribbon.ToolbarsManager;

				if ( null == toolbarsManager )
					return null;

				return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.ApplicationMenu2010ContentArea );
			}
		}

		private ApplicationMenu2010 BackStage
		{
			get { return this.menu.ApplicationMenu2010; }
		}

		internal void SetParentInternal( UIElement parent )
		{
			this.SetParent( parent );
		}
	}

	/// <summary>
	/// Ultra ApplicationMenu2010 Header UIElement.
	/// </summary>
	public class BackStageHeaderUIElement : UIElement
	{
		/// <summary>
		/// This is the internal default height of the header element.
		/// </summary>
		internal const int DefaultHeight = 2;

		internal BackStageHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}

		public override Infragistics.Win.UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		public override System.Windows.Forms.Border3DSide BorderSides { get { return Border3DSide.Bottom; } }

		/// <summary>
		/// Called to draw the border for an element.
		/// </summary>
		/// <param name="drawParams">The draw parameters of the element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle effectiveBounds = this.Rect;

			// Drawn one pixel above the bottom so the line stays inside the element's rect.
			Point start = new Point( effectiveBounds.Left, effectiveBounds.Bottom - 1 );
			// The gradient runs from BorderColor at the left to BorderColor2, transparent by
			// default, so the line fades out to the right.
			Point end = new Point( effectiveBounds.Right - 2, effectiveBounds.Bottom - 1 );

			using ( LinearGradientBrush gradientBrush = new LinearGradientBrush( start, end,
				drawParams.AppearanceData.BorderColor, drawParams.AppearanceData.BorderColor2 ) )
			{
				using ( Pen pen = new Pen( gradientBrush ) )
				{
					drawParams.Graphics.DrawLine( pen, start, end );
				}
			}
		}
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ApplicationMenu2010.ResolveHeaderAppearance( ref appearance, ref requestedProps );
		}

		public ApplicationMenu2010 ApplicationMenu2010
		{
			// The menu is found through the element context, so this is null unless an ancestor
			// supplies an ApplicationMenu2010.
			get { return (ApplicationMenu2010)this.GetContext( typeof( ApplicationMenu2010 ) ); }
		}

		internal void SetParentInternal( UIElement parent )
		{
			this.SetParent( parent );
		}
	}
}
