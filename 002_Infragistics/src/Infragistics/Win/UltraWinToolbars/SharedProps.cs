using System;


using System.Windows.Forms;

using System.ComponentModel;


using System.Runtime.Serialization;

using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Shared.Collections;
using System.Collections.Generic;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SharedProps

	/// <summary>
	/// Contains properties shared by all instances of a given tool.
	/// </summary>
	/// <remarks> This object cannot be directly created.</remarks>
	[Serializable]
    [TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public sealed class SharedProps : ToolPropsBase, ISerializable, IToolsCollectionOwner
	{
		#region Constants and Member Variables

		private string category = string.Empty;
		private string customizerDescription = string.Empty;
		private string customizerCaption = string.Empty;
		private string toolTipText = string.Empty;
		private string shortcutString = string.Empty;

		private int mergeOrder = 0;
		private int priority = 0;

		private bool allowMultipleInstances = true;
		private bool allowMultipleInstancesInitialized = false;
		private bool enabled = true;
		private bool spring = false;
		private bool visible = true;
		private bool isShortcutCustomized = false;
		private bool showInCustomizer = true;
		private bool showInCustomizerInitialized = false;

		private Shortcut customizedShortcut = Shortcut.None;
		private Shortcut shortcut = Shortcut.None;

		private MenuMergeType mergeType = MenuMergeType.Default;

		private AccessibleRole accessibleRole = AccessibleRole.Default;

		private object[] extraSharedProps = null;
		private EventHandlerList events = null;

		private ToolBase rootTool = null;

		private ToolsCollection toolInstances = null;

        private string accessibleName;
        private string accessibleDescription;
        private Shortcut shortcutStringValue = Shortcut.None;
        private string statusText = string.Empty;
        private string toolTipTextFormatted = string.Empty;
        private string toolTipTitle = string.Empty;
        private ParsedFormattedTextValue formattedDescriptionOnMenu = null;
		private string descriptionOnMenu = string.Empty;

		private int metricsVersion = 0 ;

		private bool popularCommand = false;

		#endregion //Constants and Member Variables

		#region Constructor

			// cant create instances
		internal SharedProps()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		private SharedProps( SerializationInfo info, StreamingContext context ) : base (info, context)
		{
			// Fields are reset before reading, so any entry missing from the stream keeps the
			// class default. Unknown entry names are ignored by the switch.
			this.category = string.Empty;
			this.customizerDescription = string.Empty;
			this.customizerCaption = string.Empty;
			this.toolTipText = string.Empty;
			this.shortcutString = string.Empty;
			this.allowMultipleInstances = true;
			this.enabled = true;
			this.visible = true;
			this.showInCustomizer = true;
			this.accessibleRole = AccessibleRole.Default;
			this.statusText = string.Empty;
			this.toolTipTextFormatted = string.Empty;
			this.toolTipTitle = string.Empty;
			this.descriptionOnMenu = string.Empty;

			// Loop thru SerializationInfo and pick out the properties we need.
			for ( SerializationInfoEnumerator infoEnum = info.GetEnumerator( ) ; infoEnum.MoveNext( ) ; )
			{
				SerializationEntry infoEntry = infoEnum.Current;
				// Get a local string for the entry name for perf. reasons, so we
				// don't keep calling SerializationEntry Name Get accessor every time we want to use
				// the entry name.
				string propName = infoEntry.Name;				

				switch ( propName )
				{
					case "AccessibleDescription":
					{
						this.accessibleDescription = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.accessibleDescription );
						break;
					}

					case "AccessibleName":
					{
						this.accessibleName = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.accessibleName );
						break;
					}

					case "AccessibleRole":
					{
						this.accessibleRole = (AccessibleRole) Utils.DeserializeProperty( infoEntry, typeof( AccessibleRole ), this.accessibleRole );
						break;
					}

					case "AllowMultipleInstances":
					{
						this.allowMultipleInstances = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.allowMultipleInstances );
						// The flag is recorded so that a later InternalSetRootTool keeps this
						// stored value instead of replacing it with the tool's default.
						this.allowMultipleInstancesInitialized = true;
						break;
					}

					case "Category":
					{
						this.category = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.category );
						break;
					}

					case "CustomizedShortcut":
					{
						this.customizedShortcut = (Shortcut) Utils.DeserializeProperty( infoEntry, typeof( Shortcut ), this.customizedShortcut );
						break;
					}

					case "CustomizerCaption":
					{
						this.customizerCaption = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.customizerCaption );
						break;
					}

					case "CustomizerDescription":
					{
						this.customizerDescription = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.customizerDescription );
						break;
					}

					case "Enabled":
					{
						this.enabled = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.enabled );
						break;
					}

					case "IsShortcutCustomized":
					{
						this.isShortcutCustomized = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.isShortcutCustomized );
						break;
					}

					case "MergeOrder":
					{
						this.mergeOrder = (int) Utils.DeserializeProperty( infoEntry, typeof( int ), this.mergeOrder );
						break;
					}

					case "MergeType":
					{
						this.mergeType = (MenuMergeType) Utils.DeserializeProperty( infoEntry, typeof( MenuMergeType ), this.mergeType );
						break;
					}

					case "Shortcut":
					{
						this.shortcut = (Shortcut) Utils.DeserializeProperty( infoEntry, typeof( Shortcut ), this.shortcut );
						break;
					}

					case "ShowInCustomizer":
					{
						this.showInCustomizer = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.showInCustomizer );
						// The flag is marked so that InternalSetRootTool keeps the deserialized
						// value rather than the tool default.
						this.showInCustomizerInitialized = true;
						break;
					}

					case "Spring":
					{
						this.spring = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.spring );
						break;
					}

					case "ToolTipText":
					{
						this.toolTipText = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.toolTipText );
						break;
					}

					case "ToolTipTextFormatted":
					{
						this.toolTipTextFormatted = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.toolTipTextFormatted );
						break;
					}

					case "ToolTipTitle":
					{
						this.toolTipTitle = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.toolTipTitle );
						break;
					}

					case "Visible":
					{
						this.visible = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.visible );
						break;
					}

					case "StatusText":
					{
						this.statusText = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.statusText );
						break;
					}

					case "DescriptionOnMenu":
					{
						this.descriptionOnMenu = (string) Utils.DeserializeProperty( infoEntry, typeof( string ), this.descriptionOnMenu );
						// The parsed form is rebuilt from the stored text, because only the plain
						// string is written to the stream.
						this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( this.descriptionOnMenu, false );
						break;
					}

					case "Priority":
					{
						this.priority = (int) Utils.DeserializeProperty( infoEntry, typeof( int ), this.priority );
						break;
					}

					case "PopularCommand":
					{
						this.popularCommand = (bool) Utils.DeserializeProperty( infoEntry, typeof( bool ), this.popularCommand );
						break;
					}
				}
			}
		}

		#endregion // Constructor
		
		#region ISerializable.GetObjectData

		/// <summary>
		/// Retrieves a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination <see cref="System.Runtime.Serialization.StreamingContext"/> for the serialization.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// call to the base implementation
			this.GetObjectData( info, context);

			if ( this.ShouldSerializeAccessibleDescription() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );
			}

			if ( this.ShouldSerializeAccessibleName() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "AccessibleName", this.accessibleName );
			}

			if ( this.ShouldSerializeAccessibleRole() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "AccessibleRole", this.accessibleRole );
			}

			if ( this.ShouldSerializeAllowMultipleInstances() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "AllowMultipleInstances", this.allowMultipleInstances );
			}

			if ( this.ShouldSerializeCategory() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "Category", this.category );
			}

			if ( this.ShouldSerializeCustomizerCaption() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "CustomizerCaption", this.customizerCaption );
			}

			if ( this.ShouldSerializeCustomizerDescription() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "CustomizerDescription", this.customizerDescription );
			}

			if ( this.ShouldSerializeEnabled() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "Enabled", this.enabled );
			}

			if ( this.ShouldSerializeMergeOrder() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );
			}

			if ( this.ShouldSerializeMergeType() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "MergeType", this.mergeType );
			}

			if ( this.ShouldSerializeShortcut() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "Shortcut", this.shortcut );
			}

			if ( this.ShouldSerializeShowInCustomizer() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "ShowInCustomizer", this.showInCustomizer );
			}

			if ( this.ShouldSerializeSpring() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "Spring", this.spring );
			}

			if ( this.ShouldSerializeToolTipText() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );
			}

			if ( this.ShouldSerializeToolTipTextFormatted() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "ToolTipTextFormatted", this.toolTipTextFormatted );
			}

			if ( this.ShouldSerializeToolTipTitle() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "ToolTipTitle", this.toolTipTitle );
			}

			if ( this.ShouldSerializeVisible() )
			{
				// Use the SerializeProperty utility routine to serialize a property. If appropriate, it will serialize the 
				// property type into the SerializationInfo so a type converter doesn't need to be used when deserializing.
				Utils.SerializeProperty( info, "Visible", this.visible );
			}

			// Put this outside ShouldSerialize check so it gets serialized properly
			// when it is set to None when customizer puts back the shortcut.
			Utils.SerializeProperty( info, "CustomizedShortcut", this.customizedShortcut );
			Utils.SerializeProperty( info, "IsShortcutCustomized", this.isShortcutCustomized );

            if (this.ShouldSerializeStatusText())
            {
                Utils.SerializeProperty(info, "StatusText", this.statusText);
            }

            if (this.ShouldSerializeDescriptionOnMenu())
            {
                Utils.SerializeProperty(info, "DescriptionOnMenu", this.descriptionOnMenu);
            }

			if (this.ShouldSerializePriority())
			{
				Utils.SerializeProperty(info, "Priority", this.priority);
			}

			if (this.ShouldSerializePopularCommand())
			{
				Utils.SerializeProperty(info, "PopularCommand", this.popularCommand);
			}
		}
		
		#endregion // ISerializeable.GetObjectData

		#region Initialize
		
		internal override void Initialize( ToolBase tool )
		{
			// The root tool is stored before the base initialization, so that Tool and
			// ToolbarsManager already resolve while the base runs.
			this.rootTool = tool;

			base.Initialize( tool );
		}
		
		#endregion // Initialize

		#region PublicProperties

			#region AccessibleDescription

		/// <summary>
		/// Tool instance accessibility description.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_AccessibleDescription" ) ]
		[ LocalizedCategoryAttribute2( "LC_Accessibility" ) ]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if ( value != this.accessibleDescription )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.accessibleDescription = value;

					this.NotifyPropChange( PropertyIds.AccessibleDescription );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'AccessibleDescription' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleDescription()
        {
            // Null and empty are both treated as the default. The reset method assigns null, while
            // the field starts as null.
            return ( this.accessibleDescription != null && this.accessibleDescription.Length > 0 );
        }

		/// <summary>
		/// Resets 'AccessibleDescription' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            // Resetting sets the value to null, which is the field's initial value.
            this.AccessibleDescription = null;
        }

				#endregion // AccessibleDescription

			#region AccessibleName

		/// <summary>
		/// Tool instance accessibility name.
		/// </summary>
		[ LocalizedCategoryAttribute2( "LC_Accessibility" ) ]
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_AccessibleName" ) ]
		public string AccessibleName
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if ( value != this.accessibleName )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.accessibleName = value;

					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'AccessibleName' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleName()
        {
            return ( this.accessibleName != null && this.accessibleName.Length > 0 );
        }

		/// <summary>
		/// Resets 'AccessibleName' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleName()
        {
            // Resetting sets the value to null. ShouldSerializeAccessibleName treats null and
            // empty alike.
            this.AccessibleName = null;
        }

				#endregion // AccessibleName

			#region AccessibleRole

		/// <summary>
		/// Tool instance accessibility role. 
		/// </summary>
		[ LocalizedCategoryAttribute2( "LC_Accessibility" ) ]
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_AccessibleRole" ) ]
		public AccessibleRole AccessibleRole
		{
			get
			{
				return this.accessibleRole;
			}
			set
			{
				if ( value != this.accessibleRole )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					// Undefined numeric values are rejected after the read-only check and before
					// the field is assigned, so a failed set leaves the old value in place.
					if ( !Enum.IsDefined( typeof(AccessibleRole), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_122") );

					this.accessibleRole = value;

					this.NotifyPropChange( PropertyIds.AccessibleRole );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'AccessibleRole' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleRole()
        {
            return ( this.accessibleRole != AccessibleRole.Default );
        }

		/// <summary>
		/// Resets 'AccessibleRole' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleRole()
        {
            this.AccessibleRole = AccessibleRole.Default;
        }

				#endregion // AccessibleRole

			#region AllowMultipleInstances

		/// <summary>
		/// Determines whether more than one instance of the tool may exist.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to false removes all but one of the existing instances.
		/// The property cannot be changed on a TaskPaneTool.
		/// </p>
		/// </remarks>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_AllowMultipleInstances" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public bool AllowMultipleInstances
		{
			get 
			{ 
				return this.allowMultipleInstances; 
			}

			set
			{
				if ( this.allowMultipleInstances != value )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					// This check runs only on an actual change, so assigning the current value to
					// a TaskPaneTool does not throw.
					if ( this.Tool is TaskPaneTool )
						throw new System.NotSupportedException( SR.GetString("LE_V2_Exception_124") );

					this.allowMultipleInstances = value;
					// The flag is set even when the value is unchanged (see the else branch). Any
					// explicit assignment pins the value against the root tool's default.
					this.allowMultipleInstancesInitialized = true;

					if ( ! this.allowMultipleInstances )
						this.RemoveToolInstancesHelper( true );

					this.NotifyPropChange( PropertyIds.AllowMultipleInstances );
				}
				else
					this.allowMultipleInstancesInitialized = true;
			}
		}

		/// <summary>
		/// Used by property grid. Indicates whether 'AllowMultipleInstances' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAllowMultipleInstances()
        {
            // With no root tool there is no default to compare against, so nothing is persisted.
            // The default depends on the tool type, for example what DefaultAllowMultipleInstances
            // returns.
            return this.rootTool == null ? false :this.allowMultipleInstances != this.rootTool.DefaultAllowMultipleInstances;
        }

		/// <summary>
		/// Resets 'AllowMultipleInstances' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowMultipleInstances()
        {
			if ( this.rootTool != null )
				this.AllowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;						
			else
				allowMultipleInstances = true;
			// The flag is cleared after the assignment, because the setter itself sets it to true.
			// The order matters: without it, a reset value would look like an explicit one.
			this.allowMultipleInstancesInitialized = false;
        }

				#endregion // AllowMultipleInstances

			#region Category

		/// <summary>
		/// Specifies the category. The 'Category' is used to group like commands together
		/// in the customizer dialog. Defaults to ""(empty string).
		/// </summary>
		[TypeConverter(typeof(CategoryTypeConverter))]
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Category" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
		public string Category
		{
			get
			{
				return this.category;
			}
			set
			{
				if ( value != this.category )
				{
					VerifyCanBeModified();

					this.category = value;

					NotifyPropChange( PropertyIds.Category );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'Category' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCategory()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty( this.category );
        }

		/// <summary>
		/// Resets 'Category' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCategory()
        {
            this.Category = string.Empty;
        }

				#endregion // Category

			#region CustomizerDescription

		/// <summary>
		/// Description to show in the 'description' section of the customizer after this
		/// command has been clicked on. Defaults to empty string.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_CustomizerDescription" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
		public string CustomizerDescription
		{
			get
			{
				return this.customizerDescription;
			}
			set
			{
				if ( value != this.customizerDescription )
				{
					VerifyCanBeModified();

					this.customizerDescription = value;

					NotifyPropChange( PropertyIds.CustomizerDescription );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'CustomizerDescription' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerDescription()
        {
            return ! ToolbarsManagerUtilities.IsNullOrEmpty ( this.customizerDescription );
        }

		/// <summary>
		/// Resets 'CustomizerDescription' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerDescription()
        {
            this.CustomizerDescription = string.Empty;
        }

				#endregion // CustomizerDescription

			#region CustomizerCaption

		/// <summary>
		/// Text to show in the 'list' section of the customizer. Defaults to empty string.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_CustomizerCaption" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
		public string CustomizerCaption
		{
			get
			{
				return this.customizerCaption;
			}
			set
			{
				if ( value != this.customizerCaption )
				{
					VerifyCanBeModified();

					this.customizerCaption = value;

					NotifyPropChange( PropertyIds.CustomizerCaption );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'CustomizerCaption' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerCaption()
        {
            return ! ToolbarsManagerUtilities.IsNullOrEmpty ( this.customizerCaption );
        }

		/// <summary>
		/// Resets 'CustomizerCaption' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerCaption()
        {
            this.CustomizerCaption = string.Empty;
        }

				#endregion // CustomizerCaption

			#region DescriptionOnMenu

        /// <summary>
        /// Returns or sets a description of the tool that is displayed on menus. The text may contain formatting tags.
        /// </summary>
        /// <value>Defaults to a string Empty value.</value>
        [LocalizedDescriptionAttribute2("LD_SharedProps_P_DescriptionOnMenu")]
        [LocalizedCategoryAttribute2("LC_Data")]
        [Localizable(true)]
        #region DescriptionOnMenu Attributes

        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]

        #endregion // DescriptionOnMenu Attributes
        public string DescriptionOnMenu
        {
            get
            {
                return this.descriptionOnMenu;
            }
            set
            {
                if (value != this.descriptionOnMenu)
                {
                    VerifyCanBeModified();

                    // we need to cache off the descriptionOnMenu parsed in a 'formatted' version.
                    this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText(value, true);

                    this.descriptionOnMenu = value;

                    NotifyPropChange(PropertyIds.DescriptionOnMenu);
                }
            }
        }

        /// <summary>
        /// Used by property grid. Indicates whether 'DescriptionOnMenu' should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDescriptionOnMenu()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.DescriptionOnMenu);
        }

        /// <summary>
        /// Resets 'DescriptionOnMenu' to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDescriptionOnMenu()
        {
            this.DescriptionOnMenu = string.Empty;
        }   

				#endregion // DescriptionOnMenu

			#region Enabled
		
		/// <summary>
		/// Determines if the tool should be enabled.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Enabled" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'Enabled' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEnabled()
        {
            return ( ! this.enabled);
        }

		/// <summary>
		/// Resets 'Enabled' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }

				#endregion // Enabled

			#region MergeOrder

		/// <summary>
		/// This property allows you to specify the order that commands will appear in a 'Menu'.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_MergeOrder" ) ]
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public int MergeOrder
		{
			get
			{
				return this.mergeOrder;
			}
			set
			{
				if ( value != this.mergeOrder )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.mergeOrder = value;

					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'MergeOrder' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeOrder()
        {
            return ( this.mergeOrder != 0 );
        }

		/// <summary>
		/// Resets 'MergeOrder' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeOrder()
        {
            this.MergeOrder = 0;
        }

				#endregion // MergeOrder

			#region MergeType
		/// <summary>
		/// Indicates how to deal with the pop up menu tool when encountered upon a merge
		/// operation.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_MergeType" ) ]
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public MenuMergeType MergeType
		{
			get
			{
				return this.mergeType;
			}
			set
			{
				if ( value !=  this.mergeType )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					// Undefined values are rejected before the popup-menu check and before any
					// assignment.
					if ( !Enum.IsDefined( typeof(MenuMergeType), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_46") );
				
					// MergeItems can only be used on popup menu tools
					if ( MenuMergeType.MergeItems == value )
					{
						ToolBase tool = this.Tool;

						// With no tool, or no underlying tool, MergeItems is accepted without the
						// popup-menu check.
						if ( null != tool )
						{						
							ToolBase underlyingTool = tool.UnderlyingTool;

							if ( null != underlyingTool && !( underlyingTool is PopupMenuTool )  )
								throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_InvalidEnumArgumentException_MergeItemsCanOnlyBeUsedOnPopupMenuTools" ) );
						}
					}

					this.mergeType = value;

					this.NotifyPropChange( PropertyIds.MergeType );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'MergeType' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeType()
        {
            return ( this.mergeType != MenuMergeType.Default );
        }

		/// <summary>
		/// Resets 'MergeType' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeType()
        {
            this.MergeType = MenuMergeType.Default;
        }

				#endregion // MergeType

		#region PopularCommand

			/// <summary>
			/// Indicates whether the tool is a popular command.
			/// </summary>
			[LocalizedCategoryAttribute2("LC_Behavior")]
			[LocalizedDescriptionAttribute2("LD_SharedProps_P_PopularCommand")]
			public bool PopularCommand
			{
				get
				{
					return this.popularCommand;
				}
				set
				{
					if (value != this.popularCommand)
					{
						this.VerifyCanBeModified();		// Throws exception if prop can't be mod'd

						this.popularCommand = value;

						this.NotifyPropChange( PropertyIds.PopularCommand );
					}
				}
			}

			/// <summary>
			/// Used by property grid. Indicates whether 'PopularCommand' should be persisted.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializePopularCommand()
			{
				// Persisted only when true, because false is the default.
				return ( popularCommand != false );
			}

			/// <summary>
			/// Resets 'PopularCommand' to its default value.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public void ResetPopularCommand()
			{
				this.PopularCommand = false;
			}

			#endregion // PopularCommand

			#region Priority

		/// <summary>
		/// Specifies the priority for the tool.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Priority" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public int Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				if ( value != this.priority )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.priority = value;

					this.NotifyPropChange( PropertyIds.Priority );
				}
			}
		}
		
		/// <summary>
		/// Used by property grid. Indicates whether 'Priority' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePriority()
        {
			// Only positive priorities are persisted. A negative value is kept in memory but is
			// not written out, so it returns as 0.
			return ( this.priority > 0 );
        }

		/// <summary>
		/// Resets 'Priority' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPriority()
        {
			this.Priority = 0;
        }

				#endregion // Priority

			#region RootTool
		/// <summary>
		/// Returns read only back pointer to root tool that creates this shared tool. This will be
		/// the tool created by the Tools.Add methods.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolBase RootTool
		{
			get { return this.rootTool; }
		}

				#endregion // RootTool

			#region Shortcut

		/// <summary>
		/// Returns or sets a Shortcut value associated with the tool. Users can
		/// invoke a tool by pressing the shortcut key combination without having
		/// to find the tool on the bar/tb. Defaults to "Shortcut.None".
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Shortcut" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public System.Windows.Forms.Shortcut Shortcut
		{
			get
			{
				return this.shortcut;
			}
			set
			{
				// Setting the shortcut clears any customized shortcut.
				this.ResetCustomizedShortcut();

				if ( value !=  this.shortcut )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.shortcut = value;

					this.NotifyPropChange( PropertyIds.Shortcut );
					
					// The cached string is cleared only when the value actually changes. When the
					// value stays the same, ShortcutString still guards its cache by comparing
					// against shortcutStringValue.
					this.shortcutString = string.Empty;
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'Shortcut' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShortcut()
        {
            return ( this.shortcut != System.Windows.Forms.Shortcut.None );
        }

		/// <summary>
		/// Resets 'Shortcut' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShortcut()
        {
			this.Shortcut = System.Windows.Forms.Shortcut.None;
        }

				#endregion // Shortcut

			#region ShowInCustomizer

		/// <summary>
		/// Indicates whether the tool is shown in the customization dialog.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_ShowInCustomizer" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public bool ShowInCustomizer
		{
			get
			{
				return this.showInCustomizer;
			}
			set
			{
				if ( value != this.showInCustomizer )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.showInCustomizer = value;
					this.showInCustomizerInitialized = true;

					this.NotifyPropChange( PropertyIds.ShowInCustomizer );
				}
			}
		}

		/// <summary>
		/// Used by property grid. Indicates whether 'ShowInCustomizer' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowInCustomizer()
        {
            // Persisted only when the value differs from the root tool's type-specific default.
            // Without a root tool, this is never persisted.
            return ( this.rootTool != null )
				? ( this.showInCustomizer != this.rootTool.DefaultShowInCustomizer )
				: false;
        }

		/// <summary>
		/// Resets 'ShowInCustomizer' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInCustomizer()
        {
			if ( this.rootTool != null )
				this.ShowInCustomizer = this.rootTool.DefaultShowInCustomizer;
			else
				this.ShowInCustomizer = true;

			// As in ResetAllowMultipleInstances, the flag is cleared after the setter has set it,
			// so that a later root tool default can still apply.
			this.showInCustomizerInitialized = false;
		}

				#endregion // ShowInCustomizer

            #region Spring

		/// <summary>
		/// Tools with the Spring flag set to true will spread themselves out across the bar if
		/// there is space available after all tools have been drawn.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Spring" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		public bool Spring
		{
			get
			{
				return this.spring;
			}
			set
			{
				if ( value != this.spring )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.spring = value;

					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'Spring' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpring()
        {
            return ( this.spring );
        }

		/// <summary>
		/// Resets 'Spring' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpring()
        {
            this.Spring = false;
        }

				#endregion // Spring

			#region StatusText

		/// <summary>
		/// Returns or sets the status text of the tool.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_StatusText" ) ]
		[ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
		[Localizable( true )]
		public string StatusText
		{
			get
			{
				return this.statusText;
			}
			set
			{
				if ( value != this.statusText )
				{
					this.VerifyCanBeModified();

					this.statusText = value;

					this.NotifyPropChange( PropertyIds.StatusText );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'StatusText' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStatusText()
        {
            return ( this.statusText != null && this.statusText.Length > 0 );
        }

		/// <summary>
		/// Resets 'StatusText' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStatusText()
        {
            // Resetting sets the value to null, not empty. ShouldSerializeStatusText treats both
            // the same way.
            this.StatusText = null;
        }
        
				#endregion // StatusText

			#region ToolInstances

		/// <summary>
		/// Returns a read only collection of tool instances that have been created using this
		/// SharedProps.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolsCollection ToolInstances
		{
			get
			{
				// Created on first access and owned by this object. RemoveToolInstancesHelper does
				// nothing until then, because it checks the field rather than this property.
				if ( null == this.toolInstances )
					this.toolInstances = new ToolsCollection( this );
				return this.toolInstances;
                
			}
		}

				#endregion // ToolInstances
				
			#region ToolTipText

		/// <summary>
		/// Returns or sets a text that should appear when the tool instance is hovered over.
		/// Defaults to ""(empty string).
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_ToolTipText" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if ( value != this.toolTipText )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.toolTipText = value;

					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'ToolTipText' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipText()
        {
            return ! ToolbarsManagerUtilities.IsNullOrEmpty ( this.toolTipText );
        }

		/// <summary>
		/// Resets 'ToolTipText' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = string.Empty;
        }

				#endregion // ToolTipText

			#region ToolTipTextFormatted

        /// <summary>
        /// Returns or sets a formatted text that should appear when the tool instance is hovered over.
        /// Defaults to ""(empty string).
        /// </summary>
		[ Editor( "Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_ToolTipTextFormatted" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
        public string ToolTipTextFormatted
		{
			get
			{
				return this.toolTipTextFormatted;
			}
			set
			{
				if ( value != this.toolTipTextFormatted )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.toolTipTextFormatted = value;

					this.NotifyPropChange( PropertyIds.ToolTipTextFormatted );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'ToolTipTextFormatted' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextFormatted()
        {
            return ! ToolbarsManagerUtilities.IsNullOrEmpty ( this.toolTipTextFormatted );
        }

		/// <summary>
		/// Resets 'ToolTipTextFormatted' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTextFormatted()
        {
            this.ToolTipTextFormatted = string.Empty;
        }

				#endregion // ToolTipTextFormatted

			#region ToolTipTitle

		/// <summary>
		/// Returns or sets a text that should appear as the title of the tooltip when it is
		/// displayed.
		/// Defaults to ""(empty string).
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_ToolTipTitle" ) ]
		[ LocalizedCategoryAttribute2( "LC_Data" ) ]
		[Localizable( true )]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				if ( value != this.toolTipTitle )
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.toolTipTitle = value;

					this.NotifyPropChange( PropertyIds.ToolTipTitle );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'ToolTipTitle' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTitle()
        {
            return ! ToolbarsManagerUtilities.IsNullOrEmpty ( this.toolTipTitle );
        }

		/// <summary>
		/// Resets 'ToolTipTitle' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTitle()
        {
            this.ToolTipTitle = string.Empty;
        }

				#endregion // ToolTipTitle

			#region Visible

		/// <summary>
		/// Indicates whether the tool should be visible.
		/// </summary>
		[ LocalizedDescriptionAttribute2( "LD_SharedProps_P_Visible" ) ]
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible)
				{
					this.VerifyCanBeModified();	// Throw exception if can't mod.

					this.visible = value;

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}
		
				/// <summary>
		/// Used by property grid. Indicates whether 'Visible' should be persisted.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            return ( !this.visible );
        }

		/// <summary>
		/// Resets 'Visible' to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }

				#endregion // Visible

			#region CustomizedShortcut
								
		/// <summary>
		/// Returns or sets the shortcut key assigned by the user through the customizer dialog.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Shortcut CustomizedShortcut
		{
			get
			{
				return this.customizedShortcut;
			}
			set
			{
				// Assigning Shortcut.None always goes through, even when the field already holds
				// None. This lets the customizer record that the user cleared the shortcut:
				// isShortcutCustomized becomes true with a None value, which is a different state
				// from "never customized".
				if ( value != this.customizedShortcut || (int) value == (int) Shortcut.None )
				{
					this.customizedShortcut = value;
					// Any assignment through this setter, including None, marks the shortcut as
					// customized. Only ResetCustomizedShortcut clears the flag, and the Shortcut
					// setter calls it.
					this.isShortcutCustomized = true;

					// Clearing the cached display string makes ShortcutString rebuild it from the
					// resolved shortcut on its next read.
					this.shortcutString = string.Empty;

					// this affects the indent/image area so dirty all elements
					ToolbarsManager.DirtyAllElements();
				}
			}
		}

				#endregion // CustomizedShortcut 

		#endregion PublicProperties

		#region Properties (Private or Internal)

		internal EventHandlerList Events
		{
			get
			{
				// Created lazily. HasEvents reads the field, so checking it does not allocate a
				// list.
				if ( null == this.events )
					this.events = new EventHandlerList();
				return this.events;
			}
		}

        /// <summary>
        /// This is the parsed form of DescriptionOnMenu, refreshed whenever that text is set or
        /// deserialized.
        /// </summary>
        internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
        {
            get
            {
                return this.formattedDescriptionOnMenu;
            }
        }

		internal bool HasEvents
		{
			get
			{
				return this.events != null;
			}
		}

		internal int MetricsVersion
		{
			get 
			{ 
				return this.metricsVersion;
			}
		}

		/// <summary>
		/// True after any assignment through CustomizedShortcut, including None. It is cleared only
		/// by ResetCustomizedShortcut.
		/// </summary>
		internal bool IsShortcutCustomized
		{
			get 
			{ 
				return this.isShortcutCustomized;
			}
		}

		internal bool IsShowInCustomizerInitialized
		{
			get 
			{ 
				return this.showInCustomizerInitialized; 
			}
		}

		/// <summary> 
		/// Returns the string representation of shortcut (used for cut/copy). This is suitably localized
		/// string.
		/// </summary>
		internal string ShortcutString
		{
			get
			{
				// The resolved shortcut is read from the root tool, so this throws if no root tool
				// has been set.
				Shortcut spcut = this.Tool.ShortcutResolved;
				
				if ( Shortcut.None == spcut )
					return string.Empty;

				// The cache is used only when it is non-empty and was built for this same resolved
				// shortcut. A string set through InitializeShortcutString or copied by
				// InitializeFrom leaves shortcutStringValue at None, so it is never returned here
				// and gets rebuilt.
				if ( false == ToolbarsManagerUtilities.IsNullOrEmpty( this.shortcutString ) 
					&& spcut == this.shortcutStringValue )
					return this.shortcutString;

				try
				{
					// The string is stored only when the lookup succeeds. If it throws a
					// SecurityException, an empty string is returned and the previous cache entry
					// is left as it was.
					this.shortcutString = ToolbarsManagerUtilities.GetLocalizedShortcutString( spcut );
					this.shortcutStringValue = spcut;
				}
				catch ( System.Security.SecurityException )
				{
					return string.Empty;
				}

				return this.shortcutString;
			}
		}

		/// <summary>
		/// Overidden method.
		/// </summary>
		protected internal override ToolBase Tool
		{
			get
			{
				return this.rootTool;
			}
		}

		/// <summary>
		/// Overriden method.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Without a root tool there is no manager. Callers such as BumpMetricsVersion and
				// the category converter check for null.
				if ( this.rootTool != null )
					return this.rootTool.ToolbarsManager;

				return null;
			}
		}

		#endregion Properties (Private or Internal)

		#region Methods (Public)

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// The base properties are reset first. Then each property is reset through its own
			// public reset method, so change notifications and read-only checks apply to each one.
			base.Reset ();

			this.ResetAccessibleDescription();
			this.ResetAccessibleName();
			this.ResetAccessibleRole();
			// This resets to the root tool's default and clears the initialized flag. A false
			// default also removes the extra instances.
			this.ResetAllowMultipleInstances();
			this.ResetCategory();
			this.ResetCustomizerDescription();
			this.ResetCustomizerCaption();
			this.ResetEnabled();
			this.ResetMergeOrder();
			this.ResetMergeType();
			this.ResetPriority();
			// This also clears any customized shortcut, through the Shortcut setter.
			this.ResetShortcut();
			// This resets to the root tool's default and clears the initialized flag.
			this.ResetShowInCustomizer();
			this.ResetSpring();
			this.ResetToolTipText();
			this.ResetVisible();
			this.ResetToolTipTextFormatted();
			this.ResetToolTipTitle();
			this.ResetDescriptionOnMenu();
			this.ResetStatusText();
			this.ResetPopularCommand();
		}

		#endregion Reset

		#region BumpMetricsVersion

		/// <summary>
		/// Bumps the version on all dependent sizing objects for quicker
		/// testing and synchronization purposes
		/// </summary>
		internal void BumpMetricsVersion()
		{
			// Each call moves the version by one. Dependents compare the value they stored against
			// this one to detect that sizing changed.
			this.metricsVersion ++;

			// The manager-wide layout version is bumped only while this is attached to a root tool
			// that has a manager.
			if ( ToolbarsManager != null )
				ToolbarsManager.BumpToolLayoutVersion();
		}

		#endregion BumpMetricsVersion

		#region Clone

		/// <summary>
		/// Used internally to clone <see cref="SharedProps"/>
		/// </summary>
		/// <param name="rootTool">The <see cref="Tool"/> that is associated with the props that are being cloned.</param>
		/// <returns>A <see cref="SharedProps"/> object that is a clone of the original object.</returns>
		internal SharedProps Clone( ToolBase rootTool )
		{
			SharedProps newShareProps = new SharedProps();

			// The root tool is set before the copy. InitializeFrom then overwrites the defaults
			// that InternalSetRootTool applied with the source values and their initialized flags.
			newShareProps.InternalSetRootTool( rootTool );

			newShareProps.InitializeFrom( this );
			
			return newShareProps;
		}

		#endregion Clone

		#region GetExtraSharedProps
		
		internal object GetExtraSharedProps( int extraSharedPropsIndex, int totalExtraSharedProps )
		{
			// Created lazily. The first caller's totalExtraSharedProps fixes the array length for
			// the life of this object.
			if (null == this.extraSharedProps)
				this.extraSharedProps = new object[ totalExtraSharedProps ];

			// Valid indexes run from 0 to Length - 1. The array is sized only on first use. A
			// later call with a larger total does not grow it, so its higher indexes throw.
			if ( extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_48") );

			return this.extraSharedProps[ extraSharedPropsIndex ];
		}

		#endregion GetExtraSharedProps

		#region InternalSetRootTool

		internal void InternalSetRootTool( ToolBase rootTool )
		{
			this.rootTool = rootTool;

			// The Default* values from the root tool apply only when the flag has not been set
			// explicitly. A value that was set or deserialized (initialized flag true) survives
			// being attached to a root tool.
			if ( null != this.rootTool && false == this.allowMultipleInstancesInitialized )
				this.allowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;

			// The same rule applies to ShowInCustomizer: an explicit or deserialized value is
			// never overwritten by the root tool's default.
			if ( null != this.rootTool && false == this.showInCustomizerInitialized )
				this.showInCustomizer = this.rootTool.DefaultShowInCustomizer;
		}

		#endregion

		#region InitializeFrom

		internal void InitializeFrom(SharedProps sourceProps)
		{
			base.InitializeFrom(sourceProps);

			// This copies raw fields without notifications or read-only checks. The root tool, the
			// instance collection, events, extra props and the metrics version are not copied.
			this.category = sourceProps.category;
			this.customizerDescription = sourceProps.customizerDescription;
			this.customizerCaption = sourceProps.customizerCaption;
			this.toolTipText = sourceProps.toolTipText;
			this.shortcutString = sourceProps.shortcutString;

			this.mergeOrder = sourceProps.mergeOrder;
			this.priority = sourceProps.priority;
			this.allowMultipleInstances = sourceProps.allowMultipleInstances;
			// The initialized flags are copied with their values, so a later root-tool assignment
			// treats the copy's values as explicit exactly when the source's were.
			this.allowMultipleInstancesInitialized = sourceProps.allowMultipleInstancesInitialized;
			this.enabled = sourceProps.enabled;
			this.spring = sourceProps.spring;
			this.visible = sourceProps.visible;
			this.isShortcutCustomized = sourceProps.isShortcutCustomized;
			this.showInCustomizer = sourceProps.showInCustomizer;
			this.showInCustomizerInitialized = sourceProps.showInCustomizerInitialized;

			this.customizedShortcut = sourceProps.customizedShortcut;
			this.shortcut = sourceProps.shortcut;
			this.mergeType = sourceProps.mergeType;

			this.accessibleName = sourceProps.accessibleName;
			this.accessibleDescription = sourceProps.accessibleDescription;
			this.accessibleRole = sourceProps.accessibleRole;
			this.toolTipTextFormatted = sourceProps.toolTipTextFormatted;
			this.toolTipTitle = sourceProps.toolTipTitle;
			this.descriptionOnMenu = sourceProps.descriptionOnMenu;
			this.formattedDescriptionOnMenu = sourceProps.formattedDescriptionOnMenu;
			this.statusText = sourceProps.statusText;
		
			this.popularCommand = sourceProps.popularCommand;

		}
		
		#endregion //InitializeFrom

		#region InitializeShortcutString

		/// <summary>
		/// The text is stored without updating shortcutStringValue, so ShortcutString ignores it
		/// unless the cached value matches the resolved shortcut.
		/// </summary>
		internal void InitializeShortcutString( string text )
		{
			this.shortcutString = text;
		}

		#endregion // InitializeShortcutString

		#region RemoveToolInstancesHelper

		internal void RemoveToolInstancesHelper(bool leaveOneInstance)
		{
			if ( null != this.rootTool && null != this.toolInstances )
			{
				// Iterates over a snapshot array, because the removals below change the live
				// collection during the loop.
				object[] toRemove = this.toolInstances.All;

				int instanceIndx = 0;

				foreach( ToolBase tool in toRemove)
				{
					// The root tool itself and instances that have no owner are never removed and
					// do not count toward the kept instance.
					if ( tool.IsRootTool || tool.OwnerIsNull )
						continue;

					// Instances on a menu that is itself a non-root instance are skipped, and so
					// are instances on a ribbon group that has an underlying group. They do not
					// advance instanceIndx.
					if ( null != tool.InstanceProps && tool.OwnerIsMenu && false == tool.OwningMenu.IsRootTool )
					{
						// Skip
						continue;
					}

					if ( null != tool.InstanceProps && tool.OwnerIsRibbonGroup && tool.OwningRibbonGroup.UnderlyingGroup != null )
					{
						// Skip
						continue;
					}

					// The first counted instance survives when leaveOneInstance is true. Every
					// later one is removed. When it is false, every counted instance is removed.
					if ( instanceIndx > 0 || ! leaveOneInstance )
					{
						if ( tool.OwnerIsMenu && tool.OwningMenu.IsRootTool )
						{
							tool.ParentCollection.Remove( tool );
						}
						else if ( tool.OwnerIsToolbarBase )
						{
							// Toolbar and ribbon-group owners go through RemoveHelper with false.
							// Menu and application-menu owners use a plain Remove.
							tool.ParentCollection.RemoveHelper( tool, false );
						}
						else if ( tool.OwnerIsRibbonGroup )
						{
							tool.ParentCollection.RemoveHelper( tool, false );
						}
						else if ( tool.OwnerIsApplicationMenuArea )
						{
							tool.ParentCollection.Remove( tool );
						}
					}

					// Incremented even when the owner matched no removal branch, so such an
					// instance still counts as the kept one.
					instanceIndx ++;
				}
			}
		}

		#endregion RemoveToolInstancesHelper

		#region SetExtraSharedProps
		
		internal void SetExtraSharedProps( object extraSharedProps, int extraSharedPropsIndex, int totalExtraSharedProps )
		{
			// This shares the sizing rule with GetExtraSharedProps: whichever call comes first
			// sets the length.
			if (null == this.extraSharedProps)
				this.extraSharedProps = new object[ totalExtraSharedProps ];

			if ( extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_48") );

			this.extraSharedProps[ extraSharedPropsIndex ] = extraSharedProps;
		}
		
		#endregion SetExtraSharedProps

		#region ShouldSerialize

		/// <summary>
		/// PropertyGrid, CodeDOM serializer use this to determine if object is at default value
		/// </summary>
        protected internal override bool ShouldSerialize()
		{
			if ( base.ShouldSerialize() ||
				this.ShouldSerializeAccessibleDescription () ||
				this.ShouldSerializeAccessibleName () ||
				this.ShouldSerializeAccessibleRole () ||
				this.ShouldSerializeAllowMultipleInstances () ||
				this.ShouldSerializeCategory () ||
				this.ShouldSerializeCustomizerDescription () ||
				this.ShouldSerializeCustomizerCaption () ||
				this.ShouldSerializeEnabled () ||
				this.ShouldSerializeMergeOrder () ||
				this.ShouldSerializeMergeType () ||
				this.ShouldSerializePriority () ||
				this.ShouldSerializeShortcut () ||
				this.ShouldSerializeShowInCustomizer () ||
				this.ShouldSerializeSpring () ||
				this.ShouldSerializeToolTipText () ||
				this.ShouldSerializeToolTipTextFormatted () ||
				this.ShouldSerializeToolTipTitle () ||
                this.ShouldSerializeDescriptionOnMenu() ||
				this.ShouldSerializeStatusText() ||
				this.ShouldSerializePopularCommand() ||
				this.customizedShortcut != Shortcut.None ||
				this.ShouldSerializeVisible() )
					return true;

			// Reached only when the base class and every property listed above are at their
			// defaults.
			return false;
		}

		#endregion //ShouldSerialize

		#endregion Methods (Public)

		#region Methods (Private or Internal)

		#region ResetCustomizedShortcut

		/// <summary>
		/// This restores the "never customized" state. It differs from assigning None through
		/// CustomizedShortcut, which keeps the flag set.
		/// </summary>
		internal void ResetCustomizedShortcut()
		{
			this.customizedShortcut = Shortcut.None;
			this.isShortcutCustomized = false;
		}

		#endregion // ResetCustomizedShortcut

		#endregion Methods (Private or Internal)

		/// <summary>
		/// class used to provide the list of category names that are in use
		/// as standard values
		/// </summary>
		internal class CategoryTypeConverter : StringConverter
		{
			public CategoryTypeConverter() : base( )
			{
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				// Category names are offered only for a SharedProps attached to a manager.
				// Otherwise the base StringConverter values are used.
				if ( null != context && context.Instance is SharedProps )
				{
					// dynamically create a list of category names that have been
					// added to tools within the tools instance
					//
					// get the tools collection
					UltraToolbarsManager manager = ( ( SharedProps )context.Instance) .ToolbarsManager;

					if ( null != manager )
					{
						// create a new list
						List<string> list = new List<string>( );

						foreach ( ToolBase tool in  manager.Tools )
						{
							// get the tool's category
							string category = tool.CategoryResolved;

							// add it to the list if it hasn't been already
							if ( ! list.Contains( category ) )
								list.Add( category );
						}

						// sort the list
						list.Sort( System.StringComparer.CurrentCultureIgnoreCase );

						return new StandardValuesCollection( list as System.Collections.ICollection );
					}
				}

				return base.GetStandardValues( context );
			}
		}

		#region IToolsCollectionOwner Members

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			// The instance collection may hold several tools with the same key, because every
			// instance of a tool shares its key.
			return Infragistics.Win.UltraWinToolbars.AllowDuplicates.Always;
		}

		System.Boolean IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		System.Boolean IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		System.Boolean IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			// The collection is read-only to callers. Instances are added and removed through the
			// owning tools, not through this collection.
			return true;
		}
		
		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager 
		{
			get
			{
				if ( null == this.rootTool )
					return null;

				return this.rootTool.ToolbarsManager;
			}
		}

		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		
		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			// A null tool is refused. Any non-null tool is accepted.
			return null != tool;
		}

		#endregion
	}

	#endregion // SharedProps
}
