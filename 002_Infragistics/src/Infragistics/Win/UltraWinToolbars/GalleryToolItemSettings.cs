using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Used to set the display options of the items within a <see cref="PopupGalleryTool"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public class GalleryToolItemSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Constants

		/// <summary>
		/// Sentinel for an image area size that was never set; Size.Empty or (0,0) is not this
		/// value, so either counts as an explicit setting and gets persisted and wins during
		/// resolution.
		/// </summary>
		private static readonly Size DEFAULT_IMAGEAREASIZE						= new Size( -1, -1 );

		/// <summary>
		/// Fallback used by ResolveSelectionDisplayStyle only when the item, its group and the
		/// gallery all leave SelectionDisplayStyle at Default.
		/// </summary>
		private const SelectionDisplayStyle RESOLVED_SELECTIONDISPLAYSTYLE		= SelectionDisplayStyle.HighlightEntireItem;
		/// <summary>
		/// Fallback used by ResolveTextPlacement only when the item, its group and the gallery all
		/// leave TextPlacement at Default.
		/// </summary>
		private const TextPlacement			RESOLVED_TEXTPLACEMENT				= TextPlacement.RightOfImage;

		#endregion Constants

		#region Member Variables

		/// <summary>
		/// The PopupGalleryTool, GalleryToolItemGroup or GalleryToolItem these settings belong to;
		/// ToolbarsManager walks from it to find the shared appearances collection, and any other
		/// type yields no manager.
		/// </summary>
		private object							owner;
		private	AppearanceHolder				appearanceHolder;
		private AppearanceHolder				hotTrackAppearanceHolder;
		private AppearanceHolder				hotTrackSelectedAppearanceHolder;
		/// <summary>
		/// Starts at the unset sentinel so a new instance persists nothing for this property.
		/// </summary>
		private	Size							imageAreaSize						= DEFAULT_IMAGEAREASIZE;
		private AppearanceHolder				imageHighlightAppearanceHolder;
		/// <summary>
		/// Created lazily by the ImagePadding getter; stays null until read, cloned or
		/// deserialized, and the ShouldSerialize and Reset checks rely on that null.
		/// </summary>
		private Infragistics.Win.Margins		imagePadding;
		private	AppearanceHolder				pressedAppearanceHolder;
		private	AppearanceHolder				selectedAppearanceHolder;
		private SelectionDisplayStyle			selectionDisplayStyle;
		private TextPlacement					textPlacement;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GalleryToolItemSettings"/> instance.
		/// </summary>
		/// <param name="owner">The owner of the settings object. This can be the <see cref="PopupGalleryTool"/>, <see cref="GalleryToolItemGroup"/> or <see cref="GalleryToolItem"/> that the settings object is associated with.</param>
		public GalleryToolItemSettings( object owner )
		{
			// The deserialization constructor does not go through here, so a deserialized instance
			// has no owner until Initialize is called on it.
			this.Initialize( owner );
		}

		#endregion Constructor

		#region Serialization/Deserialization

		/// <summary>
		/// The explicit interface method carries the same link demand as the virtual GetObjectData,
		/// so callers cannot reach the serialization data through the interface without the
		/// formatter permission.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		/// <summary>
		/// The deserialization constructor only assigns the fields, so each holder and the padding
		/// is hooked up here. Without these subscriptions, changes made inside a restored
		/// appearance or padding would never reach OnSubObjectPropChanged.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Null when no owner is set yet or the owner is not attached to a manager. The
			// collection is then left unassigned here, and the property getters and setters attach
			// it on their next use through SetAppearanceHolderCollection.
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.appearanceHolder.Collection = manager.Appearances;
			}
			if ( this.hotTrackAppearanceHolder != null )
			{
				this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.hotTrackAppearanceHolder.Collection = manager.Appearances;
			}
			if ( this.hotTrackSelectedAppearanceHolder != null )
			{
				this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.hotTrackSelectedAppearanceHolder.Collection = manager.Appearances;
			}
			if ( this.imageHighlightAppearanceHolder != null )
			{
				this.imageHighlightAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.imageHighlightAppearanceHolder.Collection = manager.Appearances;
			}
			if ( this.imagePadding != null )
				this.imagePadding.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			if ( this.pressedAppearanceHolder != null )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.pressedAppearanceHolder.Collection = manager.Appearances;
			}
			if ( this.selectedAppearanceHolder != null )
			{
				this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
				if ( manager != null )
					this.selectedAppearanceHolder.Collection = manager.Appearances;
			}

			// Runs after the handlers are attached, so a derived override sees a fully wired
			// object.
			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		/// <param name="info">Serialization</param>
		/// <param name="context">Serialization</param>
		protected GalleryToolItemSettings( SerializationInfo info, StreamingContext context )
		{
			// An absent "ImageAreaSize" entry means the value was at its default when saved,
			// because GetObjectData skips defaults. The field has to start at the sentinel rather
			// than Size.Empty, or the restored object would count the property as set.
			this.imageAreaSize = DEFAULT_IMAGEAREASIZE;

			// Entries are matched by name, not position, so saved data with names missing or
			// unknown still loads: unknown names are ignored and missing ones keep the field's
			// initial value. The names here must match those written in GetObjectData.
			SerializationInfoEnumerator e = info.GetEnumerator( );
			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					
					case "Appearance" :
						// Each holder is restored without an event subscription or appearances
						// collection; both are attached in
						// IDeserializationCallback.OnDeserialization.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearance" :
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackSelectedAppearance" :
						this.hotTrackSelectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "ImageAreaSize" :
						// DEFAULT_IMAGEAREASIZE is passed as the fallback so that an unreadable
						// entry leaves the property unset rather than zero-sized.
						this.imageAreaSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), GalleryToolItemSettings.DEFAULT_IMAGEAREASIZE );
						break;

					case "ImageHighlightAppearance" :
						this.imageHighlightAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "ImagePadding" :
						this.imagePadding = (Infragistics.Win.Margins)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.Margins ), null );
						break;
					
					case "PressedAppearance" :
						this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SelectedAppearance" :
						this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;						
					
					case "SelectionDisplayStyle" :
						// Default is the fallback, which ShouldSerializeSelectionDisplayStyle
						// treats as not set, so the resolver then falls through to the group and
						// gallery.
						this.selectionDisplayStyle = (SelectionDisplayStyle)Utils.DeserializeProperty( entry,
							typeof( SelectionDisplayStyle), SelectionDisplayStyle.Default );
						break;

					case "TextPlacement" :
						this.textPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof( TextPlacement ), TextPlacement.Default );
						break;

					// The tag is written by SerializeTag under this name; it is handled by the
					// base class's tag helpers rather than through Utils.
					case GalleryToolItemSettings.TagSerializationName:
					{
						this.DeserializeTag(entry);
						break;
					}
				}
			}
		}

		#endregion Serialization/Deserialization

		#region Methods

		/// <summary>
		/// Notification that we are being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Each handler is removed before its field is dropped so a holder that outlives these
			// settings no longer calls back into a disposed object. The appearance holders are
			// only released, not disposed.
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearanceHolder = null;
			}

			if ( this.hotTrackAppearanceHolder != null )
			{
				this.hotTrackAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.hotTrackAppearanceHolder = null;
			}

			if ( this.hotTrackSelectedAppearanceHolder != null )
			{
				this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.hotTrackSelectedAppearanceHolder = null;
			}

			if ( this.imageHighlightAppearanceHolder != null )
			{
				this.imageHighlightAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.imageHighlightAppearanceHolder = null;
			}

			// The padding is the only sub-object that is also disposed here, because this object
			// creates or clones it and does not share it.
			if ( this.imagePadding != null )
			{
				this.imagePadding.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.imagePadding.Dispose( );
				this.imagePadding = null;
			}

			if ( this.pressedAppearanceHolder != null )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.pressedAppearanceHolder = null;
			}

			if ( this.selectedAppearanceHolder != null )
			{
				this.selectedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.selectedAppearanceHolder = null;
			}

			// The base disposal runs last, after every handler has been removed.
			base.OnDispose();
		}

		/// <summary>
		/// Notification that something in the subobject changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The first match wins, so a single source that appears in two holders is reported
			// only under the earliest property in this chain. Each Has check guards against a null
			// holder before its RootAppearance is read.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.imagePadding == propChange.Source )
				this.NotifyPropChange( PropertyIds.ImagePadding, propChange );
			else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if ( this.HasHotTrackSelectedAppearance && this.hotTrackSelectedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance, propChange );
			else if ( this.HasImageHighlightAppearance && this.imageHighlightAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ImageHighlightAppearance, propChange );
			else if ( this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
			else if ( this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// Counts the same eleven checks used by ShouldSerialize. For example, a custom
			// Appearance and a non-default TextPlacement give "2 Properties Modified". With
			// nothing modified, an empty string is returned so the property grid shows no summary
			// text.
			int modCount = 0;

			if ( this.ShouldSerializeAppearance() )
				++modCount;
			if ( this.ShouldSerializeTextPlacement() )
				++modCount;
			if ( this.ShouldSerializeHotTrackAppearance() )
				++modCount;
			if ( this.ShouldSerializeHotTrackSelectedAppearance() )
				++modCount;
			if ( this.ShouldSerializeImageAreaSize() )
				++modCount;
			if ( this.ShouldSerializeImageHighlightAppearance() )
				++modCount;
			if ( this.ShouldSerializeImagePadding() )
				++modCount;
			if ( this.ShouldSerializePressedAppearance() )
				++modCount;
			if ( this.ShouldSerializeSelectedAppearance() )
				++modCount;
			if ( this.ShouldSerializeSelectionDisplayStyle() )
				++modCount;
			if (this.ShouldSerializeTag())
				++modCount;

			if ( 1 == modCount )
				return "1 Property Modified";
			else if ( modCount > 1 )
				return string.Format( "{0} Properties Modified", modCount );

			return string.Empty;
		}

		/// <summary>
		/// Resets all properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			// Each Reset raises its own change notification only when it actually changes
			// something, so calling this on an unmodified object raises none from the appearance
			// resets.
			this.ResetAppearance();
			this.ResetTextPlacement();
			this.ResetHotTrackAppearance();
			this.ResetHotTrackSelectedAppearance();
			this.ResetImageAreaSize();
			this.ResetImageHighlightAppearance();
			this.ResetImagePadding();
			this.ResetPressedAppearance();
			this.ResetSelectedAppearance();
			this.ResetSelectionDisplayStyle();
			this.ResetTag();
		}

		/// <summary>
		/// Determines if properties need to be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			// Short-circuits on the first modified property; it must list the same properties as
			// ToString, Reset and GetObjectData so that all four agree on what "modified" means.
			return	this.ShouldSerializeAppearance()					||
					this.ShouldSerializeTextPlacement()					||
					this.ShouldSerializeHotTrackAppearance()			||
					this.ShouldSerializeHotTrackSelectedAppearance()	||
					this.ShouldSerializeImageAreaSize()					||
					this.ShouldSerializeImageHighlightAppearance()		||
					this.ShouldSerializeImagePadding()					||
					this.ShouldSerializePressedAppearance()				||
					this.ShouldSerializeSelectedAppearance()			||
					this.ShouldSerializeSelectionDisplayStyle()			||
					this.ShouldSerializeTag();
		}

		/// <summary>
		/// Also used to give a deserialized instance its owner, since the serialization constructor
		/// does not set one; until then ToolbarsManager returns null.
		/// </summary>
		internal void Initialize( object owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Creates a clone of this object.
		/// </summary>
		/// <param name="newOwner">The owner of the new clone.</param>
		/// <returns>A clone of the object.</returns>
		protected internal virtual GalleryToolItemSettings Clone( object newOwner )
		{
			// The clone gets the new owner before copying, so the appearance setters in
			// InitializeFrom can look up the new owner's appearances collection.
			GalleryToolItemSettings clone = new GalleryToolItemSettings( newOwner );
			clone.InitializeFrom( this );
			return clone;
		}

		/// <summary>
		/// Serializes the GalleryToolItemSettings.
		/// </summary>
		/// <param name="info">Serialization</param>
		/// <param name="context">Serialization</param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only non-default values are written, which keeps saved data small and lets the
			// deserialization constructor treat a missing entry as the default. Each name must
			// match a case in the deserialization constructor.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
			if ( this.ShouldSerializeHotTrackAppearance() )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );
			if ( this.ShouldSerializeHotTrackSelectedAppearance() )
				Utils.SerializeProperty( info, "HotTrackSelectedAppearance", this.hotTrackSelectedAppearanceHolder );
			if ( this.ShouldSerializeImageAreaSize() )
				Utils.SerializeProperty( info, "ImageAreaSize", this.imageAreaSize );
			if ( this.ShouldSerializeImageHighlightAppearance() )
				Utils.SerializeProperty( info, "ImageHighlightAppearance", this.imageHighlightAppearanceHolder );
			if ( this.ShouldSerializeImagePadding() )
				Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );
			if ( this.ShouldSerializePressedAppearance() )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );
			if ( this.ShouldSerializeSelectedAppearance() )
				Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );
			if ( this.ShouldSerializeSelectionDisplayStyle() )
				Utils.SerializeProperty( info, "SelectionDisplayStyle", this.selectionDisplayStyle );
			if ( this.ShouldSerializeTag() )
				this.SerializeTag(info);
			if ( this.ShouldSerializeTextPlacement() )
				Utils.SerializeProperty( info, "TextPlacement", this.textPlacement );
		}

		/// <summary>
		/// Initializes the values of this object to be the same as those in the
		/// specified object.
		/// </summary>
		protected virtual void InitializeFrom( GalleryToolItemSettings settings )
		{
			// Appearances are cloned rather than shared, so later edits on one settings object do
			// not show up in the other. Unset appearances are skipped, leaving this object's
			// holders untouched.
			if ( settings.HasAppearance )
				this.Appearance = (AppearanceBase)settings.Appearance.Clone( );
			if ( settings.HasHotTrackAppearance )
				this.HotTrackAppearance = (AppearanceBase)settings.HotTrackAppearance.Clone( );
			if ( settings.HasHotTrackSelectedAppearance )
				this.HotTrackSelectedAppearance = (AppearanceBase)settings.HotTrackSelectedAppearance.Clone( );
			// Copied even when it is the sentinel, so an unset size on the source stays unset on
			// the copy.
			this.imageAreaSize = settings.imageAreaSize;
			if ( settings.HasImageHighlightAppearance )
				this.ImageHighlightAppearance = (AppearanceBase)settings.ImageHighlightAppearance.Clone( );
			if ( settings.imagePadding != null )
			{
				// The field is assigned directly, bypassing the lazy getter, so the change handler
				// has to be attached here by hand or edits to the cloned padding would raise no
				// notification.
				this.imagePadding = (Margins)settings.imagePadding.Clone( );
				this.imagePadding.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
			if ( settings.HasPressedAppearance )
				this.PressedAppearance = (AppearanceBase)settings.PressedAppearance.Clone( );
			if ( settings.HasSelectedAppearance )
				this.SelectedAppearance = (AppearanceBase)settings.SelectedAppearance.Clone( );
			// The fields are assigned directly, so copying these values raises no change
			// notification, unlike the appearance setters above.
			this.selectionDisplayStyle = settings.selectionDisplayStyle;
			this.textPlacement = settings.textPlacement;
		}

		/// <summary>
		/// Called after a deserialization operation is completed.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		/// <summary>
		/// Returns the resolved image area size.
		/// </summary>
		/// <param name="gallery">Owning <see cref="PopupGalleryTool"/>.</param>
		/// <param name="group">Owning <see cref="GalleryToolItemGroup"/>.</param>
		/// <param name="item"><see cref="GalleryToolItem"/> from which the image area size is being resolved.</param>
		/// <returns>The resolved image area size.</returns>
		public static Size ResolveImageAreaSize( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			// The item is required. The group may be null, in which case that level is skipped.
			// The gallery is checked only when neither the item nor the group has set the value,
			// so a null gallery throws only when resolution reaches it.
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( item.Settings.ShouldSerializeImageAreaSize() )
				return item.Settings.ImageAreaSize;

			if ( null != group && group.ItemSettings.ShouldSerializeImageAreaSize() )
				return group.ItemSettings.ImageAreaSize;

			if ( null == gallery )
				throw new ArgumentNullException("gallery");

			if ( gallery.ItemSettings.ShouldSerializeImageAreaSize() )
				return gallery.ItemSettings.ImageAreaSize;

			// Nothing in the chain set a size, so callers receive Size.Empty rather than the
			// sentinel (-1,-1).
			return Size.Empty;
		}

		/// <summary>
		/// Returns the resolved image padding.
		/// </summary>
		/// <param name="gallery">Owning <see cref="PopupGalleryTool"/>.</param>
		/// <param name="group">Owning <see cref="GalleryToolItemGroup"/>.</param>
		/// <param name="item"><see cref="GalleryToolItem"/> from which the image padding is being resolved.</param>
		/// <returns>The resolved image padding.</returns>
		public static Infragistics.Win.Margins ResolveImagePadding( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( item.Settings.ShouldSerializeImagePadding() )
				return item.Settings.ImagePadding;

			if ( null != group && group.ItemSettings.ShouldSerializeImagePadding() )
				return group.ItemSettings.ImagePadding;

			if ( null == gallery )
				throw new ArgumentNullException("gallery");

			// Unlike the other resolvers, the gallery level is returned whether or not it was set.
			// Reading ImagePadding creates an all-zero padding on the gallery's settings if none
			// existed yet, and that object is returned to the caller, not a copy.
			return gallery.ItemSettings.ImagePadding;
		}

		/// <summary>
		/// Returns the resolved selection display style.
		/// </summary>
		/// <param name="gallery">Owning <see cref="PopupGalleryTool"/>.</param>
		/// <param name="group">Owning <see cref="GalleryToolItemGroup"/>.</param>
		/// <param name="item"><see cref="GalleryToolItem"/> from which the selection display style is being resolved.</param>
		/// <returns>The resolved selection display style.</returns>
		public static SelectionDisplayStyle ResolveSelectionDisplayStyle( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( item.Settings.ShouldSerializeSelectionDisplayStyle() )
				return item.Settings.SelectionDisplayStyle;

			if ( null != group && group.ItemSettings.ShouldSerializeSelectionDisplayStyle() )
				return group.ItemSettings.SelectionDisplayStyle;

			if ( null == gallery )
				throw new ArgumentNullException("gallery");

			if ( gallery.ItemSettings.ShouldSerializeSelectionDisplayStyle() )
				return gallery.ItemSettings.SelectionDisplayStyle;

			// Nothing in the chain set the style, so HighlightEntireItem is used.
			return GalleryToolItemSettings.RESOLVED_SELECTIONDISPLAYSTYLE;
		}

		/// <summary>
		/// Returns the resolved text placement.
		/// </summary>
		/// <param name="gallery">Owning <see cref="PopupGalleryTool"/>.</param>
		/// <param name="group">Owning <see cref="GalleryToolItemGroup"/>.</param>
		/// <param name="item"><see cref="GalleryToolItem"/> from which the text placement is being resolved.</param>
		/// <returns>The resolved text placement.</returns>
		public static TextPlacement ResolveTextPlacement( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			if ( item.Settings.ShouldSerializeTextPlacement() )
				return item.Settings.TextPlacement;

			if ( null != group && group.ItemSettings.ShouldSerializeTextPlacement() )
				return group.ItemSettings.TextPlacement;

			if ( null == gallery )
				throw new ArgumentNullException("gallery");

			if ( gallery.ItemSettings.ShouldSerializeTextPlacement() )
				return gallery.ItemSettings.TextPlacement;

			// Nothing in the chain set the placement, so RightOfImage is used.
			return GalleryToolItemSettings.RESOLVED_TEXTPLACEMENT;
		}

		#endregion Methods

		#region Properties

		#region Appearance
		/// <summary>
		/// Returns or sets the appearance of the item.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetAppearance"/>
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_Appearance") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public AppearanceBase Appearance
		{
			// Reading this property always creates a holder if there is none, so merely reading it
			// does not make HasAppearance true; that depends on the holder actually holding an
			// appearance.
			get
			{
				if ( this.appearanceHolder == null	)
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Reattached on every read because the owner, and therefore the manager's
				// appearances collection, can change after the holder was created or deserialized.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assignment and notification are skipped only when a holder already holds this
				// very appearance; assigning anything else, including null, goes through.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists. It will return false if Appearance had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the Appearance
		/// object has any properties set. The Appearance object is created when you set a 
		/// property on the appearance property or any of its subojects: Appearance.ForeColor = Color.Red.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.Appearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetAppearance"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				// Checks for an existing holder first so this never creates one, unlike the
				// Appearance getter.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the Appearance property should be persisted.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.Appearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetAppearance"/>
		protected bool ShouldSerializeAppearance()
		{
			// An existing appearance is persisted only if the holder reports something worth
			// saving, so an appearance with no values set is not written.
			return HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.Appearance"/>
		/// <seealso cref="GalleryToolItemSettings.HasAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance( )
		{
			// No holder or no appearance means there is nothing to reset and no notification is
			// raised.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion Appearance

		#region HotTrackAppearance
		/// <summary>
		/// Returns or sets the appearance of the item when hot-tracked.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasHotTrackAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetHotTrackAppearance"/>
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_HotTrackAppearance") ]
		public AppearanceBase HotTrackAppearance
		{
			// Same lazy-create and collection-attach pattern as Appearance.
			get
			{
				if ( this.hotTrackAppearanceHolder == null	)
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Skips only when this exact appearance is already held; see Appearance.
				if ( this.hotTrackAppearanceHolder == null || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( this.hotTrackAppearanceHolder == null )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

					this.hotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if a HotTrackAppearance instance exists. It will return false if <see cref="HotTrackAppearance"/> had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the 
		/// <see cref="HotTrackAppearance"/> object has any properties set. The <see cref="HotTrackAppearance"/> object is created when you set a 
		/// property on the appearance property or any of its subojects: HotTrackAppearance.ForeColor = Color.Red.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackAppearance
		{
			get
			{
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="HotTrackAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="HotTrackAppearance"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackAppearance( )
		{
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}
		#endregion HotTrackAppearance

		#region HotTrackSelectedAppearance
		/// <summary>
		/// Returns or sets the appearance of the item when hot-tracked and selected.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasHotTrackSelectedAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetHotTrackSelectedAppearance"/>
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_HotTrackSelectedAppearance") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public AppearanceBase HotTrackSelectedAppearance
		{
			// Same lazy-create and collection-attach pattern as Appearance.
			get
			{
				if ( this.hotTrackSelectedAppearanceHolder == null	)
				{
					this.hotTrackSelectedAppearanceHolder = new AppearanceHolder( );
					this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager );

				return this.hotTrackSelectedAppearanceHolder.Appearance;
			}
			set
			{
				// Skips only when this exact appearance is already held; see Appearance.
				if ( this.hotTrackSelectedAppearanceHolder == null || !this.hotTrackSelectedAppearanceHolder.HasAppearance || value != this.hotTrackSelectedAppearanceHolder.Appearance )
				{
					if ( this.hotTrackSelectedAppearanceHolder == null )
					{
						this.hotTrackSelectedAppearanceHolder = new AppearanceHolder( );
						this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager );

					this.hotTrackSelectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if a HotTrackSelectedAppearance instance exists. It will return false if <see cref="HotTrackSelectedAppearance"/> had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the 
		/// <see cref="HotTrackSelectedAppearance"/> object has any properties set. The <see cref="HotTrackSelectedAppearance"/> object is created when you set a 
		/// property on the appearance property or any of its subojects: HotTrackSelectedAppearance.ForeColor = Color.Red.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackSelectedAppearance
		{
			get
			{
				return null != this.hotTrackSelectedAppearanceHolder && this.hotTrackSelectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="HotTrackSelectedAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackSelectedAppearance()
		{
			return HasHotTrackSelectedAppearance && this.hotTrackSelectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="HotTrackSelectedAppearance"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackSelectedAppearance( )
		{
			if ( this.HasHotTrackSelectedAppearance )
			{
				this.hotTrackSelectedAppearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance );
			}
		}
		#endregion HotTrackSelectedAppearance

		#region ImageAreaSize

		/// <summary>
		/// Returns or sets a value that is used to size the image area of a <see cref="GalleryToolItem"/>. When not set anywhere, the resolved size is <see cref="Size.Empty"/>.
		/// </summary>
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_ImageAreaSize") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public Size ImageAreaSize
		{
			get
			{
				return this.imageAreaSize;
			}
			set
			{
				// A notification is raised only when the value actually changes, so resetting an
				// already unset size is silent.
				if ( this.imageAreaSize != value )
				{
					this.imageAreaSize = value;	
					this.NotifyPropChange( PropertyIds.ImageAreaSize );
				}
			}
		}

		/// <summary>
		/// Determines if properties need to be serialized.
		/// </summary>
		protected bool ShouldSerializeImageAreaSize( )
		{
			// Any value other than (-1,-1) counts as set, including Size.Empty.
			return this.ImageAreaSize != GalleryToolItemSettings.DEFAULT_IMAGEAREASIZE;
		}

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageAreaSize( )
		{
			// Goes through the setter so a change back to the sentinel still raises ImageAreaSize.
			this.ImageAreaSize = GalleryToolItemSettings.DEFAULT_IMAGEAREASIZE;
		}
		#endregion ImageAreaSize

		#region ImageHighlightAppearance
		/// <summary>
		/// Returns or sets the appearance used to highlight the image of an item.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasImageHighlightAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetImageHighlightAppearance"/>
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_ImageHighlightAppearance") ]
		public AppearanceBase ImageHighlightAppearance
		{
			// Same lazy-create and collection-attach pattern as Appearance.
			get
			{
				if ( this.imageHighlightAppearanceHolder == null	)
				{
					this.imageHighlightAppearanceHolder = new AppearanceHolder( );
					this.imageHighlightAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.imageHighlightAppearanceHolder, this.ToolbarsManager );

				return this.imageHighlightAppearanceHolder.Appearance;
			}
			set
			{
				// Skips only when this exact appearance is already held; see Appearance.
				if ( this.imageHighlightAppearanceHolder == null || !this.imageHighlightAppearanceHolder.HasAppearance || value != this.imageHighlightAppearanceHolder.Appearance )
				{
					if ( this.imageHighlightAppearanceHolder == null )
					{
						this.imageHighlightAppearanceHolder = new AppearanceHolder( );
						this.imageHighlightAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.imageHighlightAppearanceHolder, this.ToolbarsManager );

					this.imageHighlightAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ImageHighlightAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an ImageHighlightAppearance instance exists. It will return false if <see cref="ImageHighlightAppearance"/> had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the 
		/// <see cref="ImageHighlightAppearance"/> object has any properties set. The <see cref="ImageHighlightAppearance"/> object is created when you set a 
		/// property on the appearance property or any of its subojects: ImageHighlightAppearance.ForeColor = Color.Red.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasImageHighlightAppearance
		{
			get
			{
				return null != this.imageHighlightAppearanceHolder && this.imageHighlightAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ImageHighlightAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeImageHighlightAppearance()
		{
			return HasImageHighlightAppearance && this.imageHighlightAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="ImageHighlightAppearance"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageHighlightAppearance( )
		{
			if ( this.HasImageHighlightAppearance )
			{
				this.imageHighlightAppearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.ImageHighlightAppearance );
			}
		}
		#endregion ImageHighlightAppearance

		#region ImagePadding
		/// <summary>
		/// Returns the padding around the <see cref="GalleryToolItem"/> image.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_ImagePadding") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Infragistics.Win.Margins ImagePadding
		{
			get
			{
				// Created on first read with all sides zero; the change handler is attached here
				// because no setter exists to do it.
				if ( this.imagePadding == null )
				{
					this.imagePadding = new Infragistics.Win.Margins( 0, 0, 0, 0, false );
					this.imagePadding.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.imagePadding;
			}
		}

		/// <summary>
		/// Determines if properties need to be serialized.
		/// </summary>
		protected bool ShouldSerializeImagePadding( )
		{
			// A padding that has never been read, or that holds only its defaults, is not
			// persisted.
			return null != this.imagePadding && this.imagePadding.ShouldSerialize( );
		}

		/// <summary>
		/// Resets padding to its default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImagePadding( )
		{
			// A null padding is left null; no new padding is created just to reset it.
			if ( null != this.imagePadding )
				this.imagePadding.Reset( );
		}
		#endregion ImagePadding

		#region PressedAppearance
		/// <summary>
		/// Returns or sets the appearance of the item when it is pressed.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasPressedAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetPressedAppearance"/>
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_PressedAppearance") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public AppearanceBase PressedAppearance
		{
			// Same lazy-create and collection-attach pattern as Appearance.
			get
			{
				if ( this.pressedAppearanceHolder == null	)
				{
					this.pressedAppearanceHolder = new AppearanceHolder( );
					this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				// Skips only when this exact appearance is already held; see Appearance.
				if ( this.pressedAppearanceHolder == null || !this.pressedAppearanceHolder.HasAppearance || value != this.pressedAppearanceHolder.Appearance )
				{
					if ( this.pressedAppearanceHolder == null )
					{
						this.pressedAppearanceHolder = new AppearanceHolder( );
						this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

					this.pressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if a PressedAppearance instance exists. It will return false if <see cref="PressedAppearance"/> had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the 
		/// <see cref="PressedAppearance"/> object has any properties set. The <see cref="PressedAppearance"/> object is created when you set a 
		/// property on the appearance property or any of its subojects: PressedAppearance.ForeColor = Color.Red.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasPressedAppearance
		{
			get
			{
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="PressedAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="PressedAppearance"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPressedAppearance( )
		{
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}
		#endregion PressedAppearance

		#region SelectedAppearance
		/// <summary>
		/// Returns or sets the appearance of the item when it is selected.
		/// </summary>
		/// <seealso cref="GalleryToolItemSettings.HasSelectedAppearance"/>
		/// <seealso cref="GalleryToolItemSettings.ResetSelectedAppearance"/>
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_SelectedAppearance") ]
		public AppearanceBase SelectedAppearance
		{
			// Same lazy-create and collection-attach pattern as Appearance.
			get
			{
				if ( this.selectedAppearanceHolder == null	)
				{
					this.selectedAppearanceHolder = new AppearanceHolder( );
					this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.selectedAppearanceHolder, this.ToolbarsManager );

				return this.selectedAppearanceHolder.Appearance;
			}
			set
			{
				// Skips only when this exact appearance is already held; see Appearance.
				if ( this.selectedAppearanceHolder == null || !this.selectedAppearanceHolder.HasAppearance || value != this.selectedAppearanceHolder.Appearance )
				{
					if ( this.selectedAppearanceHolder == null )
					{
						this.selectedAppearanceHolder = new AppearanceHolder( );
						this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.selectedAppearanceHolder, this.ToolbarsManager );

					this.selectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if a selectedAppearance instance exists. It will return false if <see cref="SelectedAppearance"/> had never
		/// been called. Unlike ShouldSerialize off the object this will not check all the properties
		/// to see whether they each have values. This can be used for quick check to see if the 
		/// <see cref="SelectedAppearance"/> object has any properties set. The <see cref="SelectedAppearance"/> object is created when you set a 
		/// property on the appearance property or any of its subojects: SelectedAppearance.ForeColor = Color.Red.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{
			get
			{
				return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="SelectedAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSelectedAppearance()
		{
			return HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="SelectedAppearance"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedAppearance( )
		{
			if ( this.HasSelectedAppearance )
			{
				this.selectedAppearanceHolder.Reset( );	
				this.NotifyPropChange( PropertyIds.SelectedAppearance );
			}
		}
		#endregion SelectedAppearance

		#region SelectionDisplayStyle
		/// <summary>
		/// Returns or sets the object that determines how item selection is presented.
		/// </summary>
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_SelectionDisplayStyle") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public SelectionDisplayStyle SelectionDisplayStyle
		{
			get
			{
				return this.selectionDisplayStyle;
			}
			set
			{
				// A notification is raised only when the value actually changes.
				if ( this.selectionDisplayStyle != value )
				{
					this.selectionDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.SelectionDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Determines if property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeSelectionDisplayStyle( )
		{
			// Default means "defer to the group or gallery" in ResolveSelectionDisplayStyle, which
			// is why only other values are persisted.
			return this.SelectionDisplayStyle != SelectionDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectionDisplayStyle( )
		{
			this.SelectionDisplayStyle = SelectionDisplayStyle.Default;
		}
		#endregion SelectionDisplayStyle

		#region TextPlacement
		/// <summary>
		/// Returns or sets the placement of text within an <see cref="GalleryToolItem"/>.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		[ LocalizedDescriptionAttribute2("LD_GalleryToolItemSettings_P_TextPlacement") ]
		public TextPlacement TextPlacement
		{
			get
			{
				return this.textPlacement;
			}
			set
			{
				// A notification is raised only when the value actually changes.
				if ( this.textPlacement != value )
				{
					this.textPlacement = value;	
					this.NotifyPropChange( PropertyIds.TextPlacement );
				}
			}
		}

		/// <summary>
		/// Determines if properties need to be serialized.
		/// </summary>
		protected bool ShouldSerializeTextPlacement( )
		{
			// Default means "defer to the group or gallery" in ResolveTextPlacement, which is why
			// only other values are persisted.
			return TextPlacement.Default != this.TextPlacement;
		}

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTextPlacement( )
		{
			this.TextPlacement = TextPlacement.Default;
		}
		#endregion TextPlacement

		/// <summary>
		/// Returns null at any broken link in the chain (no owner, a group with no gallery tool, an
		/// item with no parent collection); callers must tolerate that, and OnDeserialization then
		/// skips setting the appearances collection.
		/// </summary>
		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null == this.owner )
					return null;

				PopupGalleryTool tool = this.owner as PopupGalleryTool;
				if ( null != tool )
					return tool.ToolbarsManager;

				GalleryToolItemGroup group = this.owner as GalleryToolItemGroup;
				if ( null != group )
				{
					tool = group.GalleryTool;
					if ( null != tool )
						return tool.ToolbarsManager;

					return null;
				}

				GalleryToolItem item = this.owner as GalleryToolItem;
				if ( null != item )
				{
					// An item reaches the manager through its parent collection rather than its
					// group, so an item not yet added to a collection has no manager.
					GalleryToolItemCollection items = item.ParentCollection;
					if ( null != items )
						return items.ToolbarsManager;

					return null;
				}

				return null;
			}
		}
		#endregion Properties
	}
}
