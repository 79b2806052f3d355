namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Security.Permissions;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	/// <summary>
	/// Settings object that controls how a particular toolbar behaves at run time. The ToolbarSettings class
	/// exposes a number of properties used to determine the user interface behavior of the toolbar object
	/// both at design time and run-time.
	/// </summary>
	/// <remarks>
	/// <P>The UltraToolbarsManager exposes a <see cref="UltraToolbarsManager.ToolbarSettings">ToolbarSettings</see> 
	/// property that represents all toolbar objects by default. Individual toolbar objects also expose
	/// a <see cref="ToolbarBase.Settings">Settings</see> property so that properties can be changed on
	/// a per-toolbar basis.</P>
	/// </remarks>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Member Variables

		// appearances
		private AppearanceHolder dockedAppearanceHolder  = null;
		private AppearanceHolder floatingAppearanceHolder = null;

		private DefaultableBoolean	allowCustomize = DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockTop = DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockBottom = DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockLeft = DefaultableBoolean.Default;
		private DefaultableBoolean	allowDockRight = DefaultableBoolean.Default;
		private DefaultableBoolean	allowFloating = DefaultableBoolean.Default;
		private DefaultableBoolean	allowHiding = DefaultableBoolean.Default;
		private DefaultableBoolean	fillEntireRow = DefaultableBoolean.Default;
		
		private UIElementBorderStyle borderStyleDocked = UIElementBorderStyle.Default;

		private GrabHandleStyle	grabHandleStyle = GrabHandleStyle.Default;
		private TextPlacement	captionPlacement = TextPlacement.Default;
		private ToolOrientation	toolOrientation = ToolOrientation.Default;

		#endregion //Member Variables	

		#region Constructor
		/// <summary>
		/// Internal, so settings are created only by their owner (a manager or toolbar) inside this
		/// assembly.
		/// </summary>
		internal ToolbarSettings (object owner) :  base (owner)
		{

		}

		#endregion Constructor

		#region Base Class Overrides

		#region OnSubObjectPropChanged (virtual)

		/// <summary>
		/// Invoked when a sub object of this object notifies the object that one of its properties has changed.
		/// </summary>
		/// <param name="propChange">An object that encapsulates information about the property that changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// forward the notification up
			if ( this.HasDockedAppearance && this.dockedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.DockedAppearance, propChange );
			else if ( this.HasFloatingAppearance && this.floatingAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.FloatingAppearance, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region Initialize

		/// <summary>
		/// When implemented by a derived class, Initialize is called when the control is finished being deserialized. This
		/// allows LayoutStore classes to do any initializing they might need to.
		/// </summary>
		/// <param name="owner">The object to initialize with. This would generally be a UltraToolbarsManager.</param>
		internal protected override void Initialize(object owner)
		{
			// Base initialization runs first so that ToolbarsManager is available to the checks
			// below.
			base.Initialize (owner);
			
			// With no manager, deserialized holders stay without a collection and without the
			// change handler, so edits to their appearances are not forwarded until a later call
			// supplies one.
			if (this.ToolbarsManager != null ) 
			{
				// Only holders restored by the deserialization constructor reach here without a
				// handler. A holder created lazily by a getter already has one, and calling this
				// on it again would subscribe twice and forward each change twice.
				if ( this.dockedAppearanceHolder != null )
				{
					// Holders restored from a stream may refer to appearances kept in the
					// manager's shared Appearances collection, so the holder needs that collection
					// to resolve them.
					this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.dockedAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( this.floatingAppearanceHolder != null )
				{
					this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.floatingAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
			}
		}

		#endregion // Initialize

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the object's properties need to be persisted.
		/// </summary>
		/// <returns>True if any of the object's properties need to be persisted.</returns>
		internal protected override bool ShouldSerialize()
		{
			// Returns true as soon as any setting differs from its default. A new ShouldSerializeX
			// method must be added here as well as in GetObjectData, or the object may be skipped
			// as a whole when only that setting is set.
			bool serialize = 
				base.ShouldSerialize()				||
				this.ShouldSerializeAllowCustomize()|| 
				this.ShouldSerializeAllowDockBottom()|| 
				this.ShouldSerializeAllowDockLeft()|| 
				this.ShouldSerializeAllowDockRight()|| 
				this.ShouldSerializeAllowDockTop()|| 
				this.ShouldSerializeAllowFloating()|| 
				this.ShouldSerializeAllowHiding()|| 
				this.ShouldSerializeBorderStyleDocked()|| 
				this.ShouldSerializeDockedAppearance()|| 
				this.ShouldSerializeFillEntireRow()|| 
				this.ShouldSerializeFloatingAppearance()|| 
				this.ShouldSerializeGrabHandleStyle()|| 
				this.ShouldSerializeCaptionPlacement()|| 
                this.ShouldSerializeToolOrientation();
			
			return serialize;
		}

		#endregion ShouldSerialize

		#endregion // Base Class Overrides

		#region Properties (Public)

		#region AllowCustomize
		/// <summary>
		/// Determines whether a user may customize the toolbar.
		/// </summary>
		/// <remarks>
		/// If true, the user can move and resize the toolbar's items as well as drag them off the toolbar.
		/// </remarks>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowCustomize") ]
		public DefaultableBoolean AllowCustomize
		{
			get
			{
                return this.allowCustomize;
			}

			set
			{
				// Setting the current value is a no-op. It neither checks modifiability nor raises
				// a change notification.
				if ( value != this.allowCustomize )
				{
					// The check comes before the field is written, so a refused change leaves the
					// old value.
					this.VerifyCanBeModified();

					this.allowCustomize = value;
					this.NotifyPropChange( PropertyIds.AllowCustomize );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowCustomize()
		{
			// Only Default is omitted from serialization. True and False are both stored, because
			// either overrides the inherited behavior.
			return DefaultableBoolean.Default != this.allowCustomize;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowCustomize()
		{
			this.AllowCustomize = DefaultableBoolean.Default;
		}

		#endregion AllowCustomize

		#region AllowDockTop
		/// <summary>
		/// Determines whether a user can dock the toolbar on the top edge of a dockable area.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowDockTop") ]
		public DefaultableBoolean AllowDockTop
		{
			get
			{
                return this.allowDockTop;
			}

			set
			{
				if ( value != this.allowDockTop )
				{
					this.VerifyCanBeModified();

					this.allowDockTop = value;
					this.NotifyPropChange( PropertyIds.AllowDockTop );
				}

			}
		}
		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowDockTop()
		{
			return DefaultableBoolean.Default != this.allowDockTop;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowDockTop()
		{
			this.AllowDockTop = DefaultableBoolean.Default;
		}

		#endregion AllowDockTop

		#region AllowDockBottom
		/// <summary>
		/// Determines whether the toolbar may be docked on the bottom of a dockable area.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowDockBottom") ]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{
                return this.allowDockBottom;
			}

			set
			{
				if ( value != this.allowDockBottom )
				{
					this.VerifyCanBeModified();

					this.allowDockBottom = value;
					this.NotifyPropChange( PropertyIds.AllowDockBottom );
				}

			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowDockBottom()
		{
			return DefaultableBoolean.Default != this.allowDockBottom;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowDockBottom()
		{
			this.AllowDockBottom = DefaultableBoolean.Default;
		}

		#endregion AllowDockBottom

		#region AllowDockLeft
		/// <summary>
		/// Determines whether the toolbar may be docked on the left of a dockable area.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowDockLeft") ]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{
                return this.allowDockLeft;
			}

			set
			{
				if ( value != this.allowDockLeft )
				{
					this.VerifyCanBeModified();

					this.allowDockLeft = value;
					this.NotifyPropChange( PropertyIds.AllowDockLeft );
				}

			}

		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowDockLeft()
		{
			return DefaultableBoolean.Default != this.allowDockLeft;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowDockLeft()
		{
			this.AllowDockLeft = DefaultableBoolean.Default;
		}

		#endregion AllowDockLeft

		#region AllowDockRight
		/// <summary>
		/// Determines whether the toolbar may be docked on the right of a dockable area.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowDockRight") ]
		public DefaultableBoolean AllowDockRight
		{
			get
			{
                return this.allowDockRight;
			}

			set
			{
				if ( value != this.allowDockRight )
				{
					this.VerifyCanBeModified();

					this.allowDockRight = value;
					this.NotifyPropChange( PropertyIds.AllowDockRight );
				}

			}

		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowDockRight()
		{
			return DefaultableBoolean.Default != this.allowDockRight;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowDockRight()
		{
			this.AllowDockRight = DefaultableBoolean.Default;
		}

		#endregion AllowDockRight

		#region AllowFloating
		/// <summary>
		/// Determines whether the toolbar can be floated.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowFloating") ]
		public DefaultableBoolean AllowFloating
		{ 
			get
			{
                return this.allowFloating;
			}
			
			set
			{
				if ( value != this.allowFloating )
				{
					this.VerifyCanBeModified();

					this.allowFloating = value;
					this.NotifyPropChange( PropertyIds.AllowFloating );
				}

			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowFloating()
		{
			return DefaultableBoolean.Default != this.allowFloating;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowFloating()
		{
			this.AllowFloating = DefaultableBoolean.Default;
		}

		#endregion AllowFloating

		#region AllowHiding
		/// <summary>
		/// Determines whether the toolbar can be hidden.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_AllowHiding") ]
		public DefaultableBoolean AllowHiding
		{ 
			get
			{
                return this.allowHiding;
			}
			
			set
			{
				if ( value != this.allowHiding )
				{
					this.VerifyCanBeModified();

					this.allowHiding = value;
					this.NotifyPropChange( PropertyIds.AllowHiding );
				}

			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeAllowHiding()
		{
			return DefaultableBoolean.Default != this.allowHiding;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAllowHiding()
		{
			this.AllowHiding = DefaultableBoolean.Default;
		}

		#endregion AllowHiding

		#region BorderStyleDocked
		
		/// <summary>
		/// The border style used when the toolbar is docked.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_BorderStyleDocked") ]
		public UIElementBorderStyle BorderStyleDocked
		{ 
			get
			{
				return this.borderStyleDocked; 
			}

			set
			{
				// An equal value returns early, before the enum check, so no exception can arise
				// from setting the current value.
				if ( this.borderStyleDocked != value )
				{
					this.VerifyCanBeModified();

					// The value is validated only after VerifyCanBeModified, so a read-only object
					// fails with that check's error rather than the enum error.
					if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString( "LE_V2_Exception_61") );

					this.borderStyleDocked = value; 
					this.NotifyPropChange( PropertyIds.BorderStyleDocked );
				}

			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default or if the property has been explicitly set.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeBorderStyleDocked()
		{
			// Default is the only border style left unsaved.
			return this.borderStyleDocked != UIElementBorderStyle.Default;	
		}	
	
		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]		
		public void ResetBorderStyleDocked()
		{
			this.BorderStyleDocked = UIElementBorderStyle.Default;
		}
		#endregion //BorderStyleDocked
		
		#region DockedAppearance
		/// <summary>
		/// Returns/sets the appearance settings for the control. 
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_DockedAppearance") ]
		public AppearanceBase DockedAppearance
		{
			get
			{
				if ( this.dockedAppearanceHolder == null )
				{
					this.dockedAppearanceHolder = new AppearanceHolder();
					this.dockedAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The collection is reassigned on every read because the holder may have been
				// created before the settings knew their manager.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager);

				// Reading this property creates the holder, but HasDockedAppearance stays false
				// until an appearance exists. That is why this getter alone does not make the
				// property serialize.
				return this.dockedAppearanceHolder.Appearance;
			}

			set
			{
				// The setter proceeds when no appearance exists yet, even if value equals what the
				// holder would return. This lets the first assignment always store and notify.
				if ( this.dockedAppearanceHolder == null 
					|| !this.dockedAppearanceHolder.HasAppearance 
					||  value != this.dockedAppearanceHolder.Appearance )
				{
					// The modification check runs before the holder is created, so a rejected set
					// leaves the object unchanged.
					this.VerifyCanBeModified();

					if ( this.dockedAppearanceHolder == null )
					{
						this.dockedAppearanceHolder = new AppearanceHolder();
						this.dockedAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager);

					// Notification follows assignment, so listeners see the new appearance.
					this.dockedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.DockedAppearance );
				}

			}
		}

		/// <summary>
		/// Returns true if the DockedAppearance property has been set (i.e. its value has not been requested yet). 
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDockedAppearance
		{
			get
			{
				return null != this.dockedAppearanceHolder && 
					this.dockedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the DockedAppearance property needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeDockedAppearance()
		{
			// The holder is saved only when an appearance exists and the holder itself reports
			// something to save.
			return this.HasDockedAppearance &&
					this.dockedAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDockedAppearance()
		{
			// Without an appearance there is nothing to reset, and no change notification is
			// raised.
			if ( this.HasDockedAppearance )
			{
				this.dockedAppearanceHolder.Reset();				
				this.NotifyPropChange( PropertyIds.DockedAppearance );
			}

		}
		#endregion // DockedAppearance
					
		#region FillEntireRow
		/// <summary>
		/// Determines whether a toolbar expands to fill the entire row or column dockable area, or if it only occupies as much space
		/// as necessary to display its items.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_FillEntireRow") ]
		public DefaultableBoolean FillEntireRow
		{
			get
			{
				return this.fillEntireRow;
			}

			set
			{
				if ( value != this.fillEntireRow )
				{
					this.VerifyCanBeModified();

					this.fillEntireRow = value;
					this.NotifyPropChange( PropertyIds.FillEntireRow);
				}
			}
		}

		/// <summary>
		/// Returns true if the property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default.</returns>
		protected bool ShouldSerializeFillEntireRow()
		{
			return DefaultableBoolean.Default != this.fillEntireRow;
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetFillEntireRow()
		{
			this.FillEntireRow = DefaultableBoolean.Default;
		}
		#endregion //FillEntireRow

		#region FloatingAppearance
		/// <summary>
		/// Returns/sets the appearance settings for the control.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_FloatingAppearance") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase FloatingAppearance
		{
			get
			{
				if ( this.floatingAppearanceHolder == null )
				{
					this.floatingAppearanceHolder = new AppearanceHolder();
					this.floatingAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager);

				// Like DockedAppearance, the holder is created on first read and bound to the
				// manager's collection each time.
				return this.floatingAppearanceHolder.Appearance;
			}

			set
			{
				// The first assignment always goes through, even when value equals the holder's
				// current result.
				if ( this.floatingAppearanceHolder == null
					|| !this.floatingAppearanceHolder.HasAppearance
					||  value != this.floatingAppearanceHolder.Appearance )
				{
					this.VerifyCanBeModified();

					if ( this.floatingAppearanceHolder == null )
					{
						this.floatingAppearanceHolder = new AppearanceHolder();
						this.floatingAppearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					}
					
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager);

					this.floatingAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.FloatingAppearance );
				}

			}
		}

		/// <summary>
		/// Returns true if the FloatingAppearance property value has been set (i.e. its value has not been requested yet).
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasFloatingAppearance
		{
			get
			{
				return null != this.floatingAppearanceHolder && 
					this.floatingAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the FloatingAppearance property value needs to be serialized.
		/// </summary>
		/// <returns>True if value has been changed from the default or if the property had been explicitly set.</returns>
		protected bool ShouldSerializeFloatingAppearance()
		{
			return this.HasFloatingAppearance &&
					this.floatingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Used by the run-time designers to reset the property.
		/// </summary>
		/// <remarks>
		/// Sets the property to the default value.
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetFloatingAppearance()
		{
			// Nothing happens and nothing is reported when no floating appearance exists.
			if ( this.HasFloatingAppearance )
			{
				this.floatingAppearanceHolder.Reset();				
				this.NotifyPropChange( PropertyIds.FloatingAppearance );
			}
		}
		#endregion //FloatingAppearance


		#region GrabHandleStyle

		/// <summary>
		/// The style of the grab handles that allow the user to perform dock, float and drag operations.
		/// </summary>
		/// <remarks>
		/// The grab handle area is displayed at the left side of the toolbar if it is horizontal, and at the toop of the toolbar if it is vertical.
		/// </remarks>
		[LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_GrabHandleStyle")]
		public GrabHandleStyle GrabHandleStyle
		{
			get
			{
				return this.grabHandleStyle;
			}
			set
			{
				if (value != this.grabHandleStyle)
				{
					this.VerifyCanBeModified();

					// Rejects numeric values cast to GrabHandleStyle that are not named members.
					if (!Enum.IsDefined(typeof(GrabHandleStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_62"));

					this.grabHandleStyle = value;
					this.NotifyPropChange(PropertyIds.GrabHandleStyle);
				}
			}
		}
		/// <summary>
		/// Returns true if GrabHandleStyle needs to be serialized.
		/// </summary>
		/// <returns>True if the value is different from the default value.</returns>
		protected internal bool ShouldSerializeGrabHandleStyle()
		{
			return this.grabHandleStyle != GrabHandleStyle.Default;
		}

		/// <summary>
		/// Returns the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGrabHandleStyle()
		{
			this.GrabHandleStyle = GrabHandleStyle.Default;
		}

		#endregion // GrabHandleStyle

		#region CaptionPlacement
		
		/// <summary>
		/// Determines whether or not the caption text (if any) of a button is shown to the left or right of the button's image or centered along the button's top or bottom.
		/// </summary>
		/// <remarks>
		/// <P>CaptionPlacement only applies if the toolbar's <see cref="ToolbarBase.CustomizingDisplayStyle"/> is set to TextOnlyAlways or ImageAndTextInCustomization. </P>
		/// </remarks>
		[LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_CaptionPlacement")]
		public TextPlacement CaptionPlacement
		{
			get
			{
				return this.captionPlacement;
			}
			set
			{
				if (value != this.captionPlacement)
				{
					this.VerifyCanBeModified();

					// Rejects undefined TextPlacement values before storing.
					if (!Enum.IsDefined(typeof(TextPlacement), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_63"));

					this.captionPlacement = value;
					this.NotifyPropChange(PropertyIds.CaptionPlacement);
				}
			}
		}
		/// <summary>
		/// Returns true if CaptionPlacement needs to be serialized.
		/// </summary>
		/// <returns>True if the value is different from the default value.</returns>
		protected internal bool ShouldSerializeCaptionPlacement()
		{
			return this.captionPlacement != TextPlacement.Default;
		}

		/// <summary>
		/// Returns the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionPlacement()
		{
			this.CaptionPlacement = TextPlacement.Default;
		}

		#endregion //CaptionPlacement

		#region ToolOrientation

		/// <summary>
		/// Determines the orientation of the toolbar when it is in its floating state.
		/// </summary>
		[LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_ToolbarSettings_P_ToolOrientation")]
		public ToolOrientation ToolOrientation
		{
			get
			{
				return this.toolOrientation;
			}
			set
			{
				if (value != this.toolOrientation)
				{
					this.VerifyCanBeModified();

					// Rejects undefined ToolOrientation values before storing. The message key is
					// the one CaptionPlacement uses.
					if (!Enum.IsDefined(typeof(ToolOrientation), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_63"));

					this.toolOrientation = value;
					this.NotifyPropChange(PropertyIds.ToolOrientation);
				}
			}
		}
		/// <summary>
		/// Returns true if ToolOrientation needs to be serialized.
		/// </summary>
		/// <returns>True if the value is different from the default value.</returns>
		protected internal bool ShouldSerializeToolOrientation()
		{
			return this.toolOrientation != ToolOrientation.Default;
		}

		/// <summary>
		/// Returns the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolOrientation()
		{
			this.ToolOrientation = ToolOrientation.Default;
		}

		#endregion //ToolOrientation

		#endregion // Properties (Public)

		#region Properties (Internal)

		#region Reset

		/// <summary>
		/// Resets all properties to their defalult values.
		/// </summary>
		public override void Reset()
		{
			// Base settings are reset first. Each per-property reset then raises its own
			// notification, but only for values that actually change.
			base.Reset(); // call the base reset

			// now call this object's reset property methods
			this.ResetAllowCustomize();
			this.ResetAllowDockBottom();
			this.ResetAllowDockLeft();
			this.ResetAllowDockRight();
			this.ResetAllowDockTop();
			this.ResetAllowFloating();
			this.ResetAllowHiding();
			this.ResetBorderStyleDocked();
			// The appearance resets raise a notification only when an appearance exists.
			this.ResetDockedAppearance();
			this.ResetFillEntireRow();
			this.ResetFloatingAppearance();
			this.ResetGrabHandleStyle();
			this.ResetCaptionPlacement();
			this.ResetToolOrientation();
		}

		#endregion // Reset
		
		#endregion // Properties (Internal)
		
		#region Constructors

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ToolbarSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Entries are read by name, so their order in the stream does not matter and unknown
			// names are skipped. A field with no entry keeps its initializer value, which is
			// Default, matching the rule that defaults are never written out.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while( enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				switch(entry.Name)
				{
					case "AllowCustomize":
						this.allowCustomize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowCustomize );
						break;
					case "AllowDockTop":
						this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDockTop );
						break;
					case "AllowDockBottom":
						this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDockBottom );
						break;
					case "AllowDockLeft":
						this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDockLeft );
						break;
					case "AllowDockRight":
						this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowDockRight );
						break;
					case "AllowFloating":
						this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowFloating );
						break;
					case "AllowHiding":
						this.allowHiding = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowHiding );
						break;
					case "BorderStyleDocked":
						this.borderStyleDocked = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.borderStyleDocked );
						break;
					case "DockedAppearance":
						// The fallback is null rather than the current holder, so an unreadable
						// entry leaves no appearance. The holder read here has no collection and
						// no change handler yet; Initialize attaches both once the owner is known.
						this.dockedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);
						break;
					case "FillEntireRow":
						this.fillEntireRow = (DefaultableBoolean) Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.fillEntireRow);
						break;
					case "FloatingAppearance":
						// Same as the docked appearance: the holder stays unconnected until
						// Initialize runs after deserialization.
						this.floatingAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);
						break;
					case "GrabHandleStyle":
						this.grabHandleStyle = (GrabHandleStyle) Utils.DeserializeProperty( entry, typeof(GrabHandleStyle), this.grabHandleStyle);
						break;
					case "CaptionPlacement":
						this.captionPlacement = (TextPlacement) Utils.DeserializeProperty( entry, typeof(TextPlacement), this.captionPlacement);
						break;
					case "ToolOrientation":
						this.toolOrientation = (ToolOrientation) Utils.DeserializeProperty( entry, typeof(ToolOrientation), this.toolOrientation);
						break;
				}
			}
		}

		#endregion // Constructors

		#region ISerializable.GetObjectData

		/// <summary>
		/// Provides custom serialization for a ToolbarSettings object.
		/// </summary>
		/// <param name="info">SerializationInfo object.</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{		
			// Base data is written first, under its own entry names. The deserialization
			// constructor lets base(info, context) read those names and ignores them in its
			// switch.
			base.GetObjectData(info, context);

			// Only values that differ from the default are written, so readers must treat a
			// missing entry as Default. Each entry name must match a case in the deserialization
			// constructor.
			if ( this.ShouldSerializeAllowCustomize() )
				Utils.SerializeProperty( info, "AllowCustomize", this.allowCustomize );

			if ( this.ShouldSerializeAllowDockTop() )
				Utils.SerializeProperty( info, "AllowDockTop", this.allowDockTop );

			if ( this.ShouldSerializeAllowDockBottom() )
				Utils.SerializeProperty( info, "AllowDockBottom", this.allowDockBottom );

			if ( this.ShouldSerializeAllowDockLeft() )
				Utils.SerializeProperty( info, "AllowDockLeft", this.allowDockLeft );

			if ( this.ShouldSerializeAllowDockRight() )
				Utils.SerializeProperty( info, "AllowDockRight", this.allowDockRight );

			if ( this.ShouldSerializeAllowFloating() )
				Utils.SerializeProperty( info, "AllowFloating", this.allowFloating );

			if ( this.ShouldSerializeAllowHiding() )
				Utils.SerializeProperty( info, "AllowHiding", this.allowHiding );

			if ( this.ShouldSerializeBorderStyleDocked() )
				Utils.SerializeProperty( info, "BorderStyleDocked", this.borderStyleDocked );

			// The holder is written, not the appearance, so it can be restored as an
			// AppearanceHolder.
			if ( this.ShouldSerializeDockedAppearance() )
				Utils.SerializeProperty(info, "DockedAppearance", this.dockedAppearanceHolder);
			
			if ( this.ShouldSerializeFillEntireRow() )
				Utils.SerializeProperty( info, "FillEntireRow", this.fillEntireRow );

			if ( this.ShouldSerializeFloatingAppearance() )
				Utils.SerializeProperty(info, "FloatingAppearance", this.floatingAppearanceHolder);

			if (this.ShouldSerializeGrabHandleStyle())
				Utils.SerializeProperty(info, "GrabHandleStyle", this.grabHandleStyle);

			if (this.ShouldSerializeCaptionPlacement())
				Utils.SerializeProperty(info, "CaptionPlacement", this.captionPlacement);

            if (this.ShouldSerializeToolOrientation())
                Utils.SerializeProperty(info, "ToolOrientation", this.toolOrientation);
		}
		#endregion // ISerializable.GetObjectData

	}

}
