using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Resources;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Settings object for <see cref="UltraExplorerBarItemSettings"/>.
	/// </summary>
	[Serializable()]	
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraExplorerBarItemSettings : UltraExplorerBarSettingsBase, System.Runtime.Serialization.ISerializable
	{				
		/// <summary>
		/// 0 means the height is calculated from the item's image, text and font rather than fixed.
		/// </summary>
		internal const int defaultHeight = 0;
		/// <summary>
		/// -1 is the unset indent. ShouldSerializeIndent and ResetIndent compare against it, so 0
		/// remains a real, explicit indent.
		/// </summary>
		internal const int defaultIndent = -1;
		
		private ItemDragStyle		allowDragCopy;
		private ItemDragStyle		allowDragMove;
		private int					height;
		private ItemHotTrackStyle	hotTrackStyle;
		private UIElementBorderStyle hotTrackBorderStyle;
		private ItemStyle			style;
		private DefaultableBoolean	useDefaultImage;
		private UltraExplorerBarItemAppearances appearancesSmall;
		private UltraExplorerBarItemAppearances appearancesLarge;
		private DefaultableBoolean	enabled;
		private SeparatorStyle		separatorStyle;
		private DefaultableBoolean  reserveImageSpace;
		private int					indent = UltraExplorerBarItemSettings.defaultIndent;

		/// <summary>
		/// The owner is passed to the base class. The Item property later reads it back as an
		/// UltraExplorerBarItem when the owner is one.
		/// </summary>
		internal UltraExplorerBarItemSettings( object owner) : base(owner) 
		{
		}

		/// <summary>
		/// A settings object created with no owner. In that case Item returns null.
		/// </summary>
		internal UltraExplorerBarItemSettings() : base(null)  
		{
		}

		/// <summary>
		/// Used for serialization (deserialization); implements the <see cref="System.Runtime.Serialization.ISerializable"/> interface
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		protected UltraExplorerBarItemSettings( SerializationInfo info,StreamingContext context )
			: base( info, context ) 
		{
			// The field initializer does not run for this constructor, so the indent default is
			// set again here. If the stream has no "Indent" entry, the value stays at
			// defaultIndent (-1) and does not fall to 0.
			this.indent = UltraExplorerBarItemSettings.defaultIndent;

			// Entries are matched by name, so their order in the stream does not matter. Names
			// with no matching case are skipped, and any field without an entry keeps its default.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)	
				{
					case "AllowDragCopy":
						this.allowDragCopy = (ItemDragStyle)Utils.DeserializeProperty(entry, typeof(ItemDragStyle), this.allowDragCopy);
						break;
					case "AllowDragMove":
						this.allowDragMove = (ItemDragStyle)Utils.DeserializeProperty(entry, typeof(ItemDragStyle), this.allowDragMove);
						break;
					case "AppearancesLarge":
						// The current field, null at this point, is passed as the fallback. If the
						// entry cannot be read, the appearance object stays unset and will be
						// created on first access.
						this.appearancesLarge = (UltraExplorerBarItemAppearances)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemAppearances), this.appearancesLarge);
						break;
					case "AppearancesSmall":
						this.appearancesSmall = (UltraExplorerBarItemAppearances)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemAppearances), this.appearancesSmall);
						break;
					case "Enabled":
						this.enabled = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.enabled);
						break;
					case "Height":
						this.height = (int)Utils.DeserializeProperty(entry, typeof(int), this.height);
						break;
					case "HotTrackStyle":
						this.hotTrackStyle = (ItemHotTrackStyle)Utils.DeserializeProperty(entry, typeof(ItemHotTrackStyle), this.hotTrackStyle);
						break;
					case "HotTrackBorderStyle":
						this.hotTrackBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.hotTrackBorderStyle);
						break;
					case "Indent":
						this.indent = (int)Utils.DeserializeProperty(entry, typeof(int), this.indent);
						break;
					case "Style":
						this.style = (ItemStyle)Utils.DeserializeProperty(entry, typeof(ItemStyle), this.style);
						break;
					case "UseDefaultImage":
						this.useDefaultImage = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.useDefaultImage);
						break;
					case "ReserveImageSpace":
						this.reserveImageSpace = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.reserveImageSpace);
						break; 
					case "SeparatorStyle":
						this.separatorStyle = (SeparatorStyle)Utils.DeserializeProperty(entry, typeof(SeparatorStyle), this.separatorStyle);
						break;
				}
			}
		}

		/// <summary>
		/// Used for serialization (serializing). Implements the <see cref="System.Runtime.Serialization.ISerializable"/> interface
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="IISerializableGetObjectData"]/*'/> 
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, 
			Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base state is written first under its own names. Each property below is written only
			// when it differs from its default, so a value the stream leaves out comes back as the
			// default when it is read.
			base.GetObjectData( info, context );

			//ItemDragStyle
			if (this.ShouldSerializeAllowDragCopy())
				Utils.SerializeProperty(info, "AllowDragCopy", this.allowDragCopy);
			
			//ItemDragStyle
			if (this.ShouldSerializeAllowDragMove())
				Utils.SerializeProperty(info, "AllowDragMove", this.allowDragMove);
			
			//UltraExplorerBarItemAppearances
			if (this.ShouldSerializeAppearancesLarge())
				Utils.SerializeProperty(info, "AppearancesLarge", this.appearancesLarge);
			
			//UltraExplorerBarItemAppearances
			if (this.ShouldSerializeAppearancesSmall())
				Utils.SerializeProperty(info, "AppearancesSmall", this.appearancesSmall);
						
			//DefaultableBoolean
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.enabled);
						
			//Int32
			if (this.ShouldSerializeHeight())
				Utils.SerializeProperty(info, "Height", this.height);
						
			//ItemHotTrackStyle
			if (this.ShouldSerializeHotTrackStyle())
				Utils.SerializeProperty(info, "HotTrackStyle", this.hotTrackStyle);

			//UIElementBorderStyle
			if (this.ShouldSerializeHotTrackBorderStyle())
				Utils.SerializeProperty(info, "HotTrackBorderStyle", this.hotTrackBorderStyle);
						
			//Int32
			if (this.ShouldSerializeIndent())
				Utils.SerializeProperty(info, "Indent", this.indent);
						
			//ItemStyle
			if (this.ShouldSerializeStyle())
				Utils.SerializeProperty(info, "Style", this.style);
						
			//DefaultableBoolean
			if (this.ShouldSerializeUseDefaultImage())
				Utils.SerializeProperty(info, "UseDefaultImage", this.useDefaultImage);
						
			//DefaultableBoolean
			if (this.ShouldSerializeReserveImageSpace())
				Utils.SerializeProperty(info, "ReserveImageSpace", this.reserveImageSpace);

			//SeparatorStyle
			if (this.ShouldSerializeSeparatorStyle())
				Utils.SerializeProperty(info, "SeparatorStyle", this.separatorStyle);
		}

		/// <summary>
		/// Called when sub object is initialized.
		/// </summary>
		/// <param name="owner">The owner object.</param>
		protected internal override void Initialize( object owner )
		{
			// Re-initializing only the appearance objects that already exist avoids creating empty
			// ones through the lazy getters, which would make HasAppearancesLarge and
			// HasAppearancesSmall report true.
			base.Initialize( owner );

			// HasAppearancesLarge is checked instead of AppearancesLarge, because the getter would
			// create the object as a side effect.
			if ( this.HasAppearancesLarge )
				this.AppearancesLarge.Initialize( this );

			if ( this.HasAppearancesSmall )
				this.AppearancesSmall.Initialize( this );
		}

		/// <summary>
		/// Returns or sets a value that determines what type of drag operations are supported.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether individual items are allowed to be copied or moved within an <b>UltraExplorerBar</b> control at run-time as a result of a user initiated drag and drop.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AllowDragCopy"]/*'/>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragCopy")]
		[LocalizedCategory("LC_Behavior")]
		public ItemDragStyle AllowDragCopy 
		{
			get { return this.allowDragCopy; }
			set 
			{ 
				// The modification check runs before the value is compared, so setting a property
				// to its current value still goes through that check.
				this.VerifyCanBeModified();
				
				// A notification is raised only when the value actually changes, so assigning the
				// same value again causes no redraw or change event.
				if ( value != this.allowDragCopy )
				{
					this.allowDragCopy = value;
					this.NotifyPropChange( PropertyIds.AllowDragCopy );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value that determines what type of drag operations are supported.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether individual items are allowed to be moved in an <b>UltraExplorerBar</b> control at run-time as a result of a user initiated drag and drop.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AllowDragMove"]/*'/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragMove")]
		public ItemDragStyle AllowDragMove 
		{
			get { return this.allowDragMove; }
			set 
			{ 
				this.VerifyCanBeModified();
				
				if ( value != this.allowDragMove )
				{
					this.allowDragMove = value;
					this.NotifyPropChange( PropertyIds.AllowDragMove );
				}
			}
		}

		/// <summary>
		/// Properties used by UltraExplorerBar in its resolution processing, these appearances will be used when the item is displayed in small images view.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is a collection of appearance-related settings for <b>UltraExplorerBarItemSettings</b>. To gain access to the members of this collection, you can use standard collection syntax or the members of the containing UltraExplorerBarItemSettingsCollection object's <b>ItemSettings</b> property.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AppearancesSmall"]/*'/>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesSmall")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemAppearances AppearancesSmall
		{
			get
			{
				// The appearance object is created lazily on first read. Callers that only need to
				// test for its existence should use HasAppearancesSmall, because this getter
				// always returns a non-null value.
				if ( null == this.appearancesSmall )
				{
					this.appearancesSmall = new UltraExplorerBarItemAppearances( this );
					// The handler is attached only when this getter creates the object, so changes
					// inside the appearances reach OnSubObjectPropChanged.
					this.appearancesSmall.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesSmall"/> property has been set to a non-null value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="HasAppearancesSmall"]/*'/>
		[ Browsable( false ), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearancesSmall
		{
			// The field is read directly so that the check never creates an appearance object.
			get { return null != this.appearancesSmall;	}
		}

		/// <summary>
		/// Properties used by UltraExplorerBar in its resolution processing, these appearances will be used when the item is displayed in normal images view.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is a collection of appearance-related settings for <b>UltraExplorerBarItemSettings</b>. To gain access to the members of this collection, you can use standard collection syntax or the members of the containing UltraExplorerBarItemSettingsCollection object's <b>ItemSettings</b> property.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AppearancesLarge"]/*'/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesLarge")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemAppearances AppearancesLarge
		{
			get
			{
				if ( null == this.appearancesLarge )
				{
					// The object is created lazily, as with AppearancesSmall. Calling this getter
					// always makes HasAppearancesLarge true from then on.
					this.appearancesLarge = new UltraExplorerBarItemAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesLarge"/> property has been set to a non-null value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="HasAppearancesLarge"]/*'/>
		[ Browsable( false ), 
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearancesLarge
		{
			// The field is read directly so that the check never creates an appearance object.
			get { return null != this.appearancesLarge;	}
		}

		/// <summary>
		/// Determines whether an item is enabled (the user can interact with it).
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to <b>False</b>, the caption of the <b>UltraExplorerBarItem</b> element will appear grayed in the interface.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="Enabled"]/*'/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Enabled")]
		public DefaultableBoolean Enabled
		{
			get { return this.enabled;	}
			set 
			{ 
				this.VerifyCanBeModified();

				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Sets or gets height for item. If this property is set to 0 (default), the item height will be calculated based on one or more of the following: the item's image size, the item's text and the font size. Otherwise,  the specified value will be used.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that the height specified in this property excludes the <b>UltraExplorerBarItem</b> element's caption.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="Height"]/*'/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Height")]
		public int Height
		{
			get { return this.height;	}
			set 
			{  
				this.VerifyCanBeModified();

				if ( value != this.height )
				{
					this.height = value;
					this.NotifyPropChange( PropertyIds.Height );
				}
			}
		}

		/// <summary>
		/// Determines how the item should behave when the mouse hovers over it.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="HotTrackStyle"]/*'/>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ItemHotTrackStyle HotTrackStyle
		{
			get { return this.hotTrackStyle;	}
			set 
			{  
				this.VerifyCanBeModified();
				
				if ( value != this.hotTrackStyle )
				{
					this.hotTrackStyle = value;
					this.NotifyPropChange( PropertyIds.HotTrackStyle );
				}
			}
		}

		/// <summary>
		/// Gets or sets the border style for a <see cref="UltraExplorerBarItem"/>
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note</b> The BorderStyle affects how the <b>UltraExplorerBarItem</b> looks when the mouse is over it meaning it can only be effective if the <b>HotTrackStyle</b> property is set to Border or Fill or Underline.</p>
		/// <p class="note"><b>Note</b> if this property is set to true, it does not guarantee that the border will appear around the item.  The <see cref="UltraExplorerBarItem.Appearance"/> will determine whether or not it appears udder various uncooperative circumstances (transparent back color, etc...)</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="HotTrackBorderStyle"]/*'/>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackBorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle HotTrackBorderStyle
		{
			get { return this.hotTrackBorderStyle;	}
			set 
			{  
				this.VerifyCanBeModified();
				
				if ( value != this.hotTrackBorderStyle )
				{
					this.hotTrackBorderStyle = value;
					this.NotifyPropChange( PropertyIds.HotTrackBorderStyle );
				}
			}
		}

		/// <summary>
		/// Determines how many pixels should a given item be indents.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to 0, the item will not be indented.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="Indent"]/*'/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Indent")]
		public int Indent
		{
			get { return this.indent;	}
			set 
			{  
				this.VerifyCanBeModified();

				if ( value != this.indent )
				{
					this.indent = value;
					this.NotifyPropChange( PropertyIds.Indent );
				}
			}
		}

		/// <summary>
		/// Determines how an item should be rendered.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to "Button" results in an <b>UltraExplorerBarItem</b> that appears like a typical Windows button control, while the "CheckBox" setting results in an item that appears similar to a checked checkbox.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="Style"]/*'/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Style")]
		public ItemStyle Style
		{
			get { return this.style;	}
			set 
			{  
				this.VerifyCanBeModified();
				
				if ( value != this.style )
				{
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		/// <summary>
		/// Determines whether the associated <see cref="UltraExplorerBarItem"/>'s image should be used when scrolling the <b>UltraExplorerBar</b> (cannot be set at the item level).
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that this property is only set at the <b>UltraExplorerBarItemSettings</b> object level, it is not available for individual items within the collection.  If this property is set to True, while scrolling the <b>UltraExplorerBar</b> control, the image associated with the item will be displayed.  If this property is set to False, the limited amount of space shown when the bar is scrolling will not allow adequate room for the item's image and will be replaced with the image defined in the <see cref="UltraExplorerBar.SpecialGroupScrollButtonImage"/> property.</p>
		/// </remarks>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="UseDefaultImage"]/*'/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_UseDefaultImage")]
		public DefaultableBoolean UseDefaultImage
		{
			get { return this.useDefaultImage;	}
			set 
			{  
				this.VerifyCanBeModified();

				if ( value != this.useDefaultImage )
				{
					this.useDefaultImage = value;
					this.NotifyPropChange( PropertyIds.UseDefaultImage );
				}
			}
		}

		/// <summary>
		/// Gets or sets the SeparatorStyle property.
		/// </summary>
		/// <value></value>
		/// <example>
		/// <p class="code">[Visual Basic]</p>
		/// <p class="body">UltraExplorerBar1.Groups(0).Settings.ItemSettings.SeparatorStyle = SeparatorStyle.MarqueeLighter</p>
		/// <p class="code">[C#]</p>
		/// <p class="body">UltraExplorerBar1.Groups[0].Settings.ItemSettings.SeparatorStyle = SeparatorStyle.MarqueeLighter;</p>
		/// </example>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AppearanceSeparatorStyle"]/*'/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_SeparatorStyle")]
		public SeparatorStyle SeparatorStyle
		{
			get { return this.separatorStyle;	}
			set 
			{  
				this.VerifyCanBeModified();

				if ( value != this.separatorStyle )
				{
					this.separatorStyle = value;
					this.NotifyPropChange( PropertyIds.SeparatorStyle );
				}
			}
		}

		/// <summary>
		/// Gets or sets the ReserveImageSpace property.
		/// </summary>
		/// <value></value>
		/// <example>
		/// <p class="code">[Visual Basic]</p>
		/// <p class="body">UltraExplorerBar1.Groups(0).Settings.ItemSettings.ReserveImageSpace = DefaultableBoolean.True</p>
		/// <p class="code">[C#]</p>
		/// <p class="body">UltraExplorerBar1.Groups[0].Settings.ItemSettings.ReserveImageSpace = DefaultableBoolean.True;</p>
		/// </example>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="AppearanceReserveImageSpace"]/*'/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_ReserveImageSpace")]
		public DefaultableBoolean ReserveImageSpace
		{
			get { return this.reserveImageSpace;	}
			set 
			{  
				this.VerifyCanBeModified();

				if ( value != this.reserveImageSpace )
				{
					this.reserveImageSpace = value;
					this.NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}
		}

		/// <summary>
		/// Called when sub object fires PropChange event.
		/// </summary>
		/// <param name="propChange">
		/// Instance of <see cref="Infragistics.Win.PropChangeInfo"/>
		/// that describes the property change.
		/// </param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange ) 
		{
			// The source is matched by reference, so the change is forwarded under the id of the
			// appearance object that raised it. A change from any other sub object is not
			// forwarded by this override.
			if ( propChange.Source == this.appearancesLarge )
				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
			else if ( propChange.Source == this.appearancesSmall )
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
		}

		/// <summary>
		/// Returns a string representation of the item settings object.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ToString"]/*'/>
		public override string ToString()
		{
            // if in design mode return an empty string 
            //
            if (this.ExplorerBar != null && this.ExplorerBar.IsDesignMode)
                return string.Empty;				

			// Outside design mode, or when no explorer bar is attached, the base text is returned.
			return base.ToString ();
		}
		
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerialize"]/*'/>
		public override bool ShouldSerialize()
		{
			// The check returns true if any item-level property differs from its default. Only
			// when none does is the decision left to the base settings.
			if ( this.ShouldSerializeAppearancesLarge()
				|| this.ShouldSerializeAppearancesSmall()
				|| this.ShouldSerializeAllowDragCopy()
				|| this.ShouldSerializeAllowDragMove()
				|| this.ShouldSerializeEnabled()
				|| this.ShouldSerializeHeight()
				|| this.ShouldSerializeHotTrackStyle()
				|| this.ShouldSerializeHotTrackBorderStyle()
				|| this.ShouldSerializeIndent()
				|| this.ShouldSerializeStyle()
				|| this.ShouldSerializeUseDefaultImage()
				|| this.ShouldSerializeSeparatorStyle()
				|| this.ShouldSerializeReserveImageSpace() )
				return true;
			
			return base.ShouldSerialize();	
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesSmall"/> property is used.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeAppearancesSmall"]/*'/>
		protected bool ShouldSerializeAppearancesSmall( )
		{
			// A missing appearance object counts as nothing to save. The private field is tested
			// so the lazy getter does not create one during the check.
			if ( null != this.appearancesSmall )
				return this.appearancesSmall.ShouldSerialize( );

			return false;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeAppearancesLarge"]/*'/>
		protected bool ShouldSerializeAppearancesLarge( )
		{
			if ( null != this.appearancesLarge )
				return this.appearancesLarge.ShouldSerialize( );

			return false;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeAllowDragCopy"]/*'/>
		protected bool ShouldSerializeAllowDragCopy( )
		{
			// The public getter is used here, and the result matches the field because the getter
			// returns the field unchanged.
			return this.AllowDragCopy != ItemDragStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeAllowDragMove"]/*'/>
		protected bool ShouldSerializeAllowDragMove( )
		{
			return this.AllowDragMove != ItemDragStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeEnabled"]/*'/>
		protected bool ShouldSerializeEnabled( )
		{
			// The field is compared directly. The Enabled getter returns the same value, so both
			// forms agree.
			return this.enabled != DefaultableBoolean.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeHeight"]/*'/>
		protected bool ShouldSerializeHeight( )
		{
			// The default height is 0, which lets the item's height be calculated from its
			// contents. Any other value, negative ones included, counts as explicitly set and is
			// saved.
			return this.Height != UltraExplorerBarItemSettings.defaultHeight;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeHotTrackStyle"]/*'/>
		protected bool ShouldSerializeHotTrackStyle( )
		{
			return this.HotTrackStyle != ItemHotTrackStyle.Default;
		}

		/// <summary>
		/// Indicates whether the <see cref="HotTrackBorderStyle"/> property is set to a non-default value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeHotTrackBorderStyle"]/*'/>
		protected bool ShouldSerializeHotTrackBorderStyle( )
		{
			return this.HotTrackBorderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Indicates whether the <see cref="Indent"/> property is set to a non-default value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeIndent"]/*'/>
		protected bool ShouldSerializeIndent( )
		{
			// The default indent is -1, not 0, so an explicit indent of 0 counts as a set value
			// and is saved.
			return this.Indent != UltraExplorerBarItemSettings.defaultIndent;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeStyle"]/*'/>
		protected bool ShouldSerializeStyle( )
		{
			return this.Style != ItemStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeUseDefaultImage"]/*'/>
		protected bool ShouldSerializeUseDefaultImage( )
		{
			return this.UseDefaultImage != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether the <see cref="SeparatorStyle"/> property is set to a non-default value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeSeparatorStyle"]/*'/>
		protected bool ShouldSerializeSeparatorStyle( )
		{
			return this.SeparatorStyle != Infragistics.Win.UltraWinExplorerBar.SeparatorStyle.Default;
		}

		/// <summary>
		/// Indicates whether the <see cref="ReserveImageSpace"/> property is set to a non-default value.
		/// </summary>
		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ShouldSerializeAppearanceReserveImageSpace"]/*'/>
		protected bool ShouldSerializeReserveImageSpace( )
		{
			return this.ReserveImageSpace != DefaultableBoolean.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="Reset"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Reset()
		{
			// The appearance objects are reset in place and are not discarded. Any object that
			// already exists stays allocated, and HasAppearancesLarge and HasAppearancesSmall stay
			// true.
			this.ResetAppearancesLarge();
			this.ResetAppearancesSmall();
			// Each reset goes through the property setter, so it checks VerifyCanBeModified and
			// raises a notification only when the value actually changes.
			this.ResetAllowDragCopy();
			this.ResetAllowDragMove();
			this.ResetEnabled();
			this.ResetHeight();
			this.ResetHotTrackStyle();
			this.ResetHotTrackBorderStyle();
			this.ResetIndent();
			this.ResetStyle();
			this.ResetUseDefaultImage();
			this.ResetSeparatorStyle();
			this.ResetReserveImageSpace();

			// Base settings are reset last, after every item-level property has returned to its
			// default.
			base.Reset ();
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetAppearancesSmall"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesSmall()
		{
			// If no appearance object exists yet, there is nothing to reset and no notification is
			// raised. When one does exist, the notification is raised every time, whether or not
			// the reset changed anything.
			if (null != this.appearancesSmall)
			{
				this.appearancesSmall.Reset();

				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetAppearancesLarge"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesLarge()
		{
			if (null != this.appearancesLarge)
			{
				this.appearancesLarge.Reset();

				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetAllowDragCopy"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDragCopy()
		{
			this.AllowDragCopy = ItemDragStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetAllowDragMove"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDragMove()
		{
			this.AllowDragMove = ItemDragStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetEnabled"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = DefaultableBoolean.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetHeight"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeight()
		{
			// This restores the calculated height and raises a notification only if the height was
			// set before.
			this.Height = UltraExplorerBarItemSettings.defaultHeight;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetHotTrackStyle"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackStyle()
		{
			this.HotTrackStyle = ItemHotTrackStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetHotTrackBorderStyle"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackBorderStyle()
		{
			this.HotTrackBorderStyle = UIElementBorderStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetIndent"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndent()
		{
			// This sets the indent back to -1, not 0.
			this.Indent = UltraExplorerBarItemSettings.defaultIndent;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetStyle"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = ItemStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetUseDefaultImage"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseDefaultImage()
		{
			this.UseDefaultImage = DefaultableBoolean.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetSeparatorStyle"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSeparatorStyle()
		{
			this.SeparatorStyle = Infragistics.Win.UltraWinExplorerBar.SeparatorStyle.Default;
		}

		///<include file='doc/UltraExplorerBarItemSettings.xml' path='/Doc/Members/Member[@name="ResetReserveImageSpace"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReserveImageSpace()
		{
			this.ReserveImageSpace = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns a copy of these settings that can be edited separately from this object.
		/// </summary>
		internal UltraExplorerBarItemSettings Clone( )
		{
			// The clone shares this object's owner but its state comes entirely from
			// InitializeFrom, including cloned appearance objects.
			UltraExplorerBarItemSettings clone = new UltraExplorerBarItemSettings( this.Owner );
			
			clone.InitializeFrom( this );

			return clone;
		}

		/// <summary>
		/// Copies the settings of another item settings object into this one.
		/// </summary>
		/// <param name="sourceItemSettings">The settings object to copy from.</param>
		protected internal override void InitializeFrom( UltraExplorerBarSettingsBase sourceItemSettings)
		{
			base.InitializeFrom(sourceItemSettings);
			// The base copy runs first so the shared settings are in place before the
			// item-specific fields below are overwritten from the source.
			UltraExplorerBarItemSettings source = sourceItemSettings as UltraExplorerBarItemSettings;

			// item settings	
			this.allowDragCopy = source.AllowDragCopy;
			this.allowDragMove = source.AllowDragMove;
			// Reading AppearancesLarge on the source creates the source's appearance object when
			// it has none, so copying always leaves both objects holding an appearance object.
			// This settings object then gets its own clone rather than a shared reference, so
			// later edits here never reach the source.
			this.appearancesLarge = source.AppearancesLarge.Clone();
			this.appearancesSmall = source.AppearancesSmall.Clone();
			this.appearancesLarge.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.appearancesSmall.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.enabled = source.enabled;
			this.height = source.height;
			this.hotTrackStyle = source.hotTrackStyle;
			this.hotTrackBorderStyle = source.hotTrackBorderStyle;			
			this.indent = source.indent;
			this.style = source.style;
			this.useDefaultImage = source.useDefaultImage;
			this.separatorStyle = source.separatorStyle;
			this.reserveImageSpace = source.reserveImageSpace;
		}
		
		internal UltraExplorerBarItem Item
		{ 
			// The as cast returns null when the owner is not an item, for example when these
			// settings belong to a group or the control.
			get {return this.Owner as UltraExplorerBarItem; }
		}	
	}	

}
