using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An object that holds the default settings for UltraExplorerBar sub-elements. 
	/// </summary>
	public abstract class UltraExplorerBarSettingsBase : Infragistics.Shared.SubObjectBase
	{
		#region Private Members

        /// <summary>
        /// Zero is the default line count; any other MaxLines value is persisted.
        /// </summary>
        internal const int defaultMaxLines = 0;

		private object owner;

		private DefaultableBoolean allowEdit;
		private EmbeddableEditorBase	embeddableEditor;
		private Control	editorControl;
		private string	editorControlName;
		private DefaultableBoolean	hotTracking;
		private int		maxLines;
		private DefaultableBoolean	showToolTips;
		private DefaultableBoolean	useMnemonics;
        private ShowInkButton showInkButton;

		private System.ComponentModel.Component editorComponent;
		private string editorComponentName;
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		internal UltraExplorerBarSettingsBase( object owner )
		{
			// The owner is stored even when the check fails, since the assert only reports in
			// debug builds.
			if ( !(owner is UltraExplorerBar) && !(owner is UltraExplorerBarGroup) )
				//This should never happen.
				Debug.Assert(false, "Programmer Error: The owner parameter of the Constructor for UltraExplorerBarSettingsBase should not be null.");

			this.owner = owner;
		}

		#endregion Constructor

		#region Serialization

		/// <summary>
		/// Constructor used during deserialization to initialize a new object from the serialized data.
		/// </summary>
		protected UltraExplorerBarSettingsBase( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name and unknown names are ignored, so data holding extra or
			// fewer entries still loads; any property not present keeps its default.
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == null )
					continue;

				switch ( entry.Name )
				{
					case "AllowEdit":
						// The current field value is passed as the fallback for the entry.
						this.allowEdit = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowEdit );
						break;

					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.hotTracking );
						break;

					case "MaxLines":
						this.maxLines = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), this.maxLines );
						break;

					case "ShowToolTips":
						this.showToolTips = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.showToolTips );
						break;

					case "UseMnemonics":
						this.useMnemonics = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.useMnemonics );
						break;

					case "EditorControlName":
						this.editorControlName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(string), this.editorControlName );
						break;

					case "EditorComponentName":
						this.editorComponentName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(string), this.editorComponentName );
						break;

					case "ShowInkButton":
						this.showInkButton = (ShowInkButton)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(ShowInkButton), this.showInkButton );
						break;

					default:
						// The tag entry name comes from the base class, so it cannot be a constant
						// case label in this switch.
						if ( entry.Name == TagSerializationName )
							this.DeserializeTag( entry );
						break;
				}
			}

			// Older data stored the editor under the control name.
			if ( this.editorComponentName == null || this.editorComponentName.Length == 0 )
			{
				this.editorComponentName = this.editorControlName;
				this.editorControlName = null;
			}
		}

		/// <summary>
		/// Stores the non-default property values in the serialization data.
		/// </summary>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAllowEdit() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowEdit", this.allowEdit );

			if ( this.ShouldSerializeHotTracking() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HotTracking", this.hotTracking );

			if ( this.ShouldSerializeMaxLines() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxLines", this.maxLines );

			if ( this.ShouldSerializeShowToolTips() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips );

			if ( this.ShouldSerializeShowInkButton() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowInkButton", this.showInkButton );

			if ( this.ShouldSerializeEditorControl() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", this.EditorControl.Name );
			else if ( this.editorControlName != null && this.editorControlName.Length > 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );

			// Reading EditorComponent here may resolve a pending name first, so the name written
			// below comes from the live component when one is found.
			System.ComponentModel.Component component = this.EditorComponent;
			INamedComponent namedComponent = component as INamedComponent;
			Control control = component as Control;

			// A Control is checked before INamedComponent so that a component implementing both is
			// saved under its Control name.
			if ( control != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", control.Name );
			else if ( namedComponent != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", namedComponent.Name );
			else if ( this.editorComponentName != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			// The tag is written between the other properties; the deserializing constructor
			// matches entries by name, so the order of entries does not matter when reading.
			this.SerializeTag( info );

			if ( this.ShouldSerializeUseMnemonics() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseMnemonics", this.useMnemonics );
		}

		#endregion Serialization

		#region Public Properties

		#region AllowEdit
		/// <summary>
		/// Indicates if item caption is allowed to be edited. Default: True.
		/// </summary>
		public DefaultableBoolean AllowEdit
		{
			get
			{
				return this.allowEdit;;
			}

			set
			{
				// Each setter first asks the owning group or item whether changes are allowed,
				// before comparing or storing anything.
				this.VerifyCanBeModified();

				// Assigning the value already held raises no property change notification.
				if ( value != this.allowEdit )
				{
					this.allowEdit = value;
					
					this.NotifyPropChange( PropertyIds.AllowEdit );
				}
			}
		}
		#endregion //AllowEdit

        #region Design-time serialization properties

		#region EditorComponent

		/// <summary>
		/// Specifies the <see cref="System.ComponentModel.Component"/> whose editor will be used 
		/// by the editors that support embeddable editors.
		/// </summary>
		/// <exception cref="ArgumentException">Thrown if the component does not implement <see cref="IProvidesEmbeddableEditor"/>.</exception>
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorComponentConverter))]
		public System.ComponentModel.Component EditorComponent
		{
			get
			{
				// We need to set the editor component because we could have created
				// it at design-time with a specific name...
				//
				if ( this.editorComponent == null && this.editorComponentName != null &&
					this.ExplorerBar != null && 
					!this.ExplorerBar.IsInitializing && !this.ExplorerBar.Disposing && !this.ExplorerBar.IsDisposed )
				{
					try
					{
						System.Security.Permissions.UIPermission objPerm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );

						// The UI permission is asserted only where the environment allows it; if
						// the search still raises a SecurityException, the name is kept and the
						// getter returns null.
						if ( Infragistics.Win.Utilities.CanAssert )
							objPerm.Assert();

						// The lookup runs over the components of the form that hosts the
						// ExplorerBar, matching by name; a component found by that name that does
						// not implement IProvidesEmbeddableEditor is not stored.
						System.ComponentModel.Component component = Infragistics.Win.Utilities.FindContainedComponentByName(this.ExplorerBar.FindForm(), this.editorComponentName);
						if (component is IProvidesEmbeddableEditor)
							this.editorComponent = component;

						// Null out the editorComponentName field after we see if we can find
						// the appropriate component. If at this point we were unable to find the component,
						// the EditorComponent stays null.
						//
						this.editorComponentName = null;
					}
					catch ( System.Security.SecurityException )
					{
					}
				}

				return this.editorComponent;
			}

			set
			{
				this.VerifyCanBeModified();

				if ( value != this.editorComponent )
				{
					string name;

					// The name is worked out before validation only so that the exception message
					// can include it; a component with neither a Control nor an INamedComponent
					// name is reported with an empty name.
					if (value is Control)
						name = ((Control)value).Name;
					else if (value is INamedComponent)
						name = ((INamedComponent)value).Name;
					else
						name = string.Empty;

					// Null is accepted so the property can be cleared; any other value must
					// provide an embeddable editor or the setter throws and leaves the current
					// component unchanged.
					if ( value != null && !(value is IProvidesEmbeddableEditor) )
						throw new ArgumentException(SR.GetString("LER_Exception_EditorComponent", name));

					this.editorComponent = value;
					// An explicitly set component replaces any name still waiting to be resolved,
					// so the getter will not later overwrite it with a lookup.
					this.editorComponentName = null;
					
					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// Resets EditorComponent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditorComponent()
		{
			this.EditorComponent = null;
		}

		/// <summary>
		/// Determines if the EditorComponent property is to be persisted
		/// In the Infragistics code generation.
		/// </summary>
		public bool ShouldSerializeEditorComponent()
		{
			return this.editorComponent != null;
		}
		#endregion EditorComponent

		#region EditorControl

		/// <summary>
		/// This property has been deprecated. If you are migrating from a previous product, use the EditorComponent property 
		/// to check for and set the component.
		/// Embeddable editor being used to edit the item content.
		/// </summary>
		/// <remarks>
		/// The Control must implement the Editor. The Property Browser only lists components on the Form that
		/// implement the Editor. The Text of the Control is not used in the UI for an Editor.
		/// </remarks>
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter)), EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Obsolete("This property has been deprecated; use the EditorComponent property instead.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control EditorControl
		{
			get
			{
				// The value is the resolved EditorComponent when it is a Control, and null for a
				// component that is not a Control.
				return this.EditorComponent as Control;
			}

			set
			{
				// Setting this goes through EditorComponent, so the same IProvidesEmbeddableEditor
				// check and change notification apply.
				this.EditorComponent = value;
			}
		}

        /// <summary>
        /// Resets EditorControl property to its default value.
        /// </summary>
        /// <remarks>
        /// This property has been deprecated. If you are migrating from a previous product, use the ResetEditorComponent method 
		/// to reset the property.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditorControl()
        {
			this.EditorControl = null;
        }

		/// <summary>
		/// Determines if the EditorControl property is to be persisted
		/// In the Infragistics code generation.
		/// </summary>
		/// <remarks>
		/// This property has been deprecated.
		/// </remarks>
		public bool ShouldSerializeEditorControl()
		{
			return this.editorControl != null;
		}

		#endregion EditorControl

        #region ForceSerialization

        /// <summary>
        /// Forces the generation of i.e. InitializeComponent and code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ForceSerialization
        {
            get
            { 
                // The value can be true only at design time, for the ExplorerBar's own
                // GroupSettings or ItemSettings, when the bar is inherited from a base form.
                if ( this.ExplorerBar != null && this.ExplorerBar.IsDesignMode )
                {
                    if ( this == this.ExplorerBar.GroupSettings || this == this.ExplorerBar.ItemSettings )
                    {
                        InheritanceAttribute attr = Infragistics.Win.Utilities.GetInheritanceAttribute( this.ExplorerBar );
                        if ( null != attr && InheritanceLevel.Inherited == attr.InheritanceLevel )
                            return ! this.ShouldSerialize( );
                    }
                }

                return false;
            }

            // The setter ignores its value; it exists only so the designer treats the property as
            // read-write.
            set { }
        }

        #endregion //ForceSerialization

        #region HotTracking

        /// <summary>
        /// Indicates if item should show hot tracking highlight when mouse cursor passes over it.
        /// </summary>
        public DefaultableBoolean HotTracking
        {
            get
            {
                return this.hotTracking;
            }

            set
            {
                this.VerifyCanBeModified();

                if ( value != this.hotTracking )
                {
                    this.hotTracking = value;
					
                    this.NotifyPropChange( PropertyIds.HotTracking );
                }
            }
        }
        #endregion //HotTracking

        #region MaxLines

        /// <summary>
        /// Gets/sets the ammount of lines that the item content could wrap to if needed.
        /// </summary>
        public int MaxLines
        {
            get
            {
                return this.maxLines;
            }

            set
            {
                this.VerifyCanBeModified();

                if ( value != this.maxLines )
                {
                    this.maxLines = value;
					
                    this.NotifyPropChange( PropertyIds.MaxLines );
                }
            }
        }

        #endregion //MaxLines

		#region ShowToolTips
		/// <summary>
		/// Indicates whether item should show a tooltip when mouse cursor passes over it. Default: True.
		/// </summary>
		public DefaultableBoolean	ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

			set
			{
				this.VerifyCanBeModified();

				if ( value != this.showToolTips )
				{
					this.showToolTips = value;
					
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}
		#endregion //ShowToolTips

		#region UseMnemonics
		/// <summary>
		/// Indicates whether item's caption and text use mnemonics ('&' symbol). Default: True. 
		/// </summary>
		public DefaultableBoolean UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}

			set
			{
				this.VerifyCanBeModified();

				if ( value != this.useMnemonics )
				{
					this.useMnemonics = value;
					
					this.NotifyPropChange( PropertyIds.UseMnemonics );
				}
			}
		}
		#endregion //UseMnemonics
        
		#region ShowInkButton

		/// <summary>
		/// Returns or sets a value that determines whether an InkButton is displayed in the item. 
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the <b>ShowInkButton</b> property to display an InkButton in the ExplorerBarItem. Clicking on the 
		/// InkButton causes the InkButtonClick event to occur. If the ShowInkButton property is set to Default, it is inherited from the group. 
		/// If the group's ShowInkButton property is set to Default then the value is inherited from the UltraExplorerBar control.
		/// </p>
		/// </remarks>
		/// <seealso cref="ShowInkButton"/>
		public ShowInkButton ShowInkButton 
		{
			get { return this.showInkButton; }
			set 
			{ 
				this.VerifyCanBeModified(); 

				if (value != this.showInkButton) 
				{
					this.showInkButton = value;

					this.NotifyPropChange(PropertyIds.ShowInkButton);
				}
			}
		}



		#endregion //ShowInkButton
		

		#endregion //Design-time serialization properties
	
		#region Infragistics Internal Properties


		/// <summary>
		/// Embeddable editor being used to edit the item content.
		/// </summary>
		/// <remarks>
		/// Setting this property to a non-null value takes precedence over the <see cref="EditorComponent"/> 
		/// property. The <see cref="EditorComponent"/> is ignored if this property is nonnull.
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			// This editor is not checked against EditorComponent here and is not written by
			// GetObjectData.
			get { return this.embeddableEditor; }
			set
			{
				// Unlike the other setters, this one does not call VerifyCanBeModified.
				if (value != this.embeddableEditor)
				{
					this.embeddableEditor = value;

					this.NotifyPropChange(PropertyIds.Editor);
				}
			}
		}
		#endregion //Embeddable editor

		#endregion Infragistics Properties

		#region Internal Properties.
		/// <summary>
		/// Returns a reference to the UltraExplorerBar.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// The owner may be the ExplorerBar itself, a group or an item; an item with no
				// group, or any other owner, yields null.
				if ( this.owner is UltraExplorerBar )
					return this.owner as UltraExplorerBar;
				else if ( this.owner is Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup )
				{
					Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group = this.owner as Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup;
					return group.ExplorerBar;
				}
				else if (this.owner is Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem)
				{
					UltraExplorerBarItem item = this.owner as Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem;
					if (null != item.Group)
						return item.Group.ExplorerBar;
				}

				return null;
			}
		}
		#endregion //Internal Properties

		#region INTERNAL METHODS
		#region Reset and ShouldSerialize...
		/// <summary>
		/// Returns true if any of the properties are not default.
		/// </summary>
		/// <returns>True if any of the properties are not default.</returns>
		public virtual bool ShouldSerialize()
		{
			// Any single non-default property, including the tag, makes the whole object count as
			// non-default for code generation.
			if ( this.ShouldSerializeAllowEdit()	|| 
				this.ShouldSerializeEditor()			||
				this.ShouldSerializeEditorControl()	||
				this.ShouldSerializeEditorComponent()	||
				this.ShouldSerializeHotTracking()		||
				this.ShouldSerializeMaxLines()		||
				this.ShouldSerializeShowToolTips()	||
				this.ShouldSerializeTag()				||
                this.ShouldSerializeUseMnemonics()	||
                this.ShouldSerializeShowInkButton() )
                return true;

            return false;

		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeAllowEdit()
		{
			// Default is the unset state for each DefaultableBoolean and ShowInkButton setting, so
			// only explicit True, False or other values are persisted.
			return this.allowEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeEditor()
		{
			return this.embeddableEditor != null;
		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeMaxLines()
		{
            return this.maxLines != defaultMaxLines;
		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeShowToolTips()
		{
			return this.showToolTips != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether the property has been set by the user
		/// </summary>
		public bool ShouldSerializeUseMnemonics()
		{
			return this.useMnemonics != DefaultableBoolean.Default;
		}

        /// <summary>
        /// Indicates whether the property has been set by the user
        /// </summary>
        public bool ShouldSerializeShowInkButton()
        {
            return this.showInkButton != ShowInkButton.Default;
        }

		/// <summary>
		/// Resets all properties to default values
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Always )]
		public virtual void Reset()
		{
			// Each reset goes through the property setter, so every property that changes raises
			// its own notification and is subject to VerifyCanBeModified.
			this.ResetAllowEdit();
			this.ResetEditor();
			this.ResetEditorControl();
			this.ResetEditorComponent();
			this.ResetHotTracking();
			this.ResetMaxLines();
			this.ResetShowToolTips();
			this.ResetTag();
			this.ResetUseMnemonics();
			this.ResetShowInkButton();
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowEdit()
		{
			this.AllowEdit = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditor()
		{
			this.Editor = null;
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTracking()
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxLines()
		{
            this.MaxLines = defaultMaxLines;
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the value of the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInkButton()
        {
            this.ShowInkButton = Infragistics.Win.ShowInkButton.Default;
        }
        #endregion //Reset and ShouldSerialize...
		#endregion //INTERNAL METHODS

		#region Protected/Internal Methods

		#region Internal Methods

		internal protected virtual void Initialize(object owner)
		{
			// Only the owner is replaced; the settings values are left as they are.
			this.owner = owner;
		}

		/// <summary>
		/// Fields are copied directly, bypassing the setters, so no change notifications are raised
		/// and no modification check is made; the editor references are shared with the source, not
		/// copied.
		/// </summary>
		internal protected virtual void InitializeFrom(UltraExplorerBarSettingsBase sourceSettingsBase)
		{
			// The source must not be null.
			this.allowEdit = sourceSettingsBase.allowEdit;
			this.embeddableEditor = sourceSettingsBase.embeddableEditor;
			this.editorControl =	sourceSettingsBase.editorControl;
			this.editorComponent =	sourceSettingsBase.editorComponent;
			this.editorComponentName = sourceSettingsBase.editorComponentName;
			this.hotTracking = sourceSettingsBase.hotTracking;
			this.maxLines =	sourceSettingsBase.maxLines;
			this.showToolTips = sourceSettingsBase.showToolTips;
            this.showInkButton = sourceSettingsBase.showInkButton;
			this.useMnemonics = sourceSettingsBase.useMnemonics;
		}

		#endregion //Methods

		#region Protected Methods
		internal protected object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// An owner that is the ExplorerBar itself, or any other object, performs no check here, so
		/// changes are always allowed for it.
		/// </summary>
		internal protected void VerifyCanBeModified()
		{
			UltraExplorerBarGroup group = this.Owner as UltraExplorerBarGroup;
			if (null != group)
				group.VerifyCanBeModified();
			else
			{
				UltraExplorerBarItem item = this.Owner as UltraExplorerBarItem;
				if (null != item)
					item.VerifyCanBeModified();
			}
		}

		#endregion //Protected Methods

		#endregion //Protected/Internal Methods

        #region SubObjectBase

        /// <summary>
        /// Gets or sets an arbitrary value that can be stored with this UltraExplorerBarSettingsBase .
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>Tag</b> property to store any additional data about the object to speed up application design. 
        /// This property  is not used by the control; its sole purpose is to store extra information about the  UltraExplorerBarSettingsBase  control.
        /// <br></br>
        /// <br></br>
        /// You can store simple data type such as integer, string so on or you can store an object of any type.
        /// <br></br>
        /// <br></br>
        /// If your application need to store more than one value then you can create an instance of a class or structure and store its reference in the <b>Tag</b> property.
        /// <br></br>
        /// <br></br>
        /// <b>Note: </b> You can also serialize the <b>Tag</b> by handling the events of the <b>UltraExplorerBar</b> object.
        /// </p>
        /// <p class="body"><b><i>See Also: <see cref="System.Runtime.Serialization.ISerializable"/>, <see cref="System.Runtime.Serialization.IDeserializationCallback"/>, <see cref="System.Runtime.Serialization.ISerializationSurrogate"/></i></b></p>
        /// </remarks>
        public override object Tag
        {
            get { return base.Tag; }
            set
            {
                // The check runs before the base tag is replaced, so a refused change leaves the
                // old tag in place.
                this.VerifyCanBeModified();
                base.Tag = value;
            }
        }
        #endregion //SubObjectBase
		
	}
}
