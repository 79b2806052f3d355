#region Using directives
using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
	#region InstanceProps class

	/// <summary>
	/// Holds common per instance properties for a tool.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class InstanceProps : ToolPropsBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// Owning tool; may be null, in which case IsFirstInGroup falls back to false for
		/// serialization and ToolbarsManager returns null.
		/// </summary>
		private ToolBase tool;

		/// <summary>
		/// Seeded from the owning tool's DefaultIsFirstInGroup, so a plain bool default of false is
		/// not the effective default.
		/// </summary>
		private bool isFirstInGroup;

		private DefaultableBoolean visible;
		/// <summary>
		/// Defaults to true; only a false value is ever serialized, so this default must match
		/// ShouldSerializeRecentlyUsed and ResetRecentlyUsed.
		/// </summary>
		private bool recentlyUsed = true;
		private DefaultableBoolean spring;

		/// <summary>
		/// Set once IsFirstInGroup is assigned or read from a stream, so a later Initialize does
		/// not overwrite it with the tool's default.
		/// </summary>
		private bool isFirstInGroupInitialized;

		private RibbonToolSize preferredSizeOnRibbon = RibbonToolSize.Default;
		private RibbonToolSize minimumSizeOnRibbon = RibbonToolSize.Default;

		/// <summary>
		/// Never null: the setter maps null to empty, so ShouldSerializeButtonGroup and comparisons
		/// can treat empty as "no group".
		/// </summary>
		private string buttonGroup = string.Empty;

		#endregion //Private Members

        #region Constructor
		/// <summary>
		/// The tool may be null here; Initialize can supply it later.
		/// </summary>
		internal InstanceProps( ToolBase tool )
		{
			this.tool = tool;

			if ( null != tool )
				this.isFirstInGroup = tool.DefaultIsFirstInGroup;
		}

		/// <summary>
		/// Deserialization constructor. Entries are matched by name, so unknown names are ignored
		/// and a missing entry leaves the default.
		/// </summary>
		private InstanceProps( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Field initializers also set these two values; they are assigned here again so a
			// missing "RecentlyUsed" or "ButtonGroup" entry still yields true and empty.
			this.recentlyUsed = true;
			this.buttonGroup = string.Empty;

			// Entries are read in stream order; each name is written at most once by
			// GetObjectData, so order does not matter.
			SerializationInfoEnumerator infoEnumator = info.GetEnumerator();
			while ( infoEnumator.MoveNext() )
			{
				SerializationEntry entry = infoEnumator.Current;
				string name = entry.Name;

				switch ( name )
				{
					case "IsFirstInGroup":
						this.isFirstInGroup = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isFirstInGroup );
						// Marks the value as explicit, even if it equals the tool's default, so
						// Initialize keeps the stored value.
						this.isFirstInGroupInitialized = true;
						break;
					case "RecentlyUsed":
						this.recentlyUsed = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.recentlyUsed );
						break;
					case "Spring":
						this.spring = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.spring );
						break;
					case "Visible":
						this.visible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.visible );
						break;
					case "PreferredSizeOnRibbon":
						this.preferredSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty( entry, typeof( RibbonToolSize ), this.preferredSizeOnRibbon );
						break;
					case "MinimumSizeOnRibbon":
						this.minimumSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty( entry, typeof( RibbonToolSize ), this.minimumSizeOnRibbon );
						break;
					case "ButtonGroup":
						this.buttonGroup = (string)Utils.DeserializeProperty( entry, typeof( string ), this.buttonGroup );
						break;
				}
			}
		}
        #endregion Constructor

		#region ISerializable Members

		[    
			SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)
		]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first; each property below is written only when it differs from
			// its default, which keeps the stream small and lets the deserializer fall back to
			// defaults.
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeIsFirstInGroup() )
				Utils.SerializeProperty( info, "IsFirstInGroup", this.isFirstInGroup );

			if ( this.ShouldSerializeRecentlyUsed() )
				Utils.SerializeProperty( info, "RecentlyUsed", this.recentlyUsed );
			
			if ( this.ShouldSerializeSpring() )
				Utils.SerializeProperty( info, "Spring", this.spring );
			
			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );
			
			if ( this.ShouldSerializePreferredSizeOnRibbon() )
				Utils.SerializeProperty( info, "PreferredSizeOnRibbon", this.preferredSizeOnRibbon );
			
			if ( this.ShouldSerializeMinimumSizeOnRibbon() )
				Utils.SerializeProperty( info, "MinimumSizeOnRibbon", this.minimumSizeOnRibbon );

			if ( this.ShouldSerializeButtonGroup() )
				Utils.SerializeProperty( info, "ButtonGroup", this.buttonGroup );
		}

		#endregion // ISerializable Members

        #region Base Class Overrides

        /// <summary>
        /// Called once the owning tool is known, for example after deserialization when the
        /// constructor had no tool.
        /// </summary>
        internal override void Initialize(ToolBase tool)
        {
            this.tool = tool;

            if ( null != tool )
            {
				// Initialize IsFirstInGroup to the tool's default unless it has been set explicitly.
				if ( ! this.isFirstInGroupInitialized )
					this.isFirstInGroup = tool.DefaultIsFirstInGroup;
            }

            // Base initialization runs after this.tool is set, so base code that reaches Tool or
            // ToolbarsManager sees the owner.
            base.Initialize( tool );
        }

        #endregion // Base Class Overrides

		#region Public Properties

		#region ButtonGroup

		/// <summary>
		/// Gets or sets the group for this tool. This setting is used for serialization process to identify the ribbon group in which to save the tool/button information in. Additionally, the toolbars manager's <see cref="UltraToolbarsManager.ResetRibbonCategory(RibbonCategory)"/> resets this setting. 
		/// </summary>
		/// <remarks>
		/// <para class="body">Note: This setting doesn't dictate the ribbon group in which the tools appears in the UI. Instead that's dictated by the <see cref="RibbonGroup.Tools"/> collection. This setting simply controls the group in which the tools/buttons information is persisted.</para>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.ResetRibbonCategory(RibbonCategory)"/>
		/// <seealso cref="UltraToolbarsManager.MergeRibbons(RibbonCategory)"/>
		/// <seealso cref="ButtonTool"/>
		[ LocalizedDescriptionAttribute2("LD_InstanceProps_P_ButtonGroup")]
		[ LocalizedCategoryAttribute2("LC_Behavior") ]
		public string ButtonGroup
		{
			get
			{
				return this.buttonGroup;
			}
			set
			{
				// Null is stored as empty, so null and empty count as the same value and never
				// raise a change notification on their own.
				if ( null == value )
					value = string.Empty;

				if ( value != this.buttonGroup )
				{
					// Runs only on a real change, so assigning the current value never throws.
					this.VerifyCanBeModified( );
					this.buttonGroup = value;
					this.NotifyPropChange( PropertyIds.ButtonGroup );
				}
			}
		}

		/// <summary>
		/// Determines whether serialize function should serialize the property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeButtonGroup( )
		{
			// The null check is defensive; the setter and the constructors keep the field
			// non-null.
			return null != this.buttonGroup && this.buttonGroup.Length > 0;
		}

		/// <summary>
		/// Causes the setting to be reset to default (empty string).
		/// </summary>
		/// <seealso cref="ButtonGroup"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetButtonGroup( )
		{
			this.ButtonGroup = string.Empty;
		}

		#endregion // ButtonGroup

		#region IsFirstInGroup Property

		/// <summary>
		/// Indicates whether to start a new 'group' of tools on a toolbar/menu. This can also be used on a ribbon group if its <see cref="RibbonGroup.Tools"/>.<see cref="RibbonToolCollection.HasSingleColumnLayout"/> is true.
		/// </summary>
		/// <remarks>
		/// <p class="body">When it's set to <b>true</b> a separator will be placed before the tool. Order of the tool is based on the tool's <see cref="Position"/> property.</p>
		/// </remarks>
		/// <seealso cref="ToolBase.DefaultIsFirstInGroup"/>
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[LocalizedDescriptionAttribute2("LD_InstanceProps_P_IsFirstInGroup")]
		public bool IsFirstInGroup
		{
			get
			{
				return this.isFirstInGroup;
			}
			set
			{
				if ( value != this.isFirstInGroup )
				{
					this.VerifyCanBeModified( );

					this.isFirstInGroup = value;

					// Any explicit assignment pins the value, including a reset to false, so
					// Initialize will not restore the tool default afterwards.
					this.isFirstInGroupInitialized = true;

					this.NotifyPropChange(PropertyIds.IsFirstInGroup);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="IsFirstInGroup"/> property should be serialized
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeIsFirstInGroup( )
		{
			// Serialized only when the value differs from the owning tool's default; with no tool
			// it is compared against false.
			if ( null != this.tool )
				return this.isFirstInGroup != this.tool.DefaultIsFirstInGroup;
			return this.isFirstInGroup;
		}

		/// <summary>
		/// Causes the setting to be reset to default.
		/// </summary>
		/// <seealso cref="IsFirstInGroup"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetIsFirstInGroup( )
		{
			// Sets false rather than the tool default; if the tool's default is true, the reset
			// value is then serialized.
			this.IsFirstInGroup = false;
		}

		#endregion // IsFirstInGroup Property

		#region MinimumSizeOnRibbon

		/// <summary>
		/// Returns or sets a value that determines the minimum size of the tool instance if it is on a <see cref="RibbonGroup"/>.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_InstanceProps_P_MinimumSizeOnRibbon")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonToolSize MinimumSizeOnRibbon
		{
			get
			{
				return this.minimumSizeOnRibbon;
			}

			set
			{
				if ( value != this.minimumSizeOnRibbon )
				{
					this.VerifyCanBeModified();

					// The validity check comes after the equality check, so an undefined value
					// that equals the stored one passes silently.
					if ( !Enum.IsDefined( typeof(RibbonToolSize), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof(RibbonToolSize) );

					this.minimumSizeOnRibbon = value;
					this.NotifyPropChange( PropertyIds.MinimumSizeOnRibbon );
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="MinimumSizeOnRibbon"/> property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimumSizeOnRibbon()
		{
			// Default is the only unserialized value; any explicit size is written.
			return this.minimumSizeOnRibbon != RibbonToolSize.Default;
		}

		/// <summary>
		/// Causes the setting to be reset to default.
		/// </summary>
		/// <seealso cref="MinimumSizeOnRibbon"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumSizeOnRibbon()
		{
			this.MinimumSizeOnRibbon = RibbonToolSize.Default;
		}

		#endregion MinimumSizeOnRibbon

		#region PreferredSizeOnRibbon

		/// <summary>
		/// Returns or sets a value that determines the preferred size of the tool instance if it is on a <see cref="RibbonGroup"/>.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_InstanceProps_P_PreferredSizeOnRibbon")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonToolSize PreferredSizeOnRibbon
		{
			get
			{
				return this.preferredSizeOnRibbon;
			}

			set
			{
				if ( value != this.preferredSizeOnRibbon )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof(RibbonToolSize), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof(RibbonToolSize) );

					this.preferredSizeOnRibbon = value;
					this.NotifyPropChange( PropertyIds.PreferredSizeOnRibbon );
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="PreferredSizeOnRibbon"/> property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePreferredSizeOnRibbon()
		{
			return this.preferredSizeOnRibbon != RibbonToolSize.Default;
		}

		/// <summary>
		/// Causes the setting to be reset to default.
		/// </summary>
		/// <seealso cref="PreferredSizeOnRibbon"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredSizeOnRibbon()
		{
			this.PreferredSizeOnRibbon = RibbonToolSize.Default;
		}

		#endregion PreferredSizeOnRibbon

		#region RecentlyUsed

		/// <summary>
		/// Ribbon specific property. Ribbon puts buttons that have this property set to false into a 'drop down' portion of a group and only 
		/// puts those buttons on the ribbon itself (on the ribbon's surface) if that button is pressed once.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the tool is moved out of the ribbon's drop down, this property is set to <b>true</b>. When the <see cref="ResizableGroupPopup"/> is shown the buttons that are on the drop down area will also have this property set to <b>false</b>.</p>
		/// <p class="body">If the <see cref="InstanceProps.RecentlyUsed"/> property is to be persisted for <see cref="ButtonTool"/>s, sub-classing the <b>ButtonTool</b> class and overriding the <see cref="ToolBase.ShouldSerializeRecentlyUsed"/> and <see cref="ToolBase.RecentlyUsed"/> members will make this work via serialization.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.DisplayRecentlyUsedTools"/>
		/// <seealso cref="UltraToolbarsManager.MergeRibbons"/>
		/// <seealso cref="UltraToolbarsManager.ResetRibbonCategory"/>
		[ LocalizedDescriptionAttribute2("LD_InstanceProps_P_RecentlyUsed") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public bool RecentlyUsed
		{
			get
			{
				return this.recentlyUsed;
			}
			set
			{
				if ( value != this.recentlyUsed )
				{
					this.VerifyCanBeModified( );

					this.recentlyUsed = value;

					this.NotifyPropChange( PropertyIds.RecentlyUsed );
				}
			}
		}

		/// <summary>
		/// Determines whether serialize function should serialize the property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRecentlyUsed()
		{
			// True is the default, so only false is persisted.
			return false == this.recentlyUsed;
		}

		/// <summary>
		/// Causes the setting to be reset to default.
		/// </summary>
		/// <seealso cref="RecentlyUsed"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetRecentlyUsed()
		{
			this.RecentlyUsed = true;
		}

		#endregion // RecentlyUsed

		#region Spring

		/// <summary>
		/// Indicates whether the tool should be pushed as far to the left or right as possible i.e. applicable to toolbars and ribbons.
		/// </summary>
		/// <seealso cref="T:SpringAllPopupToolsAttribute"/>
		/// <seealso cref="T:RightAlignToolsAttribute"/>
		[ LocalizedDescriptionAttribute2("LD_InstanceProps_P_Spring") ]
		[ LocalizedCategoryAttribute2("LC_Behavior") ]
		public DefaultableBoolean Spring
		{
			get
			{
				return this.spring;
			}
			set
			{
				if ( value != this.spring ) 
				{
					this.VerifyCanBeModified( );

					// Validated before the store so an undefined DefaultableBoolean never reaches
					// the field or the change notification.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_9") );

					this.spring = value;

					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

		/// <summary>
		/// Determines whether serialize function should serialize the property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeSpring()
		{
			return this.spring != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Causes the setting to be reset to default.
		/// </summary>
		/// <seealso cref="Spring"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetSpring()
		{
			this.Spring = DefaultableBoolean.Default;
		}

		#endregion // Spring

		#endregion // Public Properties
            
		#region Non-Public Properties

		/// <summary>
		/// Returns the tool that owns these instance props.
		/// </summary>
		/// <seealso cref="ToolBase.SharedProps"/>
		/// <seealso cref="ToolBase.SharedPropsInternal"/>
		/// <seealso cref="ToolbarsManager"/>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}
        
		#endregion // Non-Public Properties

		#region Visible Property

		/// <summary>
		/// Indicates if the tool is to be displayed or not.
		/// </summary>
		[ LocalizedDescriptionAttribute2("LD_InstanceProps_P_Visible") ]
		[ LocalizedCategoryAttribute2("LC_Appearance") ]
		public DefaultableBoolean Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible ) 
				{
					this.VerifyCanBeModified( );

					// Same validation as Spring, with its own localized message.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_10") );

					this.visible = value;

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Visible property differs from its default and should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeVisible()
		{
			return this.visible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Visible property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetVisible()
		{
			this.Visible = DefaultableBoolean.Default;
		}

		#endregion // Visible Property

		#region ToolbarsManager

		/// <summary>
		/// Returns the instance of the <see cref="UltraToolbarsManager"/> that this object belongs to.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
            // Resolved through the owning tool; null while the props are detached.
            get
            {
                if ( null != this.tool )
                    return this.tool.ToolbarsManager;
                
                return null;
            }
		}

		#endregion // ToolbarsManager

        #region Base class overrides
        /// <summary>
        /// Resets all of the object's properties to their default values (ie. calls all of their Reset methods). This method is
        /// used by the property browser when the Reset context menu option is invoked
        /// </summary>
        public override void Reset()
        {
            // Base properties are reset first. Each Reset goes through its setter, so
            // VerifyCanBeModified and change notifications fire for every value that actually
            // changes.
            base.Reset();

            ResetIsFirstInGroup();
            ResetRecentlyUsed();
            ResetSpring();
            ResetVisible();
			this.ResetPreferredSizeOnRibbon();
			this.ResetMinimumSizeOnRibbon();
			
			this.ResetButtonGroup( );
        }

		#endregion // Base class overrides

		#region Utility Methods

		/// <summary>
		/// The clone gets the new owner first, so its IsFirstInGroup starts from that tool's
		/// default before the values are copied over.
		/// </summary>
		internal InstanceProps Clone( ToolBase owningTool )
		{
			InstanceProps clone = new InstanceProps( owningTool );

			clone.InitializeFrom( this );

			return clone;
		}

		// Carries over the button group and the preferred/minimum ribbon sizes.
		internal void CopyMergeProps( InstanceProps props )
		{
			if ( null == props )
				return;

			this.buttonGroup = props.buttonGroup;

			this.preferredSizeOnRibbon = props.preferredSizeOnRibbon;
			this.minimumSizeOnRibbon = props.minimumSizeOnRibbon;
		}

		/// <summary>
		/// Copies the fields without notifications; isFirstInGroupInitialized is not copied, so a
		/// later Initialize may replace the copied IsFirstInGroup.
		/// </summary>
		internal void InitializeFrom( InstanceProps sourceProps )
		{
			base.InitializeFrom( sourceProps );

			this.isFirstInGroup = sourceProps.isFirstInGroup;
			this.recentlyUsed = sourceProps.RecentlyUsed;
			this.spring = sourceProps.Spring;
			this.visible = sourceProps.Visible;
			this.tagValue = sourceProps.Tag;
			this.preferredSizeOnRibbon = sourceProps.preferredSizeOnRibbon;
			this.minimumSizeOnRibbon = sourceProps.minimumSizeOnRibbon;

			this.buttonGroup = sourceProps.buttonGroup;
		}

		#endregion // Utility Methods

		#region ShouldSerialize (Internal)

		/// <summary>
		/// Indicates whether serialization code should serialize this object.
		/// </summary>
		/// <returns>True if there are any property on this object that differ from their default.</returns>
		protected internal override bool ShouldSerialize( )
		{
			// Short-circuits on the first property that differs from its default; this must cover
			// every property that GetObjectData can write.
			return base.ShouldSerialize( )
				|| this.ShouldSerializeIsFirstInGroup( )
				|| this.ShouldSerializeRecentlyUsed( )
				|| this.ShouldSerializeSpring( )
				|| this.ShouldSerializeVisible( )
				|| this.ShouldSerializePreferredSizeOnRibbon()
				|| this.ShouldSerializeMinimumSizeOnRibbon()
				|| this.ShouldSerializeButtonGroup();
		}

		#endregion // ShouldSerialize (Internal)
	}

	#endregion // InstanceProps class
}
