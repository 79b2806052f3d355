namespace Infragistics.Win.UltraWinToolbars
{
	using System.Reflection;


	using System.Resources;


	using System.ComponentModel;

	using System.Drawing;

	using System.Drawing.Imaging;


	using System.ComponentModel.Design.Serialization;

	using System.Runtime.Serialization;

	using System.Windows.Forms;

	using System;

	using Infragistics.Shared;

	using Infragistics.Shared.Serialization;

	using System.Security.Permissions;
	using DrawingPoint = System.Drawing.Point;
	using DrawingGraphics = System.Drawing.Graphics;
	using Infragistics.Win;
	/// <summary>
	/// Represents a group of GalleryTool items.
	/// </summary>
	/// <seealso cref="PopupGalleryTool"/>
	/// <seealso cref="GalleryToolItemKeysCollection"/>
	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup.GalleryToolItemGroupConverter))]
	public class GalleryToolItemGroup : Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		private const string defaultAccessibleName = null;
		private const string defaultAccessibleDescription = null;
		private const bool DEFAULT_SHOWHEADER = true;

		private string accessibleName = null;
		private string accessibleDescription = null;

		private bool containsActiveItem = false;
		private bool isFilteredIn = true;

		private int cachedGroupWidth = 0;
		private int cachedIndex = -1;
		private GalleryToolItemKeysCollection items = null;
		private GalleryToolItemSettings itemSettings = null;
		private GalleryToolItemGroupSettings settings = null;
		private string text = null;

		private PopupGalleryTool galleryTool = null;
		private string lastKey = null;

		internal GalleryToolItemGroup( ) { }

		/// <param name="key">The key of the group</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified key is not a valid member of <see cref="GalleryToolItemGroup"/></exception>
		public GalleryToolItemGroup( string key )
			: this( key, key ) { }

		/// <param name="key">The key of the group</param>
		/// <param name="text">The text to display in the header of the group</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified key is not a valid member of <see cref="GalleryToolItemGroup"/></exception>
		public GalleryToolItemGroup( string key, string text )
			: base( key )
		{
			this.text = text;
		}

		/// <param name="key">The key of the group</param>
		/// <param name="itemKeys">Array of keys of tools in the group</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified key is not a valid member of <see cref="GalleryToolItemGroup"/></exception>
		public GalleryToolItemGroup( string key, string[] itemKeys )
			: this( key, key, itemKeys ) { }

		/// <param name="key">The key of the group</param>
		/// <param name="text">The text to display in the header of the group</param>
		/// <param name="itemKeys">Array of keys of tools in the group</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified key is not a valid member of <see cref="GalleryToolItemGroup"/></exception>
		public GalleryToolItemGroup( string key, string text, string[] itemKeys )
			: this( key, text )
		{
			// AddRange is skipped for an empty array, so the items collection is not created when
			// there is nothing to add.
			if ( itemKeys.Length > 0 )
				this.Items.AddRange( itemKeys );
		}

		/// <summary>
		/// This is the gallery's implicit group. Its header is hidden by an explicit False, and it
		/// is bound to the tool directly because it never sits in a collection from which the tool
		/// could be found.
		/// </summary>
		internal GalleryToolItemGroup( PopupGalleryTool galleryTool ) : this( "<DefaultGroup>", (string)null )
		{
			this.Settings.ShowHeader = DefaultableBoolean.False;
			this.galleryTool = galleryTool;
		}

		/// <summary>
		/// Constructor for deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GalleryToolItemGroup( SerializationInfo info, StreamingContext context )
		{
			this.isFilteredIn = true;
			this.cachedIndex = -1;
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "AccessibleDescription":
						this.accessibleDescription = ( string )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( string ), null );
						break;
					case "AccessibleName":
						this.accessibleName = ( string )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( string ), null );
						break;
					case "Items":
						this.items = ( GalleryToolItemKeysCollection )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( GalleryToolItemKeysCollection ), null );
						break;
					case "ItemSettings":
						this.itemSettings = ( GalleryToolItemSettings )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( GalleryToolItemSettings ), null );
						break;
					case "Key":
						this.Key = ( string )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( string ), null );
						break;
					case "Settings":
						this.settings = ( GalleryToolItemGroupSettings )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( GalleryToolItemGroupSettings ), null );
						break;
					case GalleryToolItemGroup.TagSerializationName:
						this.DeserializeTag( entry );
						break;
					case "Text":
						this.text = ( string )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
						typeof( string ), null );
						break;
				}

			}
		}

		/// <summary>
		/// The explicit interface sends to the protected virtual GetObjectData so that subclasses
		/// can add entries.
		/// </summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Child objects are attached to this owner and their change events hooked only after the
		/// whole graph is deserialized, because during the constructor they may not yet be
		/// completely built.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( this.items != null )
			{
				this.items.Initialize( this );
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.itemSettings != null )
			{
				this.itemSettings.Initialize( this );
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.settings != null )
			{
				this.settings.Initialize( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Hooks are in place before the virtual call, so subclasses see a fully connected
			// group.
			this.OnDeserialization( sender );
		}

		#region Key property over-ride
		
		/// <summary>
		/// Key property of item. The property cannot be set if the item has already been added to a collection.
		/// </summary>
		[MergableProperty(false)]
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroup_P_Key")]
		public override string Key
		{
			// The previous key is kept so that code holding the group by key can find the old
			// entry after a rename. base.Key may refuse the change when the group is already in a
			// collection. In that case lastKey has still been overwritten.
			set
			{
				this.lastKey = this.Key;
				base.Key = value;
			}
		}

		#endregion //Key property over-ride

		#region OnDispose
		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// Handlers are removed before the children are disposed, so that notifications raised
			// during disposal do not come back into a group that is being torn down.
			if ( this.items != null )
			{
				this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.items.Dispose();
				this.items = null;
			}
			if ( this.itemSettings != null )
			{
				this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.itemSettings.Dispose();
				this.itemSettings = null;
			}
			if ( this.settings != null )
			{
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Invoked when a property on a sub object provided by this instance has been changed.
		/// </summary>
		/// <param name="propChange">Change notification info</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Reference comparison decides which property id is reported. Changes from any other
			// source are dropped here.
			if ( this.items == propChange.Source )
				this.NotifyPropChange( PropertyIds.Items, propChange );
			else if ( this.itemSettings == propChange.Source )
				this.NotifyPropChange( PropertyIds.ItemSettings, propChange );
			else if ( this.settings == propChange.Source )
				this.NotifyPropChange( PropertyIds.Settings, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ShouldSerializeKey
		/// <summary>
		/// Returns whether the <see cref="Key"/> property should be persisted. Overridden to prevent persisting since it needs to be persisted seperately in the collection.
		/// </summary>
		/// <returns>Overridden. Returns false;</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool ShouldSerializeKey( )
		{
			// Always false, because the owning collection persists the key. GetObjectData calls
			// base.ShouldSerializeKey to include it in binary serialization anyway.
			return false;
		}
		#endregion //ShouldSerializeKey

		#region ToString
		/// <summary>
		/// Returns a descriptive description of the group
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool appendedText = false;

			// Text comes first and the key follows in brackets, with " - " between them only when
			// there is text. For example, "Colors - [grp1]", "[grp1]", or " " when the key is
			// empty.
			if ( this.text != null && this.text.Length > 0 )
			{
				sb.Append( this.text );
				appendedText = true;
			}

			string key = this.Key;
			if ( key != null && key.Length > 0 )
			{
				sb.Append( appendedText ? " - " + "[" : "[" );
				sb.Append( this.Key );
				sb.Append( "]" );
			}
			else
				sb.Append( " " );

			return sb.ToString( );
		}
		#endregion //ToString

		#region GetUIElement
		/// <summary>
		/// Gets the nested PopupGalleryGroupUIElement for this tool from a PopupGalleryTool instance.
		/// </summary>
		/// <param name="galleryInstance">The instance of <see cref="PopupGalleryTool"/> to return the PopupGalleryGroupUIElement from.</param>
		/// <param name="groupLocation">Description of where the gallery item is located.</param>
		/// <returns></returns>
		public UIElement GetUIElement( PopupGalleryTool galleryInstance, GalleryArea groupLocation )
		{
			// Groups have no element in the preview area, so that case returns null instead of
			// throwing. Any other area value throws.
			switch ( groupLocation )
			{
				case GalleryArea.Preview:
					return null;
				case GalleryArea.DropDown:
					return this.GetUIElementInDropDown( galleryInstance );
				default:
					throw new System.ArgumentException( SR.GetString( "InvalidGalleryArea" ), "itemLocation" );
			}
		}
		#endregion //GetUIElement

		#region GetColumnsInRow
		/// <summary>
		/// Replays the row-wrapping rule to count the columns used in a given row. An item that
		/// would overflow the row starts a new row, except when the row is still empty, so an item
		/// wider than the column count still gets a row of its own. A row index past the last row
		/// returns the column count of the last row, and an empty group returns 0.
		/// </summary>
		internal int GetColumnsInRow( int row )
		{
			int columns = this.GetColumns( );
			int currentRow = 0;
			int currentColumnsInRow = 0;

			foreach ( GalleryToolItem item in this.Items )
			{
				// Checking currentColumnsInRow != 0 keeps an oversized first item from producing
				// an empty row. This wrap test must stay the same as the ones in SetActiveItem and
				// in the items collection, or rows and columns will not line up between them.
				if ( currentColumnsInRow != 0 && currentColumnsInRow + item.ColumnSpan > columns )
				{
					if ( currentRow == row )
						return currentColumnsInRow;

					currentColumnsInRow = 0;
					currentRow++;
				}

				currentColumnsInRow += item.ColumnSpan;
			}

			return currentColumnsInRow;
		}
		#endregion //GetColumnsInRow

		#region GetItem( int row, int column )
		internal GalleryToolItem GetItem( int row, int column )
		{
			return this.Items.GetItem( row, column, this.GetColumns( ) );
		}
		#endregion //GetItem( int row, int column )

		#region GetVirtualLocation
		internal DrawingPoint GetVirtualLocation( GalleryToolItem item )
		{
			return this.Items.GetVirtualLocation( item, this.GetColumns( ) );
		}
		#endregion //GetVirtualLocation

		#region GetMaximumItemColumnsForItem
		internal int GetMaximumItemColumnsForItem( )
		{
			int maximumItemColumnsForItem = 0;
			foreach ( GalleryToolItem item in this.Items )
			{
				if ( item.ColumnSpan > maximumItemColumnsForItem )
					maximumItemColumnsForItem = item.ColumnSpan;
			}

			return maximumItemColumnsForItem;
		}
		#endregion //GetMaximumItemColumnsForItem

		#region GetRequiredHeight
		internal int GetRequiredHeight( int width, bool cacheWidth )
		{
			// The first width ever passed is always cached, even when cacheWidth is false. After
			// that only callers that pass true replace it, so measuring at a trial width does not
			// change the column count used for navigation and hit lookups.
			if ( cacheWidth || this.cachedGroupWidth == 0 )
				this.cachedGroupWidth = width;

			Size itemSize = this.GalleryTool.ItemSizeInDropDownResolved;
			int itemHeight = itemSize.Height + this.GalleryTool.ItemPadding.Height;
			int headerHeight = this.ShowHeaderResolved ? this.HeaderHeight : 0;

			// For example, a header of 18, 3 rows of items 48 high with 4 padding, and an area
			// padding of 6 gives 18 + 3*52 + 6 = 180. The row count uses the width passed in, not
			// the cached width.
			return headerHeight + ( this.Items.GetRows( GetColumns( width ) ) * itemHeight ) + this.GalleryTool.GroupItemAreaPadding.Height;
		}
		#endregion //GetRequiredHeight

		#region GetRows
		internal int GetRows( )
		{
			return this.Items.GetRows( this.GetColumns( ) );
		}
		#endregion //GetRows

		#region HookupAllSubObjects
		internal void HookupAllSubObjects( )
		{
			if ( this.items != null )
				this.items.HookupAllSubObjects( );
		}
		#endregion //HookupAllSubObjects

		#region NavigateFromItem

		internal GalleryToolItem.ItemLocationInfo NavigateFromItem( GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, bool wrapAround )
		{
			// Starts from the item's current virtual column. This lets moving up or down keep the
			// column.
			return this.NavigateFromItem( startLocation, direction, this.GetVirtualLocation( startLocation.Item ).X, wrapAround );
		}

		/// <summary>
		/// A group that is filtered out returns null, so keyboard movement moves past it. The
		/// original ItemLocation is kept for the returned location, so navigation stays in the same
		/// gallery area.
		/// </summary>
		internal GalleryToolItem.ItemLocationInfo NavigateFromItem( GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, int startingColumn, bool wrapAround )
		{
			if ( !this.isFilteredIn )
				return null;

			// This uses the field directly, so it needs Items to have been created already. It
			// does when a start item exists in this group.
			GalleryToolItem item = this.items.NavigateFromItem( startLocation.Item, direction, startingColumn, wrapAround, this.GetColumns() );

			if ( item == null )
				return null;

			return new GalleryToolItem.ItemLocationInfo( item, startLocation.GalleryInstance, this, startLocation.ItemLocation );
		}
		#endregion //NavigateFromItem

		#region OnRemovedFromCollection
		/// <summary>
		/// Event notification that this object has been removed from the specified collection.
		/// </summary>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			base.OnRemovedFromCollection( collection );

			// Items are cleared only when the group leaves its primary collection. Removal from a
			// secondary collection, such as a filter, keeps them.
			if ( this.PrimaryCollection == collection )
				this.Items.Clear();
		}
		#endregion //OnRemovedFromCollection

		#region SetActiveItem(int, int, PopupGalleryTool, GalleryArea)
		/// <summary>
		/// Walks the rows with the same wrapping rule as GetColumnsInRow and activates the item
		/// whose column span covers the given column in the given row. For example, with spans
		/// 2,1,1 in a 4-column row, column 1 hits the first item and column 2 hits the second. If
		/// nothing matches, the active state does not change.
		/// </summary>
		internal void SetActiveItem( int row, int column, PopupGalleryTool galleryInstance, GalleryArea itemLocation )
		{
			int columns = this.GetColumns( );
			int currentRow = 0;
			int currentColumnsInRow = 0;

			foreach ( GalleryToolItem item in this.Items )
			{
				if ( currentColumnsInRow != 0 && currentColumnsInRow + item.ColumnSpan > columns )
				{
					currentColumnsInRow = 0;
					currentRow++;
				}

				// The test is only against the right edge, because items to the left in the same
				// row have already been passed and their spans added. A column beyond the last
				// item in the row therefore matches nothing.
				if ( ( currentRow == row ) && ( currentColumnsInRow + item.ColumnSpan >= column + 1 ) )
				{
					this.SetActiveItem( item, galleryInstance, itemLocation );
					break;
				}

				currentColumnsInRow += item.ColumnSpan;
			}
		}
		#endregion //SetActiveItem(int, int, PopupGalleryTool, GalleryArea)

		#region SetActiveItem(GalleryToolItem,PopupGalleryTool, GalleryArea)
		/// <summary>
		/// A null item clears this group's active flag. An item that belongs to another group is
		/// ignored without any change. Only an item in this group sets the flag and makes the
		/// gallery's active item point to it.
		/// </summary>
		internal void SetActiveItem( GalleryToolItem item, PopupGalleryTool galleryInstance, GalleryArea itemLocation )
		{
			if ( item == null )
				this.SetContainsActiveItem( galleryInstance, false, itemLocation );
			else if ( this.Items.Contains( item ) == false )
				return;
			else
			{
				this.SetContainsActiveItem( galleryInstance, true, itemLocation );
				galleryInstance.SetActiveItemInternal( item, itemLocation );
			}
		}

		#endregion //SetActiveItem(GalleryToolItem,GalleryArea)

		#region SetContainsActiveItem
		private void SetContainsActiveItem( PopupGalleryTool galleryInstance, bool containsActiveItem, GalleryArea itemLocation )
		{
			// The gallery is told only when the flag goes from false to true. Clearing the flag
			// relies on the group that next receives the active item to update the gallery.
			if ( this.containsActiveItem != containsActiveItem )
			{
				this.containsActiveItem = containsActiveItem;

				// a group has at most one item that is active
				// when a group just received an active item, we need to
				// set the active item of the gallery to this groups active item.
				if ( this.containsActiveItem )
					galleryInstance.SetGroupWithActiveItem( this, itemLocation );
			}
		}
		#endregion //SetContainsActiveItem

		#region SetIsFilteredIn
		internal void SetIsFilteredInInternal( bool value )
		{
			this.isFilteredIn = value;

		}
		#endregion //SetIsFilteredIn

		#region UnhookAllSubObjects
		internal void UnhookAllSubObjects( )
		{
			if ( this.items != null )
				this.items.UnhookAllSubObjects( );
		}
		#endregion //UnhookAllSubObjects

		#region VerifyNotOwned
		internal void VerifyNotOwned( )
		{
			// A group can have only one parent collection. Adding an owned group elsewhere has to
			// fail before any state changes.
			if ( this.ParentCollection != null )
				throw new InvalidOperationException( "This group is already owned by another collection." );
		}
		#endregion //VerifyNotOwned

		#region Clone
		/// <summary>
		/// Returns a clone of the current item
		/// </summary>
		/// <returns></returns>
		protected internal virtual GalleryToolItemGroup Clone( )
		{
			// The constructor copies the key and text, and InitializeFrom copies the rest, which
			// includes deep copies of the sub-objects owned by this clone. The clone is not yet in
			// any collection and has no tool cached.
			GalleryToolItemGroup clone = new GalleryToolItemGroup( this.Key, this.text );
			clone.InitializeFrom( this );

			return clone;
		}
		#endregion //Clone

		#region GetObjectData
		/// <summary>
		/// Used for serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAccessibleDescription( ) )
				Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );
			if ( this.ShouldSerializeAccessibleName( ) )
				Utils.SerializeProperty( info, "AccessibleName", this.accessibleName );
			if ( this.ShouldSerializeItems( ) )
				Utils.SerializeProperty( info, "Items", this.items );
			if ( this.ShouldSerializeItemSettings( ) )
				Utils.SerializeProperty( info, "ItemSettings", this.itemSettings );
			// The key is written here even though ShouldSerializeKey is overridden to false. That
			// override is only for design-time persistence.
			if ( base.ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			if ( this.ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.settings );
			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
			if ( this.ShouldSerializeText( ) )
				Utils.SerializeProperty( info, "Text", this.text );
		}
		#endregion //GetObjectData

		#region InitializeFrom
		/// <summary>
		/// Used to initialize object
		/// </summary>
		/// <param name="group"></param>
		protected virtual void InitializeFrom( GalleryToolItemGroup group )
		{
			// The active-item state and cached layout width are not copied, so a clone starts with
			// no active item and a single column until it is measured.
			this.accessibleDescription = group.accessibleDescription;
			this.accessibleName = group.accessibleName;
			this.isFilteredIn = group.isFilteredIn;

			if ( group.items != null )
			{
				this.items = group.items.Clone( this );
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if ( group.itemSettings != null )
			{
				this.itemSettings = group.itemSettings.Clone( this );
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if ( group.settings != null )
			{
				this.settings = group.settings.Clone( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
		#endregion //InitializeFrom

		#region OnDeserialization
		/// <summary>
		/// Called when the instance has been deserialized.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{ }


		#endregion //OnDeserialization

		#region ResolveHeaderAppearance
		protected internal virtual void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole headerUIRole )
		{
			// This order decides whether the app style role or the control's own appearance wins.
			// Whatever is merged first resolves a property and removes it from requestedProps, so
			// later sources cannot change it.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );

			if ( order.UseStyleBefore )
			{
				// apply any role appearance
				if ( headerUIRole != null )
					headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			// get any appearance that my been set on this instance
			if ( order.UseControlInfo )
			{
				// Settings on the group are merged before the gallery-wide group settings, so a
				// group-level header appearance takes precedence.
				if ( this.Settings.HasHeaderAppearance )
					this.Settings.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.GalleryTool.GroupSettings.HasHeaderAppearance )
					this.GalleryTool.GroupSettings.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( order.UseStyleAfter )
			{
				// apply any role appearance after
				if ( headerUIRole != null )
					headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			// Calculate the default appearances
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;
			// Theme defaults fill only the properties that are still requested. A style without a
			// case here leaves those properties unresolved, apart from text trimming below.
			switch ( style )
			{
				case ToolbarStyle.VS2005:
				case ToolbarStyle.Office2003:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = SystemColors.Control;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = SystemColors.ControlDark;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
						{
							appearance.ForeColor = SystemColors.ControlText;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						break;
					}
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = this.MSColors.ToolbarGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
						{
							appearance.FontData.Bold = DefaultableBoolean.True;
							requestedProps &= ~AppearancePropFlags.FontBold;
						}

						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
						{
							appearance.ForeColor = this.MSColors.ToolForecolor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						break;
					}
				case ToolbarStyle.Office2007:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
						{
							appearance.FontData.Bold = DefaultableBoolean.True;
							requestedProps &= ~AppearancePropFlags.FontBold;
						}

						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
						{
							appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}

						break;
					}

				case ToolbarStyle.IntuitUI:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
						{
							appearance.FontData.Bold = DefaultableBoolean.True;
							requestedProps &= ~AppearancePropFlags.FontBold;
						}

						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
						{
							appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						break;
					}
				case ToolbarStyle.Office2010:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
						{
							appearance.FontData.Bold = DefaultableBoolean.True;
							requestedProps &= ~AppearancePropFlags.FontBold;
						}

						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
						{
							appearance.ForeColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						break;
					}
			}


			// Ellipsis trimming applies under every style, because the header is a single line
			// that can be narrower than its text.
			if ( ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}
		#endregion //ResolveHeaderAppearance

		#region ResolveItemAreaAppearance
		/// <summary>
		/// Follows the same precedence as the header: role, group settings, gallery group settings,
		/// then a back colour default only for the styles listed.
		/// </summary>
		protected internal virtual void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemAreaUIRole )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );

			if ( order.UseStyleBefore )
			{
				// apply any role appearance
				if ( itemAreaUIRole != null )
					itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			// get any appearance that my been set on this instance
			if ( order.UseControlInfo )
			{
				if ( this.Settings.HasItemAreaAppearance )
					this.Settings.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.GalleryTool.GroupSettings.HasItemAreaAppearance )
					this.GalleryTool.GroupSettings.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( order.UseStyleAfter )
			{
				// apply any role appearance after
				if ( itemAreaUIRole != null )
					itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			// Calculate the default appearances
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;
			switch ( style )
			{
				case ToolbarStyle.Office2007:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupAreaBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						break;
					}

				case ToolbarStyle.IntuitUI:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupAreaBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						break;
					}

				case ToolbarStyle.Office2010:
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryGroupAreaBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						break;
					}
			}
		}
		#endregion //ResolveItemAreaAppearance

		#region GetColumns

		/// <summary>
		/// Converts a pixel width into a column count. Each item takes its resolved drop-down width
		/// plus the horizontal item padding, and the group's item-area padding comes off the width
		/// first. For example, a width of 260 with an area padding of 20 and items 56 wide plus 4
		/// padding gives (260-20)/60 = 4 columns.
		/// </summary>
		private int GetColumns( int width )
		{
			PopupGalleryTool tool = this.GalleryTool;
			Size itemSize = new Size( tool.ItemSizeInDropDownResolved.Width + tool.ItemPadding.Width, 
				tool.ItemSizeInDropDownResolved.Height + tool.ItemPadding.Height );
			int itemAreaWidth = width - tool.GroupItemAreaPadding.Width;

			// Prevent a divide by zero error
			if ( Decimal.Zero == itemSize.Width )
				return 1;

			// Integer division truncates, so a partly fitting item never gets a column. The floor
			// of 1 keeps row counts finite even when the width is zero or smaller than a single
			// item.
			int columns = (int)System.Math.Max( itemAreaWidth / itemSize.Width, 1 );

			return columns;
		}

		/// <summary>
		/// Uses the width cached by GetRequiredHeight. Until that width is set it is 0, which the
		/// floor in GetColumns(int) turns into a single column.
		/// </summary>
		private int GetColumns( )
		{
			return this.GetColumns( this.cachedGroupWidth );
		}
		#endregion //GetColumns

		#region GetUIElementInDropDown

		private UIElement GetUIElementInDropDown( PopupGalleryTool galleryInstance )
		{
			PopupGalleryItemAreaUIElement itemAreaElement = galleryInstance.DropDownItemAreaUIElement;
			if ( itemAreaElement == null )
				return null;

			return itemAreaElement.GetDescendant( typeof( PopupGalleryGroupUIElement ), this );
		}
		#endregion //GetUIElementInDropDown
		
		#region Properties

		#region AccessibleDescription
		/// <summary>
		/// Returns or sets a string that describes the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The text will be spoken by screen readers if the property is set.</p>
		/// <p class="note"><b>Note:</b> Screen reader applications determine whether or not the tool will announce itself by investigating <see cref="AccessibleDescription"/> if it is set, otherwise the <see cref="Text"/> and <see cref="ToolTip"/> values are used. The application may use this value or choose to use its own value depending on the accessibility aids included with the application.<br></br></p>
		/// </remarks>
		[LocalizedCategoryAttribute2( "LC_Accessibility" )]
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_AccessibleDescription" )]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set
			{
				if ( this.accessibleDescription != value )
				{
					this.accessibleDescription = value;
					this.NotifyPropChange( PropertyIds.AccessibleDescription );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="AccessibleDescription"/> has been set.
		/// </summary>
		/// <seealso cref="AccessibleDescription"/>
		/// <seealso cref="ResetAccessibleDescription"/>
		protected bool ShouldSerializeAccessibleDescription( )
		{
			return this.AccessibleDescription != defaultAccessibleDescription;
		}

		/// <summary>
		/// Resets <see cref="AccessibleDescription"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAccessibleDescription( )
		{
			this.AccessibleDescription = defaultAccessibleDescription;
		}
		#endregion //AccessibleDescription

		#region AccessibleName
		/// <summary>
		/// Returns or sets the name that will be used by accessibility aids, such as screen readers.
		/// </summary>
		[LocalizedCategoryAttribute2( "LC_Accessibility" )]
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_AccessibleName" )]
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set
			{
				if ( this.accessibleName != value )
				{
					this.accessibleName = value;
					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="AccessibleName"/> has been set.
		/// </summary>
		/// <seealso cref="AccessibleName"/>
		/// <seealso cref="ResetAccessibleName"/>
		protected bool ShouldSerializeAccessibleName( )
		{
			return this.AccessibleName != defaultAccessibleName;
		}

		/// <summary>
		/// Resets <see cref="AccessibleName"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAccessibleName( )
		{
			this.AccessibleName = defaultAccessibleName;
		}
		#endregion //AccessibleName

		#region Index
		/// <summary>
		/// Returns the index of this item in its collection
		/// </summary>
		public int Index
		{
			// The default group is always index 0, whatever collection it is in. For other groups
			// the cached index is checked against the collection on each call and looked up again
			// only when it is stale, for example after items were inserted or removed before this
			// group.
			get
			{
				if ( this.GalleryTool != null && this == this.GalleryTool.DefaultGroup )
					return 0;

				GalleryToolItemGroupCollection coll = this.ParentCollection;
				if ( coll == null )
					return -1;

				// The bounds checks come before the indexer so that a cached index left over from
				// a longer collection cannot go out of range.
				if ( this.cachedIndex < 0 ||
					 this.cachedIndex >= coll.Count ||
					 this != coll[ this.cachedIndex ] )
					 this.cachedIndex = coll.IndexOf( this );

				return this.cachedIndex;
			}
		}
		#endregion //Index

		#region IsFilteredIn
		/// <summary>
		/// Returns whether the group is filtered in
		/// </summary>
		[Browsable (false)]
		public bool IsFilteredIn
		{
			get
			{
				// Asking the gallery to verify the filter first updates isFilteredIn through
				// SetIsFilteredInInternal, so the value returned is current for the selected
				// filter.
				if ( this.GalleryTool != null )
					this.GalleryTool.VerifyGroupsInSelectedFilter();

				return this.isFilteredIn;
			}
		}
		#endregion //IsFilteredIn

		#region Items
		/// <summary>
		/// Returns a collection of Item keys
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_Items" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] //persists itself
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		public GalleryToolItemKeysCollection Items
		{
			get
			{
				// Created on first access and hooked at once, so changes reach the group from the
				// start. ShouldSerializeItems and ResetItems check the field directly so that they
				// do not create the collection.
				if ( this.items == null )
				{
					this.items = new GalleryToolItemKeysCollection( this );
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.items;
			}
		}

		/// <summary>
		/// Returns true if <see cref="Items"/> has been set.
		/// </summary>
		/// <seealso cref="Items"/>
		/// <seealso cref="ResetItems"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeItems( )
		{
			return this.items != null ? this.items.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets <see cref="Items"/> to an empty collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItems( )
		{
			if ( this.items != null )
				this.items.Reset( );
		}
		#endregion //Items

		#region ItemSettings
		/// <summary>
		/// GalleryToolItemSettings instance used to set item group level settings for tools.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_ItemSettings" )]
		public GalleryToolItemSettings ItemSettings
		{
			get
			{
				if ( this.itemSettings == null )
				{
					this.itemSettings = new GalleryToolItemSettings( this );
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// Returns true if <see cref="ItemSettings"/> has been set.
		/// </summary>
		/// <seealso cref="ItemSettings"/>
		/// <seealso cref="ResetItemSettings"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeItemSettings( )
		{
			return this.itemSettings != null ? this.itemSettings.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets <see cref="ItemSettings"/> to defaults.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSettings( )
		{
			if ( this.itemSettings != null )
				this.itemSettings.Reset( );
		}
		#endregion //ItemSettings

		#region ParentCollection
		/// <summary>
		/// Returns the collection to which this item belongs.
		/// </summary>
		[Browsable( false )]
		public GalleryToolItemGroupCollection ParentCollection
		{
			get { return this.PrimaryCollection as GalleryToolItemGroupCollection; }
		}
		#endregion //ParentCollection

		#region Settings
		/// <summary>
		/// GalleryToolItemGroupSettings instance used to set GalleryToolItemGroup level settings for tools.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategoryAttribute2( "LC_Behavior" )]
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_Settings" )]
		public GalleryToolItemGroupSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new GalleryToolItemGroupSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Settings"/> object needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeSettings( )
		{
			return this.settings != null ? this.settings.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets <see cref="Settings"/> to its default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSettings( )
		{
			if ( this.settings != null )
				this.settings.Reset( );
		}
		#endregion //Settings

		#region ShowHeaderResolved
		/// <summary>
		/// Returns whether or not this group should show its header
		/// </summary>
		[Browsable (false)]
		public bool ShowHeaderResolved
		{
			get 
			{
                // Resolve the ShowHeader value from the group first and then from the gallery's group settings.
                if (this.Settings.ShouldSerializeShowHeader())
                    return this.Settings.ShowHeader == DefaultableBoolean.True;
                else if (this.GalleryTool.GroupSettings.ShouldSerializeShowHeader())
                    return this.GalleryTool.GroupSettings.ShowHeader == DefaultableBoolean.True;

                return DEFAULT_SHOWHEADER;
            }
		}
		#endregion //ShowHeaderResolved

		#region Text
		/// <summary>
		/// Text used as the header text for this item.
		/// </summary>
		[LocalizedCategoryAttribute2( "LC_Data" )]
		[LocalizedDescriptionAttribute2( "LD_GalleryToolItemGroup_P_Text" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="Text"/> has been set.
		/// </summary>
		/// <seealso cref="Text"/>
		/// <seealso cref="ResetText"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeText( )
		{
			// Null is the default, so an empty string still counts as set and is persisted.
			return this.text != null;
		}

		/// <summary>
		/// Resets <see cref="Text"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText( )
		{
			this.Text = null;
		}
		#endregion //Text

		#region ContainsActiveItem
		private bool ContainsActiveItem
		{
			get { return this.containsActiveItem; }
		}
		#endregion //ContainsActiveItem

		#region GalleryTool
		/// <summary>
		/// Resolved lazily from the parent collection and then cached. It is null for a group that
		/// is not in a collection and was not built for a gallery, and many members here
		/// (ToolbarsManager, MSColors, HeaderHeight, the GetColumns methods) dereference it without
		/// checking.
		/// </summary>
		internal PopupGalleryTool GalleryTool
		{
			get
			{
				if ( this.galleryTool == null )
				{
					if ( this.ParentCollection == null )
						return null;

					this.galleryTool = this.ParentCollection.GalleryTool;
				}

				return this.galleryTool;
			}
		}
		#endregion //GalleryTool

		#region HeaderHeight
		internal int HeaderHeight
		{
			get
			{
				// Only the font is resolved, because the height depends on nothing else. "Ay"
				// covers both the ascender and descender height, and 2 pixels of extra space are
				// added. For example, text 16 high gives a header 18 high.
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.ResolveHeaderAppearance( ref appearance, ref requestedProps, this.HeaderUIRole );

				Size textSize = this.GalleryTool.MeasureString( ref appearance, null, "Ay" );

				return textSize.Height + 2;
			}
		}
		#endregion //HeaderHeight

		#region HeaderUIRole
		internal Infragistics.Win.AppStyling.UIRole HeaderUIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				if ( mgr == null )
					return null;

				return StyleUtils.GetRole( mgr, StyleUtils.Role.PopupGalleryHeader );
			}
		}
		#endregion //HeaderUIRole

		#region ItemAreaUIRole
		internal Infragistics.Win.AppStyling.UIRole ItemAreaUIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				if ( mgr == null )
					return null;

				return StyleUtils.GetRole( mgr, StyleUtils.Role.PopupGalleryItemArea );
			}
		}
		#endregion //ItemAreaUIRole

		#region LastKey
		internal string LastKey
		{
			get { return this.lastKey; }
		}
		#endregion //LastKey

		#region MSColors
		internal MicrosoftColorTable MSColors
		{
			get { return this.ToolbarsManager.MSColors; }
		}
		#endregion //MSColors

		#region ToolbarsManager
		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.GalleryTool.ToolbarsManager; }
		}
		#endregion //ToolbarsManager

		#region VisibleIndex
		/// <summary>
		/// When a group filter is selected this is the position within that filter, and -1 when the
		/// filter does not contain this group. It reads the field rather than GalleryTool, so a
		/// group that has not yet resolved its tool reports its plain Index.
		/// </summary>
		internal int VisibleIndex
		{
			get
			{
				if ( this.galleryTool == null )
					return this.Index;

				GalleryToolItemGroupFilter selectedFilter = this.galleryTool.SelectedGroupFilter;
				if ( selectedFilter == null )
					return this.Index;

				return selectedFilter.Groups.IndexOf( this );
			}
		}
		#endregion //VisibleIndex

		#endregion //Properties

		#region GalleryToolItemGroupConverter

		/// <summary>
		/// Returns the converter used to convert the item group to a string
		/// </summary>
		public class GalleryToolItemGroupConverter : System.ComponentModel.ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if the value can be converted to the specified type
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}


			/// <summary>
			/// Converts the value to the specified type
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Design-time code generation rebuilds the group through the (key, text,
					// itemKeys) constructor. That constructor has to stay public, and it only
					// covers the key, text and item keys.
					System.Reflection.ConstructorInfo ci = typeof( GalleryToolItemGroup ).GetConstructor(
						new Type[] { typeof( string ), typeof( string ), typeof( string[] ) } );

					GalleryToolItemGroup tiv = ( GalleryToolItemGroup )value;

					// An empty array is passed instead of null, because the constructor reads
					// Length without checking for null.
					string[] itemKeys = tiv.items != null ? tiv.items.GetKeys( ) : new string[] { };

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { tiv.Key, tiv.text, itemKeys }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion //GalleryToolItemGroupConverter
	}
}
