namespace Infragistics.Win.UltraWinTabs
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Resources;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#endregion // Using directives
	#region TabSettings

	/// <summary>
	/// Contains the default settings for a <see cref="UltraTabControl"/>
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TabSettings : SubObjectBase
	{	

		/// <summary>
		/// These constants feed the DefaultValue attributes, the field initializers, Reset and
		/// ShouldSerialize. Changing one moves all four together.
		/// </summary>
		private const bool HotTrackingDefault							= true;
		private const bool ShowToolTipsDefault							= true;
		private const int AutoSelectDelayDefault						= 250;
		private const TabLocation TabLocationDefault					= TabLocation.Top;
		private const bool ShowCloseButtonDefault						= false;
		private const TabScrollButtons ScrollButtonsDefault				= TabScrollButtons.Automatic;
		private const bool ShowButtonSeparatorsDefault					= true;
		/// <summary>
		/// -1 marks an unset width, and the TabWidth setter accepts it as its floor.
		/// </summary>
		public const int TabWidthDefault								= -1;
		/// <summary>
		/// -1 marks an unset height. IsTabHeightSet compares against this value.
		/// </summary>
		public const int TabHeightDefault								= -1;
		private const ScaleImage ScaleImageDefault						= ScaleImage.OnlyWhenNeeded;
		/// <summary>
		/// Size cannot be a const, so this is static readonly. Because of that it cannot appear in
		/// a DefaultValue attribute, and ShouldSerializedImageSize is used instead.
		/// </summary>
		private static readonly Size ImageSizeDefault					= new Size(16,16);
		private const HotkeyPrefix HotKeyPrefixDefault					= HotkeyPrefix.None;
		private const ScrollArrowStyle         ScrollArrowStyleDefault	= ScrollArrowStyle.VisualStudio;
		/// <summary>
		/// Static readonly for the same reason as ImageSizeDefault. ShouldSerializedPadding does
		/// the default comparison instead.
		/// </summary>
		private static readonly Size PaddingDefault						= new Size(2,2);
		private const int TabsPerRowDefault								= 3;
		/// <summary>
		/// Used both as the lowest value MaxTabWidth accepts and in its error text.
		/// </summary>
		internal const int MaxTabWidthDefault							= 0;
		
		private AppearancesCollection appearances;
		private AppearanceHolder tabAreaAppearanceHolder;
		private bool hotTracking					= HotTrackingDefault;
		private TabSizing tabSizing					= TabSizing.Default;			
		private UIElementButtonStyle tabButtonStyle	= UIElementButtonStyle.Default;
		private TabStyle tabStyle					= TabStyle.Default;
		private bool showToolTips					= ShowToolTipsDefault;
		private DefaultableBoolean autoSelect		= DefaultableBoolean.Default;
		private int autoSelectDelay					= AutoSelectDelayDefault;
		private AppearanceHolder tabAppearanceHolder;
		private AppearanceHolder selectedTabAppearanceHolder;
		private AppearanceHolder hotTrackTabAppearanceHolder;
		private TabLocation tabLocation				= TabLocationDefault;
		private bool showCloseButton				= ShowCloseButtonDefault;
		private TabScrollButtons scrollButtons		= ScrollButtonsDefault;
		private bool showButtonSeparators			= ShowButtonSeparatorsDefault;
		private DefaultableInteger interTabSpacing	= DefaultableInteger.Default;
		private int tabWidth						= TabWidthDefault;
		private CaptionOrientation captionOrientation	= CaptionOrientation.Default;
		private UIElementButtonStyle buttonStyle	= UIElementButtonStyle.Default;
		private int tabHeight						= TabHeightDefault;
		private ScaleImage scaleImage				= ScaleImageDefault;
		private Size imageSize						= TabSettings.ImageSizeDefault;
		private HotkeyPrefix hotkeyPrefix			= HotKeyPrefixDefault;
		private ImageList imageList;
		private ScrollArrowStyle scrollArrowStyle	=  TabSettings.ScrollArrowStyleDefault;
		private Size padding						= PaddingDefault;
		private int tabsPerRow						= TabsPerRowDefault;
		private int maxTabWidth;

		/// <summary>
		/// Initializes a new TabSettings.
		/// </summary>
		public TabSettings()
		{
		}

		/// <summary>
		/// Returns or sets a collection of reusable AppearanceBase objects that can be used for multiple elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AppearancesCollection is a keyed collection of AppearanceBase objects that can be reused by any object in the UltraTabControl that provides an Appearance property. For example, the same AppearanceBase may be shared between the TabSettings.Appearance for the UltraTab and also by Tab.Appearance for for the TabButtons.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue(null)]
		public virtual AppearancesCollection Appearances
		{			
			// This is a plain reference swap. The appearance holders pick up a replaced collection
			// the next time their property is read.
			get { return appearances; }
			set
			{
				if (appearances == value) return;

				appearances = value;

				// Property setters share one pattern: return on an equal value, validate, store,
				// then notify once. No notification is raised for a no-op assignment.
				this.NotifyPropChange( TabPropertyIds.Appearances );
			}
		}

		/// <summary>
		/// Returns or sets a value which determines if the object being represented by the element should 'gleam' when the mouse hovers over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">HotTracking defoes not have an effect when the UltraTabControl is in design mode.</p>
		/// <p class="note"><b>Note:</b> This setting is overridden by the <see cref="TabSettings.TabStyle"/> property when a specific tab style is specified.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_HotTracking")]
		[DefaultValue(TabSettings.HotTrackingDefault)]
		public virtual bool HotTracking
		{
			get { return hotTracking; }
			set
			{
				if (hotTracking == value) return;

				hotTracking = value;

				this.NotifyPropChange( TabPropertyIds.HotTracking );
			}
		}

		/// <summary>
		/// Returns or sets value of the AppearanceBase object that is associated with the tab area of the UltraTabControl.
		/// </summary>
		/// <value>An AppearanceBase object used to control the appearance of the UltraTabControl object.</value>
		/// <remarks>
		/// <p class="body">The TabAreaAppearance property is used to access the AppearanceBase object assigned to the TabAreaAppearance, expose its properties and, if necessary, change its property values. </p>
		/// <p class="body">By default, the TabAreaAppearance allows any of its non-inherited properties to be modified using a reference to that object exposed through the UltraTabControl.TabSettings.Appearance property. This is done to conserve system resources. If a property set is relying on the value inherited from the default appearance object then any changes to the inherited property will also be reflected in the property set.</p> 
		/// <p class="body">Once a non-inherited property has been explicitly set the property set will generate its own underlying AppearanceBase object to contain it. From this point on, any changes made to that object will not be reflected in the UltraTabControl.TabSettings.Appearance object.</p> 
		/// <p class="body">In cases where it is necessary to revert back to the default appearance after an override has been explicitly set, use the associated Reset method to revert back to the default appearance. The Reset method will release the object permanently.</p> 
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_TabAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase TabAreaAppearance
		{
			// The holder is created on first read, so reading the property is enough to allocate
			// one. It is subscribed to SubObjectPropChangeHandler so edits made inside the
			// appearance come back through OnSubObjectPropChanged.
			get
			{
				if( this.tabAreaAppearanceHolder == null )
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The Collection is reassigned on every read, because Appearances can be replaced
				// after the holder was created. This keeps the holder pointed at the current
				// collection.
				this.tabAreaAppearanceHolder.Collection = this.Appearances;
				return this.tabAreaAppearanceHolder.Appearance;
			}
			set
			{
				// A set is skipped only when the holder exists, already has an appearance, and
				// that appearance is the same value. Assigning to an empty holder always goes
				// through and always notifies.
				if( this.tabAreaAppearanceHolder == null || 
					!this.tabAreaAppearanceHolder.HasAppearance || 
					value != this.tabAreaAppearanceHolder.Appearance )
				{
					if( this.tabAreaAppearanceHolder == null )
					{	
						this.tabAreaAppearanceHolder = new AppearanceHolder();
						this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The Collection is assigned before Appearance so the holder resolves the new
					// value against the current collection.
					this.tabAreaAppearanceHolder.Collection = this.Appearances;					
					this.tabAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value that determines if an AppearanceBase object for the UltraTabControl has been necessary.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasTabAreaAppearance
		{
			get
			{
				// This reports false without creating a holder, so callers can test for an
				// appearance without triggering the lazy allocation in the getter.
				if( this.tabAreaAppearanceHolder != null )
					return this.tabAreaAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}
		
		/// <summary>
		/// Tracks whether the Appearance object needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAreaAppearance() 
		{
			// HasTabAreaAppearance guarantees the holder is non-null before it is dereferenced.
			// Without an appearance there is nothing to save.
			if ( this.HasTabAreaAppearance )
				return this.tabAreaAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Removes the Appearance Object, releases memory and resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAreaAppearance() 
		{
			// This notifies only when an appearance existed. Resetting an empty or never-created
			// holder raises no change.
			if( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset();
				this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
			}
		}	

		/// <summary>
		/// Returns or sets a value that determines how the Tabs are sized.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the TabSizing property is set to autosize the width of the tabs will be determined by three other properties: <see cref="TabSettings.TabWidth"/>, <see cref="TabSettings.MaxTabWidth"/> and TabHeight. If TabWidth has a value greater than -1 then the width of all tabs will be the specified width. Otherwise, the tabs will be sized at the time they are rendered based on the width of the tab caption. Tabs with smaller captions will be smaller than tabs with large captions. The MaxTabWidth property allows the specification of a maximum width for a tab. If the caption is too long to fit in a tab having a width equal to the MaxTabWidth then the exceeded portion of the tab's visible caption will simply be trimmed off. Tooltips can be used to assist the user in seeing the part of tab's caption that is not visible.</p>
		/// <p class="body">Regardless of the type sizing chosen, it's always possible to override the sizing of a single tab by specifying a size for the Tab object's <see cref="Tab.Width"/> and <see cref="Tab.Height"/> properties.</p>
		/// <p class="body">There are two other tab sizing methods besides AutoSize that are available. The TabSizing property can also be set to fixed, which will automatically create tabs at the size specified by the TabWidth and TabHeight properties. Finally, the TabSizing property can be set to Compressed which tells the UltraTabControl to use the largest possible size that will still allow all tabs to be visible.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_TabSizing")]
		[DefaultValue(TabSizing.Default)]
		public virtual TabSizing TabSizing
		{
			get { return tabSizing; }
			set
			{
				if (tabSizing == value) return;

				// The equality test runs before validation, so reassigning the current value never
				// throws. An undefined integer cast to the enum is rejected before it is stored.
				if (!Enum.IsDefined(typeof(TabSizing), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(TabSizing));

				tabSizing = value;

				this.NotifyPropChange( TabPropertyIds.TabSizing );
			}
		}

		/// <summary>
		/// Returns the TabSizing being used by the UltraTabControl.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual TabSizing TabSizingResolved
		{
			get
			{
				// An unset TabSizing resolves to AutoSize. Code that needs the sizing actually in
				// effect should read this rather than TabSizing.
				TabSizing tabSizing = this.TabSizing;

				if (tabSizing == TabSizing.Default)
					tabSizing = TabSizing.AutoSize;

				return tabSizing;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating how a <see cref="Tab"/> is to be drawn when it represents a button.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public virtual UIElementButtonStyle TabButtonStyle
		{
			get { return tabButtonStyle; }
			set
			{
				if (tabButtonStyle == value) return;

				// An undefined UIElementButtonStyle value is rejected before it is stored, so the
				// field only ever holds a defined member.
				if( !System.Enum.IsDefined(typeof(UIElementButtonStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle) );

				tabButtonStyle = value;
				this.NotifyPropChange( TabPropertyIds.TabButtonStyle );
			}
		}

		/// <summary>
		/// Provides a common way to set a <see cref="Tab"/>'s appearance based on a predefined style.
		/// </summary>
		/// <value>Returns or sets a <see cref="TabStyle"/> value. Default value is Default.</value>
		/// <remarks>
		/// <p>The TabStyle property allows for general configuration of the way a Tab is drawn and its behavior, and has an effect on some specific properties discussed below like <see cref="TabSettings.HotTracking"/>, <see cref="TabSettings.TabSizing"/>, <see cref="TabSettings.ShowCloseButton"/>, <see cref="TabSettings.ScrollButtons"/>, <see cref="TabSettings.ShowButtonSeparators"/> and <see cref="UltraTabControl.InterTabSpacing"/>. However, it's important to understand that the mere fact that a TabStyle is in effect does NOT, for example, actually enable HotTracking because there must also be an associated Appearance that has had tracking appearance elements (images, gradient, etc.) set before the tab will gleam when the user positions the mouse over the tab. In general, the settings that the TabStyle property controls will have no effect at all until after the other elements of the Tab Appearance are configured. </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabStyle.Default)]
		[LocalizedDescription("LD_TabSettings_P_TabStyle")]
		public virtual TabStyle TabStyle
		{
			get { return tabStyle; }
			set
			{
				if (tabStyle == value) return;

				// This validation is what lets TabStyleResolved assume the stored value is a
				// defined member.
				if( !System.Enum.IsDefined(typeof(TabStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabStyle) );

				tabStyle = value;
				this.NotifyPropChange( TabPropertyIds.TabStyle );
			}
		}

		/// <summary>
		/// Returns the tabs style in effect
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual TabStyle TabStyleResolved
		{
			get
			{ 
                // An unset TabStyle resolves to VisualStudio.
                TabStyle tabStyle = this.TabStyle;

                if ( TabStyle.Default == tabStyle )
                    return TabStyle.VisualStudio;

				return tabStyle; 
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the control should display tool tips
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(TabSettings.ShowToolTipsDefault)]
		public virtual bool ShowToolTips
		{
			get { return showToolTips; }
			set
			{
				if (showToolTips == value) return;

				showToolTips = value;
				this.NotifyPropChange( TabPropertyIds.ShowToolTips );
			}
		}

		/// <summary>
		/// Determines what happens when the user positions the mouse over a tab.
		/// </summary>
		/// <remarks>
		/// <p>Set AutoSelect to true to specify that the tab associated with the tab will automatically become the <see cref="UltraTabControl.ActiveTab"/>. You may also specify a value for the <see cref="TabSettings.AutoSelectDelay"/> property to determine how long the pointer must remain over the tab before it will be selected.</p>
		/// <p>If the AutoSelect property setting is Default then tabs are automatically selected only when the resolved <see cref="TabSizing"/> is Compressed.</p>
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_AutoSelect")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultableBoolean.Default)]
		public virtual DefaultableBoolean AutoSelect
		{
			get { return autoSelect; }
			set
			{
				if (autoSelect == value) return;

				autoSelect = value;
				this.NotifyPropChange( TabPropertyIds.AutoSelect );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public virtual bool AutoSelectResolved
		{
			get
			{
				DefaultableBoolean autoSelect = this.AutoSelect;

				// Only an unset AutoSelect is inferred. Compressed sizing turns it on, and
				// anything else leaves it off. An explicit True or False always wins.
				if ( DefaultableBoolean.Default == autoSelect &&
					TabSizing.Compressed == this.TabSizingResolved )
				{
					autoSelect = DefaultableBoolean.True;
				}

				// Default that was not promoted above counts as false.
				return autoSelect == DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Specifies the time in milliseconds the pointer must remain over the tab before it will be selected.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_AutoSelectDelay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(TabSettings.AutoSelectDelayDefault)]
		public virtual int AutoSelectDelay
		{
			get { return autoSelectDelay; }
			set
			{
				if (autoSelectDelay == value) return;

				autoSelectDelay = value;
				this.NotifyPropChange( TabPropertyIds.AutoSelectDelay );
			}
		}

		/// <summary>
		/// Returns or sets value of the AppearanceBase object that is associated with an UltraTabControl's tab.
		/// </summary>
		/// <value>An AppearanceBase object used to control the appearance of the UltraTabControl's tabs.</value>
		/// <remarks>
		/// <p class="body">The TabAppearance property is used to access the AppearanceBase object assigned to the UltraTabControl's tabs. The TabAppearance can be used to expose its properties and, if necessary, change its property values. </p>
		/// <p class="body">By default, the TabAppearance property allows any of its non-inherited property values to be accessed and modified. This is done to conserve system resources. If this object's property set is relying on the value inherited from the default appearance object then any changes to the inherited property will also be reflected in the property set. Once a non-inherited property has been explicitly set the UltraTabControl's TabAppearance property will create its own AppearanceBase object to contain it. From this point on, any changes made to that AppearanceBase object will not be reflected in the UltraTabControl.Appearance object.</p>
		/// <p class="body">In cases where it is necessary to revert back to the default appearance after an override has been explicitly set, use the associated <b>Reset</b> method to revert back to the default appearance. The <b>Reset</b> method will also release any genration of an AppearanceBase object for this property.</p> 
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_TabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase TabAppearance
		{
			// The same lazy-creation and collection-refresh pattern as TabAreaAppearance. A read
			// allocates the holder and subscribes it to sub-object changes.
			get
			{
				if( this.tabAppearanceHolder == null )
				{
					this.tabAppearanceHolder = new AppearanceHolder();
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabAppearanceHolder.Collection = this.Appearances;
				return this.tabAppearanceHolder.Appearance;
			}
			set
			{
				// The same skip rule as TabAreaAppearance. The change notification fires unless an
				// identical appearance is already held.
				if( this.tabAppearanceHolder == null || 
					!this.tabAppearanceHolder.HasAppearance || 
					value != this.tabAppearanceHolder.Appearance )
				{
					if( this.tabAppearanceHolder == null )
					{	
						this.tabAppearanceHolder = new AppearanceHolder();
						this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.tabAppearanceHolder.Collection = this.Appearances;
					this.tabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( TabPropertyIds.TabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value that determines if an AppearanceBase object has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AppearanceBase object is a property object used to make available the rending properties of the TabAppearance object. By default, the TabAppearance property allows any of its non-inherited properties to be accessed and modified. This is done to conserve system resources. If an object's property set is relying on the value inherited from the default appearance object then any changes to the inherited property will also be reflected in the property set. </p>
		/// <p class="body">Once a non-inherited property has been explicitly set the a property set will generate its own AppearanceBase object to contain it. From this point on, any changes made to the associated AppearanceBase object will not be reflected in the default Appearance object that is available through the ineherited property set.</p>     
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabAppearance
		{
			get
			{
				// This tests without allocating, unlike reading TabAppearance.
				if( this.tabAppearanceHolder != null )
					return this.tabAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Tracks whether the AppearanceBase object needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAppearance() 
		{
			// The holder is known to be non-null here, because HasTabAppearance returned true.
			if ( this.HasTabAppearance )
				return this.tabAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Removes the AppearanceBase Object, releases memory and resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAppearance() 
		{
			// No notification is sent when there was no appearance to reset.
			if( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset();
				this.NotifyPropChange( TabPropertyIds.TabAppearance );
			}
		}	

		/// <summary>
		/// Returns or sets value of the AppearanceBase object that is associated with the selected UltraTab.
		/// </summary>
		/// <value>An AppearanceBase object used to control the appearance of the selected UltraTab.</value>
		/// <remarks>
		/// <p class="body">The SelectedTabAppearance property is used to access the AppearanceBase object assigned to the SelectedTabAppearance, expose its properties and, if necessary, change its property values. </p>
		/// <p class="body">By default, the SelectedTabAppearance allows any of its non-inherited properties to be modified using a reference to that object exposed through the UltraTabControl.TabSettings.Appearance property. This is done to conserve system resources. If a property set is relying on the value inherited from the default appearance object then any changes to the inherited property will also be reflected in the property set.</p> 
		/// <p class="body">Once a non-inherited property has been explicitly set the property set will generate its own underlying AppearanceBase object to contain it. From this point on, any changes made to that object will not be reflected in the UltraTabControl.TabSettings.Appearance object.</p> 
		/// <p class="body">In cases where it is necessary to revert back to the default appearance after an override has been explicitly set, use the associated Reset method to revert back to the default appearance. The Reset method will release the object permanently.</p> 
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase SelectedTabAppearance
		{
			// The same lazy-creation pattern. Each read rebinds the holder to the current
			// Appearances collection.
			get
			{
				if( this.selectedTabAppearanceHolder == null )
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedTabAppearanceHolder.Collection = this.Appearances;
				return this.selectedTabAppearanceHolder.Appearance;
			}
			set
			{
				// The same skip rule as the other appearance setters. An empty holder always
				// accepts the value and notifies.
				if( this.selectedTabAppearanceHolder == null || 
					!this.selectedTabAppearanceHolder.HasAppearance || 
					value != this.selectedTabAppearanceHolder.Appearance )
				{
					if( this.selectedTabAppearanceHolder == null )
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder();
						this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value that determines if an AppearanceBase object for the selected UltraTab has been necessary.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedTabAppearance
		{
			get
			{
				// This tests without allocating, unlike reading SelectedTabAppearance.
				if( this.selectedTabAppearanceHolder != null )
					return this.selectedTabAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}
		
		/// <summary>
		/// Tracks whether the Appearance object needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance() 
		{
			// The holder is known to be non-null here, because HasSelectedTabAppearance returned
			// true.
			if ( this.HasSelectedTabAppearance )
				return this.selectedTabAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Removes the Appearance Object, releases memory and resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedTabAppearance() 
		{
			// No notification is sent when there was no appearance to reset.
			if( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();
				this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
			}
		}	

		/// <summary>
		/// Returns or sets value of the AppearanceBase object that is associated with a hot tracked UltraTab.
		/// </summary>
		/// <value>An AppearanceBase object used to control the appearance of a hot tracked UltraTab.</value>
		/// <remarks>
		/// <p class="body">The HotTrackTabAppearance property is used to access the AppearanceBase object assigned to the HotTrackTabAppearance, expose its properties and, if necessary, change its property values. </p>
		/// <p class="body">By default, the HotTrackTabAppearance allows any of its non-inherited properties to be modified using a reference to that object exposed through the UltraTabControl.TabSettings.Appearance property. This is done to conserve system resources. If a property set is relying on the value inherited from the default appearance object then any changes to the inherited property will also be reflected in the property set.</p> 
		/// <p class="body">Once a non-inherited property has been explicitly set the property set will generate its own underlying AppearanceBase object to contain it. From this point on, any changes made to that object will not be reflected in the UltraTabControl.TabSettings.Appearance object.</p> 
		/// <p class="body">In cases where it is necessary to revert back to the default appearance after an override has been explicitly set, use the associated Reset method to revert back to the default appearance. The Reset method will release the object permanently.</p> 
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HotTrackTabAppearance
		{
			// The same lazy-creation pattern. Each read rebinds the holder to the current
			// Appearances collection.
			get
			{
				if( this.hotTrackTabAppearanceHolder == null )
				{
					this.hotTrackTabAppearanceHolder = new AppearanceHolder();
					this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
				return this.hotTrackTabAppearanceHolder.Appearance;
			}
			set
			{
				// The same skip rule as the other appearance setters.
				if( this.hotTrackTabAppearanceHolder == null || 
					!this.hotTrackTabAppearanceHolder.HasAppearance || 
					value != this.hotTrackTabAppearanceHolder.Appearance )
				{
					if( this.hotTrackTabAppearanceHolder == null )
					{
						this.hotTrackTabAppearanceHolder = new AppearanceHolder();
						this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
					this.hotTrackTabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value that determines if an AppearanceBase object for a hot tracked UltraTab has been necessary.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackTabAppearance
		{
			get
			{
				// This tests without allocating, unlike reading HotTrackTabAppearance.
				if( this.hotTrackTabAppearanceHolder != null )
					return this.hotTrackTabAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}
		
		/// <summary>
		/// Tracks whether the Appearance object needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackTabAppearance() 
		{
			// The holder is known to be non-null here, because HasHotTrackTabAppearance returned
			// true.
			if ( this.HasHotTrackTabAppearance )
				return this.hotTrackTabAppearanceHolder.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Removes the Appearance Object, releases memory and resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackTabAppearance() 
		{
			// No notification is sent when there was no appearance to reset.
			if( this.HasHotTrackTabAppearance )
			{
				this.hotTrackTabAppearanceHolder.Reset();
				this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
			}
		}	

		/// <summary>
		/// Specifies the location that the control's <see cref="UltraTab"/>s will be drawn in.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.TabLocationDefault)]
		[LocalizedDescription("LD_TabSettings_P_TabLocation")]
		public virtual TabLocation TabLocation
		{
			get { return tabLocation; }
			set
			{
				if (tabLocation == value) return;

				// This validation is what keeps the TabLocation switches in
				// CaptionOrientationResolved and IsVerticalTab to their known cases.
				if( !System.Enum.IsDefined(typeof(TabLocation), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabLocation) );

				tabLocation = value;
				this.NotifyPropChange( TabPropertyIds.TabLocation );
			}
		}

		/// <summary>
		/// Returns or sets a value (boolean) that determines whether a close button is displayed on a newly created <see cref="UltraTab"/>.
		/// </summary>
		/// <value>System.Boolean value. Default value is false.</value>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_ShowCloseButton")]
		[DefaultValue(TabSettings.ShowCloseButtonDefault)]
		public virtual bool ShowCloseButton
		{
			get { return showCloseButton; }
			set
			{
				if (showCloseButton == value) return;

				showCloseButton = value;
				this.NotifyPropChange( TabPropertyIds.ShowCloseButton );
			}
		}

		/// <summary>
		/// Specifies whether the UltraTabControl is to display scrolling buttons automatically if there are too many tabs displayed to fit on-scren at once. Specifies whether the user always has access to the scrolling buttons regardless of the size of the control's client area..
		/// </summary>
		/// <value>A <see cref="TabScrollButtons"/> enumeration value. Default value is Automatic.</value>
		/// <remarks>
		/// <p>Set the ScrollButtons property to Visible to specify that the user always has access to the scrolling buttons regardless of the size of the control's client area. In this case, if all the tabs are displayed on screen then the scrolling buttons will be disbled. If set to Automatic, UltraTabControl will automatically display scrollbuttons whenever there are too many tabs to be displayed on screen at once.</p>
		/// <p>UltraTabControl will not ever display scolling buttons if ScrollButtons is set to NeverVisible and there are too many tabs to be displayed on screen at once. This effectively means that some tabs may not be accessible to the user.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.ScrollButtonsDefault)]
		[LocalizedDescription("LD_TabSettings_P_ScrollButtons")]
		public virtual TabScrollButtons ScrollButtons
		{
			get { return scrollButtons; }
			set
			{
				if (scrollButtons == value) return;

				// An undefined TabScrollButtons value throws before it is stored.
				if( !System.Enum.IsDefined(typeof(TabScrollButtons), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabScrollButtons) );

				scrollButtons = value;
				this.NotifyPropChange( TabPropertyIds.ScrollButtons );
			}
		}

		/// <summary>
		/// Specifies whether seperators are drawn between visible <see cref="UltraTab"/>s and the scroll buttons.
		/// </summary>
		/// <value>System.Boolean value. Default value is true.</value>
		/// <remarks>
		/// <p>Set ShowButtonSeperators to false to specify that a seperator window should not be draw between the displayed tabs and scroll buttons that will appear when there are more tabs present than the <see cref="UltraTabControl"/> control can display at once. </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.ShowButtonSeparatorsDefault)]
		[LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators")]
		public virtual bool ShowButtonSeparators
		{
			get { return showButtonSeparators; }
			set
			{
				if (showButtonSeparators == value) return;

				showButtonSeparators = value;
				this.NotifyPropChange( TabPropertyIds.ShowButtonSeparators );
			}
		}

		/// <summary>
		/// Returns or sets a value that determines the amount of space between <see cref="UltraTab"/> objects..
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_InterTabSpacing")]
		public virtual DefaultableInteger InterTabSpacing
		{
			get { return this.interTabSpacing; }
			set
			{
				if (this.interTabSpacing == value) return;

				this.interTabSpacing = value;
				this.NotifyPropChange( TabPropertyIds.InterTabSpacing );
			}
		}

		/// <summary>
		/// Determines if the InterTabSpacing property needs to be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedInterTabSpacing()
		{
			// InterTabSpacing has no DefaultValue attribute. A value is saved only when it is not
			// the Default state.
			return !this.interTabSpacing.IsDefault;
		}

		/// <summary>
		/// Resets the InterTabSpacing property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterTabSpacing()
		{
			// This routes through the setter, so the equality check suppresses a notification when
			// the value is already Default.
			this.InterTabSpacing = DefaultableInteger.Default;
		}

		/// <summary>
		/// Returns or sets the width of newly created <see cref="UltraTab">tabs</see> based on the <see cref="TabSettings.TabSizing"/> property setting.
		/// </summary>
		/// <value>System.Int32 value representing the new tab width. The default value is -1.</value>
		/// <remarks>
		/// <p>The TabWidth determines the horizontal size of new <see cref="UltraTab"/> objects. If <see cref="UltraTabControl.TabLocation"/> is set to Top or Bottom then the TabWidth property setting will determine how wide a newly created tab will be. If TabWidth is -1 then tab widths will be sized based on each tabs caption. Note that a tab may still be resized if the value of the TabSizing property is set to something other than AutoSize.</p>
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_TabWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.TabWidthDefault)]
		public virtual int TabWidth
		{
			get
			{
				return this.tabWidth;
			}
			set
			{
				if (tabWidth == value)
					return;

				// -1 is the "not set" value and is the only negative accepted. 0 and above are
				// taken as given. For example, -2 throws.
				if (value < -1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));
		
				this.tabWidth = value;
				this.NotifyPropChange(TabPropertyIds.TabWidth);
			}
		}

		/// <summary>
		/// Returns or sets a value that determines whether text is drawn horizontally, vertically or at different angles.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionOrientation.Default)]
		[LocalizedDescription("LD_TabSettings_P_CaptionOrientation")]
		public virtual CaptionOrientation CaptionOrientation
		{
			get { return captionOrientation; }
			set
			{
				if (captionOrientation == value) 
					return;

				// Undefined orientations are refused here, so CaptionOrientationResolved only ever
				// sees defined members.
				if( !System.Enum.IsDefined( typeof( CaptionOrientation ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(CaptionOrientation) );

				captionOrientation = value;
				this.NotifyPropChange( TabPropertyIds.CaptionOrientation );
			}
		}

		/// <summary>
		/// Returns the CaptionOrientation when the control is rendered.
		/// </summary>
		/// 
		/// <returns>A <see cref="CaptionOrientation"/> enumeration value.</returns>
		/// 
		/// <remarks>
		/// <p>This read-only property returns the caption orientation that is in effect based on the <see cref="CaptionOrientation"/> property and the TabLocation.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CaptionOrientation CaptionOrientationResolved
		{
			get
			{
				CaptionOrientation captionOrientation = this.CaptionOrientation;

				// The Default and DefaultPlus values are relative to the tab edge. Each resolves
				// to an absolute rotation from TabLocation. The Horizontal values are absolute and
				// pass through unchanged.
				switch ( captionOrientation )
				{
					// Default follows the edge. Top and Bottom give Horizontal, Left gives
					// HorizontalPlus270 and Right gives HorizontalPlus90.
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.Default:
					{
						switch ( this.TabLocation )
						{
							case Infragistics.Win.UltraWinTabs.TabLocation.Top:
							case Infragistics.Win.UltraWinTabs.TabLocation.Bottom:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.Horizontal;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Left:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Right:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus90;
							}
						}
						break;
					}
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.Horizontal:
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus90:
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus180:
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270:

						return this.CaptionOrientation;

					// Adds 90 degrees to the edge default. For example, Left has a default of 270,
					// and 270 + 90 wraps to 0, so the result is Horizontal.
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.DefaultPlus90:
					{
						switch ( this.TabLocation )
						{
							case Infragistics.Win.UltraWinTabs.TabLocation.Top:
							case Infragistics.Win.UltraWinTabs.TabLocation.Bottom:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus90;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Left:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.Horizontal;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Right:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus180;
							}
						}
						break;
					}
					// Adds 180 degrees to the edge default. For example, Right has a default of
					// 90, and 90 + 180 gives HorizontalPlus270.
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.DefaultPlus180:
					{
						switch ( this.TabLocation )
						{
							case Infragistics.Win.UltraWinTabs.TabLocation.Top:
							case Infragistics.Win.UltraWinTabs.TabLocation.Bottom:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus180;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Left:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus90;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Right:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270;
							}
						}
						break;
					}
					// Adds 270 degrees to the edge default. For example, Right has a default of
					// 90, and 90 + 270 wraps to 0, so the result is Horizontal.
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.DefaultPlus270:
					{
						switch ( this.TabLocation )
						{
							case Infragistics.Win.UltraWinTabs.TabLocation.Top:
							case Infragistics.Win.UltraWinTabs.TabLocation.Bottom:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Left:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus180;
							}
							case Infragistics.Win.UltraWinTabs.TabLocation.Right:
							{
								return Infragistics.Win.UltraWinTabs.CaptionOrientation.Horizontal;
							}
						}
						break;
					}
					default:
						break;
				}

				// Any combination the switches do not return from lands here, so callers always
				// receive an absolute orientation and never a Default* value.
				return Infragistics.Win.UltraWinTabs.CaptionOrientation.Horizontal;
			}
		}

		/// <summary>
		/// Returns a Boolean indicating if the object is represented vertically.
		/// </summary>
		/// <remarks>
		/// <p>This member is not intended to be used directly from your code.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool IsVerticalTab
		{
			get
			{
				// This depends only on TabLocation and ignores CaptionOrientation. A Left tab is
				// vertical even if its caption is resolved to Horizontal.
				switch ( this.TabLocation )
				{
					case Infragistics.Win.UltraWinTabs.TabLocation.Left:
					case Infragistics.Win.UltraWinTabs.TabLocation.Right:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Returns a Boolean indicating if the caption of the object is represented vertically.
		/// </summary>
		/// <remarks>
		/// <p>This member is not intended to be used directly from your code.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool IsVerticalCaption
		{
			get
			{
				// Only the 90 and 270 rotations run the caption along the vertical axis. 0 and 180
				// stay horizontal, even when the tab itself is vertical.
				switch ( this.CaptionOrientationResolved )
				{
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus90:
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Returns a Boolean indicating if the caption is rotated.
		/// </summary>
		/// <remarks>
		/// <p>This member is not intended to be used directly from your code.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool IsRotatedCaption
		{
			get
			{
				// The 180 and 270 rotations count as rotated. 90 does not, so this is not the same
				// set as IsVerticalCaption.
				switch ( this.CaptionOrientationResolved )
				{
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus180:
					case Infragistics.Win.UltraWinTabs.CaptionOrientation.HorizontalPlus270:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Specifies a value that determines how tab are actually drawn.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return buttonStyle; }
			set
			{
				if (buttonStyle == value) return;

				// An undefined UIElementButtonStyle value throws before it is stored.
				if( !System.Enum.IsDefined(typeof(UIElementButtonStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle) );

				buttonStyle = value;
				this.NotifyPropChange( TabPropertyIds.ButtonStyle );
			}
		}

		/// <summary>
		/// Returns or sets a value that determines the height of a tab when the <see cref="UltraTabControl.TabLocation"/> is set to <b>Top</b> or <b>Bottom</b>.
		/// </summary>
		/// <value>System.Int32 value representing a height. Default value is -1.</value>
		/// <remarks>
		/// <p class="body">The TabHeight property is used to set a specific height for the tabs in UltraTabControl.</p>
		/// </remarks>
		[LocalizedDescription("LD_TabSettings_P_TabHeight")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.TabHeightDefault)]
		public virtual int TabHeight
		{
			get
			{
				return this.tabHeight;
			}
			set
			{
				if (this.tabHeight == value)
					return;

				// As with TabWidth, -1 means unset and anything below it throws.
				if (value < -1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161"));

				this.tabHeight = value;
				this.NotifyPropChange(TabPropertyIds.TabHeight);
			}
		}

		internal bool IsTabHeightSet
		{
			// "Set" means any value other than -1, and that includes 0.
			get	{ return TabHeight != TabHeightDefault; }
		}
		
		/// <summary>
		/// Returns or sets a value that determines whether the images associated with the control are scaled.
		/// </summary>
		/// <value>A <see cref="ScaleImage"/> enumerator value representing a scaling option. The default value is OnlyWhenNeeded.</value>
		[LocalizedDescription("LD_TabSettings_P_ScaleImages")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.ScaleImageDefault)]
		public virtual Infragistics.Win.UltraWinTabs.ScaleImage ScaleImages									 
		{
			get { return scaleImage; }
			set
			{
				if (scaleImage == value) return;

				// An undefined ScaleImage value throws before it is stored.
				if( !System.Enum.IsDefined(typeof(ScaleImage), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ScaleImage) );

				scaleImage = value;
				this.NotifyPropChange( TabPropertyIds.ScaleImages );
			}
		}

		/// <summary>
		/// Determines the size of the space allocated for tab item images.
		/// </summary>
		/// <value>A size representing the space allocated for images displayed on an <see cref="UltraTab"/> in the control. The default value is 16, 16.</value>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TabSettings_P_ImageSize")]
		public virtual System.Drawing.Size ImageSize
		{
			get { return imageSize; }
			set
			{
				// Size compares by value, so assigning an equal size raises no change.
				if (imageSize == value)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_162") );

				imageSize = value;
				this.NotifyPropChange( TabPropertyIds.ImageSize );
			}
		}

		/// <summary>
		/// Determines if the ImageSize property needs to be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedImageSize()
		{
			// ImageSize has no DefaultValue attribute, because Size is a struct. This method and
			// ResetImageSize take over that role by comparing against 16x16.
			return TabSettings.ImageSizeDefault != this.ImageSize;
		}

		/// <summary>
		/// Resets the ImageSize property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSize()
		{
			// This goes through the setter, so a change notification fires only if the size
			// actually differed.
			this.ImageSize = TabSettings.ImageSizeDefault;
		}

		/// <summary>
		/// Returns or sets a value that determines how hotkey prefix characters in tab captions are drawn.
		/// </summary>
		/// <value>A <see cref="System.Drawing.Text.HotkeyPrefix"/> enumeration value indicating how hotkey prefixes are to be interpreted.</value>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_HotkeyPrefix")]
		[DefaultValue(TabSettings.HotKeyPrefixDefault)]
		public virtual HotkeyPrefix HotkeyPrefix
		{
			get { return hotkeyPrefix; }
			set
			{
				if (hotkeyPrefix == value) return;

				// An undefined HotkeyPrefix value throws before it is stored.
				if( !System.Enum.IsDefined(typeof(HotkeyPrefix), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(HotkeyPrefix) );

				hotkeyPrefix = value;
				this.NotifyPropChange( TabPropertyIds.HotkeyPrefix );
			}
		}

		/// <summary>
		/// Specifies the <see cref="ImageList"/> to be used to hold images to be displayed on the control's <see cref="UltraTab"/> objects.
		/// </summary>
		/// <value>An ImageList object containing the images to be associated with the tab control.</value>
		[LocalizedDescription("LD_TabSettings_P_ImageList")]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Appearance")]				 
		public virtual System.Windows.Forms.ImageList ImageList
		{
			get { return imageList; }
			set
			{
				if (imageList == value) return;

				// The ImageList is held by reference. Equality is reference identity, so assigning
				// the same list again does nothing.
				imageList = value;
				this.NotifyPropChange( TabPropertyIds.ImageList );
			}
		}		

		/// <summary>
		/// Returns or sets a value that determines whether the UltraTabControl draws scroll buttons like those seen in VisualStudio.Net or like traditional Windows buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.ScrollArrowStyleDefault)]
		[LocalizedDescription("LD_TabSettings_P_ScrollArrowStyle")]
		public virtual ScrollArrowStyle ScrollArrowStyle
		{
			get { return scrollArrowStyle; }
			set
			{
				if (scrollArrowStyle == value) return;

				// An undefined ScrollArrowStyle value throws before it is stored.
				if( !System.Enum.IsDefined(typeof(ScrollArrowStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ScrollArrowStyle) );

				scrollArrowStyle = value;
				this.NotifyPropChange( TabPropertyIds.ScrollArrowStyle );
			}
		}
		 
		/// <summary>
		/// Specifies the amount of space to reserve along the sides of the UltraTabControl's <see cref="UltraTab"/>s when <see cref="UltraTabControl.TabLocation"/> is set to Top or Bottom.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_Padding")]
		[LocalizedCategory("LC_Appearance")]							 
		public virtual Size Padding
		{
			get { return padding; }
			set
			{
				if (padding == value)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_163") );

				padding = value;
				this.NotifyPropChange( TabPropertyIds.Padding );
			}
		}

		/// <summary>
		/// Determines if the Padding property needs to be serialized.
		/// </summary>
		protected virtual bool ShouldSerializedPadding()
		{
			// Padding has no DefaultValue attribute. This comparison against 2x2 stands in for it.
			return TabSettings.PaddingDefault != this.Padding;
		}

		/// <summary>
		/// Resets the Padding property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPadding()
		{
			// This goes through the setter, so nothing is raised if Padding is already 2x2.
			this.Padding = TabSettings.PaddingDefault;
		}

		/// <summary>
		/// Returns or sets a value that determines the maximum number of <see cref="UltraTab"/> objects that can fit within a row prior to falling onto another row.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.TabsPerRowDefault)]
		[LocalizedDescription("LD_TabSettings_P_TabsPerRow")]
		public virtual int TabsPerRow
		{
			get { return tabsPerRow; }
			set
			{
				if (tabsPerRow == value) 
					return;

				// At least one tab per row is required. Both 0 and negative values throw.
				if (value < 1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_164"));

				tabsPerRow = value;
				this.NotifyPropChange( TabPropertyIds.TabsPerRow );
			}
		}

		/// <summary>
		/// Returns or sets a value that determines the maximum width of an <see cref="UltraTab"/>.
		/// </summary>
		/// <value>System.Int32 value representing the the maximum width of an <see cref="UltraTab"/>. Default value is 0.</value>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TabSettings_P_MaxTabWidth")]
		[DefaultValue(TabSettings.MaxTabWidthDefault)]
		public virtual int MaxTabWidth
		{
			get
			{
				return this.maxTabWidth;
			}
			set
			{
				if (this.maxTabWidth == value)
					return;

				// 0 is both the default and the smallest allowed value. Negative widths throw.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", value, string.Format("MaxTabWidth must be at least {0}", TabSettings.MaxTabWidthDefault));

				this.maxTabWidth = value; 
				this.NotifyPropChange(TabPropertyIds.MaxTabWidth);
			}
		}

		#region Base Class Overrides
		/// <summary>
		/// Called when a sub object's property has changed.
		/// </summary>
		/// <param name="propChange">Information about the sub-object's property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Checks run in a fixed order: tab area, hot-track, selected, then tab. At most one
			// branch fires, so a change is re-raised under only one property id. The Has checks
			// come first so that a holder with no appearance is never asked for its
			// RootAppearance.
			if ( this.HasTabAreaAppearance &&
				propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( TabPropertyIds.TabAreaAppearance, propChange );
			}
			else

				if ( this.HasHotTrackTabAppearance &&
				propChange.Source == this.hotTrackTabAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance, propChange );
			}
			else
				if ( this.HasSelectedTabAppearance &&
				propChange.Source == this.selectedTabAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance, propChange );
			}
			else
				if ( this.HasTabAppearance &&
				propChange.Source == this.tabAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( TabPropertyIds.TabAppearance, propChange );
			}

			// The base handler runs after the specific notification, so listeners see the property
			// id first and then whatever general handling the base class does.
			base.OnSubObjectPropChanged( propChange );
		}
		#endregion //Base Class Overrides

		#region Misc
		/// <summary>
		/// Resets the properties of an object in this collection back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void Reset()
		{
			// Every step goes through a setter or a Reset method, so only the values that actually
			// change raise notifications. Appearance resets notify only when an appearance
			// existed.
			this.HotTracking = HotTrackingDefault;
			this.ResetHotTrackTabAppearance();
			this.ResetImageSize();
			this.ResetInterTabSpacing();
			this.ResetPadding();
			this.ResetSelectedTabAppearance();
			this.ResetTabAppearance();
			this.ResetTabAreaAppearance();
			this.ResetTag();

			// Enum defaults assigned here pass the setters' IsDefined checks, so a Reset cannot
			// throw on these.
			this.TabSizing = TabSizing.Default;
			this.TabButtonStyle = UIElementButtonStyle.Default;
			this.TabStyle = TabStyle.Default;

			this.AutoSelect = DefaultableBoolean.Default;
			this.AutoSelectDelay = TabSettings.AutoSelectDelayDefault;
			this.ShowToolTips = TabSettings.ShowToolTipsDefault;

			this.TabLocation = TabSettings.TabLocationDefault;
			this.ShowCloseButton = TabSettings.ShowCloseButtonDefault;
			this.ShowButtonSeparators = TabSettings.ShowButtonSeparatorsDefault;
			this.ScrollButtons = TabSettings.ScrollButtonsDefault;
			this.TabWidth = TabSettings.TabWidthDefault;
			this.CaptionOrientation = CaptionOrientation.Default;
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.HotkeyPrefix = TabSettings.HotKeyPrefixDefault;
			// Setting this to null clears the reference and raises a change only if a list was
			// assigned.
			this.ImageList = null;
			this.ScrollArrowStyle = TabSettings.ScrollArrowStyleDefault;
			this.TabsPerRow = TabSettings.TabsPerRowDefault;
			this.TabHeight = TabSettings.TabHeightDefault;
			this.ScaleImages = TabSettings.ScaleImageDefault;
			this.MaxTabWidth = TabSettings.MaxTabWidthDefault;
		}

		/// <summary>
		/// Determines if any members of the object need to be serialized.
		/// </summary>
		/// <returns>True if any member differs from its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerialize()
		{
			// The check short-circuits on the first non-default member. The appearance entries
			// delegate to their holders, which return false when no appearance exists, so nothing
			// is allocated.
			return 
				this.HotTracking != TabSettings.HotTrackingDefault ||
				this.ShouldSerializeTabAreaAppearance() ||
				this.TabSizing != TabSizing.Default ||
				this.TabButtonStyle != UIElementButtonStyle.Default ||
				this.TabStyle != TabStyle.Default ||
				this.ShowToolTips != TabSettings.ShowToolTipsDefault ||
				this.AutoSelect != DefaultableBoolean.Default ||
				this.AutoSelectDelay != TabSettings.AutoSelectDelayDefault ||
				this.ShouldSerializeTabAppearance() ||
				this.ShouldSerializeSelectedTabAppearance() ||
				this.ShouldSerializeHotTrackTabAppearance() ||
				this.TabLocation != TabSettings.TabLocationDefault ||
				this.ShowCloseButton != TabSettings.ShowCloseButtonDefault ||
				this.ScrollButtons != TabSettings.ScrollButtonsDefault ||
				this.ShowButtonSeparators != TabSettings.ShowButtonSeparatorsDefault ||
				this.ShouldSerializedInterTabSpacing() ||
				this.TabWidth != TabSettings.TabWidthDefault ||
				this.CaptionOrientation != CaptionOrientation.Default ||
				this.ButtonStyle != UIElementButtonStyle.Default ||
				this.TabHeight != TabSettings.TabHeightDefault ||
				this.ScaleImages != TabSettings.ScaleImageDefault ||
				this.ShouldSerializedImageSize() ||
				this.HotkeyPrefix != TabSettings.HotKeyPrefixDefault ||
				null != this.ImageList ||
				this.ScrollArrowStyle != TabSettings.ScrollArrowStyleDefault ||
				this.ShouldSerializedPadding() ||
				this.TabsPerRow != TabSettings.TabsPerRowDefault ||
				this.MaxTabWidth != TabSettings.MaxTabWidthDefault;
		}
		#endregion //Misc

    }
	#endregion // TabSettings
}
