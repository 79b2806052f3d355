using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	public partial class UltraListViewItemSettings
	{
		#region Default Constants

		/// <summary>
		/// Default value for the <see cref="HideSelection"/> property.
		/// </summary>
		private static readonly bool defaultHideSelection = true;

		/// <summary>
		/// Default value for the <see cref="SelectionType"/> property.
		/// </summary>
		private static readonly SelectionType defaultSelectionType = SelectionType.Extended;

		/// <summary>
		/// Default value for the <see cref="TipStyle"/> property.
		/// </summary>
		private static readonly ItemTipStyle defaultTipStyle = ItemTipStyle.Automatic;

		/// <summary>
		/// Default value for the <see cref="HotTracking"/> property.
		/// </summary>
		private static readonly bool defaultHotTracking = false;

		#endregion // Default Constants

		#region Properties

		#region Public Properties

		#region ActiveAppearance

		/// <summary>
		/// Returns/sets the appearance of the associated element when active. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">The element described by this appearance is the parent object where you set this object's property setting. As an example, if this object is set to the <b>ItemSettings</b> object, then the element described will be the item. Or, the subitem column cell if this object is set to the <b>SubItemSettings</b> object. To determine the element that this object applies, consult the specific <b>XXXSettings</b> object where this property was invoked.</para>
		/// <para class="body">This property performs three important tasks: (1) it creates a new <b>Appearance</b> object "on demand" as necessary – i.e., if this object were previously uninstantiated, the act of setting this property will instantiate it and configure it, (2) it adds a single <b>AppearanceHolder</b> into the <b>Appearance Collection</b> – thereby notifying it of the needs of this object, and (3) anchors the <b>Appearance</b> object as the <b>RootAppearance</b> property.</para>
		/// <para class="body">At run-time, a user may click on this control but not release the mouse button. During this time, the control will be painted using its active-state settings.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_ActiveAppearance")]
		[LocalizedCategoryAttribute3("LC_Appearance")]
		public AppearanceBase ActiveAppearance 
		{
			// Reading the property creates the holder, which makes HasActiveAppearance able to
			// return true afterwards. Internal code should test HasActiveAppearance first.
			get
			{
				if ( null == this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is attached to the control's Appearances only once a control is
				// known, and it is never reattached.
				if ( null == this.activeAppearanceHolder.Collection && null != this.Control )
					this.activeAppearanceHolder.Collection = this.Control.Appearances;

                return this.activeAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == this.activeAppearanceHolder.Collection && null != this.Control )
					this.activeAppearanceHolder.Collection = this.Control.Appearances;

                // Assigning the same appearance raises no notification.
                if ( value != this.activeAppearanceHolder.Appearance )
                {
                    this.activeAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.ActiveAppearance );
                }
			}
		}

		/// <summary>
		/// Returns true if this object has an instance of an Appearance. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">This property returns true if this object has an Appearance. If this object is uninstantiated by setting the <b>ActiveAppearance</b> property, then this property will return false.</para>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveAppearance
		{
			get
			{
				// Null-safe check that never creates the holder, unlike the property getter.
				return null != this.activeAppearanceHolder &&
					this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeActiveAppearance( )
		{
			// Persists only when an appearance exists and the holder reports something to save.
			return this.HasActiveAppearance ? 
				this.activeAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the ActiveAppearance property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveAppearance( )
		{
			// Does nothing, and raises nothing, when no appearance is held.
			if ( this.HasActiveAppearance )
			{
				this.activeAppearanceHolder.Reset( );

				this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.ActiveAppearance );
			}
		}

		#endregion // ActiveAppearance

		#region Appearance

		/// <summary>
		/// Returns/sets the appearance of the associated element in the normal state. 
		/// </summary>
		/// 
        /// <remarks>
		/// <para class="body">The element described by this appearance is the parent object where you set this object's property setting. As an example, if this object is set to the <b>ItemSettings</b> object, then the element described will be the item. Or, the subitem column cell if this object is set to the <b>SubItemSettings</b> object. To determine the element that this object applies, consult the specific <b>XXXSettings</b> object where this property was invoked.</para>
		/// <para class="body">This property performs three important tasks: (1) it creates a new <b>Appearance</b> object "on demand" as necessary – i.e., if this object were previously uninstantiated, the act of setting this property will instantiate it and configure it, (2) it adds a single <b>AppearanceHolder</b> into the <b>Appearance Collection</b> – thereby notifying it of the needs of this object, and (3) anchors the <b>Appearance</b> object as the <b>RootAppearance</b> property.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_Appearance")]
		[LocalizedCategoryAttribute3("LC_Appearance")]
		public AppearanceBase Appearance 
		{
			// Same lazy creation rule as ActiveAppearance: reading the property creates and hooks
			// a holder.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is attached to the control's Appearances only after a control is set.
				if ( null == this.appearanceHolder.Collection && null != this.Control )
					this.appearanceHolder.Collection = this.Control.Appearances;

                return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == this.appearanceHolder.Collection && null != this.Control )
					this.appearanceHolder.Collection = this.Control.Appearances;

                // A notification is raised only on an actual change.
                if ( value != this.appearanceHolder.Appearance )
                {
                    this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.Appearance );
                }
			}
		}

		/// <summary>
		/// Returns true if this object has an instance of an Appearance. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">This property returns true if this object has an Appearance. If this object is uninstantiated by setting the <b>Appearance</b> property, then this property will return false.</para>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasAppearance
		{
			get
			{
				// Does not create the holder.
				return null != this.appearanceHolder &&
					this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAppearance( )
		{
			// Both the holder and a non-default appearance must exist for this to persist.
			return this.HasAppearance ? 
				this.appearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the Appearance property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance( )
		{
			// Does nothing when no appearance is held.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );

				this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region AllowEdit

		/// <summary>
		/// Determines whether subitems can be edited inline.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">Evaluated when the <b>View</b> property is set to <b>Details</b> or <b>Tile</b>. Only applicable to subitems; this property is obeyed based on the <b>SubItems</b> collection in the <b>ItemSettings</b> object. If the value is set to <b>True</b>, then inline editing is available in a view. By default, inline editing is turned off for all subitems. See the table in the <b>DefaultableBoolean</b> topic below to see how these settings override each other. This is a way to control inline-editing at the item level.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_AllowEdit")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public DefaultableBoolean AllowEdit 
		{
			get 
			{
				// Default here means the resolved settings decide. It is the only value left out
				// of persistence.
				return this.allowEdit; 
			}
			set
			{
				if ( value != this.allowEdit )
				{
					this.allowEdit = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.AllowEdit );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAllowEdit( )
		{
			// Every explicit True or False is persisted.
			return DefaultableBoolean.Default != this.allowEdit;
		}

		/// <summary>
		/// Resets the AllowEdit property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowEdit( )
		{
			this.AllowEdit = DefaultableBoolean.Default;
		}

		#endregion // AllowEdit

		#region DefaultImage

		/// <summary>
		/// Returns/sets an image which is used when an item doesn't specify the index of an image. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">The UltraListView uses a combination of Images to determine what icon to display for a given item and subitem: <b>Normal, Large\SmallImageList, Item-specific</b> and <b>DefaultImage. DefaultImage</b> is evaluated when the .<b>NET ImageIndex</b> property and \ or <b>LargeImageIndex</b> properties haven't been set.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_DefaultImage")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public Image DefaultImage 
		{
			get 
			{
				// Null means no default image, and it is the only value not persisted.
				return this.defaultImage; 
			}
			set
			{
				// Compared by reference, so an equal but different Image instance counts as a
				// change.
				if ( value != this.defaultImage )
				{
					this.defaultImage = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.DefaultImage );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeDefaultImage( )
		{
			return null != this.defaultImage;
		}

		/// <summary>
		/// Resets the DefaultImage property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDefaultImage( )
		{
			this.DefaultImage = null;
		}

		#endregion // DefaultImage

		#region HideSelection

		/// <summary>
		/// Determines whether selection is hidden when the control loses focus. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">When the <b>HideSelection</b> property is True, selected items will appear unselected when the control loses focus (that is, drawn using the non-selected items style and not the selected items style.)</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_HideSelection")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public bool HideSelection 
		{
			get 
			{
				// Defaults to true, as given by defaultHideSelection.
				return this.hideSelection; 
			}
			set
			{
				if ( value != this.hideSelection )
				{
					this.hideSelection = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.HideSelection );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeHideSelection( )
		{
			// Persisted only when it is false.
			return defaultHideSelection != this.hideSelection;
		}

		/// <summary>
		/// Resets the HideSelection property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHideSelection( )
		{
			this.HideSelection = defaultHideSelection;
		}

		#endregion // HideSelection
		#region HotTracking

		/// <summary>
		/// Controls if hottracking is applicable when the mouse moves over the item.
		/// </summary>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_HotTracking")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public bool HotTracking 
		{
			get 
			{
				// Defaults to false, as given by defaultHotTracking.
				return this.hotTracking; 
			}
			set
			{
				if ( value != this.hotTracking )
				{
					this.hotTracking = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.HotTracking );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeHotTracking( )
		{
			// Persisted only when it is true.
			return defaultHotTracking != this.hotTracking;
		}

		/// <summary>
		/// Resets the HotTracking property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTracking( )
		{
			this.HotTracking = defaultHotTracking;
		}

		#endregion // HotTracking
		#region HotTrackingAppearance

		/// <summary>
		/// Returns/sets the appearance of the associated element when the mouse moves over it. 
        /// </summary>
		/// 
		/// <remarks>
		/// <para class="body">The element described by this appearance is the parent object where you set this object's property setting. As an example, if this object is set to the <b>ItemSettings</b> object, then the element described will be the item. Or, the subitem column cell if this object is set to the <b>SubItemSettings</b> object. To determine the element that this object applies, consult the specific <b>XXXSettings</b> object where this property was invoked.</para>
		/// <para class="body">This property performs three important tasks: (1) it creates a new <b>Appearance</b> object "on demand" as necessary – i.e., if this object were previously uninstantiated, the act of setting this property will instantiate it and configure it, (2) it adds a single <b>AppearanceHolder</b> into the <b>Appearance Collection</b> – thereby notifying it of the needs of this object, and (3) anchors the <b>Appearance</b> object as the <b>RootAppearance</b> property.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_HotTrackingAppearance")]
		[LocalizedCategoryAttribute3("LC_Appearance")]
		public AppearanceBase HotTrackingAppearance 
		{
			// Reading the property creates and hooks a holder, the same as the other appearances.
			get
			{
				if ( null == this.hotTrackingAppearanceHolder )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is attached only when a control is known.
				if ( null == this.hotTrackingAppearanceHolder.Collection && null != this.Control )
					this.hotTrackingAppearanceHolder.Collection = this.Control.Appearances;

                return this.hotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.hotTrackingAppearanceHolder )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == this.hotTrackingAppearanceHolder.Collection && null != this.Control )
					this.hotTrackingAppearanceHolder.Collection = this.Control.Appearances;

                // This compares through the getter. By now the holder exists, so the getter
                // returns the holder's current appearance.
                if ( value != this.HotTrackingAppearance )
                { 
                    this.hotTrackingAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.HotTrackingAppearance );
                }
			}
		}

		/// <summary>
		/// Returns true if this object has an instance of an Appearance. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">This property returns true if this object has an Appearance. If this object is uninstantiated by setting the <b>HotTrackingAppearance</b> property, then this property will return false.</para>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool HasHotTrackingAppearance
		{
			get
			{
				// Does not create the holder.
				return null != this.hotTrackingAppearanceHolder &&
					this.hotTrackingAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeHotTrackingAppearance( )
		{
			// Persisted only when the holder exists and has something to save.
			return this.HasHotTrackingAppearance ? 
				this.hotTrackingAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the HotTrackingAppearance property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingAppearance( )
		{
			// Does nothing when no appearance is held.
			if ( this.HasHotTrackingAppearance )
			{
				this.hotTrackingAppearanceHolder.Reset( );

				this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.HotTrackingAppearance );
			}
		}

		#endregion // HotTrackingAppearance

		#region LassoSelectMode

		/// <summary>
		/// Gets or sets how the items will be selected when the control is in lasso mode.
		/// </summary>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_LassoSelectMode")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public LassoSelectMode LassoSelectMode
		{
			get
			{
				// Defaults to None.
				return this.lassoSelectMode;
			}
			set
			{
				if ( value != this.lassoSelectMode )
				{
					this.lassoSelectMode = value;

					this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.LassoSelectMode );
				}
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeLassoSelectMode( )
		{
			// Only None is left out of persistence, which matches defaultLassoSelectMode.
			return LassoSelectMode.None != this.lassoSelectMode;
		}

		/// <summary>
		/// Resets the LassoSelectMode property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLassoSelectMode( )
		{
			this.LassoSelectMode = LassoSelectMode.None;
		}
		
		#endregion // LassoSelectMode

		#region SelectedAppearance

		/// <summary>
		/// Returns/sets the appearance of the associated element in the selected state. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">The object will be painted using this state when other form elements receive focus. For example, if the control loses focus and an item or items remain selected, then the items will be displayed using this state.</para>
		/// <para class="body">The element described by this appearance is the parent object where you set this object's property setting. As an example, if this object is set to the <b>ItemSettings</b> object, then the element described will be the item. Or, the subitem column cell if this object is set to the <b>SubItemSettings</b> object. To determine the element that this object applies, consult the specific <b>XXXSettings</b> object where this property was invoked.</para>
		/// <para class="body">This property performs three important tasks: (1) it creates a new <b>Appearance</b> object "on demand" as necessary – i.e., if this object were previously uninstantiated, the act of setting this property will instantiate it and configure it, (2) it adds a single <b>AppearanceHolder</b> into the <b>Appearance Collection</b> – thereby notifying it of the needs of this object, and (3) anchors the <b>Appearance</b> object as the <b>RootAppearance</b> property.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_SelectedAppearance")]
		[LocalizedCategoryAttribute3("LC_Appearance")]
		public AppearanceBase SelectedAppearance 
		{
			get
			{
				// Reading the property creates and hooks a holder.
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is attached only when a control is known.
				if ( null == this.selectedAppearanceHolder.Collection && null != this.Control )
					this.selectedAppearanceHolder.Collection = this.Control.Appearances;

                return this.selectedAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null == this.selectedAppearanceHolder.Collection && null != this.Control )
					this.selectedAppearanceHolder.Collection = this.Control.Appearances;

                // This compares through the getter, which returns the existing holder's
                // appearance.
                if ( value != this.SelectedAppearance ) 
                { 
                    this.selectedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.SelectedAppearance );
                }
			}
		}

		/// <summary>
		/// Returns true if this object has an instance of an Appearance. 
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">This property returns true if this object has an Appearance. If this object is uninstantiated by setting the <b>SelectedAppearance</b> property, then this property will return false.</para>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{
			get
			{
				// Does not create the holder.
				return null != this.selectedAppearanceHolder &&
					this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeSelectedAppearance( )
		{
			// Persisted only when the holder exists and has something to save.
			return this.HasSelectedAppearance ? 
				this.selectedAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the SelectedAppearance property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedAppearance( )
		{
			// Does nothing when no appearance is held.
			if ( this.HasSelectedAppearance )
			{
				this.selectedAppearanceHolder.Reset( );

				this.NotifyPropChange( UltraListViewItemSettings.PropertyIds.SelectedAppearance );
			}
		}

		#endregion // SelectedAppearance
		#region SelectionType

		/// <summary>
		/// Controls the behavior for selecting items.
		/// </summary>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_SelectionType")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public SelectionType SelectionType 
		{
			get 
			{
				// Defaults to Extended.
				return this.selectionType; 
			}
			set
			{
				if ( value != this.selectionType )
				{
					this.selectionType = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.SelectionType );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeSelectionType( )
		{
			// Only Extended is left out of persistence.
			return defaultSelectionType != this.selectionType;
		}

		/// <summary>
		/// Resets the SelectionType property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectionType( )
		{
			this.SelectionType = defaultSelectionType;
		}

		#endregion // SelectionType
		#region TipStyle

		/// <summary>
		/// Controls which tooltip information is displayed when the cursor is over an item.
		/// </summary>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_TipStyle")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public ItemTipStyle TipStyle 
		{
			get 
			{
				// Defaults to Automatic.
				return this.tipStyle; 
			}
			set
			{
				if ( value != this.tipStyle )
				{
					this.tipStyle = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.TipStyle );
				}
			}
		}


		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeTipStyle( )
		{
			// Only Automatic is left out of persistence.
			return defaultTipStyle != this.tipStyle;
		}

		/// <summary>
		/// Resets the TipStyle property to its default state.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTipStyle( )
		{
			this.TipStyle = defaultTipStyle;
		}

		#endregion // TipStyle

		#region SubItemsVisibleInToolTipByDefault

		/// <summary>
		/// Gets or sets whether subitems are visible in tool tips by default. 
		/// </summary>
		/// <seealso cref="UltraListViewSubItem.SubItemsVisibleInToolTip"/>
		/// <seealso cref="UltraListViewSubItemSettings.SubItemsVisibleInToolTip"/>
		[LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_SubItemsVisibleInToolTipByDefault")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public bool SubItemsVisibleInToolTipByDefault
		{
			get
			{
				// Defaults to false.
				return this.subItemsVisibleInToolTipByDefault;
			}
			set
			{
				if ( value != this.subItemsVisibleInToolTipByDefault )
				{
					this.subItemsVisibleInToolTipByDefault = value;
					NotifyPropChange( UltraListViewItemSettings.PropertyIds.SubItemsVisibleInToolTipByDefault );
				}
			}
		}

		/// <summary>
		/// Called by the designer to determine whether the property should be persisted.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeSubItemsVisibleInToolTipByDefault( )
		{
			// Persisted only when it is true.
			return this.subItemsVisibleInToolTipByDefault != defaultSubItemsVisibleInToolTipByDefault;
		}

		/// <summary>
		/// Resets the SubItemsVisibleInToolTipByDefault property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSubItemsVisibleInToolTipByDefault( )
		{
			this.SubItemsVisibleInToolTipByDefault = defaultSubItemsVisibleInToolTipByDefault;
		}

		#endregion // SubItemsVisibleInToolTipByDefault

		#endregion // Public Properties

		#region Internal Methods

		[ Browsable( false ) ]
		internal UltraListView Control
		{
			get
			{
				// Null until the owning list view is known. The appearance getters skip attaching
				// their collection while this is null.
				return this.control;
			}
		}

		internal ItemSettingsResolved SettingsResolved
		{
			get
			{
				// Requires a control. Calling this before a control is set throws
				// NullReferenceException.
				return this.control.ItemSettingsResolved;
			}
		}

		internal ItemEditorOwner EditorOwner
		{
			get
			{
				// Created once and reused, so every caller shares one owner instance.
				if ( null == this.editorOwner )
					this.editorOwner = new ItemEditorOwner( this );

				return this.editorOwner;
			}
		}

		#endregion // Internal Methods

		#region Private Methods

		internal void InitControl( UltraListView control )
		{
			// Assigning the control does not attach existing holders to its Appearances. That
			// happens on the next access to each appearance property.
			this.control = control;
		}

		#endregion // Private Methods

		#region Methods

		#region Reset

		/// <summary>
		/// Resets all properties of this object to their default values
		/// </summary>
		public void Reset( )
		{
			// Every reset goes through its property setter or its holder's Reset, so each one
			// notifies only if its value actually changed.
			this.ResetActiveAppearance( );
			this.ResetAppearance( );
			this.ResetAllowEdit( );
			this.ResetDefaultImage( );
			this.ResetHideSelection( );
			this.ResetHotTracking( );
			this.ResetHotTrackingAppearance( );
			this.ResetLassoSelectMode( );
			this.ResetSelectedAppearance( );
			this.ResetSelectionType( );
			this.ResetSubItemsVisibleInToolTipByDefault( );
            this.ResetTipStyle( );
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines whether properties of this object can be persisted.
		/// </summary>
		/// <returns>Returns true if persistence is required, otherwise, false.</returns>
		public bool ShouldSerialize( )
		{
			// Must list every property persisted in GetObjectData. A property left out would not
			// be saved when it is the only one changed.
			return this.ShouldSerializeActiveAppearance( ) ||
				this.ShouldSerializeAppearance( ) ||
				this.ShouldSerializeAllowEdit( ) ||
				this.ShouldSerializeDefaultImage( ) ||
				this.ShouldSerializeHideSelection( ) ||
				this.ShouldSerializeHotTracking( ) ||
				this.ShouldSerializeHotTrackingAppearance( ) ||
				this.ShouldSerializeLassoSelectMode( ) ||
				this.ShouldSerializeSelectedAppearance( ) ||
				this.ShouldSerializeSelectionType( ) ||
				this.ShouldSerializeSubItemsVisibleInToolTipByDefault( ) ||
				this.ShouldSerializeTipStyle( );
		}

		#endregion // ShouldSerialize

		#endregion // Methods

		#endregion // Properties

	}
}
