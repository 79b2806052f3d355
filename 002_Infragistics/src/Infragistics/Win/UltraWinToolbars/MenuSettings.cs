using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Settings that affect <see cref="MenuTool"/>.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter ))]
	public class MenuSettings : SettingsBase, ISerializable 
	{
		private AppearanceHolder sideStripAppearanceHolder = null;
		private AppearanceHolder iconAreaAppearanceHolder = null;
		private AppearanceHolder iconAreaExpandedAppearanceHolder = null;

		private PopupStyle popupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Default;
		private DefaultableBoolean isSideStripVisible = DefaultableBoolean.Default;
		private string sideStripText = null;
		private int sideStripWidth = 0;
		private LabelMenuDisplayStyle labelDisplayStyle = LabelMenuDisplayStyle.Default;

		/// <summary>
		/// -1 is the default for the padding: ShouldSerializeSideStripImagePadding and
		/// ResetSideStripImagePadding both test against -1, so a value of 0 is a real setting that
		/// gets persisted.
		/// </summary>
		private int sideStripImagePadding = -1;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="MenuSettings"/>
		/// </summary>
		internal MenuSettings( object owner )
			: base( owner )
		{
		}
		#endregion // Constructor

		#region Deserialization Constructor
		/// <summary>
		/// Initialize a MenuSettings with file data.
		/// </summary>
		protected MenuSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Set the padding properly before processing the serialized data
			this.sideStripImagePadding = -1;

			// Entries are matched by name, so their order in the stream does not matter, and a
			// name that is missing leaves its field at the value set by the field initializer or
			// just above.
			SerializationInfoEnumerator shapedEnum = info.GetEnumerator();
			while ( shapedEnum.MoveNext() )
			{
				SerializationEntry entry = shapedEnum.Current;

				switch( entry.Name )
				{
					#region Case IconAreaAppearance
					case "IconAreaAppearance":
					{
						// The holder comes back without the SubObjectPropChanged subscription and
						// without the toolbars manager's appearance collection; Initialize
						// attaches both once a manager becomes available.
						this.iconAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaAppearanceHolder );
						break;
					}
					#endregion // Case IconAreaAppearance
			    
					#region Case IconAreaExpandedAppearance
					case "IconAreaExpandedAppearance":
					{
						this.iconAreaExpandedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaExpandedAppearanceHolder );
						break;
					}
					#endregion // Case IconAreaExpandedAppearance
			    
					#region Case IsSideStripVisible
					case "IsSideStripVisible":
					{
						this.isSideStripVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isSideStripVisible );
						break;
					}
					#endregion // Case IsSideStripVisible
			    
					#region Case LabelDisplayStyle
					case "LabelDisplayStyle":
					{
						this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty( entry, typeof( LabelMenuDisplayStyle ), this.labelDisplayStyle );
						break;
					}
					#endregion // Case LabelDisplayStyle
			    
					#region Case PopupStyle
					case "PopupStyle":
					{
						this.popupStyle = (PopupStyle)Utils.DeserializeProperty( entry, typeof( PopupStyle ), this.popupStyle );
						break;
					}
					#endregion // Case PopupStyle
			    
					#region Case SideStripAppearance
					case "SideStripAppearance":
					{
						this.sideStripAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.sideStripAppearanceHolder );
						break;
					}
					#endregion // Case SideStripAppearance
			    
					#region Case SideStripImagePadding
					case "SideStripImagePadding":
					{
						this.sideStripImagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripImagePadding );
						break;
					}
					#endregion // Case SideStripImagePadding
			    
					#region Case SideStripText
					case "SideStripText":
					{
						this.sideStripText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.sideStripText );
						break;
					}
					#endregion // Case SideStripText
			    
					#region Case SideStripWidth
					case "SideStripWidth":
					{
						this.sideStripWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripWidth );
						break;
					}
					#endregion // Case SideStripWidth
			    
					#region Case Tag
					// A name this switch does not know, other than the tag entry, is skipped, so
					// data written with names not listed here still loads.
					default:
					{
						// The tag is written by the base class's GetObjectData, so it is read here
						// by name through the base class's helper.
						if ( entry.Name == TagSerializationName )
							DeserializeTag( entry );
						break;
					}
					#endregion // Case Tag
				}
			}
		}
		#endregion // Deserialization Constructor

		#region ISerializable Members

		/// <summary>
		/// GetObjectData is implemented explicitly, so it can only be called through the
		/// ISerializable interface, and the base call comes first so that the base entries,
		/// including the tag, are written with this object's own entries.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			base.GetObjectData( info, context );

			// Each entry is written only when its ShouldSerialize check passes, so defaults never
			// reach the stream and the deserialization constructor keeps the field initializer
			// value for them.
			if ( this.ShouldSerializeIconAreaAppearance() )
				Utils.SerializeProperty( info, "IconAreaAppearance", this.iconAreaAppearanceHolder );

			if ( this.ShouldSerializeIconAreaExpandedAppearance() )
				Utils.SerializeProperty( info, "IconAreaExpandedAppearance", this.iconAreaExpandedAppearanceHolder );

			if ( this.ShouldSerializeLabelDisplayStyle() )
				Utils.SerializeProperty( info, "LabelDisplayStyle", this.labelDisplayStyle );

			if ( this.ShouldSerializeIsSideStripVisible() )
				Utils.SerializeProperty( info, "IsSideStripVisible", this.isSideStripVisible );

			if ( this.ShouldSerializePopupStyle() )
				Utils.SerializeProperty( info, "PopupStyle", this.popupStyle );

			if ( this.ShouldSerializeSideStripAppearance() )
				Utils.SerializeProperty( info, "SideStripAppearance", this.sideStripAppearanceHolder );

			if ( this.ShouldSerializeSideStripImagePadding() )
				Utils.SerializeProperty( info, "SideStripImagePadding", sideStripImagePadding );

			if ( this.ShouldSerializeSideStripText() )
				Utils.SerializeProperty( info, "SideStripText", this.sideStripText );

			if ( this.ShouldSerializeSideStripWidth() )
				Utils.SerializeProperty( info, "SideStripWidth", this.sideStripWidth );
		}

		#endregion

		#region Clone

		/// <summary>
		/// The copy is built against the new owner first, so any owner-dependent setup in the
		/// constructor applies to the owner the copy will be used with, not the source's owner.
		/// </summary>
		internal override SettingsBase Clone( object newOwner )
		{
			MenuSettings newSettings = new MenuSettings( newOwner );

			newSettings.InitializeFrom(this);

			return newSettings;
		}

		internal override void InitializeFrom(SettingsBase settings)
		{
			base.InitializeFrom(settings);

			// Settings of another type only get the base values copied; the fields below are left
			// as they are.
			MenuSettings from = settings as MenuSettings;

			if ( null == from )
				return;

			// An appearance is copied only when the source has one; otherwise this object's own
			// appearance is left as it was instead of being cleared, so a copy onto a settings
			// object that already has values is a merge, not a full replacement.
			if ( from.HasIconAreaAppearance )
				this.IconAreaAppearance = (AppearanceBase)from.IconAreaAppearance.Clone( );

			if ( from.HasIconAreaExpandedAppearance )
				this.IconAreaExpandedAppearance = (AppearanceBase)from.IconAreaExpandedAppearance.Clone( );

			// The plain values are copied straight into the fields, which skips the enum checks
			// and the PopupMenuTool check in the setters and raises no change notices for them.
			this.isSideStripVisible = from.isSideStripVisible;
			this.labelDisplayStyle = from.labelDisplayStyle;
			this.popupStyle = from.popupStyle;

			if ( from.HasSideStripAppearance )
				this.SideStripAppearance = (AppearanceBase)from.SideStripAppearance.Clone( );

			this.sideStripImagePadding = from.sideStripImagePadding;
			this.sideStripText = from.sideStripText;
			this.sideStripWidth = from.sideStripWidth;
		}
		#endregion // Clone

		#region Appearance Properties

		/// <summary>
		/// Returns or sets the appearance for the Icon Area.
		/// </summary>
		/// <value>
		/// An <see cref="AppearanceBase"/> instance.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// <b>HasIconAreaAppearance</b> may be used to determine if this instance
		/// has an appearance.</para>
		/// <para class="body">
		/// The settings of the Icon Area appearance affect the appearance of the icons in the icon area.
		/// The property applies to <st>MenuTools</st>. </para>
		/// </remarks>
		/// <seealso cref="HasIconAreaAppearance"/>
		/// <seealso cref="ResetIconAreaAppearance"/> 
		/// <seealso cref="IconAreaExpandedAppearance"/>
		/// <seealso cref="SideStripAppearance"/> 
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_IconAreaAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IconAreaAppearance
		{
			get
			{
				// Reading the property creates the holder on demand, so after a read
				// HasIconAreaAppearance depends on the holder, not on whether it was null.
				if ( null == this.iconAreaAppearanceHolder )
				{
					this.iconAreaAppearanceHolder = new AppearanceHolder( );
					this.iconAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				// The holder is relinked to the manager's appearance collection on every read,
				// because the manager may have become available after the holder was created.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );

				return this.iconAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Assignment goes through when there is no holder yet or no appearance in it, even
				// if the value equals the current Appearance, so that the first assignment always
				// creates the holder and raises a notice.
				if ( null == this.iconAreaAppearanceHolder || !this.iconAreaAppearanceHolder.HasAppearance || value != this.iconAreaAppearanceHolder.Appearance )
				{
					if ( null == this.iconAreaAppearanceHolder )
					{
						this.iconAreaAppearanceHolder = new AppearanceHolder( );
						this.iconAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );

					this.iconAreaAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.IconAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns True if the MenuSettings has an IconAreaAppearance; otherwise False.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is used to determine whether the settings object has a specific
        /// appearance object associated with it. This can be done to avoid unnecessarily
        /// instantiating a new appearance object in the case where a default
        /// appearance will suffice.
        /// </para>
        /// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasIconAreaAppearance
		{
			get
			{
				if ( this.iconAreaAppearanceHolder != null )
				{
					return this.iconAreaAppearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the <b>IconAreaAppearance</b> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeIconAreaAppearance()
		{
			// A holder that exists but has no appearance is never persisted; the holder's own
			// ShouldSerialize decides only once an appearance is present.
			if (this.HasIconAreaAppearance)
				return this.iconAreaAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the <see cref="IconAreaAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="HasIconAreaAppearance"/>
		/// <seealso cref="IconAreaAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIconAreaAppearance()
		{
			// Resetting a settings object that never had an appearance raises no change notice.
			if ( this.HasIconAreaAppearance )
			{
				this.iconAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.IconAreaAppearance );
			}
		}

		/// <summary>
		/// Called when the appearance has been changed.
		/// </summary>
		/// <remarks>
		/// <p class="body">A change coming from one of the side strip or icon area appearances is 
		/// forwarded as a change of the matching property; any other change is handled by the base class.</p>
		/// </remarks>
		/// <param name="propChange">Information about the change in property</param>
		/// <seealso cref="Infragistics.Shared.PropChangeInfo.Source"/>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The three appearances are told apart by comparing the change source with each
			// holder's root appearance, so a change in any of them is reported under the matching
			// property id together with the original change information.
			if (this.HasSideStripAppearance && sideStripAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange(PropertyIds.SideStripAppearance, propChange);
			else if (this.HasIconAreaAppearance && iconAreaAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange(PropertyIds.IconAreaAppearance, propChange);
			else if (this.HasIconAreaExpandedAppearance && iconAreaExpandedAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange(PropertyIds.IconAreaExpandedAppearance, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// Returns or sets the appearance for the Icon Area when the MenuTool is expanded
		/// </summary>
		/// <value>
		/// An <see cref="AppearanceBase"/> instance.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// <b>HasIconAreaExpandedAppearance</b> may be used to determine if this instance
		/// has an appearance.</para>
		/// <para class="body">
		/// The settings of the IconAreaExpanded appearance affect the appearance of the icons in the icon area
		/// when the sub drop down is showing. The property applies to <st>MenuTools</st>.</para>
		/// </remarks>
		/// <seealso cref="HasIconAreaExpandedAppearance"/>
		/// <seealso cref="ResetIconAreaExpandedAppearance"/> 
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="SideStripAppearance"/> 
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_IconAreaExpandedAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IconAreaExpandedAppearance
		{
			// Same lazy creation and collection relinking as IconAreaAppearance.
			get
			{
				if ( null == this.iconAreaExpandedAppearanceHolder )
				{
					this.iconAreaExpandedAppearanceHolder = new AppearanceHolder();
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager);

				return this.iconAreaExpandedAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as IconAreaAppearance: the first assignment always creates the holder
				// and raises a notice.
				if ( null == this.iconAreaExpandedAppearanceHolder || 
					!this.iconAreaExpandedAppearanceHolder.HasAppearance || value != this.iconAreaExpandedAppearanceHolder.Appearance )
				{
					if ( null == this.iconAreaExpandedAppearanceHolder )
					{
						this.iconAreaExpandedAppearanceHolder = new AppearanceHolder();
						this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager);

					this.iconAreaExpandedAppearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.IconAreaExpandedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns True if the MenuSettings has an IconAreaExpandedAppearance; otherwise False.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is used to determine whether the settings object has a specific
        /// appearance object associated with it. This can be done to avoid unnecessarily
        /// instantiating a new appearance object in the case where a default
        /// appearance will suffice.
        /// </para>
        /// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasIconAreaExpandedAppearance
		{
			get
			{
				if ( this.iconAreaExpandedAppearanceHolder != null )
				{
					return this.iconAreaExpandedAppearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the <b>IconAreaExpandedAppearance</b> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeIconAreaExpandedAppearance()
		{
			if (this.HasIconAreaExpandedAppearance)
				return this.iconAreaExpandedAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the <see cref="IconAreaExpandedAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="HasIconAreaExpandedAppearance"/>
		/// <seealso cref="IconAreaExpandedAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIconAreaExpandedAppearance()
		{
			if ( this.HasIconAreaExpandedAppearance )
			{
				this.iconAreaExpandedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
			}
		}

		#endregion // Appearance Properties

		#region Default
		/// <summary>
		/// Discards all settings and uses parent settings instead.
		/// </summary>
		public override void Reset()
		{
			// Base values are reset first, then each property here; each reset goes through its
			// setter or holder, so a notice is raised only for values that actually change.
			base.Reset();

			this.ResetIconAreaAppearance();
			this.ResetIconAreaExpandedAppearance();
			this.ResetIsSideStripVisible();
			this.ResetLabelDisplayStyle();
			this.ResetPopupStyle();
			this.ResetSideStripAppearance();
			this.ResetSideStripText();
			this.ResetSideStripWidth();
			// Padding goes back to -1, not 0, to match the default used by its ShouldSerialize
			// check.
			this.ResetSideStripImagePadding();
		}
		#endregion

		#region IsSideStripVisible

		/// <summary>
		/// Returns or sets a value indicating if the Side Strip is visible
		/// </summary>
		/// <remarks>
		/// <para class="body">The settings of this property affects <st>MenuTools</st>.</para>  		
		/// </remarks>
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="LabelDisplayStyle"/>
		/// <seealso cref="PopupStyle"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripImagePadding"/>
		/// <seealso cref="SideStripText"/>
		/// <seealso cref="SideStripWidth"/>		
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		[LocalizedDescriptionAttribute2( "LD_MenuSettings_P_IsSideStripVisible" )]
		public DefaultableBoolean IsSideStripVisible
		{
			get
			{
				return this.isSideStripVisible;
			}
			set
			{
				// Assigning the current value raises no change notice.
				if ( value != this.isSideStripVisible )
				{
					this.isSideStripVisible = value;

					this.NotifyPropChange( PropertyIds.IsSideStripVisible );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>IsSideStripVisible</b> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeIsSideStripVisible()
		{
			return ( DefaultableBoolean.Default != this.isSideStripVisible );
		}

		/// <summary>
		/// Resets the <see cref="IsSideStripVisible"/> to its default value.
		/// </summary>
		/// <seealso cref="IsSideStripVisible"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIsSideStripVisible()
		{
			this.IsSideStripVisible = DefaultableBoolean.Default;
		}
		#endregion // IsSideStripVisible

		#region LabelDisplayStyle

		/// <summary>
		/// Returns or sets a value determining what is displayed in submenus of a <see cref="MenuTool"/>.
		/// </summary>
		/// <value>
		/// <para>The value is displayed using the <see cref="LabelMenuDisplayStyle"/> enumeration values.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">The settings of this property affects <st>MenuTools</st>.</para>
		/// <para class="body">Setting a value that is not defined in <see cref="LabelMenuDisplayStyle"/> throws an
		/// <see cref="System.ComponentModel.InvalidEnumArgumentException"/>.</para>
		/// </remarks>
		/// <seealso cref="PopupStyle"/>
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		[LocalizedDescriptionAttribute2( "LD_MenuSettings_P_LabelDisplayStyle" )]
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get
			{
				return this.labelDisplayStyle;
			}
			set
			{
				if ( value != this.labelDisplayStyle )
				{
					// The check runs only when the value changes, so an undefined value equal to
					// the current one does not throw; on failure the field is left unchanged.
					if ( !Enum.IsDefined( typeof( LabelMenuDisplayStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_128" ) );

					this.labelDisplayStyle = value;

					this.NotifyPropChange( PropertyIds.LabelDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>LabelDisplayStyle</b> property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeLabelDisplayStyle()
		{
			return LabelMenuDisplayStyle.Default != this.labelDisplayStyle;
		}

		/// <summary>
		/// Resets the <see cref="LabelDisplayStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="LabelDisplayStyle"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLabelDisplayStyle()
		{
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
		}

		#endregion // LabelDisplayStyle

		#region PopupStyle

		/// <summary>
		/// Returns or sets a value determining the general look of popup controls.
		/// </summary>
		/// <value>
		/// <para>The value is displayed using the <see cref="PopupStyle"/> enumeration values.</para>
		/// </value>
		/// <remarks>
		///		<para class="body">The settings of this property affects <st>MenuTools</st>. When the owner is a
		///		<see cref="PopupMenuTool"/>, the value must be one that the tool allows.</para>
		/// </remarks>
		/// <seealso cref="IsSideStripVisible"/> 
		/// <seealso cref="LabelDisplayStyle"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripImagePadding"/>
		/// <seealso cref="SideStripText"/>
		/// <seealso cref="SideStripWidth"/> 
		/// <seealso cref="IconAreaAppearance"/>
		[LocalizedDescriptionAttribute2( "LD_MenuSettings_P_PopupStyle" )]
		[LocalizedCategoryAttribute2( "LC_Appearance" )]
		public PopupStyle PopupStyle
		{
			get
			{
				return this.popupStyle;
			}
			set
			{
				if ( value != this.popupStyle )
				{
					// The enum check comes before the owner check, so an undefined value throws
					// InvalidEnumArgumentException rather than InvalidOperationException.
					if ( !Enum.IsDefined( typeof( PopupStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_31" ) );

					// If the tool is a PopupMenuTool, ensure that it can display the specified popup style
					PopupMenuTool tool = this.Owner as PopupMenuTool;
					if (tool != null && !tool.AllowPopupStyle(value))
						throw new InvalidOperationException( SR.GetString( "InvalidPopupStyleForMenu" ) );

					// The field is assigned only after both checks pass, so a rejected value
					// leaves the old style in place and raises no notice.
					this.popupStyle = value;

					this.NotifyPropChange( PropertyIds.PopupStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>PopupStyle</b> property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializePopupStyle()
		{
			return PopupStyle.Default != this.popupStyle;
		}

		/// <summary>
		/// Resets the <see cref="PopupStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="PopupStyle"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPopupStyle()
		{
			// This goes through the setter, so if the owner is a PopupMenuTool that does not allow
			// Default, resetting throws InvalidOperationException.
			this.PopupStyle = PopupStyle.Default;
		}

		#endregion // PopupStyle

		#region SideStripAppearance

		/// <summary>
		/// Returns or sets the appearance for the side strip area of a popup menu.
		/// </summary>
		/// <value>
		/// An <see cref="AppearanceBase"/> instance.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// <b>HasSideStripAppearance</b> may be used to determine if this instance
		/// has an appearance.</para>
		/// <para class="body">
		/// The settings of the SideStrip appearance affect the appearance of the side strip area.
		/// The property applies to <b>MenuTools</b>.</para>
		/// </remarks>
		/// <seealso cref="HasSideStripAppearance"/>
		/// <seealso cref="ResetSideStripAppearance"/> 
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="SideStripImagePadding"/>
		/// <seealso cref="SideStripText"/>				
		/// <seealso cref="SideStripWidth"/>
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_SideStripAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SideStripAppearance
		{
			// Same lazy creation and collection relinking as IconAreaAppearance.
			get
			{
				if ( null == this.sideStripAppearanceHolder )
				{
					this.sideStripAppearanceHolder = new AppearanceHolder( );
					this.sideStripAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );

				return this.sideStripAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as IconAreaAppearance: the first assignment always creates the holder
				// and raises a notice.
				if ( null == this.sideStripAppearanceHolder || !this.sideStripAppearanceHolder.HasAppearance || value != this.sideStripAppearanceHolder.Appearance )
				{
					if ( null == this.sideStripAppearanceHolder )
					{
						this.sideStripAppearanceHolder = new AppearanceHolder( );
						this.sideStripAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );

					this.sideStripAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SideStripAppearance );
				}
			}
		}

		/// <summary>
		/// Returns True if the MenuSettings has a SideStripAppearance; otherwise False.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is used to determine whether the settings object has a specific
        /// appearance object associated with it. This can be done to avoid unnecessarily
        /// instantiating a new appearance object in the case where a default
        /// appearance will suffice.
        /// </para>
        /// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSideStripAppearance
		{
			get
			{
				if ( this.sideStripAppearanceHolder != null )
				{
					return this.sideStripAppearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the <b>SideStripAppearance</b> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSideStripAppearance()
		{
			if (this.HasSideStripAppearance)
				return this.sideStripAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the <see cref="SideStripAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="HasSideStripAppearance"/>
		/// <seealso cref="SideStripAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripAppearance()
		{
			if ( this.HasSideStripAppearance )
			{
				this.sideStripAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.SideStripAppearance );
			}
		}

		#endregion // SideStripAppearance

		#region SideStripImagePadding

		/// <summary>
		/// Returns or sets the amount of padding around the side strip image.
		/// </summary>
		/// <value>
		/// <para>Int32</para>
		/// <para>The default value for the SideStripImagePadding property is -1.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// The settings of this property affects <st>MenuTools</st>.</para>
		/// </remarks>
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripText"/>
		/// <seealso cref="SideStripWidth"/>	
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_SideStripImagePadding")]
		public int SideStripImagePadding
		{
			get
			{
				return this.sideStripImagePadding;
			}
			set
			{
				// Any int is accepted; no range check is made here, and negative values other than
				// -1 are persisted.
				if ( value != this.sideStripImagePadding )
				{
					this.sideStripImagePadding = value;

					this.NotifyPropChange( PropertyIds.SideStripImagePadding );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>SideStripImagePadding</b> property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripImagePadding()
		{
			return -1 != sideStripImagePadding;
		}

		/// <summary>
		/// Resets the <see cref="SideStripImagePadding"/> to its default value.
		/// </summary>
		/// <seealso cref="SideStripImagePadding"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripImagePadding()
		{
			this.SideStripImagePadding = -1;
		}

		#endregion // SideStripImagePadding

		#region SideStripText

		/// <summary>
		/// Returns or sets the text that appears in the side strip area of popup menu.
		/// </summary>
		/// <value>
		/// <para>String</para>
		/// </value>
		/// <remarks>
		/// <para class="body">The settings of this property affects <st>MenuTools</st>.</para>		
		/// </remarks>
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripImagePadding"/>
		/// <seealso cref="SideStripWidth"/>		
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_SideStripText")]
		[Localizable(true)]
		public string SideStripText
		{
			get
			{
				return this.sideStripText;
			}
			set
			{
				// null and the empty string compare as different here, so switching between them
				// raises a notice even though neither one is persisted.
				if ( value != this.sideStripText )
				{
					this.sideStripText = value;

					this.NotifyPropChange( PropertyIds.SideStripText );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>SideStripText</b> property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripText()
		{
			// null and the empty string both count as no text, so neither is written.
			return null != this.sideStripText && this.sideStripText.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="SideStripText"/> to it default value which is <see langword="empty"/>.
		/// </summary>
		/// <seealso cref="SideStripText"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripText()
		{
			// The reset value is the empty string, not null, and it is still treated as the
			// default by ShouldSerializeSideStripText.
			this.SideStripText = string.Empty;
		}

		#endregion // SideStripText

		#region SideStripWidth

		/// <summary>
		/// Returns or sets the width of the side strip area when the parent tool is expanded.
		/// </summary>
		/// <value>
		/// <para>Int32</para>
		/// </value>
		/// <remarks>
		/// <para class="body">The settings of this property affects <st>MenuTools</st>.</para>		
		/// </remarks>
		/// <seealso cref="IconAreaAppearance"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripImagePadding"/>
		/// <seealso cref="SideStripText"/>		
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_MenuSettings_P_SideStripWidth")]
		public int SideStripWidth
		{
			get
			{
				return this.sideStripWidth;
			}
			set
			{
				// Any int is accepted; 0 is the default and the only value that is not persisted.
				if ( value != this.sideStripWidth )
				{
					this.sideStripWidth = value;

					this.NotifyPropChange( PropertyIds.SideStripWidth );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <b>SideStripWidth</b> property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripWidth()
		{
			return 0 != this.sideStripWidth;
		}

		/// <summary>
		/// Resets the <see cref="SideStripWidth"/> to its default value.
		/// </summary>
		/// <seealso cref="SideStripWidth"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripWidth()
		{
			this.SideStripWidth = 0;
		}

		#endregion // SideStripWidth

		#region Initialize

		internal protected override void Initialize( object owner )
		{
			// The manager is checked before the base call because the base call may set it; this
			// lets the link-up below run only on the first transition from no manager to a
			// manager.
			bool wasInitialized = null != this.ToolbarsManager;
	
			base.Initialize( owner );

			// Update the appearances collection
			if ( !wasInitialized && null != this.ToolbarsManager )
			{
				// Holders restored by the deserialization constructor have neither a collection
				// nor a change subscription; both are attached here. Holders that are null stay
				// null until their property is read or set.
				if ( null != this.iconAreaAppearanceHolder )
				{
					this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				if ( null != this.iconAreaExpandedAppearanceHolder )
				{
					this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				if ( null != this.sideStripAppearanceHolder )
				{
					this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.sideStripAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
			}
		}

		#endregion // Initialize

		#region ShouldSerialize()

		/// <summary>
		/// The settings object is persisted if any single value differs from its default; the
		/// checks are the same ones that GetObjectData uses for each entry.
		/// </summary>
		internal protected override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this.ShouldSerializeIconAreaAppearance()
				|| this.ShouldSerializeIconAreaExpandedAppearance()
				|| this.ShouldSerializeIsSideStripVisible()
				|| this.ShouldSerializeLabelDisplayStyle()
				|| this.ShouldSerializePopupStyle()
				|| this.ShouldSerializeSideStripAppearance()
				|| this.ShouldSerializeSideStripImagePadding()
				|| this.ShouldSerializeSideStripText()
				|| this.ShouldSerializeSideStripWidth();
		}

		#endregion // ShouldSerialize()
	}
}
