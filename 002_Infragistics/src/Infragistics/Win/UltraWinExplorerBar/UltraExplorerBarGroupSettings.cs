#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UltraExplorerBarGroupSettings object
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
    public class UltraExplorerBarGroupSettings: UltraExplorerBarSettingsBase, ISerializable
	{
		#region Private Vars

		private DefaultableBoolean	allowDrag;
		private DefaultableBoolean	allowItemDrop;
		private DefaultableBoolean	allowItemUncheck;
		private UltraExplorerBarGroupAppearances	appearancesSmall;
		private UltraExplorerBarGroupAppearances	appearancesLarge;
		private int					containerHeight = -1; 
		private UIElementButtonStyle		headerButtonStyle;
		private UIElementBorderStyle		borderStyleItemArea;
        private DefaultableBoolean headerVisible;
		// Margin support
		//
		private Margins itemAreaOuterMargins;
		private Margins itemAreaOuterMarginsResolved = null;
		
		private ItemSortType		itemSort;
		private IComparer			itemSortComparer;
		private GroupStyle			style;

		// Margin support
		//
		private Margins itemAreaInnerMargins;
		private Margins itemAreaInnerMarginsResolved = null;
		
		private DefaultableBoolean navigationAllowHide;

		// Made the ExplorerBarGroup collapsible.
		// 
		private DefaultableBoolean showExpansionIndicator;

		private string navigationPaneCollapsedGroupAreaText;

		#endregion //Private Vars

		#region Constructor
        
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		public UltraExplorerBarGroupSettings( object owner ): base( owner ){}

		#endregion //Constructor

		#region Deserialization Constructor
		
		/// <summary>
		/// Deserialization ctor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected UltraExplorerBarGroupSettings( SerializationInfo info, StreamingContext context ) 
			: base ( info, context )
		{
			// -1 is the default ContainerHeight and is also the value
			// ShouldSerializeContainerHeight treats as unmodified, so it is set before reading
			// entries. A stream with no ContainerHeight entry leaves the default in place.
			this.containerHeight = -1;

			// Iterate through the serialization info to read the various property values from
			// it.
			//
			SerializationInfoEnumerator infoEnum =  info.GetEnumerator( );
			// Entries are matched by name in whatever order they were written. Names that are not
			// recognised, including those read by the base class, are skipped. A property with no
			// entry keeps its field default, because only non-default values are written by
			// GetObjectData.
			while ( infoEnum.MoveNext( ) )
			{
				SerializationEntry	entry	= infoEnum.Current;
				string				strName = entry.Name;

				switch( strName )
				{
					case "AllowDrag":
						this.allowDrag = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDrag );								
						break;
					case "AllowItemDrop":
						this.allowItemDrop = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowItemDrop );								
						break;
					case "AllowItemUncheck":
						this.allowItemUncheck = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowItemUncheck );								
						break;
					case "AppearancesLarge":
						this.appearancesLarge = (UltraExplorerBarGroupAppearances )Utils.DeserializeProperty( entry, typeof(UltraExplorerBarGroupAppearances), this.appearancesLarge );	
						break;
					case "AppearancesSmall":
						this.appearancesSmall = (UltraExplorerBarGroupAppearances )Utils.DeserializeProperty( entry, typeof(UltraExplorerBarGroupAppearances), this.appearancesSmall );	
						break;
					case "ContainerHeight":
						this.containerHeight = (int)Utils.DeserializeProperty( entry, typeof(int), this.containerHeight );								
						break;
					case "HeaderButtonStyle":
						this.headerButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty( entry, typeof(UIElementButtonStyle), this.headerButtonStyle );	
						break;
                    case "BorderStyleItemArea":
                        this.borderStyleItemArea = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleItemArea);
                        break;
					case "HeaderVisible":
						this.headerVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.headerVisible );								
						break;
					case "ItemAreaOuterMargins":
						this.itemAreaOuterMargins = (Margins)Utils.DeserializeProperty( entry, typeof( Margins ), this.itemAreaOuterMargins );									
						break;
					case "ItemAreaInnerMargins":
						this.itemAreaInnerMargins = (Margins)Utils.DeserializeProperty( entry, typeof( Margins ), this.itemAreaInnerMargins );									
						break;
					case "ItemSort":											
						this.itemSort = (ItemSortType)Utils.DeserializeProperty( entry, typeof(ItemSortType), this.itemSort );								
						break;
					case "NavigationAllowHide":											
						this.navigationAllowHide = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.navigationAllowHide );								
						break;
					case "NavigationPaneCollapsedGroupAreaText":
						this.navigationPaneCollapsedGroupAreaText = (string)Utils.DeserializeProperty( entry, typeof(string), this.navigationPaneCollapsedGroupAreaText );								
						break;
					case "ShowExpansionIndicator":
						this.showExpansionIndicator = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.showExpansionIndicator );								
						break;
					case "Style":												
						this.style = (GroupStyle)Utils.DeserializeProperty( entry, typeof(GroupStyle), this.style );								
						break;						
				}
			}
		}

		#endregion Deserialization Constructor
    
		#region ISerializable.GetObjectData
		
		/// <summary>
		/// Used by the runtime serialization infrastructure to populate the provided SerializationInfo
		/// instance with the data necessary to serialize this instance.
		/// </summary>
		/// <param name="info">The SerializationInfo instance that will be populated with the necessary serialization data.</param>
		/// <param name="context">A StreamingContext instance that describes the target of the serialized data.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base class writes its own entries first; the names written below must match the
			// case labels in the deserialization constructor exactly, or a value written here will
			// not be read back.
			base.GetObjectData(info, context);

            // Only properties that have been modified from their defaults are serialized.
            //
            if (this.ShouldSerializeAllowDrag())
                Utils.SerializeProperty(info, "AllowDrag", this.allowDrag);

            if (this.ShouldSerializeAllowItemDrop())
                Utils.SerializeProperty(info, "AllowItemDrop", this.allowItemDrop);

            if (this.ShouldSerializeAllowItemUncheck())
                Utils.SerializeProperty(info, "AllowItemUncheck", this.allowItemUncheck);

            if (this.ShouldSerializeAppearancesLarge())
                Utils.SerializeProperty(info, "AppearancesLarge", this.appearancesLarge);

            if (this.ShouldSerializeAppearancesSmall())
                Utils.SerializeProperty(info, "AppearancesSmall", this.appearancesSmall);

            if (this.ShouldSerializeContainerHeight())
                Utils.SerializeProperty(info, "ContainerHeight", this.containerHeight);

            if (this.ShouldSerializeHeaderButtonStyle())
                Utils.SerializeProperty(info, "HeaderButtonStyle", this.headerButtonStyle);

            if (this.ShouldSerializeBorderStyleItemArea())
                Utils.SerializeProperty(info, "BorderStyleItemArea", this.borderStyleItemArea);

            if (this.ShouldSerializeHeaderVisible())
                Utils.SerializeProperty(info, "HeaderVisible", this.headerVisible);

            if (this.ShouldSerializeItemAreaOuterMargins())
                Utils.SerializeProperty(info, "ItemAreaOuterMargins", this.itemAreaOuterMargins);

            if (this.ShouldSerializeItemAreaInnerMargins())
                Utils.SerializeProperty(info, "ItemAreaInnerMargins", this.itemAreaInnerMargins);

            if (this.ShouldSerializeItemSort())
                Utils.SerializeProperty(info, "ItemSort", this.itemSort);

            if (this.ShouldSerializeNavigationAllowHide())
                Utils.SerializeProperty(info, "NavigationAllowHide", this.navigationAllowHide);

            if (this.ShouldSerializeNavigationPaneCollapsedGroupAreaText())
                Utils.SerializeProperty(info, "NavigationPaneCollapsedGroupAreaText", this.navigationPaneCollapsedGroupAreaText);

            if (this.ShouldSerializeShowExpansionIndicator())
                Utils.SerializeProperty(info, "ShowExpansionIndicator", this.showExpansionIndicator);

            if (this.ShouldSerializeStyle())
                Utils.SerializeProperty(info, "Style", this.style);

        }

		#endregion ISerializable.GetObjectData
		
		#region Initialize

		internal protected override void Initialize( object owner )
		{
			base.Initialize( owner );

			// Only appearances that already exist are re-initialized with this object as owner;
			// reading AppearancesLarge when none exists would create an empty collection for no
			// reason.
			if ( this.HasAppearancesLarge )
				this.AppearancesLarge.Initialize( this );

			if ( this.HasAppearancesSmall )
				this.AppearancesSmall.Initialize( this );
		}

		#endregion //Initialize

		#region AllowDrag

		/// <summary>
		/// Returns or sets a value determining whether the user can drag groups.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowDrag") ]
        [LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowDrag
		{
			get
			{
				return this.allowDrag;
			}
			set
			{ 
				if ( this.allowDrag != value )
				{
					this.allowDrag = value;

					NotifyPropChange( PropertyIds.AllowDrag );
				}
			}
		}

		#endregion //AllowDrag

		#region AllowItemDrop

		/// <summary>
		/// Returns or sets a value indicating whether dragging an item onto a group will cause the group to expand.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemDrop")]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowItemDrop
		{
			get
			{
				return this.allowItemDrop;
			}
			set
			{ 
				if ( this.allowItemDrop != value )
				{
					this.allowItemDrop = value;

					NotifyPropChange( PropertyIds.AllowItemDrop );
				}
			}
		}

		#endregion //AllowItemDrop

		#region AllowItemUncheck

		/// <summary>
		/// Returns or sets a value determining whether a checked item can be unchecked by clicking on it.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemUncheck")]
        [LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean AllowItemUncheck
		{
			get
			{
				return this.allowItemUncheck;
			}
			set
			{ 
				if ( this.allowItemUncheck != value )
				{
					this.allowItemUncheck = value;

					NotifyPropChange( PropertyIds.AllowItemUncheck );
				}
			}
		}

		#endregion //AllowItemUncheck
			
		#region AppearancesSmall

		/// <summary>
		/// Returns a collection of various UltraExplorerBarGroupAppearance objects that when used 
		/// together define the visual state for small tabs (groups).
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesSmall")]
		[LocalizedCategory("LC_Appearance")]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraExplorerBarGroupAppearances AppearancesSmall
		{
			get
			{
				// The appearances object is created on first read, so HasAppearancesSmall lets
				// callers test for it without forcing creation. The handler forwards changes
				// inside the collection as changes of AppearancesSmall.
				if ( null == this.appearancesSmall )
				{
					this.appearancesSmall = new UltraExplorerBarGroupAppearances( this );
					this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Indicates if the object has any Apppearance properties that have been set - used by the Tools User Interface
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearancesSmall
		{
			get
			{
				return (null != this.appearancesSmall);
			}
		}

		#endregion //AppearancesSmall

		#region AppearancesLarge

		/// <summary>
		/// Returns a collection of various UltraExplorerBarGroupAppearance objects that when used 
		/// together define the visual state for larg tabs (groups).
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesLarge")]
		[LocalizedCategory("LC_Appearance")]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraExplorerBarGroupAppearances AppearancesLarge
		{
			get
			{
				// Created lazily on first read, like AppearancesSmall; HasAppearancesLarge reports
				// whether it exists without creating it.
				if ( null == this.appearancesLarge )
				{
					this.appearancesLarge = new UltraExplorerBarGroupAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Indicates if the object has any Apppearance properties that have been set - used by the Tools User Interface
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearancesLarge
		{
			get
			{
				return (null != this.appearancesLarge);
			}
		}

		#endregion //AppearancesLarge

		#region ContainerHeight

		/// <summary>
		/// Returns or sets the height of the collection of shortcut items within a <see cref="UltraExplorerBarContainerControl"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ContainerHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int ContainerHeight
		{
			get
			{
				return this.containerHeight;
			}
			set
			{ 
				// Assigning the current value does nothing and raises no change notification; the
				// same rule holds for every setter in this class.
				if ( value != this.containerHeight )
				{
					// -1 is allowed and means the default height, which is also what
					// ResetContainerHeight assigns. Any value below -1 is rejected before the
					// field changes, so no notification is raised for it. The check runs only when
					// the value differs from the current one.
					if ( value < -1 )
						throw new ArgumentException( SR.GetString( "LE_V2_Exception_12" ) );

					this.containerHeight = value;

					NotifyPropChange( PropertyIds.ContainerHeight );
				}
			}
		}

		#endregion //ContainerHeight

		#region HeaderButtonStyle

		/// <summary>
		/// Determines the visual style of the group's (tab's) header button when the mouse passes over it.
		/// </summary>
		/// <remarks>
		/// This property only applies to view styles that have header buttons. Old visual style <see cref="UltraExplorerBar"/>
		/// has header buttons however the other visual styles such as List Bar, Outlook Bar, Outlook Navigation Pane and 
		/// OutlookXP don't have header buttons.
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle HeaderButtonStyle
		{
			get
			{
				return this.headerButtonStyle;
			}
			set
			{ 
				if ( value != this.headerButtonStyle )
				{
					this.headerButtonStyle = value;

					NotifyPropChange( PropertyIds.HeaderButtonStyle );
				}
			}
		}

		#endregion //HeaderButtonStyle

		#region BorderStyleItemArea

		/// <summary>
		/// Gets/sets the style of the border surrounding group items whose children are visible.
		/// Items are not shown in certain styles if they don't have any visible child items.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_BorderStyleItemArea")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleItemArea
		{
			get
			{
				return this.borderStyleItemArea;
			}
			set
			{ 
				if ( value != this.borderStyleItemArea )
				{
					this.borderStyleItemArea = value;

					NotifyPropChange( PropertyIds.BorderStyleItemArea );
				}
			}
		}

		#endregion //BorderStyleItemArea

		#region HeaderVisible

		/// <summary>
		/// Determines whether or not the header is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderVisible")]
		[LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean HeaderVisible
		{
			get
			{
				return this.headerVisible;
			}
			set
			{ 
				if ( value != this.headerVisible )
				{
					this.headerVisible = value;

					NotifyPropChange( PropertyIds.HeaderVisible );
				}
			}
		}

		#endregion //HeaderVisible
		#region Margins

		// Added outer and inner margins.

		#region ItemAreaOuterMargins

		/// <summary>
		/// Specifies the margins between the group and its parent. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If a margin is not set, then it'll be determined based on the visual style.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaOuterMargins")]
		[LocalizedCategory("LC_Appearance")]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins ItemAreaOuterMargins
		{
			get
			{
				if ( null == this.itemAreaOuterMargins )
				{
					// -1 on a side means the side is not set and is resolved later from the view
					// style by ItemAreaOuterMarginsResolved. The handler is attached when the
					// object is created, so later edits to a side are passed on as a change of
					// this property.
					this.itemAreaOuterMargins = new Margins( -1, -1, -1, -1, false );
					this.itemAreaOuterMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemAreaOuterMargins;
			}
		}
#endregion //ItemAreaOuterMargins

		#region ItemAreaInnerMargins

		/// <summary>
		/// Specifies the margins between the border of the group and the UltraExplorerBarItems the group contains.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If a margin is not set, then it'll be determined based on the visual style.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaInnerMargins")]
        [LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins ItemAreaInnerMargins
		{
			get
			{
				if ( null == this.itemAreaInnerMargins )
				{
					// -1 on a side means the side is not set and is resolved by
					// ItemAreaInnerMarginsResolved. The change handler is attached here so edits
					// to individual sides raise a property change on this object.
					this.itemAreaInnerMargins = new Margins( -1, -1, -1, -1, false );
					this.itemAreaInnerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemAreaInnerMargins;
			}
		}

		#endregion //ItemAreaInnerMargins

		#region ItemAreaOuterMarginsResolved

		/// <summary>
		/// Returns the ItemAreaOuterMargins with all of the values set. <see cref="ItemAreaOuterMargins"/>
		/// </summary>
		[Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Margins ItemAreaOuterMarginsResolved
		{
			get
			{
				// Without an owning explorer bar there is no view style to resolve against, so all
				// sides are zero.
				if ( null == this.ExplorerBar )
					return new Margins( 0, 0, 0, 0, false );

				// A new Margins instance is built on every read, so callers that change the
				// returned object never alter the stored margins or earlier results.
				this.itemAreaOuterMarginsResolved = new Margins( 0, 0, 0, 0, false );

				// In the Office 2003 and Office 2007 view styles with the navigation pane layout,
				// unset sides resolve to 0 except Bottom, which resolves to 1, and the method
				// returns early so the style-based defaults below are not applied. For example,
				// outer margins left at (-1, -1, -1, -1) resolve to (0, 0, 0, 1).
				if ( this.ExplorerBar.IsViewStyleOffice2003 || this.ExplorerBar.IsViewStyleOffice2007 )
				{
					if ( this.ExplorerBar.IsOutlookNavigationPaneStyle )
					{
						if ( this.ItemAreaOuterMargins.Left == -1 )
							this.itemAreaOuterMarginsResolved.Left = 0;
						else
							this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

						if ( this.ItemAreaOuterMargins.Top == -1 )
							this.itemAreaOuterMarginsResolved.Top = 0;
						else
							this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

						if ( this.ItemAreaOuterMargins.Right == -1 )
							this.itemAreaOuterMarginsResolved.Right = 0;
						else
							this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

						if ( this.ItemAreaOuterMargins.Bottom == -1 )
							this.itemAreaOuterMarginsResolved.Bottom = 1;
						else
							this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;

						return this.itemAreaOuterMarginsResolved;
					}
				}

				// For every other layout, an unset side falls back to a value chosen by view
				// style: explorer bar style gives 1, 0, 1, 1 for Left, Top, Right, Bottom, list
				// bar style gives 5 on every side, and any other style gives 2 on every side. A
				// side set explicitly, including 0, is used as is.
				if ( this.ItemAreaOuterMargins.Left == -1 )
					this.itemAreaOuterMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
				else
					this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

				if ( this.ItemAreaOuterMargins.Top == -1 )
					this.itemAreaOuterMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 0 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
				else
					this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

				if ( this.ItemAreaOuterMargins.Right == -1 )
					this.itemAreaOuterMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
				else
					this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

				if ( this.ItemAreaOuterMargins.Bottom == -1 )
					this.itemAreaOuterMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
				else
					this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;

				return this.itemAreaOuterMarginsResolved;
			}
		}
		#endregion 

		#region ItemAreaInnerMarginsResolved

		/// <summary>
		/// Returns the ItemAreaInnerMargins with all of the values set. <see cref="ItemAreaInnerMargins"/>
		/// </summary>
		[Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Margins ItemAreaInnerMarginsResolved
		{
			get
			{
				// With no owning explorer bar, every side resolves to zero.
				if ( null == this.ExplorerBar )
					return new Margins( 0, 0, 0, 0, false );
				
				// As with the outer margins, a fresh instance is built on each read, so the result
				// reflects the current view style and stored values.
				this.itemAreaInnerMarginsResolved = new Margins( 0, 0, 0, 0, false );

				// Unset inner sides resolve to 12, 9, 5, 9 for Left, Top, Right, Bottom in the
				// explorer bar view style and to 0 in every other style. For example, inner
				// margins of (-1, 4, -1, -1) in the explorer bar style resolve to (12, 4, 5, 9).
				if ( this.ItemAreaInnerMargins.Left == -1 )
					this.itemAreaInnerMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 12 : 0;
				else
					this.itemAreaInnerMarginsResolved.Left = this.ItemAreaInnerMargins.Left;

				if ( this.ItemAreaInnerMargins.Top == -1 )
					this.itemAreaInnerMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else
					this.itemAreaInnerMarginsResolved.Top = this.ItemAreaInnerMargins.Top;

				if ( this.ItemAreaInnerMargins.Right == -1 )
					this.itemAreaInnerMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 5 : 0;
				else
					this.itemAreaInnerMarginsResolved.Right = this.ItemAreaInnerMargins.Right;

				if ( this.ItemAreaInnerMargins.Bottom == -1 )
					this.itemAreaInnerMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else
					this.itemAreaInnerMarginsResolved.Bottom = this.ItemAreaInnerMargins.Bottom;

				return this.itemAreaInnerMarginsResolved;
			}
		}

		#endregion 
  
		#endregion // Margins

		#region ItemSort

		/// <summary>
		/// Returns or sets a value indicating whether the items within this group are forced to be sorted by a specific criteria.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemSort")]
        [LocalizedCategory( "LC_Behavior" )]
		public ItemSortType ItemSort
		{
			get
			{
				return this.itemSort;
			}
			set
			{ 
				if ( value != this.itemSort )
				{
					this.itemSort = value;

					NotifyPropChange( PropertyIds.ItemSort );
				}
			}
		}

		#endregion //ItemSort

		#region ItemSortComparer

		/// <summary>
		/// Returns or sets a custom comparer object used to sort the items in this group.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the comparer is not null, then this property is consulted to sort
		/// the items in each collection. For more information on sorting, see <see cref="UltraExplorerBar.ItemSortComparer"/></p>
		/// </remarks>
		[Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComparer ItemSortComparer
		{
			get
			{
				return this.itemSortComparer;
			}
			set
			{ 
				if ( value != this.itemSortComparer )
				{
					this.itemSortComparer = value;

					NotifyPropChange( PropertyIds.ItemSortComparer );
				}
			}
		}

		#endregion //ItemSortComparer

		#region NavigationAllowHide

		/// <summary>
		/// If true, then the user will be able to hide groups.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This setting applies only when ViewStyle is set to <see cref="Infragistics.Win.UltraWinExplorerBar.ViewStyle.OutlookNavigationPane"/>.
		/// When NavigationAllowHide is set to true then you'll get a little arrow at the top right corner of the
		/// group which when clicked will send the group into the overflow mode immediately allowing you to view
		/// other groups. When set to false, groups can only be sent to overflow mode by clicking on other groups.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NavigationAllowHide")]
        [LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean NavigationAllowHide
		{
			get
			{
				return this.navigationAllowHide;
			}
			set
			{ 
				if ( value != this.navigationAllowHide )
				{
					this.navigationAllowHide = value;

					NotifyPropChange( PropertyIds.NavigationAllowHide );
				}
			}
		}

		#region ShouldSerializeNavigationAllowHide

		/// <summary>
		/// Returns true of NavigationAllowHide has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNavigationAllowHide( )
		{
			return DefaultableBoolean.Default != this.navigationAllowHide;
		}
		
		#endregion // ShouldSerializeNavigationAllowHide

        #region ResetNavigationAllowHide

        /// <summary>
        /// Resent the NavigationAllowHide property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNavigationAllowHide()
        {
            this.NavigationAllowHide = DefaultableBoolean.Default;
        }

        #endregion // ResetNavigationAllowHide 

		#endregion // NavigationAllowHide

		#region NavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Gets/sets the text to display in the collapsed app area button. Only applicable when ViewStyle is set to OutlookNavigationPane.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NavigationPaneCollapsedGroupAreaText")]
		[LocalizedCategory("LC_Behavior")]
		public string NavigationPaneCollapsedGroupAreaText
		{
			get
			{
				// A null field is reported as an empty string, so readers never get null. Null
				// stays distinct from an empty string set explicitly: ShouldSerialize and
				// HasNavigationPaneCollapsedGroupAreaText test the field for null, not for empty
				// text.
				if ( null == this.navigationPaneCollapsedGroupAreaText )
					return string.Empty;

				return this.navigationPaneCollapsedGroupAreaText;
			}
			set
			{
				if ( value != this.navigationPaneCollapsedGroupAreaText )
				{
					this.navigationPaneCollapsedGroupAreaText = value;
					this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaText );
				}
			}
		}

		#region ShouldSerializeNavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Returns true of NavigationPaneCollapsedGroupAreaText has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaText( )
		{
			return null != this.navigationPaneCollapsedGroupAreaText;
		}
		
		#endregion // ShouldSerializeNavigationPaneCollapsedGroupAreaText

        #region ResetNavigationPaneCollapsedGroupAreaText

        /// <summary>
        /// Resent the NavigationPaneCollapsedGroupAreaText property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNavigationPaneCollapsedGroupAreaText()
        {
            // This assigns an empty string, not null, so after a reset the field is non-null and
            // ShouldSerializeNavigationPaneCollapsedGroupAreaText still returns true.
            this.NavigationPaneCollapsedGroupAreaText = string.Empty;
        }

        #endregion // ResetNavigationPaneCollapsedGroupAreaText 

		/// <summary>
		/// True whenever the text has been assigned, even an empty string; the public getter cannot
		/// tell this apart because it maps null to empty.
		/// </summary>
		internal bool HasNavigationPaneCollapsedGroupAreaText
		{
			get
			{
				return null != this.navigationPaneCollapsedGroupAreaText;
			}
		}

		#endregion // NavigationPaneCollapsedGroupAreaText

		#region Style

		/// <summary>
		/// Returns or sets a value indicating whether shortcuts should be displayed for this group.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public GroupStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{ 
				if ( value != this.style )
				{
					this.style = value;

					NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		#endregion //Style

		#region ShowExpansionIndicator

		// Made the ExplorerBarGroup collapsible.
		// 
		/// <summary>
		/// Specifies whether to display an expansion arrow button for the group. Clicking the button allows you to alternate expanding and collapsing the group.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ShowExpansionIndicator")]
        [LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean ShowExpansionIndicator
		{
			get
			{
				return this.showExpansionIndicator;
			}
			set
			{
				if ( value != this.showExpansionIndicator )
				{
					this.showExpansionIndicator = value;

					NotifyPropChange( PropertyIds.ShowExpansionIndicator );
				}
			}
		}

		#endregion //ShowExpansionIndicator
		
		#region InternalSetStyle
		/// <summary>
		/// Writes the field directly, bypassing the Style setter, so no property change
		/// notification is raised.
		/// </summary>
		internal void InternalSetStyle( GroupStyle style )
		{
			this.style = style;
		}
		#endregion // InternalSetStyle 
	
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property is changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The source is compared by reference against each sub-object to pick the property id
			// that the change is reported under. Changes from any other source are not forwarded.
			if ( propChange.Source == this.appearancesLarge )
			{
				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
				return;
			}

			if ( propChange.Source == this.appearancesSmall )
			{
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
				return;
			}

			// Margin support
			if ( propChange.Source == this.itemAreaOuterMargins )
			{
				this.NotifyPropChange( PropertyIds.ItemAreaOuterMargins, propChange );
				return;
			}
			
			// Margin support
			if ( propChange.Source == this.itemAreaInnerMargins )
			{
				this.NotifyPropChange( PropertyIds.ItemAreaInnerMargins, propChange );
				return;
			}
		}

		#endregion //OnSubObjectPropChanged	

		#region ToString

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns>Returns string.Empty in design mode to ensure the control doesn't get serialized as a string.</returns>
		public override string ToString( )
		{
			// In design mode an empty string is returned so the designer does not serialize this
			// object as a string; outside design mode, or with no owning explorer bar, the base
			// text is used.
			if ( null != this.ExplorerBar && this.ExplorerBar.IsDesignMode )
				return string.Empty;
							
			return base.ToString( );
		}

		#endregion //ToString		
    
		#region ShouldSerialize Methods

		/// <summary>
		/// Returns a boolean indicating whether any of the value type properties of the AppearanceBase object have been modified.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize() 
		{
			// ItemSortComparer is part of this check, so a non-null comparer alone makes the
			// object report that it should be serialized.
			if ( this.ShouldSerializeAllowDrag( )					||
				this.ShouldSerializeAllowItemDrop( )				||
				this.ShouldSerializeAllowItemUncheck( )				||
				this.ShouldSerializeAppearancesLarge( )				||
				this.ShouldSerializeAppearancesSmall( )				||
				this.ShouldSerializeContainerHeight( )				||
				this.ShouldSerializeHeaderButtonStyle( )			||
                ShouldSerializeBorderStyleItemArea( )					||
				this.ShouldSerializeHeaderVisible( )				||
				this.ShouldSerializeItemSort( )						||
				this.ShouldSerializeItemSortComparer( )				||
				this.ShouldSerializeStyle( )						||
				this.ShouldSerializeItemAreaOuterMargins( )			||
				this.ShouldSerializeItemAreaInnerMargins( )			||
				this.ShouldSerializeNavigationAllowHide( )			||
				this.ShouldSerializeShowExpansionIndicator( )		||
				this.ShouldSerializeNavigationPaneCollapsedGroupAreaText( )		)
				return true;

			return base.ShouldSerialize();
		}
    
		/// <summary>
		/// Returns true of AllowDrag has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeAllowDrag( )
		{
			return DefaultableBoolean.Default != this.allowDrag;
		}

		/// <summary>
		/// Returns true of AllowItemDrop has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeAllowItemDrop( )
		{
			return DefaultableBoolean.Default != this.allowItemDrop;
		}
		/// <summary>
		/// Returns true of AllowItemUncheck has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeAllowItemUncheck( )
		{
			return DefaultableBoolean.Default != this.allowItemUncheck;
		}

		/// <summary>
		/// Returns true of ContainerHeight has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeContainerHeight( )
		{
			// -1 is the default ContainerHeight, matching the field initializer and
			// ResetContainerHeight.
			return -1 != this.containerHeight;
		}

		/// <summary>
		/// Returns true if HeaderButtonStyle property has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeHeaderButtonStyle()
		{
			return UIElementButtonStyle.Default != this.headerButtonStyle;
		}

		/// <summary>
		/// Returns true if BorderStyleItemArea property has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeBorderStyleItemArea()
		{
			return UIElementBorderStyle.Default != this.borderStyleItemArea;
		}

		/// <summary>
		/// Returns true if HeaderVisible property has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeHeaderVisible()
		{
			return DefaultableBoolean.Default != this.headerVisible;
		}

		// Margin support
		//
        #region ShouldSerializeItemAreaOuterMargins
		/// <summary>
		/// Returns true of ItemAreaOuterMargins has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeItemAreaOuterMargins( )
		{
			// Margins that were never created count as unmodified; otherwise the Margins object
			// decides from its own sides.
			return null != this.itemAreaOuterMargins && this.itemAreaOuterMargins.ShouldSerialize();
		}
		#endregion

		#region ShouldSerializeItemAreaInnerMargins
		/// <summary>
		/// Returns true of ItemAreaInnerMargins has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeItemAreaInnerMargins( )
		{
			return null != this.itemAreaInnerMargins && this.itemAreaInnerMargins.ShouldSerialize();
		}
		#endregion
		
		/// <summary>
		/// Returns true of ItemSort has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeItemSort( )
		{
			return ItemSortType.Default != this.itemSort;
		}

		/// <summary>
		/// Returns true of ItemSortComparer has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeItemSortComparer( )
		{
			return null != this.itemSortComparer;
		}

		/// <summary>
		/// Returns true of Style has been modified from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeStyle( )
		{
			return GroupStyle.Default != this.style;
		}

		#region ShouldSerializeAppearancesSmall
	
		/// <summary>
		/// Resturns true if de object contains ane not empty aparerance
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearancesSmall()
		{
			// An appearances collection that was never created counts as unmodified, so this check
			// never forces its creation.
			return ( null != this.appearancesSmall && this.appearancesSmall.ShouldSerialize() );
		}
		#endregion // ShouldSerializeAppearancesSmall
			
		#region ShouldSerializeAppearancesLarge
	
		/// <summary>
		/// Returns true if de object contains ane not empty aparerance
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearancesLarge()
		{
			return ( null != this.appearancesLarge && this.appearancesLarge.ShouldSerialize() );
		}
		#endregion //ShouldSerializeAppearancesLarge
    
		#region ShouldSerializeShowExpansionIndicator

		/// <summary>
		/// Returns true if ShowExpansionIndicator property is not default.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeShowExpansionIndicator()
		{
			return DefaultableBoolean.Default != this.showExpansionIndicator;
		}

		#endregion // ShouldSerializeShowExpansionIndicator
		#endregion // ShouldSerialize Methods

		#region Reset Methods

		/// <summary>
		/// Resets all of the properties of the AppearanceBase object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Reset() 
		{
			// Each property is reset through its own Reset method, so each raises its own change
			// notification when its value actually changes; the base class is reset last.
			this.ResetAllowDrag( );
			this.ResetAllowItemDrop( );
			this.ResetAllowItemUncheck( );
			this.ResetAppearancesSmall( );
			this.ResetAppearancesLarge();
			this.ResetContainerHeight( );
			this.ResetHeaderButtonStyle( );
            this.ResetBorderStyleItemArea();
			this.ResetHeaderVisible( );
			this.ResetItemAreaOuterMargins( );
			this.ResetItemAreaInnerMargins( );
			this.ResetItemSort( );
			this.ResetItemSortComparer( );
			this.ResetNavigationAllowHide( );
			this.ResetShowExpansionIndicator( );
			this.ResetNavigationPaneCollapsedGroupAreaText( );
			this.ResetStyle( );

			base.Reset(); 
		}

		/// <summary>
		/// Resets the AllowDrag property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDrag()
		{
			this.AllowDrag = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AllowItemDrop property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowItemDrop()
		{
			this.AllowItemDrop = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AllowItemUncheck property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowItemUncheck()
		{
			this.AllowItemUncheck = DefaultableBoolean.Default;
		}

        #region ResetContainerHeight

        /// <summary>
        /// Resets the ContainerHeight property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetContainerHeight()
        {
            this.ContainerHeight = -1;
        }

        #endregion // ResetContainerHeight	

		/// <summary>
		/// Resets the HeaderButtonStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderButtonStyle()
		{
			this.HeaderButtonStyle = UIElementButtonStyle.Default;
		}
        
        /// <summary>
        /// Resets the BorderStyleItemArea property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderStyleItemArea()
        {
            this.BorderStyleItemArea = UIElementBorderStyle.Default;
        }

        /// <summary>
        /// Resets the HeaderVisible property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHeaderVisible()
        {
            this.HeaderVisible = DefaultableBoolean.Default;
        }

		// Added margin support
		//
		#region ResetItemAreaOuterMargins

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAreaOuterMargins( )
		{
			// The margins are replaced with a new all-unset instance rather than cleared in place,
			// and this setter path raises the change notification itself. A SubObjectPropChanged
			// handler is attached to the replacement, so later edits to its sides are forwarded.
			this.itemAreaOuterMargins = new Margins( -1, -1, -1, -1, false );
			this.itemAreaOuterMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ItemAreaOuterMargins );
		}

		#endregion // ResetItemAreaOuterMargins
  
		#region ResetItemAreaInnerMargins

		/// <summary>
		/// Resets the property to its default value.
		/// </summary> 
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAreaInnerMargins( )
		{
			// Replaced by a new all-unset instance; the change notification is raised explicitly
			// here because no property setter is involved.
			this.itemAreaInnerMargins = new Margins( -1, -1, -1, -1, false );
			this.itemAreaInnerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ItemAreaInnerMargins );
		}

		#endregion // ResetItemAreaInnerMargins
		
		/// <summary>
		/// Resets the ItemSort property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSort()
		{
			this.ItemSort = ItemSortType.Default;
		}

		/// <summary>
		/// Resets the ItemSortComparer property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSortComparer()
		{
			this.ItemSortComparer = null;
		}
		
		#region ResetStyle

		/// <summary>
		/// Resets the Style property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetStyle()
		{
			this.Style = GroupStyle.Default;
		}

		#endregion // ResetStyle 
	
		#region ResetAppearancesSmall
	
		/// <summary>
		/// Resets the AppearancesSmall property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearancesSmall( )
		{
			// When the collection was never created there is nothing to reset and no notification
			// is raised; an existing collection is reset in place rather than replaced, so its
			// change handler stays attached.
			if ( null != this.appearancesSmall )
			{
				this.appearancesSmall.Reset();
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}
		#endregion // ResetAppearancesSmall
			
		#region ResetAppearancesLarge
	
		/// <summary>
		/// Resets the AppearancesLarge property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearancesLarge( )
		{
			// Reset in place only when the collection exists, keeping its change handler and
			// raising a notification afterwards.
			if ( null != this.appearancesLarge )
			{
				this.appearancesLarge.Reset();
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}
		#endregion // ResetAppearancesLarge

		#region ResetShowExpansionIndicator

		/// <summary>
		/// Resets the ShowExpansionIndicator property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowExpansionIndicator()
		{
			this.ShowExpansionIndicator = DefaultableBoolean.Default;
		}

		#endregion // ResetShowExpansionIndicator
		#endregion // Reset Methods

		#region Clone

		// Cloneable code

		internal UltraExplorerBarGroupSettings Clone()
		{
			// The clone gets the same owner as this object and then copies the settings from it
			// through InitializeFrom.
			UltraExplorerBarGroupSettings clone = new UltraExplorerBarGroupSettings( this.Owner );
            
			clone.InitializeFrom( this );          
                       
			return clone;
		}

		#endregion //Clone

		#region InitializeFrom

		// Cloneable code
		internal protected override void InitializeFrom(UltraExplorerBarSettingsBase sourceGroupSettings)
		{
			base.InitializeFrom (sourceGroupSettings);

			// The cast uses as, so a source that is not an UltraExplorerBarGroupSettings gives
			// null and the first field access below throws a NullReferenceException.
			UltraExplorerBarGroupSettings source = sourceGroupSettings as UltraExplorerBarGroupSettings;

			this.allowDrag				= source.allowDrag;
			this.allowItemDrop			= source.allowItemDrop;
			this.allowItemUncheck		= source.allowItemUncheck;
			// Reading through the properties creates the source's appearances if they do not yet
			// exist, and each is cloned so the two objects do not share appearance collections.
			this.appearancesLarge		= source.AppearancesLarge.Clone();
			this.appearancesSmall		= source.AppearancesSmall.Clone();
			this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.borderStyleItemArea    = source.borderStyleItemArea;
			this.headerButtonStyle		= source.headerButtonStyle;
			this.headerVisible			= source.headerVisible;
			// These margin objects are copied into new instances, so the source and this object
			// do not share Margins instances after the copy.
			this.itemAreaInnerMargins	= this.CopyMargins( source.itemAreaInnerMargins );
			this.itemAreaOuterMargins	= this.CopyMargins( source.itemAreaOuterMargins );
			this.itemSort				= source.itemSort;
			this.itemSortComparer		= source.itemSortComparer;
			this.navigationAllowHide	= source.navigationAllowHide;
			this.style					= source.style;
			this.tagValue				= source.tagValue;
			this.containerHeight		= source.containerHeight;
			this.showExpansionIndicator	= source.showExpansionIndicator;
			this.navigationPaneCollapsedGroupAreaText = source.navigationPaneCollapsedGroupAreaText;
		}

		private Margins CopyMargins( Margins sourceMargins )
		{
			if ( null == sourceMargins )
				return null;

			Margins margins = (Margins)sourceMargins.Clone( );
			margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return margins;
		}

		#endregion //InitializeFrom		
    
		#region Group

		internal UltraExplorerBarGroup Group
		{
			get
			{
				// Null when the owner is not a group, for example when these settings belong to
				// another kind of owner.
				return this.Owner as UltraExplorerBarGroup;
			}
		}

		#endregion // Group

	}

}
