/*
 * Defines the abstract base of every toolbar tool. It keeps per-tool state in two bags: shared
 * properties that are read through the underlying tool, and instance properties. It also keeps
 * customization values that are cached when a tool leaves its collection. Binary serialization is
 * symmetric: a constructor walks named entries into fields, and GetObjectData writes only the
 * values that differ from the defaults that constructor assumes. The class also works as a key tip
 * provider for ribbon, Quick Access Toolbar and backstage navigation. Tools are ordered by click
 * count, then priority, then index. Most resolved properties fall back from a customized value, to
 * the underlying tool's settings, to a type default.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The base class for all tools.
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DesignerSerializer( "Infragistics.Win.UltraWinToolbars.ToolCodeDomSerializer, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]		
	[DefaultProperty("SharedProps")]
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Private Vars

		/// <summary>
		/// Default layout measurements shared by tool sizing code; the default width, minimum width
		/// and height all start at 16.
		/// </summary>
		internal const int DEFAULT_MIN_TOOL_WIDTH		= 16;
		internal const int DEFAULT_TOOL_WIDTH			= 16;
		internal const int DEFAULT_TOOL_HEIGHT			= 16;
		internal const int DEFAULT_IMAGE_PADDING		= 2;
		internal const int DEFAULT_TEXT_PADDING			= 1;
		internal const int DEFAULT_BORDER_WIDTH			= 1;
		internal const int DEFAULT_GLYPH_PADDING		= 5;

		/// <summary>
		/// Read through SharedProps on both this tool and its underlying tool for priority,
		/// caption, accessible role, customizer caption and instance lists.
		/// </summary>
		private SharedProps				sharedProps;
        /// <summary>
        /// Per-instance settings; CompareTo treats a null value as zero clicks, and an underlying
        /// tool's caption stored here still wins over the shared caption.
        /// </summary>
        private InstanceProps			instanceProps;

		/// <summary>
		/// Source tool of a clone; key tip equality treats a clone and this source as the same
		/// provider.
		/// </summary>
		private ToolBase				clonedFromTool;
		private int						springWidth;

		private object					editValue;

		/// <summary>
		/// Exposed read-only through AttachedParentTool.
		/// </summary>
		private ToolBase				attachedParentTool;

		/// <summary>
		/// Set only when the tool is added to a collection whose owner is accepted in
		/// OnAddedToCollection, and cleared when it is removed from that same collection.
		/// </summary>
		private ToolsCollectionBase		parentCollection;

		// Track if tooltip is displayed for this tool
		private bool					toolTipDisplayed;

		// Cache the state the tool was last in when bumped from the collection 
		//
		private DefaultableBoolean						customizedIsFirstInGroup = DefaultableBoolean.Default;
		/// <summary>
		/// Default means no customization was recorded; GetObjectData writes these only when their
		/// ShouldSerialize checks pass.
		/// </summary>
		private DefaultableBoolean						customizedRecentlyUsed = DefaultableBoolean.Default;
		private DefaultableBoolean						customizedVisible = DefaultableBoolean.Default;
		private ToolDisplayStyle						customizedDisplayStyle = ToolDisplayStyle.Default;

		/// <summary>
		/// The fields below identify the underlying tool by type, owner type, owner key and
		/// occurrence.
		/// </summary>
		private ToolBase				underlyingTool;

		/// <summary>
		/// Written to serialization as a string; when it is null, none of the owner type or
		/// occurrence entries are written either.
		/// </summary>
		private ToolTypeID				underlyingToolTypeID;
        /// <summary>
        /// Serialized on its own whenever it is non-empty, independent of the type ID.
        /// </summary>
        private string					underlyingToolOwnerKey;
        private int					    underlyingToolOwnerOccurrence;

		private ToolOwnerType			underlyingToolOwnerType;
		/// <summary>
		/// Zero is the unset value, so only values above zero are serialized.
		/// </summary>
		private int						cachedOwnerOccurrence = 0;

		private string					captionAsToolTip;
		private string					captionAsToolTipSource;

		private bool					bumpedFromToolbar;

		private int						clickCount = 0;

		/// <summary>
		/// Starts empty instead of null, so string operations on it need no null check.
		/// </summary>
		private string					customizedCaption = string.Empty;
		/// <summary>
		/// -1 marks an unknown position; cachedOwnerIndex is serialized only when it is zero or
		/// more, and deserialization falls back to -1.
		/// </summary>
		private int						cachedOwnerIndex = -1;
		private int						index = -1;
		private int						cachedUnCustomizedIndex = -1;
		private int						cachedMergeOrder = -1;

		private bool                    isCloningForMenuInstance = false;

		private bool					inherited = false;

		private System.Windows.Forms.AccessibleObject accessibleObject = null;

		private bool wasReplacedDuringMerge = false;

		private bool					isCopyingToolSettings	= false;

		private System.Drawing.Image	customizedImage			= null;

		// Remember whether a tool is cloned.
		//
		private bool					isClonedTool			= false;

		private ToolSizeInfo			currentToolSizeInfo = null;

		private LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo = null;

		private bool						isSerializing = false;

		private bool						isInstanceInherited = false;

        /// <summary>
		/// Flag to specify whether tool is being cloned for popup menu tools.
		/// </summary>
        private bool                        isCloningForRootTool = false;

		private ToolsCollectionBase			unCustomizedParentCollection = null;

		private bool						forceDrawAsActive = false;

		private MdiMergeState				mdiMergeState;

		private bool						isStockItem = false;

		private object						ribbonCustomizedSmallImage = null;
		private object						ribbonCustomizedLargeImage = null;
		private object						ribbonCustomizedStockSmallImage = null;
		private object						ribbonCustomizedStockLargeImage = null;
		private bool						delayUnderlyingToolHookup = false;
		private RibbonToolSize				ribbonCustomizedPreferredSize = RibbonToolSize.Default;
		private RibbonToolSize				ribbonCustomizedMinimumSize = RibbonToolSize.Default;
		private DefaultableBoolean			ribbonCustomizedVisibility = DefaultableBoolean.Default;

		#endregion Private Vars

		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBase"/> class
        /// </summary>
		protected ToolBase(string key)
		{
			// An empty or null key is allowed only for special tools; for any other tool this
			// throws before Key is assigned.
			if ( null == key || key.Length < 1 )
			{
				if ( ! this.IsSpecialTool )
					throw new System.ArgumentNullException(SR.GetString("LE_V2_Exception_64") );
			}

			this.Key = key;
		}
		
		#endregion Constructor

		#region IComparable Members

		/// <summary>
		/// A non-ToolBase argument becomes null through the as cast, so it compares as smaller than
		/// this tool and the result is 1.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			return this.CompareTo( obj as ToolBase );
		}

		/// <summary>
		/// Compares the tool to another by comparing the click count and priorities.
		/// </summary>
		/// <param name="tool">Other tool</param>
		/// <returns>0, -1 or 1 depending on the comparison result.</returns>
		protected virtual int CompareTo( ToolBase tool )
		{
			// Null sorts before any tool.
			if ( null == tool )
				return 1;

			// If comparing with itself then return 0
			//
			if ( tool == this )
				return 0;

			// Priority is always taken from SharedProps, while click counts depend on
			// InstanceProps being present.
			int thatPriority = tool.SharedProps.Priority;
			int thisPriority = this.SharedProps.Priority;

			// A tool without InstanceProps counts as never clicked.
			int thatClickCount = 0;
			int thisClickCount = 0;

			if ( null != tool.InstanceProps )
				thatClickCount = tool.ClickCount;

			if ( null != this.InstanceProps )
				thisClickCount = ClickCount;
			
			// Click count decides first. For example, this at 3 clicks against one at 5 returns
			// -1, whatever the priorities.
			if ( thisClickCount < thatClickCount )
                return -1;

			if ( thisClickCount > thatClickCount )
				return 1;

			// Priority is checked only on equal click counts. For example, both at 2 clicks with
			// priorities 1 and 4 returns -1.
			if ( thisPriority < thatPriority )
				return -1;

			if ( thisPriority > thatPriority )
				return 1;

			// On a full tie the result is never 0. This tool reports -1 when its Index is greater
			// than or equal to the other's (4 against 2 gives -1) and 1 otherwise (1 against 2
			// gives 1).
			if ( tool.Index <= this.Index )
				return -1;
			
			return 1;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBase"/> class from serialized data.
        /// </summary>
        protected ToolBase( SerializationInfo info, StreamingContext context )
        {
            // Walks the entries present rather than asking for each name. Absent entries leave
            // field initializers in place, and unrecognized names are skipped.
            SerializationInfoEnumerator	enumerator = info.GetEnumerator();
	
			while (enumerator.MoveNext()) 
			{
				SerializationEntry	entry		= enumerator.Current;
				string				entryName	= entry.Name;

				switch ( entryName)
				{
					case "InstanceProps":

						// Stays null when the stream carries no InstanceProps entry, matching
						// GetObjectData, which omits it when ShouldSerializeInstanceProps is
						// false.
						this.instanceProps = (InstanceProps)Utils.DeserializeProperty( entry, typeof( InstanceProps ), null );
						break;

					case "CustomizedCaption":

						this.customizedCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), customizedCaption );
						break;

					case "CustomizedImage":

						this.customizedImage = (Image)Utils.DeserializeProperty( entry, typeof( Image ), customizedImage );
						break;

					case "CustomizedDisplayStyle":

						this.customizedDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( entry,
							typeof( ToolDisplayStyle ),
							customizedDisplayStyle );
							
						break;

					case "CustomizedIsFirstInGroup":

						this.customizedIsFirstInGroup = (DefaultableBoolean)Utils.DeserializeProperty( entry,
							typeof( DefaultableBoolean ),
							customizedIsFirstInGroup );
						
						break;

					case "CustomizedRecentlyUsed":

						this.customizedRecentlyUsed = (DefaultableBoolean)Utils.DeserializeProperty( entry,
							typeof( DefaultableBoolean ),
							customizedRecentlyUsed );

						break;

					case "CustomizedVisible":

						this.customizedVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry,
							typeof( DefaultableBoolean ),
							customizedVisible );

						break;

					case "Key":

						// The key passed to the base constructor is kept as the fallback when the
						// stored value cannot be read.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;

					case "SharedProps":

						this.sharedProps = (SharedProps)Utils.DeserializeProperty( entry, typeof( SharedProps ), null );
						break;

					// The tag entry uses a shared name constant and its own deserialization
					// routine, mirroring SerializeTag on the write side.
					case TagSerializationName:

						DeserializeTag( entry );
						break;

                    case "UnderlyingToolTypeID":
                        {
							// A missing or unreadable string leaves underlyingToolTypeID at its
							// default instead of parsing null.
							string toolTypeId = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
							if ( null == toolTypeId )
								break;

							this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromString( toolTypeId );

							break;
						}

					case "UnderlyingToolOwnerIsMenu":
						{
							// A legacy boolean flag: true sets PopupMenu, but false never clears
							// an owner type already read. GetObjectData writes this flag before
							// UnderlyingToolOwnerType, so in that entry order the explicit owner
							// type overrides it.
							bool isMenu = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.underlyingToolOwnerType == ToolOwnerType.PopupMenu );
							if ( isMenu )
								this.underlyingToolOwnerType = ToolOwnerType.PopupMenu;

							break;
						}


					case "UnderlyingToolOwnerType":

						this.underlyingToolOwnerType = (ToolOwnerType)Utils.DeserializeProperty( entry,
							typeof( ToolOwnerType ),
							this.underlyingToolOwnerType );
						
						break;

					case "UnderlyingToolOwnerOccurrence":

						this.underlyingToolOwnerOccurrence = (int)Utils.DeserializeProperty( entry,
							typeof( int ),
							this.underlyingToolOwnerOccurrence );
						
						break;

					case "UnderlyingToolOwnerKey":

						this.underlyingToolOwnerKey = (string)Utils.DeserializeProperty( entry,
							typeof( string ),
							this.underlyingToolOwnerKey );
						
						break;

					case "WasReplacedDuringMerge":

						this.wasReplacedDuringMerge = (bool)Utils.DeserializeProperty( entry,
							typeof( bool ),
							this.wasReplacedDuringMerge );

						break;

					case "CachedOwnerIndex":

						// Deserialized defaults of -1 and 0 match the unset values that
						// GetObjectData skips.
						this.cachedOwnerIndex = (int)Utils.DeserializeProperty( entry,
							typeof( int ),
							-1 );

						break;

					case "CachedOwnerOccurrence":

						this.cachedOwnerOccurrence = (int)Utils.DeserializeProperty( entry,
							typeof( int ),
							0 );

						break;

					case "IsClonedTool":

						this.isClonedTool = (bool)Utils.DeserializeProperty( entry,
							typeof( bool ),
							false );

						break;

					case "IsStockItem":

						this.isStockItem = (bool)Utils.DeserializeProperty( entry,
							typeof( bool ),
							false );

						break;

					case "RibbonCustomizedSmallImage":

						// Ribbon images are stored as untyped objects, so they are read without a
						// target type.
						this.ribbonCustomizedSmallImage = Utils.DeserializeObjectProperty( entry );
						break;

					case "RibbonCustomizedLargeImage":

						this.ribbonCustomizedLargeImage = Utils.DeserializeObjectProperty( entry );
						break;

					case "RibbonCustomizedStockSmallImage":

						this.ribbonCustomizedStockSmallImage = Utils.DeserializeObjectProperty( entry );
						break;

					case "RibbonCustomizedStockLargeImage":

						this.ribbonCustomizedStockLargeImage = Utils.DeserializeObjectProperty( entry );
						break;

					case "RibbonCustomizedPreferredSize":

						// Falls back to RibbonToolSize.Default, the same value the field starts
						// with.
						this.ribbonCustomizedPreferredSize = (RibbonToolSize)Utils.DeserializeProperty( entry,
							typeof( RibbonToolSize ),
							RibbonToolSize.Default );

						break;

					case "RibbonCustomizedMinimumSize":

						this.ribbonCustomizedMinimumSize = (RibbonToolSize)Utils.DeserializeProperty( entry,
							typeof( RibbonToolSize ),
							RibbonToolSize.Default );

						break;

					case "RibbonCustomizedVisibility":

						this.ribbonCustomizedVisibility = (DefaultableBoolean)Utils.DeserializeProperty( entry,
							typeof( DefaultableBoolean ),
							DefaultableBoolean.Default );

						break;
				}
			}
        }

		/// <summary>
		/// Writes the state of the tool into the serialization info.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Every entry except Key is gated, so a freshly created tool serializes little beyond
			// its key and tag.
			if ( this.ShouldSerializeInstanceProps() )
				Utils.SerializeProperty(info, "InstanceProps", instanceProps );

			// Key is always written because the deserializing constructor needs it for every tool.
			Utils.SerializeProperty(info, "Key", this.Key );

			if ( this.ShouldSerializeSharedProps() )
				Utils.SerializeProperty(info, "SharedProps", this.sharedProps );

			this.SerializeTag( info );

			if ( this.ShouldSerializeCustomizedCaption( false ) )
				Utils.SerializeProperty(info, "CustomizedCaption", this.CustomizedCaption );

			if ( this.ShouldSerializeCustomizedDisplayStyle( false ) )
				Utils.SerializeProperty(info, "CustomizedDisplayStyle",	(object)this.CustomizedDisplayStyle );

			if ( this.ShouldSerializeCustomizedIsFirstInGroup( false ) )
				Utils.SerializeProperty(info, "CustomizedIsFirstInGroup", (object)this.CustomizedIsFirstInGroup );

			if ( this.ShouldSerializeCustomizedRecentlyUsed( false ) )
				Utils.SerializeProperty(info, "CustomizedRecentlyUsed",	(object)this.CustomizedRecentlyUsed );

			if ( this.ShouldSerializeCustomizedVisible( false ) )
				Utils.SerializeProperty(info, "CustomizedVisible", (object)this.CustomizedVisible );

			// The owner type, occurrence and legacy menu flag only have meaning alongside a type
			// ID, so they are written as a group.
			if ( null != this.underlyingToolTypeID )
			{
				Utils.SerializeProperty( info, "UnderlyingToolTypeID", underlyingToolTypeID.ToString() );

				if ( this.underlyingToolOwnerType == ToolOwnerType.PopupMenu )
				{
					// The legacy boolean is written in addition to the owner type, so readers that
					// only know UnderlyingToolOwnerIsMenu still see popup menu owners.
					Utils.SerializeProperty( info, "UnderlyingToolOwnerIsMenu", true );
				}

				Utils.SerializeProperty( info, "UnderlyingToolOwnerOccurrence", (int)this.underlyingToolOwnerOccurrence );

				Utils.SerializeProperty( info, "UnderlyingToolOwnerType", 
					this.underlyingToolOwnerType );
			}

			// The owner key is written independently of the type ID group.
			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( this.underlyingToolOwnerKey ) )
			{
				Utils.SerializeProperty( info, "UnderlyingToolOwnerKey", this.underlyingToolOwnerKey );
			}
					
			// Only a true value is written, because the reader's default is false.
			if ( this.wasReplacedDuringMerge )
				Utils.SerializeProperty( info, "WasReplacedDuringMerge", this.wasReplacedDuringMerge );

			if ( this.ShouldSerializeCustomizedImage( false ) )
				Utils.SerializeProperty( info, "CustomizedImage", this.CustomizedImage );

			// Serialize the cachedOwnerIndex and cachedOwnerOccurrence only if the context
			// is set to true.
			// 
			bool serializeIndexOccurrence = context.Context is bool && (bool)context.Context;
			if ( serializeIndexOccurrence )
			{
				if ( this.cachedOwnerIndex >= 0 )
					Utils.SerializeProperty( info, "CachedOwnerIndex", this.cachedOwnerIndex );

                if ( this.cachedOwnerOccurrence > 0 )
					Utils.SerializeProperty( info, "CachedOwnerOccurrence", this.cachedOwnerOccurrence );
			}

			// Both flags are written only when true, since the deserializing constructor defaults
			// them to false.
			if ( this.isClonedTool )
                Utils.SerializeProperty( info, "IsClonedTool", true );

			if ( this.isStockItem )
                Utils.SerializeProperty( info, "IsStockItem", this.isStockItem );

			// Each ribbon customization is gated by its own ShouldSerialize check, and the image
			// values go through the object serializer, matching DeserializeObjectProperty.
			if ( this.ShouldSerializeRibbonCustomizedSmallImage( ) )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedSmallImage", this.RibbonCustomizedSmallImage );

			if ( this.ShouldSerializeRibbonCustomizedLargeImage( ) )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedLargeImage", this.RibbonCustomizedLargeImage );

			if ( this.ShouldSerializeRibbonCustomizedStockSmallImage( ) )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedStockSmallImage", this.RibbonCustomizedStockSmallImage );

			if ( this.ShouldSerializeRibbonCustomizedStockLargeImage( ) )
				Utils.SerializeObjectProperty( info, "RibbonCustomizedStockLargeImage", this.RibbonCustomizedStockLargeImage );

			if ( this.ShouldSerializeRibbonCustomizedPreferredSize( ) )
				Utils.SerializeProperty( info, "RibbonCustomizedPreferredSize", this.ribbonCustomizedPreferredSize );

			if ( this.ShouldSerializeRibbonCustomizedMinimumSize( ) )
				Utils.SerializeProperty( info, "RibbonCustomizedMinimumSize", this.ribbonCustomizedMinimumSize );

			if ( this.ShouldSerializeRibbonCustomizedVisibility( ) )
				Utils.SerializeProperty( info, "RibbonCustomizedVisibility", this.ribbonCustomizedVisibility );
		}
		

		#endregion //IComparable Members

		#region IKeyTipProvider Members

		bool IKeyTipProvider.Activate( )
		{
			// Hidden tools refuse key tip activation without touching ribbon focus.
			if ( !this.VisibleResolved )
				return false;

			// Focus is moved within the ribbon for each matching container: ribbon group, Quick
			// Access Toolbar and tab item toolbar are checked separately, each with its own
			// RibbonItemType. Then the tool's own activation result is returned.
			if ( this.OwnerIsRibbonGroup )
				this.OwningRibbonGroup.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.RibbonTool, this ), this.BringIntoViewOnKeyTipActivate );

			QuickAccessToolbar qat = this.OwningToolbarInternal as QuickAccessToolbar;
			if ( null != qat )
				qat.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.QatTool, this ), this.BringIntoViewOnKeyTipActivate );

			RibbonTabItemToolbar ribbonTabItemToolbar = this.OwningToolbarInternal as RibbonTabItemToolbar;
			if ( null != ribbonTabItemToolbar )
				ribbonTabItemToolbar.Ribbon.SetNestedItemWithFocus( new RibbonItem( RibbonItemType.TabItemToolbarTool, this ), this.BringIntoViewOnKeyTipActivate );

			return this.OnKeyTipActivate( );
		}

		System.Drawing.ContentAlignment IKeyTipProvider.Alignment
		{
			get
			{
				// Root tools anchor their key tip top-left, and Quick Access Toolbar tools
				// top-center. Any other tool takes the alignment computed with its location in
				// GetKeyTipLocationInfo, which Location also uses.
				if ( this.IsRootTool )
					return System.Drawing.ContentAlignment.TopLeft;
				else if ( this.IsOnQat )
					return System.Drawing.ContentAlignment.TopCenter;

				System.Drawing.ContentAlignment align;
				System.Drawing.Point location;
				this.GetKeyTipLocationInfo( out location, out align );
				return align;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get
			{
				// We don't want to auto generate mnemonics for tools. Tools simply need a key
				// tip caption, a mnemonic is optional.
				//
				return null;
			}
		}

		string IKeyTipProvider.Caption
		{
			get
			{
				// Quick Access Toolbar tools report no caption, and Mnemonic reads this same
				// property, so they get no mnemonic from their caption text.
				if ( this.IsOnQat )
					return null;

				return this.CaptionResolved;
			}
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get
			{
				return this.DeactivateParentContainersOnKeyTipActivate;
			}
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			// Providers must be the same runtime type before clone relationships are checked, so a
			// tool never equals a provider of a different class.
			if ( null == provider )
				return false;
			else if ( this == provider )
				return true;
			else if ( this.GetType( ) != provider.GetType( ) )
				return false;

			// Consider cloned tools equal to the ones they are cloned from.
			// 
			ToolBase pt = (ToolBase)provider;
			// Cloning equality is checked one level deep in each direction. Two clones of the same
			// source are not considered equal here.
			if ( this.isClonedTool && this.ClonedFromTool == pt )
				return true;

			if ( pt.isClonedTool && pt.ClonedFromTool == this )
				return true;

			return false;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer( )
		{
			return this.GetKeyTipContainer( );
		}

		bool IKeyTipProvider.IsEnabled
		{
			get
			{
				return this.EnabledResolved;
			}
		}

		bool IKeyTipProvider.IsVisible
		{
			get
			{
				// Without a UI element the tool cannot show a key tip.
				UIElement element = this.UIElement;
				if ( null == element )
					return false;

				// Backstage tools can be scrolled out of view, so visibility is tested against the
				// parent control's client area. Tools elsewhere count as visible once they have an
				// element.
				if ( this.ToolBeingDisplayed.IsOnBackStage )
				{
					System.Windows.Forms.Control elementCtrl = element.Control;
					if ( null == elementCtrl )
						return false;

					System.Windows.Forms.Control parentCtrl = Utilities.GetParent( elementCtrl );
					if ( null == parentCtrl )
						return false;

					// The element rectangle is shifted by the parent's display rectangle origin
					// before the test. For example, an element at y=500 with a display origin of
					// y=-300 lands at y=200, which intersects a client rectangle 400 high.
					System.Drawing.Rectangle bounds = element.Rect;
					System.Drawing.Rectangle displRect = parentCtrl.DisplayRectangle;
					bounds.Offset( displRect.Location );

					System.Drawing.Rectangle clientRect = parentCtrl.ClientRectangle;

					return clientRect.IntersectsWith( bounds );
				}

				return true;
			}
		}

		string IKeyTipProvider.KeyTipValue
		{
			get
			{
				return this.KeyTipResolvedInternal;
			}
		}

		System.Drawing.Point IKeyTipProvider.Location
		{
			get
			{
				// Root tools return Point.Empty, matching the top-left alignment reported for
				// them.
				if ( this.IsRootTool )
					return System.Drawing.Point.Empty;

				UIElement element = this.UIElement;

				if ( null == element )
					return System.Drawing.Point.Empty;

				// Screen coordinates are used because key tips are positioned on screen, not
				// within the owning control.
				System.Drawing.Rectangle rect = element.Control.RectangleToScreen( element.Rect );	
				
				// Quick Access Toolbar key tips sit at the element's center. For example, Left
				// 100, Right 140, Top 10 and Height 20 give the point (120, 20).
				if ( this.IsOnQat )
					return new System.Drawing.Point( ( rect.Left + rect.Right ) / 2, rect.Top + rect.Height / 2 );

				System.Drawing.Point point;
				System.Drawing.ContentAlignment alignment;               
				this.GetKeyTipLocationInfo( out point, out alignment );
				return point;
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get
			{
				return Utilities.GetFirstMnemonicChar( ((IKeyTipProvider)this).Caption );
			}
		}

		System.Windows.Forms.Control IKeyTipProvider.OwningControl
		{
			get
			{
				// Null when the tool currently has no UI element.
				UIElement element = this.UIElement;
				if ( null != element )
					return element.Control;

				return null;
			}
		}

		#endregion //IKeyTipProvider Members

		#region OnAddedToCollection

        /// <summary>
        /// Called when the item is added to a SubObjectsCollection.
        /// </summary>
        /// <param name="collection">The collection the item was added to.</param>
        protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
        {
            // Collections of other types are ignored entirely, including the base bookkeeping.
            ToolsCollectionBase tools_collection = collection as ToolsCollectionBase;
            if ( tools_collection != null )
            {
                // The ContextMenuTools itself is the root tool in the array.
                // 
                if ( tools_collection.Owner is QuickAccessToolbar
                     && ( (QuickAccessToolbar)tools_collection.Owner ).ContextMenuTools == tools_collection
                     && this.IsRootTool )
                    return;

                // Only collections owned by the manager, a popup menu, a toolbar, a ribbon group
                // or an application menu area register the tool through the base class and become
                // its parent. Any other owner leaves parentCollection unchanged.
                if (  tools_collection.OwnerIsToolbarsManager    ||
                    tools_collection.OwnerIsPopupMenu           ||
                    tools_collection.OwnerIsToolbar            ||
					tools_collection.Owner is RibbonGroup ||
					tools_collection.Owner is ApplicationMenuAreaBase )
                {
                    // add the tool as a child to the collection
                    base.OnAddedToCollection(collection);

                    // and cache the parent
                    parentCollection = tools_collection;
                }
            }
        }

		/// <summary>
		/// Returns a string representation of the tool.
		/// </summary>
		/// <returns>String representation of the tool with the key and the type.</returns>
		public override string ToString( )
		{
			StringBuilder sb = new StringBuilder( );

			// Produces "[key] - TypeName", or just the type name when the key is null or empty.
			string key = this.Key;
			if ( null != key && key.Length > 0 )
			{
				sb.Append( "[" );
				sb.Append( this.Key );
				sb.Append( "] - " );
			}

			sb.Append( GetType( ).Name );
			return sb.ToString( );
		}

		#endregion OnAddedToCollection

		#region OnRemovedFromCollection

		/// <summary>
		/// Called when the item is removed from a SubObjectsCollection.
		/// </summary>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			// Base removal runs first, before any backstage cleanup or parent clearing.
			base.OnRemovedFromCollection( collection );

			// Remove popup tools from the backstage content list of the application menu.
			// 
			PopupToolBase popupTool = this as PopupToolBase;
			// Only popup tools take part in the 2010 application menu backstage content list.
			if ( null != popupTool )
			{
				bool contentListChanged = false;
				ToolsCollection collection2 = collection as ToolsCollection;
                
				if (collection2 != null)
				{
					UltraToolbarsManager manager = collection2.ToolbarsManager;
					
					// The ribbon is read only when the manager reports having one, avoiding access
					// to it when it is absent.
					Ribbon ribbon = null != manager && manager.HasRibbon ? manager.Ribbon : null;

					if ( null != ribbon && null != collection2 
						&& collection2.ToolbarsManager.Ribbon.HasApplicationMenu2010 )
					{
						ApplicationMenu2010 appMenu = collection2.ToolbarsManager.Ribbon.ApplicationMenu2010;
						// A backstage instance is removed directly from the active content list.
						if ( popupTool.IsOnBackStage )
						{
							contentListChanged = appMenu.BackStageManager.RemovePopupToolFromActiveContentList( popupTool );
						}
						else
						{
							// Removing a root tool affects every instance that shares its
							// SharedProps. Only instances on the backstage are taken out of the
							// content list.
							if ( popupTool.IsRootTool )
							{
								// If a root tool was removed from the collection, then remove all its
								// instances as well.
								//
								int nInstances = popupTool.SharedProps.ToolInstances.Count;
								// The instance count is read once before the loop, and the loop
								// does not change the instance list itself.
								for ( int i = 0; i < nInstances; i++ )
								{
									PopupToolBase instPopupTool = popupTool.SharedProps.ToolInstances[i] as PopupToolBase;
									if ( instPopupTool.IsOnBackStage && appMenu.BackStageManager.RemovePopupToolFromActiveContentList( instPopupTool ) )
										contentListChanged = true;
								}

								// The menu is redrawn only when something was actually removed and
								// the menu is currently open.
								if ( contentListChanged && appMenu.IsOpen )
									appMenu.DirtyUIElement( );
							}
						}
					}
				}
			}			

            // Removal from a collection other than the cached parent leaves parentCollection as it
            // is.
            if (collection == this.parentCollection)
            {
                // Clear the parent if it is the one that
                // is being removed from. Cache the state first.
				// 
				if ( null != this.parentCollection
					&& null != this.parentCollection.UnCustomizedTools 
					&& this.parentCollection.UnCustomizedTools.Contains( this ) )
				{
					this.CacheUnCustomizedInfo( this.parentCollection );
				}

                this.parentCollection = null;
            }
        }

		#endregion OnRemovedFromCollection


		#region Public Properties

		/// <summary>
		/// ToolBase Accessibility property
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created lazily on first access and reused afterwards. When a manager is present
				// its factory is used; otherwise the tool creates its own. A manager attached
				// later does not replace an already cached object.
				if ( null == this.accessibleObject )
				{
					if (this.ToolbarsManager != null)
						this.accessibleObject = this.ToolbarsManager.CreateAccessibilityInstance(this);
					else
						this.accessibleObject = this.CreateAccessibilityInstance( );
				}

				return accessibleObject;
			}
		}


		/// <summary>
		/// Returns the resolved accessible role.
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public AccessibleRole AccessibleRoleResolved
		{
			get
			{
				// Precedence: the underlying tool's explicit role, then its default role. Only
				// when there is no underlying tool is this tool's own default used.
				ToolBase tool = this.UnderlyingTool;
				if ( null != tool )
				{
					if ( null != tool.sharedProps 
						&& tool.sharedProps.ShouldSerializeAccessibleRole( ) )
						return tool.sharedProps.AccessibleRole;
					else
						return tool.DefaultAccessibleRole;
				}
				else
					return this.DefaultAccessibleRole;
			}
		}

		/// <summary>
		/// Returns whether this tool allows multiple instances of the tool to be added to
		/// a toolbar.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool AllowMultipleInstancesResolved
		{
			get
			{
				// Without an underlying tool, multiple instances are never reported as allowed.
				ToolBase tool = this.UnderlyingTool;
				if ( null != tool )
					return tool.SharedProps.AllowMultipleInstances;
				else
					return false;
			}
		}

		/// <summary>
		/// Parent tool of this tool if this tool is an attached appearances tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public ToolBase AttachedParentTool
		{
			get
			{
				return this.attachedParentTool;
			}
		}
		
		/// <summary>
		/// Returns the rectangle surrounding the item's UI element in screen coordinates.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual System.Drawing.Rectangle Bounds
		{
			get
			{
				UIElement theUIElement	= this.UIElement;

				// A tool with no UI element reports an empty rectangle.
				if ( null == theUIElement )
					return Rectangle.Empty;

				Rectangle screenRect;
				// Any exception from converting to screen coordinates yields Rectangle.Empty
				// instead of propagating.
				try
				{
					screenRect = theUIElement.Control.RectangleToScreen( theUIElement.Rect );
				}
				catch
				{
					screenRect = Rectangle.Empty;
				}

				return screenRect;
			}
		}

		/// <summary>
		/// Returns the resolved caption of the tool. For tools on a ribbon group, a
		/// trailing ellipsis '...' is removed when Office 2007 resolution is enforced.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public string CaptionResolved
		{
			get
			{
				string res = this.CaptionResolvedInternal;

                // The ellipsis is trimmed only on ribbon groups whose manager enforces Office 2007
                // resolution. For example, "Save As..." becomes "Save As", and a caption of
                // exactly "..." becomes empty.
                if ( this.OwnerIsRibbonGroup && res.Length > 2 && res.EndsWith( "..." )
                    && null != this.ToolbarsManagerInControl && this.ToolbarsManagerInControl.EnforceOffice2007Resolution )
                    res = res.Substring( 0, res.Length - 3 );

				return res;
			}
		}

		private string CaptionResolvedInternal
		{
			get
			{
				// The task pane header tools take their captions from the owning task pane toolbar
				// before any other source is considered.
				if ( this is TaskPaneToolbarMenuTool )
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderMenuCaption;
				
				if ( this is TaskPaneToolbarLabelTool )
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderLabelCaption;

				// Get the caption from customized caption or underlying tool's caption property
				//
				if ( this.ShouldSerializeCustomizedCaption( true ) )
					return this.CustomizedCaption;

				ToolBase ut = this.UnderlyingTool;
				if ( null != ut  )
				{
					// For backward compatibility, if instanceProps has caption then we will
					// read caption from instance props.
					//
					if ( null != ut.instanceProps && ut.instanceProps.ShouldSerializeCaption( ) )
						return ut.instanceProps.Caption;
					
					if ( ut.SharedProps.ShouldSerializeCaption( ) )
						return ut.SharedProps.Caption;
				}

				return this.DefaultCaption;
			}
		}

		/// <summary>
		/// Returns the component role of the toolbars manager in control, if any.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				return null != mgr ? mgr.ComponentRole : null;
			}

		}

		internal virtual bool ContainsAllDisabledItems
		{
			get
			{
				// Subclasses may override this; the base reports false.
				return false;
			}
		}

		/// <summary>
		/// Returns the caption of the tool to display for tool customizer.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string CustomizerCaptionResolved
		{
			get
			{
				// An explicit customizer caption on the underlying tool wins over everything else.
				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeCustomizerCaption( ) )
					return this.UnderlyingTool.SharedProps.CustomizerCaption;

				// Get the resolved caption
				//
				string res = string.Empty;
				
				if ( null != this.UnderlyingTool )
					res = this.UnderlyingTool.CaptionResolved;

				// An empty or null resolved caption falls back to the key, as does a tool with no
				// underlying tool.
				if ( null != res && res.Length > 0 )
					return res;
				
				return this.Key;
			}
		}

		#endregion Public Properties

		#region Abstract Members

        /// <summary>
        /// Returns the UIRole that the tool uses for menus
        /// </summary>		
		[ System.ComponentModel.Browsable( false ) ]
        [ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public abstract Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get;
		}

		/// <summary>
		/// Returns the UIRole that the tool uses for ribbongroups
		/// </summary>
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ), System.ComponentModel.Browsable( false ) ]
		public abstract Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get;
		}

		/// <summary>
		/// Returns the UIRole that the tool uses for toolbars (i.e. non menu)
		/// </summary>
		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public abstract Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get;
		}

		/// <summary>
		/// Returns the default accessible role of the tool.
		/// </summary>
		protected abstract AccessibleRole DefaultAccessibleRole
		{
			get;
		}


        /// <summary>
        /// Returns the Microsoft Active Accessibility (MSAA) default action string.
        /// </summary>
		protected abstract string DefaultAction { get; }

		/// <summary>
		/// Used to clone the current Tool
		/// </summary>
		/// <param name="cloneNewInstance"></param>
		/// <returns></returns>
        protected internal abstract ToolBase Clone( bool cloneNewInstance );

		/// <summary>
		/// Returns the type of the UI element used to display the tool on a toolbar.
		/// </summary>
		/// <returns></returns>
		protected internal abstract System.Type GetToolbarUIElementType( );
		#endregion Abstract Members
	}
}
