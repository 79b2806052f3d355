using System;
using System.Text;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContentArea Class

	[TypeConverter(typeof( ExpandableObjectConverter) )]
	[Serializable]
	public class ContentArea : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Private Variables

		private ApplicationMenu2010 backStage = null;
		private ContentAreaSettings settings = null;

		private ContentAreaSettingsResolved settingsResolved = null;

		/// <summary>
		/// These defaults must match the values in ShouldSerialize and Reset, or non-default values
		/// may be lost on save.
		/// </summary>
		const int DefaultDistanceFromTop = 20;
		const int DefaultSpaceBetweenColumns = 27;
		private int distanceFromTop = DefaultDistanceFromTop;
		private int spaceBetweenColumns = DefaultSpaceBetweenColumns;
		#endregion //Private Variables

		#region Constructor
		internal ContentArea( ApplicationMenu2010 backStage )
		{
			this.Initialize( backStage );
		}

		#endregion Constructor

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ContentArea"/>
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		protected ContentArea( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so missing or unknown names keep their current values.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "Settings":
						this.settings = (ContentAreaSettings)Utils.DeserializeProperty( entry,
							typeof( ContentAreaSettings ), this.settings );
						break;					

					case "DistanceFromTop":				
						this.distanceFromTop = (int)Utils.DeserializeProperty( entry,
							typeof( int ), this.distanceFromTop );
						break;

					case "SpaceBetweenColumns":
						this.spaceBetweenColumns = (int)Utils.DeserializeProperty( entry,
							typeof( int ), this.spaceBetweenColumns );
						break;

					case TagSerializationName:
						this.DeserializeTag( entry );
						break;
				}
			}
		}
		#endregion //Constructor

		#region Properties

		#region Public Properties
		#region DistanceFromTop

		/// <summary>
		/// Determines the desired distance from the top of the Chrome
		/// to the top of the content area.
		/// </summary>
		[LocalizedDescriptionAttribute2( "LD_ContentArea_P_DistanceFromTop" )]
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int DistanceFromTop
		{
			get
			{
				return this.distanceFromTop;
			}
			set
			{
				// An unchanged value returns early. A negative value throws only when it differs
				// from the current value. Any change dirties the backstage size so layout is
				// redone.
				if ( distanceFromTop != value )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( Shared.SR.GetString( "ContentArea_MinimumDistanceFromTop_Exception" ) );

					this.distanceFromTop = value;

					this.BackStage.BackStageManager.DirtyBackStageSize();

					this.NotifyPropChange( PropertyIds.DistanceFromTop );
				}
			}
		}

		/// <summary>
		/// Resets <see cref="DistanceFromTop"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDistanceFromTop( )
		{
			this.DistanceFromTop = DefaultDistanceFromTop;
		}

		/// <summary>
		/// Returns true if <see cref="DistanceFromTop"/> needs to be serialized.
		/// </summary>
		/// <returns>True if <see cref="DistanceFromTop"/> needs to be serialized.</returns>
		protected bool ShouldSerializeDistanceFromTop( )
		{
			return this.distanceFromTop != DefaultDistanceFromTop;
		}
		#endregion //DistanceFromTop
		
		#region Settings

		/// <summary>
		/// Determines the default settings which all first-level menus displayed on back stage will use. Individual menu can override the default setting by setting their respective Settings object.
		/// </summary>
		/// <seealso cref="ToolBase.Settings"/>
		/// <seealso cref="PopupMenuTool.Settings"/>
		/// <seealso cref="PopupMenuTool.ThisItemSettings"/>
		/// <seealso cref="PopupMenuToolSettings"/>
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_ApplicationMenu2010ContentArea_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ContentAreaSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new ContentAreaSettings( this );
					// The handler is attached when the settings object is created here, and
					// IDeserializationCallback attaches it again after deserialization.
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Determines if the Settings object has been allocated.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSettings
		{
			get
			{
				// Reading Settings would create the object, so this property is used to check for
				// it without creating it.
				return this.settings == null ? false : true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Settings"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="Settings"/> should be persisted.</returns>
		public bool ShouldSerializeSettings()
		{
			if (this.settings != null)
				return this.settings.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the <see cref="Settings"/>.
		/// </summary>
		public void ResetSettings()
		{
			if (this.settings != null)
				this.settings.Reset();
		}

		#endregion //Settings

		#region SpaceBetweenColumns

		/// <summary>
		/// Determines the desired amount of space between the two columns.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_ContentArea_P_SpaceBetweenColumns")]
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int SpaceBetweenColumns
		{
			get
			{
				return this.spaceBetweenColumns;
			}
			set
			{
				// Uses the same rules as DistanceFromTop: a negative value throws, and a change
				// forces the backstage size to be recalculated.
				if ( spaceBetweenColumns != value )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( Shared.SR.GetString( "ContentArea_MinimumSpaceBetweenColumns_Exception" ) );

					this.spaceBetweenColumns = value;

					this.BackStage.BackStageManager.DirtyBackStageSize();

					this.NotifyPropChange( PropertyIds.SpaceBetweenColumns );
				}
			}
		}

		/// <summary>
		/// Resets <see cref="SpaceBetweenColumns"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSpaceBetweenColumns( )
		{
			this.SpaceBetweenColumns = DefaultSpaceBetweenColumns;
		}

		/// <summary>
		/// Returns true if <see cref="SpaceBetweenColumns"/> needs to be serialized.
		/// </summary>
		/// <returns>True if <see cref="SpaceBetweenColumns"/> needs to be serialized.</returns>
		protected bool ShouldSerializeSpaceBetweenColumns( )
		{
			return this.spaceBetweenColumns != DefaultSpaceBetweenColumns;
		}
		#endregion //SpaceBetweenColumns
		
		#endregion //Public Properties

		#region Private/Internal Properties		

		#region BackStage

		internal ApplicationMenu2010 BackStage
		{
			get
			{
				return this.backStage;
			}
		}

		#endregion //BackStage

		#region SettingsResolved

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal ContentAreaSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ContentAreaSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion // SettingsResolved

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				UltraToolbarsManager ribbonToolbarsManager = this.backStage.Ribbon.ToolbarsManager;
				// Returns null while the manager is initializing; callers such as
				// ResolveAppearance receive that null.
				if ( ribbonToolbarsManager.Initializing )
					return null;
				return this.backStage.Ribbon.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager

		#endregion // Private/Internal Properties

		#endregion //Properties

		#region Base Class Overrides

		#region OnDispose

		protected override void OnDispose()
		{
			if ( this.settings != null )
			{
				this.settings.Dispose();
				this.settings = null;
			}

			base.OnDispose();
		}

		#endregion Onispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on the chrome has changed
		/// </summary>
		/// <param name="propChange"><see cref="Infragistics.Shared.PropChangeInfo"/> used to identify the property and the subobject that changed</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Determine which of our properties changed
			//
			PropertyIds propId = propChange.Source == this.settings ? PropertyIds.MenuSettings : (PropertyIds)(-1);

			this.NotifyPropChange(propId, propChange);
		}

		#endregion // OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion //ToString

		#endregion //Base Class Overrides

		#region Methods

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets all properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetSettings();
			this.ResetSpaceBetweenColumns();
			this.ResetDistanceFromTop();
			this.ResetTag();
		}

		#endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any properties need to be serialized.
		/// </summary>
		/// <returns>True if any properties need to be serialized</returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeSettings() ||
					this.ShouldSerializeSpaceBetweenColumns() ||
					this.ShouldSerializeDistanceFromTop() ||
					this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize

		#endregion //Public Methods

		#region Private/Protected/Internal Methods

		#region Initialize

		internal void Initialize( ApplicationMenu2010 backStage )
		{
			this.backStage = backStage;

			if ( this.settings != null )
				this.settings.Initialize( this );
		}

		#endregion //Initialize

		#region ResolveAppearance
		
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			//   resolve the role for the area
			//
            ResolutionOrderInfo roleOrderInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

            UIRole appRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.ApplicationMenu2010ContentArea, out roleOrderInfo);

			// The role is applied before and/or after the control's own appearance, following the
			// resolution order, so whichever is merged first wins.
			if ( roleOrderInfo.UseStyleBefore && null != appRole )
				appRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( roleOrderInfo.UseControlInfo && this.HasSettings && this.Settings.HasAppearance )
				this.Settings.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( roleOrderInfo.UseStyleAfter && null != appRole )
				appRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// By default ribbon should be using theme instead of system colors.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

            if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0)
            {
                appearance.BackGradientAlignment = GradientAlignment.Container;
                requestedProps ^= AppearancePropFlags.BackGradientAlignment;
            }
		}

		#endregion //ResolveAppearance

		#region GetToolbarsManager

		private UltraToolbarsManager GetToolbarsManager()
		{
			ApplicationMenu2010 backStage = this.backStage;
			if ( null == backStage )
				return null;

			Ribbon ribbon = backStage.ribbon;
			if ( null == ribbon )
				return null;

			return ribbon.ToolbarsManager;
		}
		#endregion //GetToolbarsManager

		#endregion //Private/Protected/Internal Methods
		#endregion //Methods

		#region Interface Implementations

		#region IDeserializationCallback

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( this.settings != null )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // IDeserializationCallback

		#region IKeyTIpContainer

		#region ReuseParentKeyTips

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion //ReuseParentKeyTips

		#region Deactivate

		void IKeyTipContainer.Deactivate() { }

		#endregion //Deactivate

		#region GetKeyTipProviders

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			// Child elements are verified before the providers are collected, so the key tips use
			// tools that have been laid out.
			BackStageViewControl backstageViewControl = this.BackStage.BackStageMenuAgent.PopupControl as BackStageViewControl;
			if ( null != backstageViewControl )
				backstageViewControl.DockArea.ControlElement.VerifyChildElements( true );

			return this.BackStage.BackStageManager.GetKeyTipProviders( true );
		}

		#endregion //GetKeyTipProviders

		#endregion //IKeyTipContainer

		#region ISerializable

		#region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only non-default values are written; the deserializing constructor keeps the
			// defaults for any name that is missing.
			if ( this.ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( this.ShouldSerializeDistanceFromTop( ) )
				Utils.SerializeProperty( info, "DistanceFromTop", this.distanceFromTop );

			if ( this.ShouldSerializeSpaceBetweenColumns( ) )
				Utils.SerializeProperty( info, "SpaceBetweenColumns", this.spaceBetweenColumns );
			
			this.SerializeTag( info );
		}

		#endregion //GetObjectData
		#endregion //ISerializable

		#endregion //Interface Implementations
	}

	#endregion // ContentArea Class
}
