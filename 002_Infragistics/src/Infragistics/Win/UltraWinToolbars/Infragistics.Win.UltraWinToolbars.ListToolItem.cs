using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;

	/// <summary>
	/// An item that can be added to a <see cref="ListTool"/><b>'s</b> <see cref="ListToolItemsCollection"/>
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof( ListToolItem.ListToolItemConverter ) ) ]
	public class ListToolItem : KeyedSubObjectBase, ISerializable
	{		
	
#region Constants

		private const bool  EnabledDefault = true;
		private const string DefaultKeyTip = null;

#endregion Constants

#region Member Variables

		private AppearanceHolder appearanceHolder;
		private bool isChecked;
		private object itemValue;
		private ListTool.ListToolItemAccessibleObject accessibleObjectWrapper;
		private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue formattedDescriptionOnMenu;
		private string keyTip;
		private string text = string.Empty;
		private bool enabled = true;
		private string descriptionOnMenu = string.Empty;

#endregion Member Variables

#region Constructors

	/// <summary>
	/// Constructor
	/// </summary>
	public ListToolItem()
	{
	}

	/// <summary>
	/// Constructor
	/// </summary>
	public ListToolItem( string key) : base( key)
	{
	}

	
		/// <summary>
		/// Constructor
		/// </summary>
		public ListToolItem( string key, string text, bool isChecked ) : base( key )
		{
			this.text = text;
			this.isChecked = isChecked;
		}

		/// <summary>
		/// Constructor used by deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ListToolItem(SerializationInfo info, StreamingContext context)
		{
			// Field initializers do not run for the deserialization path's defaults in the same
			// way as a normal construction, so the defaults are set here; any entry missing from
			// the stream keeps these values.
			this.text			= string.Empty;
			this.enabled		= true;
			this.descriptionOnMenu = string.Empty;

			// Entries are matched by name, so their order in the stream does not matter and
			// unknown names are ignored.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				SerializationEntry  entry		= enumerator.Current;
				string				entryName	= entry.Name;
				switch (entryName)
				{
					case "Appearance":
						// The holder comes back without the change handler and without its
						// appearances collection; Initialize attaches both once the item has a
						// parent collection.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearanceHolder );
						break;
                        
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key );
						break;

					case KeyedSubObjectBase.TagSerializationName:
						this.DeserializeTag(entry);
						break;

					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof(string), this.text );
						break;
				
					case "Value":
						this.itemValue = Utils.DeserializeObjectProperty(entry);
						break;

					case "Enabled":
						// When the entry cannot be read, the fallback is true, which matches
						// EnabledDefault.
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), true );
						break;

					case "DescriptionOnMenu":
						this.descriptionOnMenu = (string)Utils.DeserializeProperty(entry, typeof(string), this.descriptionOnMenu);
						// The parsed form is rebuilt from the restored text because it is not
						// written to the stream; the second argument here is false, while the
						// DescriptionOnMenu setter passes true.
						this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText(this.descriptionOnMenu, false);
						break;

					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty( entry, typeof(string), this.keyTip );
						break;
				}			
			}
		}

#endregion Constructors

	
#region base override
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each property is written only when it differs from its default, so the
			// deserialization constructor's defaults must stay in step with these checks.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty(info, "Key", Key);

			this.SerializeTag(info);

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty(info, "Text", text);

			if ( this.ShouldSerializeValue() )
				Utils.SerializeObjectProperty(info, "Value", this.itemValue);

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty(info, "Enabled", this.enabled);		

			if ( this.ShouldSerializeDescriptionOnMenu() )
				Utils.SerializeProperty(info, "DescriptionOnMenu", this.descriptionOnMenu);
			
			// Null is the default key tip, so only a non-null tip is written; an empty string
			// still gets stored.
			if (this.keyTip != DefaultKeyTip)
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);

			// Calls the protected virtual hook last so a derived class can add its own entries
			// after the base ones.
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Called when an object being observed for changes is modified.
		/// </summary>
		/// <param name="propChange">The <see cref="PropChangeInfo"/> object associated with the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only changes raised by this item's own appearance are passed on, re-tagged as an
			// Appearance change.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );				
			}				
		}		


		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			bool needsSpace = false;

			// Example: text "Open" with key "K1" gives "Open - [K1]"; text only gives "Open " with
			// a trailing space; key only gives "[K1]"; neither gives a single space.
			if ( this.text != null && this.text.Length > 0 )
			{
				sb.Append( this.text );
				needsSpace = true;
			}

			string key = this.Key;

			if ( key != null && key.Length > 0 )
			{
				if ( needsSpace )
					sb.Append( " - [" );
				else
					sb.Append( "[" );						

				sb.Append( this.Key );
				sb.Append( "]" );				
			}
			else
			{
				sb.Append( " " );				
			}

			return sb.ToString();
		}

