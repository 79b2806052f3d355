namespace Infragistics.Win.Misc
{
	using System;
	using System.ComponentModel;
	using System.Security;
	using System.Security.Permissions;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using System.Runtime.Serialization;

	#region UltraTileSettings
	/// <summary>
	/// Represents configurable settings for an <see cref="UltraTilePanel"/> or <see cref="UltraTile"/>. the <see cref="UltraTileSettings"/> class 
	/// provides properties for controlling other aspects of the UltraTile appearance and behavior.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class UltraTileSettings : SubObjectBase, ISerializable 
	{
		#region Private Numbers

		/// <summary>
		/// Each value is an index into the AppearancesManager and matches by position the property
		/// id at the same place in AppearancesManagerPropIds. Keep both lists in the same order, or
		/// a change to one appearance will be reported under another appearance's id.
		/// </summary>
		private enum AppearanceIds
		{
			Appearance = 0,
			CloseButtonAppearance = 1,
			CloseButtonHotTrackAppearance = 2,
			HeaderAppearance = 3,
			StateChangeButtonLargeAppearance = 4,
			StateChangeButtonLargeHotTrackAppearance = 5,
			StateChangeButtonNormalAppearance = 6,
			StateChangeButtonNormalHotTrackAppearance = 7
		}
		#endregion Private Numbers

		#region Private Members

		/// <summary>
		/// These constants record the defaults that Reset, GetObjectData and ShouldSerialize
		/// compare against. Those methods use the literal enum values and 0 directly, so a change
		/// here must be repeated in each of them.
		/// </summary>
		private const UIElementBorderStyle DefaultBorderStyle = UIElementBorderStyle.Default;
		private const int DefaultHeaderExtent = 0;
		private const TileHeaderPosition DefaultHeaderPosition = TileHeaderPosition.Default;
		private const DefaultableBoolean DefaultShowCloseButton = DefaultableBoolean.Default;
		private const DefaultableBoolean DefaultShowStateChangeButton = DefaultableBoolean.Default;
		private const DefaultableBoolean DefaultShowTileShadow = DefaultableBoolean.Default;

		private AppearancesManager appearancesManager;

		
		/// <summary>
		/// Size is a struct, so it cannot be a const. Size.Empty is (0,0), which the MaximumSize
		/// summary describes as unconstrained.
		/// </summary>
		static readonly System.Drawing.Size DefaultMaximumSize = System.Drawing.Size.Empty;

		private UIElementBorderStyle borderStyle;
		private int headerExtent;
		private TileHeaderPosition headerPosition;
		private System.Drawing.Size maximumSize = DefaultMaximumSize;
		private DefaultableBoolean showCloseButton;
		private DefaultableBoolean showStateChangeButton;
		private DefaultableBoolean showTileShadow;

		private object owner;

		#endregion Private Members

		#region Constructor

		internal UltraTileSettings( object owner )
		{
			this.Initialize( owner );
		}

		#endregion // Constructor

		#region De-serialization Constructor

		/// <summary>
		/// This constructor does not set the owner, so until Initialize is called the appearances
		/// are not tied to any panel. GetObjectData writes only values that differ from their
		/// defaults, so any entry that is absent leaves its field at the default. Entry names this
		/// switch does not know are skipped, so extra data does not cause a failure.
		/// </summary>
		private UltraTileSettings( SerializationInfo info,
			StreamingContext context )
		{
			// MaximumSize starts at the same default that GetObjectData compares against, so a
			// stream with no MaximumSize entry restores Size.Empty.
			this.maximumSize = UltraTileSettings.DefaultMaximumSize;

			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "AppearancesManager":
						this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearancesManager );
						if ( this.appearancesManager != null )
							this.appearancesManager.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						break;

					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;

					case "HeaderExtent":
						this.headerExtent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.headerExtent );
						break;

					case "HeaderPosition":
						this.headerPosition = (TileHeaderPosition)Utils.DeserializeProperty( entry, typeof( TileHeaderPosition ), this.headerPosition );
						break;

					case "MaximumSize":
						this.maximumSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, typeof( System.Drawing.Size ), this.maximumSize );
						break;

					case "ShowCloseButton":
						this.showCloseButton = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showCloseButton );
						break;

					case "ShowStateChangeButton":
						this.showStateChangeButton = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showStateChangeButton );
						break;

					case "ShowTileShadow":
						this.showTileShadow = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showTileShadow );
						break;

					// Serialize the Tag property.
					//
					case TagSerializationName:
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion 

		#region Public Methods

		/// <summary>
		/// Releases all resources used by an UltraTileSettings object.
		/// </summary>
		public override void Dispose()
		{
			// The base is disposed first. From then on Disposed is true, so change callbacks
			// raised while the manager is being torn down are ignored in OnSubObjectPropChanged.
			base.Dispose();

			if( this.appearancesManager != null )
				this.appearancesManager.Dispose( );
		}

		#endregion // Public Methods

		#region Protected Methods

		/// <summary>
		/// Called when a property of a SubObject changed.
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/> instance encapsulating
		/// the property notification object.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// If we're disposed then ignore any prop change callbacks
			//
			if ( this.Disposed )
				return;
 
			// Only changes from the appearances manager are forwarded. Changes from any other
			// sub-object are dropped here.
			if ( propChange.Source == this.appearancesManager )
			{
				// The id must be read before propChange is replaced by its Trigger, because the
				// trigger carries the appearance's own id, not the settings-level id.
				TilePanelPropertyIds propId = (TilePanelPropertyIds)propChange.PropId;

				// AppareancesManager sends up a PropChange that was 
				// generated by Appearances. We need to unwind and get
				// the true source.
				//
				propChange = propChange.Trigger;

				this.NotifyPropChange( propId, propChange );
			}
		}

		#endregion  //Protected Methods

		#region Private Methods

		/// <summary>
		/// Serializes the settings that differ from their defaults.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each condition here must stay in step with ShouldSerialize and with the default that
			// Reset restores. Otherwise a value could be saved but never reported as changed, or
			// the reverse.
			if ( this.appearancesManager != null && this.appearancesManager.ShouldSerialize() )
				Utils.SerializeProperty( info, "AppearancesManager", this.appearancesManager );

			if ( this.borderStyle != UIElementBorderStyle.Default )
				Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.headerExtent != 0 )
				Utils.SerializeProperty( info, "HeaderExtent", this.headerExtent );

			if ( this.headerPosition != TileHeaderPosition.Default )
				Utils.SerializeProperty( info, "HeaderPosition", this.headerPosition );

			if ( this.maximumSize != UltraTileSettings.DefaultMaximumSize )
				Utils.SerializeProperty( info, "MaximumSize", this.maximumSize );

			if ( this.showCloseButton != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowCloseButton", this.showCloseButton );

			if ( this.showStateChangeButton != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowStateChangeButton", this.showStateChangeButton );

			if ( this.showTileShadow != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowTileShadow", this.showTileShadow );

			// Serialize the Tag property.
			//
			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );
		}

		/// <summary>
		/// Handing the manager the id list makes its notifications carry tile-panel ids.
		/// OnSubObjectPropChanged casts those ids to TilePanelPropertyIds.
		/// </summary>
		private void CreateAppearancesManager( )
		{
			// Put this code in helper methods so we end up calling this new AppearancesManager
			// constructor whereby we can specifcy the property ids for which to raise the
			// PropChange notifications in OnSubObjectPropChanged.
			//
			Enum[] propIds = UltraTileSettings.AppearancesManagerPropIds;
			this.appearancesManager = new AppearancesManager( propIds );

			// Without this subscription, appearance changes would never reach
			// OnSubObjectPropChanged and the owner would not hear of them.
			this.appearancesManager.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		internal void Initialize( object owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Fields are assigned directly instead of through the properties, so resetting raises no
		/// property-change notification for these values. Any notice for the appearances comes only
		/// from the manager's own Reset.
		/// </summary>
		internal void Reset ( )
		{
			if ( null != this.appearancesManager )
				this.appearancesManager.Reset( );

			this.borderStyle = UIElementBorderStyle.Default;
			this.headerExtent = 0;
			this.headerPosition = TileHeaderPosition.Default;
			this.maximumSize = UltraTileSettings.DefaultMaximumSize;
			this.showCloseButton = DefaultableBoolean.Default;
			this.showStateChangeButton = DefaultableBoolean.Default;
			this.showTileShadow = DefaultableBoolean.Default;
		}

		internal bool ShouldSerialize ( )
		{
			// This returns true when any field differs from the value Reset assigns, or when the
			// Tag or the appearances need saving. The appearances manager is checked without being
			// created, so calling this never allocates one.
			return

				( null != this.appearancesManager && this.appearancesManager.ShouldSerialize( ) ) ||

				( this.borderStyle != UIElementBorderStyle.Default ) ||
				( this.headerExtent != 0 ) ||
				( this.headerPosition != TileHeaderPosition.Default ) ||
				( this.maximumSize != UltraTileSettings.DefaultMaximumSize ) ||
				( this.showCloseButton != DefaultableBoolean.Default ) ||
				( this.showStateChangeButton != DefaultableBoolean.Default ) ||
				( this.showTileShadow != DefaultableBoolean.Default )

				|| this.ShouldSerializeTag( );
		}

		#endregion // Private Methods

		#region Public Properties

		/// <summary>
		/// Gets or sets the appearance used for the tiles. The appearance applies color, background image and other constant attributes to the tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading this through the manager may allocate the appearance. Code that only
				// needs to know whether one exists should use HasAppearance.
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.Appearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.Appearance, value );
			}
		}

		/// <summary>
		/// Returns true if the appearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance 
		{
			get
			{
				// Reading this creates the appearances manager if it does not exist yet, though
				// not necessarily the appearance itself.
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.Appearance );
			}
		}

		/// <summary>
		/// Found by name by the designer's ShouldSerialize/Reset convention. This delegates per
		/// appearance id to the manager, and so do the matching methods for the other appearances.
		/// </summary>
		private bool ShouldSerializeAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.Appearance );
		}

		/// <summary>
		/// Resets Appearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.Appearance );
		}
		
		/// <summary>
		/// Specifies the border style for non-selected, unconstrained tiles. Possible values are from the <see cref="UIElementBorderStyle"/> enumeration.
		/// </summary>
        [LocalizedDescription("LD_UltraTileSettings_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle 
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				// Checking for a change first means that assigning the current value neither
				// validates nor notifies. Validation runs only on a real change.
				if ( this.borderStyle != value )
				{
					// Enum.IsDefined rejects values cast from integers that are not named members.
					// Such a value throws, and the stored value stays as it was.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) ); 

					this.borderStyle = value;
					this.NotifyPropChange( TilePanelPropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns or sets the Appearance object used to display the close button on the tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CloseButtonAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the CloseButtonAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.CloseButtonAppearance );
			}
		}

		private bool ShouldSerializeCloseButtonAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonAppearance );
		}

		/// <summary>
		/// Resets CloseButtonAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetCloseButtonAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonAppearance );
		}		

		/// <summary>
		/// Returns or sets the Appearance object for the close button on the tiles when the mouse cursor hovers over the button.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CloseButtonHotTrackAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonHotTrackAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonHotTrackAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the CloseButtonHotTrackAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonHotTrackAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.CloseButtonHotTrackAppearance );
			}
		}

		private bool ShouldSerializeCloseButtonHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonHotTrackAppearance );
		}

		/// <summary>
		/// Resets CloseButtonHotTrackAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetCloseButtonHotTrackAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.CloseButtonHotTrackAppearance );
		}		

		/// <summary>
		/// Returns or sets the appearance used to display captions on the tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_HeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.HeaderAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.HeaderAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the HeaderAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.HeaderAppearance );
			}
		}

		private bool ShouldSerializeHeaderAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.HeaderAppearance );
		}

		/// <summary>
		/// Resets HeaderAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetHeaderAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.HeaderAppearance );
		}		

		/// <summary>
		/// When left at the default value of 0, the height of the caption is determined automatically based on the caption font height.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_HeaderExtent")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( 0 )]
		public int HeaderExtent
		{
			get
			{
				return this.headerExtent;
			}
			set
			{
				// Setting the current value again raises no notification.
				if ( this.headerExtent != value )
				{
					// Negative values are rejected. Zero is allowed and, as the summary says,
					// means the height is worked out from the caption font.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "UltraTileSettings_ArgumentOutOfRangeException_HeaderExtentOutOfRange" ) );

					this.headerExtent = value;
					this.NotifyPropChange( TilePanelPropertyIds.HeaderExtent );
				}
			}
		}

		/// <summary>
		/// Determines where the tile header is placed. Not supported for maximized tiles.
		/// </summary>
        [LocalizedDescription("LD_UltraTileSettings_P_HeaderPosition")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( TileHeaderPosition.Default )]
		public TileHeaderPosition HeaderPosition
		{
			get
			{
				return this.headerPosition;
			}
			set
			{
				if ( this.headerPosition != value )
				{
					if ( false == Enum.IsDefined( typeof( TileHeaderPosition ), value ) )
						throw new InvalidEnumArgumentException( "value", ( (int) value ), typeof( TileHeaderPosition ) ); 

					this.headerPosition = value;
					this.NotifyPropChange( TilePanelPropertyIds.HeaderPosition );
				}
			}
		}
		

		/// <summary>
		/// Specifies the maximum size for all tiles. A tile whose InitialSize property is empty will use this value as its maximum size. A settings of (0,0) indicates unconstrained.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_MaximumSize")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(typeof( System.Drawing.Size ), "0,0")]
		public System.Drawing.Size MaximumSize 
		{
			get
			{
				return this.maximumSize;
			}
			set
			{
				// System.Drawing.Size compares by value, so setting an equal size such as
				// (200,100) over (200,100) raises no notification.
				if ( this.maximumSize != value )
				{
					// Each dimension is checked on its own. (0,0) and partly zero sizes such as
					// (100,0) are accepted. (-1,50) throws and the stored size stays unchanged.
					if ( value.Width < 0 || value.Height < 0)
						throw new ArgumentException( SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_MaximumSizeOutOfRange"), "value" );

					this.maximumSize = value;
					this.NotifyPropChange( TilePanelPropertyIds.MaximumSize );
				}
			}
		}

		/// <summary>
		/// Specifies whether to show the close button on the tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_ShowCloseButton")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowCloseButton 
		{
			get
			{
				return this.showCloseButton;
			}
			set
			{
				// Only defined DefaultableBoolean members are accepted here, and the same check is
				// used by the other two show-flag setters. Default is one of those members, and it
				// is also the value that is not saved.
				if ( this.showCloseButton != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) ); 

					this.showCloseButton = value;
					this.NotifyPropChange( TilePanelPropertyIds.ShowCloseButton );
				}
			}
		}

		/// <summary>
		/// Specifies whether to show the state-change buttons (the icon that toggles a tile between normal and maximized states) on the tiles.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_ShowStateChangeButton")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowStateChangeButton 
		{
			get
			{
				return this.showStateChangeButton;
			}
			set
			{
				if ( this.showStateChangeButton != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) ); 

					this.showStateChangeButton = value;
					this.NotifyPropChange( TilePanelPropertyIds.ShowStateChangeButton );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether tiles are displayed with a shadow.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_ShowTileShadow")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowTileShadow 
		{
			get
			{
				return this.showTileShadow;
			}
			set
			{
				if ( this.showTileShadow != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) ); 

					this.showTileShadow = value;
					this.NotifyPropChange( TilePanelPropertyIds.ShowTileShadow );
				}
			}
		}

		/// <summary>
		/// Gets or sets the appearance for the state-change button (the icon that toggles a tile between normal and maximized states) in the large state.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase StateChangeButtonLargeAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the StateChangeButtonLargeAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeAppearance );
			}
		}

		private bool ShouldSerializeStateChangeButtonLargeAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeAppearance );
		}

		/// <summary>
		/// Resets StateChangeButtonLargeAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetStateChangeButtonLargeAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeAppearance );
		}		

		/// <summary>
		/// Gets or sets the appearance for the hottracked state-change button (the icon that toggles a tile between normal and maximized states) in the large state.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase StateChangeButtonLargeHotTrackAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeHotTrackAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeHotTrackAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the StateChangeButtonLargeHotTrackAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeHotTrackAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeHotTrackAppearance );
			}
		}

		private bool ShouldSerializeStateChangeButtonLargeHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeHotTrackAppearance );
		}

		/// <summary>
		/// Resets StateChangeButtonLargeHotTrackAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetStateChangeButtonLargeHotTrackAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonLargeHotTrackAppearance );
		}		

		/// <summary>
		/// Gets or sets the appearance for the state-change button (the icon that toggles a tile between normal and maximized states) in the normal state.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase StateChangeButtonNormalAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the StateChangeButtonNormalAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalAppearance );
			}
		}

		private bool ShouldSerializeStateChangeButtonNormalAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalAppearance );
		}

		/// <summary>
		/// Resets StateChangeButtonNormalAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetStateChangeButtonNormalAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalAppearance );
		}		

		/// <summary>
		/// Gets or sets the appearance for the hottracked state-change button (the icon that toggles a tile between normal and maximized states) in the normal state.
		/// </summary>
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase StateChangeButtonNormalHotTrackAppearance
		{
			get
			{
				return this.AppearancesManager.GetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalHotTrackAppearance );
			}

			set
			{
				this.AppearancesManager.SetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalHotTrackAppearance, value );
			}
		}

		/// <summary>
		/// Returns true if the StateChangeButtonNormalHotTrackAppearance object has been allocated, otherwise false.
		/// </summary>
		[ Browsable(false) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalHotTrackAppearance 
		{
			get
			{
				return this.AppearancesManager.HasAppearance ( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalHotTrackAppearance );
			}
		}

		private bool ShouldSerializeStateChangeButtonNormalHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalHotTrackAppearance );
		}

		/// <summary>
		/// Resets StateChangeButtonNormalHotTrackAppearance to its default value. This method is used by design time serialization.
		/// </summary>
		public void ResetStateChangeButtonNormalHotTrackAppearance() 
		{
			this.AppearancesManager.ResetAppearance( (int) UltraTileSettings.AppearanceIds.StateChangeButtonNormalHotTrackAppearance );
		}		

		#endregion //Public Properties

		#region Private Properties

		/// <summary>
		/// The manager is created on first use, so reading any appearance property allocates it.
		/// The appearances collection is taken from the owning panel on every access, not once, so
		/// settings created or re-initialized before they have a panel still pick up the panel's
		/// collection later. When there is no panel, the manager keeps whatever collection it had.
		/// </summary>
		private AppearancesManager AppearancesManager
		{
			get
			{
				if ( null == this.appearancesManager )
					this.CreateAppearancesManager();

				UltraTilePanel tilePanel = this.TilePanel;
				if ( null != tilePanel )
					this.appearancesManager.Appearances = tilePanel.Appearances;

				return this.appearancesManager;
			}
		}

		/// <summary>
		/// A new array is built on each call, so the manager never shares one it could change. The
		/// order must follow AppearanceIds exactly: entry 3 here is HeaderAppearance because
		/// AppearanceIds.HeaderAppearance is 3.
		/// </summary>
		private static Enum[] AppearancesManagerPropIds
		{
			get
			{
				return new Enum[] {
									  TilePanelPropertyIds.Appearance,
									  TilePanelPropertyIds.CloseButtonAppearance,
									  TilePanelPropertyIds.CloseButtonHotTrackAppearance,
									  TilePanelPropertyIds.HeaderAppearance,
									  TilePanelPropertyIds.StateChangeButtonLargeAppearance,
									  TilePanelPropertyIds.StateChangeButtonLargeHotTrackAppearance,
									  TilePanelPropertyIds.StateChangeButtonNormalAppearance,
									  TilePanelPropertyIds.StateChangeButtonNormalHotTrackAppearance,
								  };
			}
		}


		/// <summary>
		/// The owner can be the panel itself or a single tile. For a tile, the panel comes from the
		/// tile's Owner. Any other owner, including null, gives null.
		/// </summary>
		private UltraTilePanel TilePanel
		{
			get
			{
				UltraTilePanel panel = this.owner as UltraTilePanel;

				if ( null != panel )
					return panel;

				UltraTile tile = this.owner as UltraTile;

				if ( null != tile )
					return tile.Owner;

				return null;
			}
		}

		#endregion // Private Properties
	}
	#endregion // UltraTileSettings
}
