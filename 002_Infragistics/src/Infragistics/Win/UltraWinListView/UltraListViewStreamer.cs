/*
 * Carries a list view's persisted state in both directions. A streamer built from an UltraListView
 * writes by handing the SerializationInfo to that control. A streamer built from a
 * SerializationInfo only reads: it copies each entry it recognizes, matched by name, into an
 * internal field. Fields with no matching entry keep their initializer value, or null for
 * object-typed fields.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
    #region UltraListViewStreamer Class

    /// <summary>
    /// An internal class that contains the values to be persisted in CodeSerialization.
    /// </summary>
    [ Serializable ]
    [EditorBrowsable( EditorBrowsableState.Advanced )]
	public sealed class UltraListViewStreamer : ISerializable
	{
        #region Member Variables

		/// <summary>
		/// Set only by the writing constructor. It stays null on a deserialized instance, which
		/// makes GetObjectData return without writing anything.
		/// </summary>
		internal UltraListView					listView;

		/// <summary>
		/// Filled from the "Appearance" entry. It stays null when the stream has no such entry.
		/// </summary>
		internal AppearanceHolder				appearanceHolder;

		internal AppearancesCollection			appearances;
		/// <summary>
		/// Value-typed fields such as this one have no initializer, so a missing entry leaves the
		/// type's default value.
		/// </summary>
		internal UIElementBorderStyle			borderStyle;

		internal AppearanceHolder				groupAppearanceHolder;

		internal UltraListViewGroupsCollection	groups;
		
		/// <summary>
		/// Filled from "GroupHeaderMargins". Its own current value is passed as the fallback
		/// argument when the entry is read.
		/// </summary>
		internal Margins						groupHeaderMargins;
		internal DefaultableBoolean				groupHeadersVisible;

		/// <summary>
		/// Defaults to Transparent unless an "ImageTransparentColor" entry replaces it.
		/// </summary>
		internal Color							imageTransparentColor = Color.Transparent;
		internal UltraListViewItemsCollection	items;
		internal UltraListViewItemSettings		itemSettings;
		internal UltraListViewMainColumn		mainColumn;

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook	scrollBarLook;
		
		/// <summary>
		/// Both small-change steps start at the control's shared default and are overwritten only
		/// by their own entries.
		/// </summary>
		internal int							scrollbarSmallChangeVertical	= UltraListView.defaultScrollbarChange;
		internal int							scrollbarSmallChangeHorizontal	= UltraListView.defaultScrollbarChange;
		
		/// <summary>
		/// The initial values of showGroups and view are assigned again in the reading constructor.
		/// </summary>
		internal bool							showGroups						= UltraListView.defaultShowGroups;
		internal UltraListViewStyle				view							= UltraListViewStyle.Icons;

		internal UltraListViewSubItemColumnsCollection	subItemColumns;
        /// <summary>
        /// Holds one settings object per view style. Each is read from its own "ViewSettings…"
        /// entry and stays null when that entry is absent.
        /// </summary>
        internal UltraListViewDetailsSettings           viewSettingsDetails;
        internal UltraListViewListSettings              viewSettingsList;
        internal UltraListViewIconsSettings             viewSettingsIcons;
        internal UltraListViewTilesSettings             viewSettingsTiles;
        internal UltraListViewThumbnailsSettings        viewSettingsThumbnails;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Used when saving. Only the control reference is stored, and every other field keeps its
        /// initializer value.
        /// </summary>
        internal UltraListViewStreamer( UltraListView listView )
		{
			this.listView = listView;
		}

        // Use the SerializationInfo directly 
        internal UltraListViewStreamer( SerializationInfo info, StreamingContext context )
        {
			// Sets the same defaults as the field initializers, so entries missing from the stream
			// leave these values in place.
			this.imageTransparentColor = Color.Transparent;
			this.showGroups						= UltraListView.defaultShowGroups;
			this.view							= UltraListViewStyle.Icons;
            this.scrollbarSmallChangeVertical	= UltraListView.defaultScrollbarChange;
            this.scrollbarSmallChangeHorizontal	= UltraListView.defaultScrollbarChange;
			
            // Walks the entries actually present instead of asking for each name. An absent name
            // is therefore simply skipped, and an unrecognized name falls through the switch
            // unhandled.
            SerializationInfoEnumerator e = info.GetEnumerator();
            
            while ( e.MoveNext() )
            {
                SerializationEntry entry = e.Current;
			
                // Matching is an exact, case-sensitive string comparison. A renamed or misspelled
                // entry is ignored rather than reported.
                switch ( entry.Name )
                {
					// Object-typed entries pass null as the third argument of DeserializeProperty.
					// Value-typed entries pass the field's current value.
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry,
							typeof( AppearanceHolder ), null );

						break;

                    case "Appearances":
                        this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry,
							typeof( AppearancesCollection ), null );

						break;
						
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry,
							typeof( UIElementBorderStyle ), this.borderStyle );

						break;

					case "GroupAppearance":
						this.groupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry,
							typeof( AppearanceHolder ), null );

						break;

					case "Groups":
						this.groups = (UltraListViewGroupsCollection)Utils.DeserializeProperty( entry,
							typeof( UltraListViewGroupsCollection ), null );

						break;

					case "GroupHeaderMargins":
						this.groupHeaderMargins = (Margins)Utils.DeserializeProperty( entry,
							typeof( Margins ), this.groupHeaderMargins );

						break;

					case "GroupHeadersVisible":
						this.groupHeadersVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry,
							typeof( DefaultableBoolean ), this.groupHeadersVisible );

						break;

					case "ImageTransparentColor":
						this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry,
							typeof( Color ), this.imageTransparentColor );

						break;

					case "Items":
						this.items = (UltraListViewItemsCollection)Utils.DeserializeProperty( entry,
							typeof( UltraListViewItemsCollection ), null );

						break;

					case "ItemSettings":
						this.itemSettings = (UltraListViewItemSettings)Utils.DeserializeProperty( entry,
							typeof( UltraListViewItemSettings ), null );

						break;

					case "MainColumn":
						this.mainColumn = (UltraListViewMainColumn)Utils.DeserializeProperty( entry,
							typeof( UltraListViewMainColumn ), null );

						break;

					// The type name is written out in full here because this file does not import
					// the scroll bar namespace.
					case "ScrollBarLook":
						this.scrollBarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook)Utils.DeserializeProperty( entry,
                            typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarLook ), null );

						break;

					// The vertical and horizontal small-change steps are separate entries. Reading
					// one leaves the other at its default.
					case "ScrollbarSmallChangeVertical":
						this.scrollbarSmallChangeVertical = (int)Utils.DeserializeProperty( entry,
							typeof( int ), this.scrollbarSmallChangeVertical );

						break;

					case "ScrollbarSmallChangeHorizontal":
						this.scrollbarSmallChangeHorizontal = (int)Utils.DeserializeProperty( entry,
							typeof( int ), this.scrollbarSmallChangeHorizontal );

						break;

					case "ShowGroups":
						this.showGroups = (bool)Utils.DeserializeProperty( entry,
							typeof( bool ), this.showGroups );

						break;
						
					case "View":
						this.view = (UltraListViewStyle)Utils.DeserializeProperty( entry,
							typeof( UltraListViewStyle ), this.view );

						break;

        			// Sub-item columns are read into their own collection, separate from the main
        			// column above.
        			case "SubItemColumns":
                        this.subItemColumns = (UltraListViewSubItemColumnsCollection)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewSubItemColumnsCollection ), null );

                		break;

                    // Entries may arrive in any order, since each case writes only its own field.
                    case "ViewSettingsDetails":
                        this.viewSettingsDetails = (UltraListViewDetailsSettings)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewDetailsSettings ), null );
                        
                        break;

                    case "ViewSettingsIcons":
                        this.viewSettingsIcons = (UltraListViewIconsSettings)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewIconsSettings ), null );
                        
                        break;

                    case "ViewSettingsList":
                        this.viewSettingsList = (UltraListViewListSettings)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewListSettings ), null );
                        
                        break;

                    case "ViewSettingsTiles":
                        this.viewSettingsTiles = (UltraListViewTilesSettings)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewTilesSettings ), null );
                        
                        break;

                    case "ViewSettingsThumbnails":
                        this.viewSettingsThumbnails = (UltraListViewThumbnailsSettings)Utils.DeserializeProperty( entry,
                            typeof( UltraListViewThumbnailsSettings ), null );
                        
                        break;
                }
            }
        }

        #endregion Constructors

        #region ISerializable Members
        /// <summary>
        /// Callers without the SerializationFormatter permission are refused before any data is
        /// written.
        /// </summary>
        [SecurityPermissionAttribute( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// A streamer produced by the reading constructor has no control, so serializing it
			// again writes no entries.
			if ( this.listView == null )
				return;

            // The control fills the SerializationInfo itself. The names it writes must match the
            // switch cases above, or those values are dropped when read back.
            this.listView.SerializationHelper( info, context );
        }

        #endregion ISerializable Members
	}

    #endregion UltraListViewStreamer Class
}