#endregion base override

#region Properties

		#region Appearance

			/// <summary>
			/// Returns or sets an <b>AppearanceBase</b> containing settings for object as appearance.
			/// </summary>
			[ LocalizedCategoryAttribute2("LC_Appearance") ]
			[ LocalizedDescriptionAttribute2("LD_ListToolItem_P_Appearance") ]         
			[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			public AppearanceBase Appearance
			{
				get
				{
					// Reading Appearance creates the holder on demand, so a getter call allocates,
					// which is why HasAppearance is used where nothing should be created.
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The holder is pointed at the manager's appearances on every access, because
					// the item may have been added to a collection after the holder was made.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);

					return this.appearanceHolder.Appearance;
				}

				set 
				{
					// The assignment is skipped only when an appearance already exists and is the
					// same object, so assigning to a holder with no appearance always runs and
					// always raises a change.
					if (this.appearanceHolder == null || 
						this.appearanceHolder.HasAppearance == false || 
						value != this.appearanceHolder.Appearance)
					{
						if (this.appearanceHolder == null)
						{
							this.appearanceHolder = new AppearanceHolder();
							this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);

						this.appearanceHolder.Appearance = value;				

						this.NotifyPropChange( PropertyIds.Appearance );
					}
				}
			}

			/// <summary>
			/// Returns true if this object has had its Appearance property set.
			/// </summary>
			[ Browsable( false ) ]
			[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
			public bool HasAppearance
			{
				get
				{
					if ( this.appearanceHolder != null )
						return this.appearanceHolder.HasAppearance;

					return false;
				}
			}

			/// <summary>
			/// Used by code dom serialization.
			/// </summary>
			/// <returns></returns>
			protected bool ShouldSerializeAppearance()
			{
				// Both conditions are needed: an appearance may exist while holding only default
				// values.
				return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
			}

			/// <summary>
			/// Resets the Appearance property to its default state. 
			/// </summary>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public void ResetAppearance()
			{
				if ( this.HasAppearance )
				{
					this.appearanceHolder.Reset();
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}

		#endregion Appearance		
 
		#region DescriptionOnMenu

		/// <summary>
		/// Returns or sets the description on the menu.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Data") ]
		[ LocalizedDescriptionAttribute2("LD_ListToolItem_P_DescriptionOnMenu") ]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, " +
				"Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[Localizable(true)]
		public string DescriptionOnMenu
		{
			get { return this.descriptionOnMenu; }
			set
			{
				if (this.descriptionOnMenu != value)
				{
					// The value is parsed before the field is set, so the parsed form never lags
					// behind the text.
					this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText(value, true);					

					this.descriptionOnMenu = value;

					this.NotifyPropChange(PropertyIds.DescriptionOnMenu);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="DescriptionOnMenu"/> property should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDescriptionOnMenu()
		{
			return !ToolbarsManagerUtilities.IsNullOrEmpty(this.descriptionOnMenu);
		}

		/// <summary>
		/// Resets the <see cref="DescriptionOnMenu"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDescriptionOnMenu()
		{
			this.DescriptionOnMenu = string.Empty;
		}

		#endregion // DescriptionOnMenu

		#region Index

		/// <summary>
		/// Gets the index of the item within the <see cref="ListToolItemsCollection"/>.
		/// </summary>
		[Browsable(false)]
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				if (this.ParentCollection != null)
					return this.ParentCollection.IndexOf(this);

				return -1;
			}
		}

		#endregion // Index

		#region Key

			/// <summary>
			/// Returns or sets string value used as key.
			/// </summary>
			/// <value>
			/// The key is used to identify an item within the collection of instances of the class returned by
			/// the parent <see cref="ListToolItem"/>.<see cref="ListToolItemsCollection"/>.
			/// </value>
			/// <remarks>
			/// <para class="body">
			/// The Key is a string value that can be used to get an instance from the associated collection (see above).
			/// For example, if this object belongs to the 
			/// <see cref="ListTool"/>.<see cref="ListToolItemsCollection"/> of some particular
			/// <see cref="ListTool"/> and its Key is set to 'K1',
			/// then you can get it from that collection like this: <c>theToolInstance.Items[ "K1" ]</c>.
			/// </para>
			/// <para class="body">
			/// The comparison of the Key value is always case insensitive.
			/// </para>
			/// <para class="body">
			/// <b>Note</b> that null values are allowed, but should be avoided as a matter of practice, because
			/// they provide for less clarity when accessing the item by using this key via collection indexer.
			/// </para>
			/// <para class="body">
			/// Key can be changed but must be unique within the collection. An exception will be raised if you try to
			/// set Key to existing value.
			/// </para>
			/// </remarks>
			/// <exception cref="ArgumentException">
			/// <para>
			/// If the value is different and is already existing in the collection.
			/// </para>
			/// </exception>
			[ LocalizedCategoryAttribute2( "LC_Data" ) ]
			[ LocalizedDescriptionAttribute2( "LD_ListToolItem_P_Key" ) ]
			[MergableProperty( false )]
			public override string Key
			{
				get { return base.Key; }
				set { base.Key = value; }
			}		

			/// <summary>
			/// Overridden. Used by code dom serialization.
			/// </summary>
			/// <returns></returns>
			public override bool ShouldSerializeKey()
			{
				// A null or empty key is not persisted; the Key documentation allows null.
				return !ToolbarsManagerUtilities.IsNullOrEmpty(this.Key);
			}
			
			/// <summary>
			/// Overridden. Resets the Key to string empty.
			/// </summary>		
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public override void ResetKey()
			{
				this.Key = string.Empty;
			}
		
		#endregion // Key
        
		#region KeyTip
		/// <summary>
		/// Returns or sets the keytip for the item.
		/// </summary>
		[LocalizedCategoryAttribute2("LC_Data")]
		[LocalizedDescriptionAttribute2("LD_ListToolItem_P_KeyTip")]
		[Localizable(true)]
		[DefaultValue(DefaultKeyTip)]
		public string KeyTip
		{
			get { return this.keyTip; }
			set
			{
				// The value may be altered by validation before the comparison, so the compare
				// uses the cleaned value.
				ToolbarsManagerUtilities.ValidateKeyTip(ref value);

				if (value != this.keyTip)
				{
					this.keyTip = value;

					this.NotifyPropChange(PropertyIds.KeyTip);
				}
			}
		}
		#endregion //KeyTip

		#region ParentCollection

			/// <summary>
			/// Returns the <see cref="ListToolItemsCollection"/> object that contain this object.
			/// </summary>
			[Browsable( false )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
			public ListToolItemsCollection ParentCollection
			{
				get { return (ListToolItemsCollection)this.PrimaryCollection; }
			}

		#endregion ParentCollection

		#region Text

			/// <summary>
			/// Returns or sets the Text associated with this item.
			/// </summary>
			[ LocalizedCategoryAttribute2("LC_Data") ]
			[ LocalizedDescriptionAttribute2("LD_ListToolItem_P_Text") ]
			[Localizable(true)]
			public string Text
			{
				get { return this.text; }
				set
				{
					if ( this.text != value )
					{
						this.text = value;					
						this.NotifyPropChange(PropertyIds.Text );
					}
				}
			}

			/// <summary>
			/// Used by code dom serialization.
			/// </summary>
			/// <returns></returns>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			protected internal bool ShouldSerializeText()
			{
				return !ToolbarsManagerUtilities.IsNullOrEmpty(this.text);
			}

			/// <summary>
			/// Resets the Text property to its default state.
			/// </summary>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public void ResetText()
			{
				this.Text = string.Empty;
			}

		#endregion Text
		
		#region ToolbarsManager

			/// <summary>
			/// Returns the <see cref="UltraToolbarsManager"/> instance the object is associated with or null if the object is not associated with one.
			/// </summary>
			[Browsable( false )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
			public UltraToolbarsManager ToolbarsManager
			{
				get 
				{ 
					if ( null != this.ParentCollection )
						return this.ParentCollection.ToolbarsManager;

					return null;
				}
			}
		#endregion ToolbarsManager

		#region Value
			/// <summary>
			/// Returns or sets an object value associated with this item. 
			/// </summary>			
			[ LocalizedCategoryAttribute2( "LC_Data" ) ]
			[ LocalizedDescriptionAttribute2( "LD_ListToolItem_P_Value" ) ]
			[ TypeConverter( typeof( PrimitiveTypeConverter ) ) ]
			[ Editor( typeof( Shared.PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
			public object Value
			{
				get { return this.itemValue; }
				set 
				{ 
					// This is a reference comparison: two equal boxed values, such as 5 and 5,
					// still count as a change and raise a notification.
					if ( this.itemValue != value )
					{
						this.itemValue = value ;						
						this.NotifyPropChange( PropertyIds.Value );
					}
				}
			}

			/// <summary>
			/// Used by code dom serialization.
			/// </summary>
			/// <returns></returns>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			protected internal bool ShouldSerializeValue()
			{
				return this.itemValue != null;
			}

			/// <summary>
			/// Resets the Value property to its default state.
			/// </summary>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public void ResetValue()
			{
				this.Value = null;
			}

		#endregion Value

		#region Enabled

			/// <summary>
			/// Returns or sets the enabled state of the item.
			/// </summary>
			[ LocalizedCategoryAttribute2("LC_Behavior") ]
			[ LocalizedDescriptionAttribute2("LD_ListToolItem_P_Enabled") ]
			public bool Enabled
			{
				get { return this.enabled; }
				set
				{
					if ( this.enabled != value )
					{
						this.enabled = value;				
						this.NotifyPropChange( PropertyIds.Enabled );
					}
				}
			}

			/// <summary>
			/// Used by code dom serialization.
			/// </summary>
			/// <returns></returns>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			protected internal bool ShouldSerializeEnabled()
			{
				return this.enabled != EnabledDefault;
			}

			/// <summary>
			/// Resets the Enabled property to its default state.
			/// </summary>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public void ResetEnabled()
			{
				this.Enabled = EnabledDefault;
			}

        #endregion Enabled

		#region FormattedDescriptionOnMenu

		internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return this.formattedDescriptionOnMenu; }
		}

		#endregion // FormattedDescriptionOnMenu

		#region ListTool
		internal ListTool ListTool
		{
			get 
			{
				// Throws when the item is not in a collection, since ParentCollection is then
				// null.
				return this.ParentCollection.ListTool;
			}
		}

		#endregion // ListTool

#endregion Properties

#region Methods

	#region Public Methods

			#region Reset
			/// <summary>
			/// Resets the state of the object to that of a newly created object.
			/// </summary>
			public void Reset()
			{
				this.ResetAppearance();
				this.ResetTag();
				this.ResetText();	
				this.ResetValue();
				this.ResetEnabled();
				this.ResetDescriptionOnMenu();

				// Key tip is reset by assigning null directly, the same value as DefaultKeyTip;
				// the Key itself is not reset.
				this.KeyTip = null;	
			}
			#endregion Reset
		
	#endregion Public Methods

	#region Internal Methods

			#region Clone
			/// <summary>
			/// The copy has no parent collection, tag or key tip, and its appearance holder has no
			/// change handler attached. The value object and the parsed description are shared
			/// rather than copied.
			/// </summary>
			internal ListToolItem Clone()
			{
				ListToolItem clone = new ListToolItem( this.Key, this.text, this.isChecked );

				clone.enabled = this.enabled;
				clone.itemValue = this.itemValue;
				clone.descriptionOnMenu = this.descriptionOnMenu;
				clone.formattedDescriptionOnMenu = this.formattedDescriptionOnMenu;

				if ( null != this.appearanceHolder )
					clone.appearanceHolder = this.appearanceHolder.Clone();

				return clone;
			}
			#endregion Clone

			#region GetAccessibilityObject

		/// <summary>
		/// Returns an <see cref="AccessibleObject"/> for the item.
		/// </summary>
		internal AccessibleObject GetAccessibilityObject(ListTool listTool)
		{
			// The wrapper is rebuilt when the owning tool or the item's position changes, because
			// it is tied to a tool and an index, not to the item.
			if (this.accessibleObjectWrapper == null ||
				this.accessibleObjectWrapper.Tool != listTool || 
				this.accessibleObjectWrapper.ItemIndex != this.Index)
			{
				this.accessibleObjectWrapper = new ListTool.ListToolItemAccessibleObject(listTool, this.Index);
			}

			return accessibleObjectWrapper.AccessibleObject;
		}

			#endregion // GetAccessibilityObject

			#region Initialize

		/// <summary>
		/// The holder's collection comes from ParentCollection, not from the argument, so the item
		/// must already be in the collection when this runs or it throws.
		/// </summary>
		internal void Initialize(ListToolItemsCollection parentCollection)
		{
			if (this.appearanceHolder != null)
			{
				// This attaches the handler that the deserialization constructor skipped; calling
				// it again on the same holder would add the handler twice.
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolder.Collection = this.ParentCollection.ToolbarsManager.Appearances;
			}
		}

			#endregion // Initialize

	#endregion Internal Methods

#endregion Methods

		#region ISerializable Members

		/// <summary>
		/// This function is called from ISerializable.GetObjectData when this object is serialized.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion //ISerializable Members

		#region ListToolItemConverter
		/// <summary>
		/// TypeConverter for the ListToolItem class
		/// </summary>
		public class ListToolItemConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Converts to the specified Type. 
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// The Key is the only constructor argument; all other properties are set by
				// separate designer statements that follow the constructor.
				if (destinationType == typeof(InstanceDescriptor))
				{
					ListToolItem listToolItem = (ListToolItem)value;

					// If the ListToolItem has a key, use the one parameter constructor
					if (!ToolbarsManagerUtilities.IsNullOrEmpty(listToolItem.Key))
					{
						ConstructorInfo ci = value.GetType().GetConstructor(new System.Type[] { typeof(string) });
						return new InstanceDescriptor(ci, new object[] { listToolItem.Key }, false);
					}
					else // unparameterized constructor if there's no key
					{
						ConstructorInfo ci = value.GetType().GetConstructor(new System.Type[] {});
						return new InstanceDescriptor(ci, new object[] { }, false);
					}
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion // ListToolItemConverter
	}
}
