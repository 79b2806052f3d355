#region Using directives
#pragma warning disable 1634, 1691

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Settings-object used by the <see cref="NavigationToolbar"/>
    /// </summary>
    /// <seealso cref="NavigationToolbar.Settings"/>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigationToolbarSettings : ToolbarSettingsBase, System.Runtime.Serialization.ISerializable
	{
		#region Constants
		/// <summary>
		/// This is the default for RecentHistoryButtonOffset and is the value the serialization and
		/// reset logic compare against.
		/// </summary>
		internal const Int32	RECENT_HISTORY_OFFSET_DEFAULT	= -4;
		#endregion Constants

		#region Enums
		#region AppearanceIds
        /// <summary>
        /// The numeric values of these ids are used as indexes into the AppearancesManager, so
        /// their order must match AppearanceManagerPropIds entry for entry; inserting or reordering
        /// a member here without the same change there maps an appearance to the wrong property id.
        /// </summary>
        private enum AppearanceIds : int
        {
            BackButtonAppearance,
            BackButtonHotTrackedAppearance,
            BackButtonPressedAppearance,
            ForwardButtonAppearance,
            ForwardButtonHotTrackedAppearance,
            ForwardButtonPressedAppearance,
            
            ButtonAreaAppearance,

            RecentHistoryButtonAppearance,
            RecentHistoryButtonHotTrackedAppearance,
            RecentHistoryButtonPressedAppearance,
        }
		#endregion AppearanceIds
		#endregion Enums

		#region Member Variables
		private AppearancesManager appearances;

		private Int32 recentHistoryButtonOffset = RECENT_HISTORY_OFFSET_DEFAULT;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new Settings instance
		/// </summary>
        /// <param name="owner">The <see cref="NavigationToolbar"/> to which this settings instance applies</param>
		internal NavigationToolbarSettings( NavigationToolbar owner )
			:
			base(owner)
		{
		}
		#endregion // constructor

        #region Deserialization Constructor

		/// <summary>
		/// Called by deserialization. Adds deserialized entries to this instance.
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		protected NavigationToolbarSettings( SerializationInfo info, StreamingContext context ) 
			: 
			base( info, context )
		{
			// enumerate through elements of the SerializationInfo object to deserialize the values from the object graph.
			foreach ( SerializationEntry entry in info )
			{
				// Entries are matched by name, so a stream that lacks an entry leaves that field
				// at its initializer value: the offset stays at RECENT_HISTORY_OFFSET_DEFAULT and
				// the appearances manager stays null until first access. Names not listed here are
				// ignored.
				switch ( entry.Name )
				{
					// deserialize the appearances
					case "Appearances":
						// The current field value is passed as the fallback; during
						// deserialization it is still null, so the manager is created lazily by
						// AppearanceManager if no entry was present.
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, 
							typeof(AppearancesManager), this.appearances );
						if ( this.appearances != null )
							this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case "RecentHistoryButtonOffset":
						this.recentHistoryButtonOffset = (Int32)Utils.DeserializeProperty( entry, 
							typeof(Int32), this.recentHistoryButtonOffset );
						break;
				}
			}
		}
        #endregion

		#region Properties
		#region Private

		#region AppearanceManager
		/// <summary>
		/// Returns the <see cref="AppearancesManager"/> object used to maintain appearances information.
		/// </summary>
		private AppearancesManager AppearanceManager
		{
			// The manager is created on first access, so reading any appearance, or any Has
			// property, allocates it even when nothing has been set.
			get
			{
				if (null == this.appearances)
					this.CreateAppearancesManager();
				
				return this.appearances;
			}
		}
		#endregion // AppearanceManager

		#region AppearanceManagerPropIds
		/// <summary>
		/// A new array is built on every access; its order is the index order of AppearanceIds, and
		/// the AppearancesManager is constructed from it once in CreateAppearancesManager.
		/// </summary>
		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				return new System.Enum[]
				{
					PropertyIds.NavigationToolbarBackButtonAppearance,
					PropertyIds.NavigationToolbarBackButtonHotTrackedAppearance,
					PropertyIds.NavigationToolbarBackButtonPressedAppearance,
					PropertyIds.NavigationToolbarForwardButtonAppearance,
					PropertyIds.NavigationToolbarForwardButtonHotTrackedAppearance,
					PropertyIds.NavigationToolbarForwardButtonPressedApperance,

					PropertyIds.NavigationToolbarButtonAreaAppearance,

                    PropertyIds.NavigationToolbarRecentHistoryButtonAppearance,
                    PropertyIds.NavigationToolbarRecentHistoryButtonHotTrackedAppearance,
                    PropertyIds.NavigationToolbarRecentHistoryButtonPressedAppearance,
				};
			}
		}
		#endregion // AppearanceManagerPropIds

		#region NavigationToolbar
		/// <summary>
		/// Returns the parent <see cref="NavigationToolbar"/>
		/// </summary>
		private NavigationToolbar NavigationToolbar
		{
            // This is null when the owner is not a NavigationToolbar.
            get { return this.Owner as NavigationToolbar; }
        }
		#endregion // NavigationToolbar...

		#endregion Private

		#region Public

		/// <summary>
		/// Returns or sets the appearance settings for the back arrow button.
		/// </summary>
		/// <seealso cref="HasBackButtonAppearance"/>
		/// <seealso cref="ResetBackButtonAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_BackButtonAppearance")]
		public AppearanceBase BackButtonAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="BackButtonAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="BackButtonAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="BackButtonAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="BackButtonAppearance"/>
		public void ResetBackButtonAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the back arrow button when it is 'hot tracked'.
		/// </summary>
		/// <seealso cref="HasBackButtonHotTrackedAppearance"/>
		/// <seealso cref="ResetBackButtonHotTrackedAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_BackButtonHotTrackedAppearance")]
		public AppearanceBase BackButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="BackButtonHotTrackedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="BackButtonHotTrackedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="BackButtonHotTrackedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="BackButtonHotTrackedAppearance"/>
		public void ResetBackButtonHotTrackedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the back arrow button when it is pressed.
		/// </summary>
		/// <seealso cref="HasBackButtonPressedAppearance"/>
		/// <seealso cref="ResetBackButtonPressedAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_BackButtonPressedAppearance")]
		public AppearanceBase BackButtonPressedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonPressedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonPressedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="BackButtonPressedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="BackButtonPressedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonPressedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonPressedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="BackButtonPressedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="BackButtonPressedAppearance"/>
		public void ResetBackButtonPressedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonPressedAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the button area which is the entire drawing area of the toolbar.
		/// </summary>
		/// <seealso cref="HasButtonAreaAppearance"/>
		/// <seealso cref="ResetButtonAreaAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_ButtonAreaAppearance")]
		public AppearanceBase ButtonAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ButtonAreaAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ButtonAreaAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="ButtonAreaAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ButtonAreaAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ButtonAreaAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="ButtonAreaAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="ButtonAreaAppearance"/>
		public void ResetButtonAreaAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ButtonAreaAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the forward arrow button.
		/// </summary>
		/// <seealso cref="HasForwardButtonAppearance"/>
		/// <seealso cref="ResetForwardButtonAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_ForwardButtonAppearance")]
		public AppearanceBase ForwardButtonAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="ForwardButtonAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ForwardButtonAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasForwardButtonAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="ForwardButtonAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="ForwardButtonAppearance"/>
		public void ResetForwardButtonAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the forward arrow button when it is 'hot tracked'.
		/// </summary>
		/// <seealso cref="HasForwardButtonHotTrackedAppearance"/>
		/// <seealso cref="ResetForwardButtonHotTrackedAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_ForwardButtonHotTrackedAppearance")]
		public AppearanceBase ForwardButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="ForwardButtonHotTrackedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ForwardButtonHotTrackedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasForwardButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="ForwardButtonHotTrackedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="ForwardButtonHotTrackedAppearance"/>
		public void ResetForwardButtonHotTrackedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance);
		}

		/// <summary>
		/// Returns or sets the appearance settings for the forward arrow button when it is pressed.
		/// </summary>
		/// <seealso cref="HasForwardButtonPressedAppearance"/>
		/// <seealso cref="ResetForwardButtonPressedAppearance"/>
		/// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_ForwardButtonPressedAppearance")]
		public AppearanceBase ForwardButtonPressedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="ForwardButtonPressedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ForwardButtonPressedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasForwardButtonPressedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonPressedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="ForwardButtonPressedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="ForwardButtonPressedAppearance"/>
		public void ResetForwardButtonPressedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance);
		}

        /// <summary>
        /// Returns or sets the appearance settings for the recent history button.
        /// </summary>
        /// <seealso cref="HasRecentHistoryButtonAppearance"/>
        /// <seealso cref="ResetRecentHistoryButtonAppearance"/>
        /// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_RecentHistoryButtonAppearance")]
		public AppearanceBase RecentHistoryButtonAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="RecentHistoryButtonAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasRecentHistoryButtonAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="RecentHistoryButtonAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonAppearance"/>
		public void ResetRecentHistoryButtonAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance);
		}

        /// <summary>
        /// Returns or sets the appearance settings for the recent history button when it is 'hot tracked'.
        /// </summary>
        /// <seealso cref="HasRecentHistoryButtonHotTrackedAppearance"/>
        /// <seealso cref="ResetRecentHistoryButtonHotTrackedAppearance"/>
        /// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_RecentHistoryButtonHotTrackedAppearance")]
		public AppearanceBase RecentHistoryButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="RecentHistoryButtonHotTrackedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonHotTrackedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasRecentHistoryButtonHotTrackedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="RecentHistoryButtonHotTrackedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonHotTrackedAppearance"/>
		public void ResetRecentHistoryButtonHotTrackedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance);
		}

        /// <summary>
        /// Returns or sets the appearance settings for the recent history button when it is pressed.
        /// </summary>
        /// <seealso cref="HasRecentHistoryButtonPressedAppearance"/>
        /// <seealso cref="ResetRecentHistoryButtonPressedAppearance"/>
        /// <seealso cref="ToolbarsManager.Appearances"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategoryAttribute2("LC_Appearance"),
		 LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_RecentHistoryButtonPressedAppearance")]
		public AppearanceBase RecentHistoryButtonPressedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance, value); }
		}
		
		/// <summary>
		/// Returns true if the <see cref="RecentHistoryButtonPressedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonPressedAppearance"/>
		[Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasRecentHistoryButtonPressedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance); }
		}

		/// <summary>
		/// Resets the <see cref="RecentHistoryButtonPressedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="RecentHistoryButtonPressedAppearance"/>
		public void ResetRecentHistoryButtonPressedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance);
		}

		/// <summary>
		/// Returns or sets the offset position of the recent history button.
		/// </summary>
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_NavigationToolbarSettings_P_RecentHistoryButtonOffset")]
		[DefaultValue( RECENT_HISTORY_OFFSET_DEFAULT )]
		public Int32 RecentHistoryButtonOffset
		{
			get { return this.recentHistoryButtonOffset; }
			set
			{
				// Assigning the same value does nothing, so the cached style values stay valid and
				// no change notification is raised.
				if ( this.recentHistoryButtonOffset != value )
				{
					this.recentHistoryButtonOffset = value;
					// The resolved offset is cached on the ToolbarsManager, so the cache has to be
					// dirtied before listeners are notified; otherwise
					// RecentHistoryButtonOffsetResolved would keep returning the old value.
					StyleUtils.DirtyCachedPropertyVals( this.ToolbarsManager );
					this.NotifyPropChange( PropertyIds.NavigationToolbarRecentHistoryButtonOffset );
				}
			}
		}
		/// <summary>
		/// Returns the resolved value of the <see cref="RecentHistoryButtonOffset"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Int32 RecentHistoryButtonOffsetResolved
		{
			get
			{
				object value; 
				// On a cache miss the value is computed once and stored, and later reads return
				// the cached object until the setter dirties it. The stored value must be an Int32
				// for the unboxing cast below to succeed.
				if ( false == StyleUtils.GetCachedPropertyVal(this.ToolbarsManager, StyleUtils.CustomProperty.RecentHistoryButtonOffset, out value ) )
				{
					value = StyleUtils.CachePropertyValue(this.ToolbarsManager, StyleUtils.CustomProperty.RecentHistoryButtonOffset, null, null, this.RecentHistoryButtonOffset );
				}

				return (Int32)value;
			}

		}

		/// <summary>
		/// Determines whether the <see cref="RecentHistoryButtonOffset"/> property need to be persisted.
		/// </summary>
		protected bool ShouldSerializeRecentHistoryButtonOffset()
		{
			// The value is persisted only when it differs from the default, e.g. an offset of -4
			// is not written, while -2 is.
			return this.recentHistoryButtonOffset != RECENT_HISTORY_OFFSET_DEFAULT;
		}

		/// <summary>
		/// Resets the <see cref="RecentHistoryButtonOffset"/> property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetRecentHistoryButtonOffset()
		{
			// This goes through the property setter, so the cached style values are dirtied and
			// a property change notification is raised when the value changes.
			this.RecentHistoryButtonOffset = RECENT_HISTORY_OFFSET_DEFAULT;
		}
		#endregion Public

		#endregion // Properties

		#region Private Methods

		#region CreateAppearancesManager
		/// <summary>
		/// The change handler is attached before the appearances collection is assigned so that any
		/// change raised by the manager is routed through OnSubObjectPropChanged. When there is no
		/// ToolbarsManager yet, the manager is left without a shared Appearances collection.
		/// </summary>
		private void CreateAppearancesManager()
		{
			System.Enum[] propIds = AppearanceManagerPropIds;

			this.appearances = new AppearancesManager(propIds);

			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.ToolbarsManager)
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}
		#endregion // CreateAppearancesManager

    #endregion Private methods
		#region Base Class Overrides

		#region GetObjectData
		/// <summary>
		/// Gathers the state of this instance into the SerializationInfo object
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			// A manager that was never created holds no settings, so it is skipped without being
			// allocated.
			if (this.appearances != null && this.appearances.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearances", this.appearances);

			// This uses the same default test as designer serialization, so a default offset is
			// absent from the stream and comes back from the field initializer on load.
			if (this.ShouldSerializeRecentHistoryButtonOffset())
				Utils.SerializeProperty(info, "RecentHistoryButtonOffset", this.recentHistoryButtonOffset);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface implementation forwards to the virtual method so that a
			// derived class override is also used by binary serialization.
			this.GetObjectData(info, context);
		}
		#endregion // GetObjectData

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub-object related to this object has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Appearance changes are re-raised under the appearance's own property id rather than
			// passed to the base handler, so listeners see which appearance changed; every other
			// source falls through to the base implementation.
			if (propChange.Source == this.appearances)
			{
				this.NotifyPropChange(propChange.PropId, propChange.Trigger);
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region Reset
		/// <summary>
		/// Resets this instance to default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// A manager that was never created already has default values, so Reset does not
			// allocate one.
			if (null != this.appearances)
				this.appearances.Reset();

			// This runs after base.Reset, and as noted on ResetRecentHistoryButtonOffset it
			// dirties the style cache when the value changes.
			this.ResetRecentHistoryButtonOffset();
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Determines if any properties in this object need to be serialized
		/// </summary>
		/// <returns></returns>
		protected internal override bool ShouldSerialize()
		{
			// The base state and the offset are checked first; the appearances manager is
			// consulted only when it exists, so this check never creates it.
			if (base.ShouldSerialize() || this.ShouldSerializeRecentHistoryButtonOffset())
				return true;

            if (null != this.appearances)
                return this.appearances.ShouldSerialize();

			return false;
		}
		#endregion ShouldSerialize

		#endregion Base Class Overrides
	}

}
