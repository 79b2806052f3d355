using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient, System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged
    {
        #region MenuSettings
        /// <summary>
        /// Gets the custom menu settings.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Data"),LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_MenuSettings")]
        public MenuSettings MenuSettings
        {
            get
            {
                if (this.menuSettings == null)
                {
                    this.menuSettings = new MenuSettings(this);
                    this.menuSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                }

                return this.menuSettings;
            }
        }

        protected bool ShouldSerializeMenuSettings()
        {
            // The getter creates menuSettings on first access, so the field read below is never
            // null.
            if (this.MenuSettings.ShouldSerialize())
                return true;

            // ForceSerialization makes the settings persist even when every property in them is at
            // its default.
            return this.menuSettings.ForceSerialization;
        }

        /// <summary>
        /// Resets the MenuSettings property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMenuSettings()
        {
            if (this.menuSettings != null)
                this.menuSettings.Reset();
        }
        #endregion // MenuSettings

        #region MergedTools

        /// <summary>
        /// Returns the collection of tools that are merged from the tools collections of the toolbars managers.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Data"),LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_MergedTools")]
        public MergedToolsCollection MergedTools
        {
            get
            {
                if ( null == this.mergedTools )
                {
                    this.mergedTools = new MergedToolsCollection(this);
                    this.mergedTools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.mergedTools;
            }
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeMergedTools()
        {
            // An empty or never-created collection is not persisted.
            if ( null != this.mergedTools && 0 < this.mergedTools.Count)
                return true;

            return false;
        }

        /// <summary>
        /// Resets the MergedTools property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ResetMergedTools()
        {
            if ( null != this.mergedTools )
            {
                // The handler is unhooked before the collection is dropped, so a stale collection
                // cannot raise changes on this manager. The next access to MergedTools creates a
                // new, empty collection.
                this.mergedTools.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                this.mergedTools = null;
            }
        }

        #endregion //MergedTools

        #region MiniToolbar

        /// <summary>
        /// Gets the <b>MiniToolbar</b>[Read Only] settings associated with the component. 
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_MiniToolbar")]
        public MiniToolbar MiniToolbar
        {
            get
            {
                if (this.miniToolbar == null)
                {
                    this.miniToolbar = new MiniToolbar(this);
                    this.miniToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.miniToolbar;
            }
        }

        internal bool HasMiniToolbar
        {
            get { return null != this.miniToolbar; }
        }

        internal bool ShouldSerializeMiniToolbar() 
        {
            // The field is checked instead of the property so that serialization never creates the
            // MiniToolbar just to query it.
            return this.HasMiniToolbar ? this.miniToolbar.ShouldSerialize() : false;
        }

        #endregion // MiniToolbar

        #region NavigationToolbar

        /// <summary>
        /// Gets the navigation toolbar.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_NavigationToolbar")]
        public NavigationToolbar NavigationToolbar
        {
            get
            {
                if (null == this.navigationToolbar)
                {
                    this.navigationToolbar = new NavigationToolbar(this);
                    this.navigationToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.navigationToolbar;
            }
        }

        internal bool HasNavigationToolbar
        {
            get { return null != this.navigationToolbar; }
        }

        internal bool ShouldSerializeNavigationToolbar() 
        {
            // Without this check, reading NavigationToolbar would create the object. The
            // HasNavigationToolbar check avoids that when nothing was ever set.
            return this.HasNavigationToolbar ? this.NavigationToolbar.ShouldSerialize() : false;
        }
        #endregion //NavigationToolbar

        #region Office2007UICompatibility

		/// <summary>
		/// Gets or sets a value that indicates whether the UltraToolbarsManager is restricted to the styles
		/// that are compatible with Office 2007.
		/// </summary>
		[ DefaultValue (true), 
		LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Office2007UICompatibility") ]
		public bool Office2007UICompatibility
		{
			get
			{
				return this.office2007UICompatibility;
			}
			set
			{
				if ( value != this.office2007UICompatibility )
				{
					// Block if there's no top level form using this control, unless we're in design mode
					if ( value && this.DockWithinContainer != null )
					{
						Form form = this.DockWithinContainer as Form;
						if ( form == null || ( !this.IsDesignMode && !form.TopLevel ) )
							throw new InvalidOperationException( SR.GetString("CannotEnableCompatibilityWhenNotOnTopLevelForm") );
					}

					// Remember the old EnforceOffice2007Resolution value.
					// 
					bool oldEnforceOffice2007Resolution = this.EnforceOffice2007Resolution;

					this.office2007UICompatibility = value;

					// If the EnforceOffice2007Resolution value is different from what it was previously, we need to
					// notify the UltraToolbarsManagerUIElement.
					// 
					if ( this.EnforceOffice2007Resolution != oldEnforceOffice2007Resolution )
						this.OnEnforceOffice2007ResolutionChanged();

					this.NotifyPropChange( PropertyIds.Office2007UICompatibility );
				}
			}
		}

		#endregion //Office2007UICompatibility
        
        #region OptionSets

        /// <summary>
        /// A collection of OptionSet objects.
        /// </summary>
		[Editor(typeof(OptionSetsCollectionTypeEditor), typeof(UITypeEditor)), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Data"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_OptionSets")]
        public OptionSetsCollection OptionSets
        {
            get
            {
                if ( null == this.optionSets )
                {
                    this.optionSets = new OptionSetsCollection(this);
                    this.optionSets.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.optionSets;
            }
        }

        /// <summary>
        /// Determines if the OptionSets property should be persisted at design time.
        /// </summary>
        /// <returns>True if the OptionSets property should be persisted at design time, false otherwise</returns>
        /// <seealso cref="OptionSets"/>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeOptionSets()
        {
            if ( null != this.optionSets && 0 < this.optionSets.Count)
                return true;

            return false;
        }

        /// <summary>
        /// Resets the OptionSets property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ResetOptionSets()
        {
            if ( null != this.optionSets)
            {
                // At design time with inherited option sets, only the locally added items are
                // removed and the inherited ones are kept. The index steps back after each
                // RemoveAt so that the item shifted into the slot is not skipped.
                if (this.DesignMode && this.hasInheritedOptionSets)
                {
                    for (int i = 0; i < this.optionSets.Count; i++)
                    {
                        if (!this.optionSets[i].Inherited)
                        {
                            this.optionSets.RemoveAt(i);
                            i--;
                        }
                    }
                    return;
                }

                this.optionSets.Clear();
            }
        }
        #endregion // OptionSets

        #region Ribbon

        /// <summary>
        /// Gets the ribbon.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_MouseHookEventArgs_P_Ribbon")]
        public Ribbon Ribbon
        {
            get
            {
                if (null == this.ribbon)
                {
					this.ribbon = new Ribbon(this);
                    this.ribbon.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.ribbon;
            }
        }

		internal bool HasRibbon
		{
			get { return null != this.ribbon; }
		}

		internal bool ShouldSerializeRibbon() 
		{
			// The ribbon is only queried if it already exists, so design-time serialization does
			// not create it.
			return this.HasRibbon ? this.Ribbon.ShouldSerialize() : false;
		}

        #endregion // Ribbon

        #region RightAlignedMenus

		/// <summary>
		/// Determines whether menus should be aligned to the right edge of the toolbar.
		/// </summary>
        [DefaultValue(DefaultableBoolean.Default), LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_RightAlignedMenus")]
		public DefaultableBoolean RightAlignedMenus
		{
			get
			{
				return this.rightAlignedMenus;
			}
			set
			{
				if ( value != this.rightAlignedMenus )
				{
					this.rightAlignedMenus = value;
					this.NotifyPropChange( PropertyIds.RightAlignedMenus );
				}
			}
		}

		#endregion //RightAlignedMenus

		#region RuntimeCustomizationOptions

		/// <summary>
		/// Determines whether toolbars, menus, and the QuickCustomize button can be customized at run-time.
		/// </summary>
        [DefaultValue(RuntimeCustomizationOptions.All), Editor(typeof(FlagsEnumUITypeEditor), typeof(UITypeEditor)), LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_RuntimeCustomizationOptions")]
		public RuntimeCustomizationOptions RuntimeCustomizationOptions
		{
			get
			{
				return this.runtimeCustomizationOptions;
			}
			set
			{
				if (value != this.runtimeCustomizationOptions)
				{
					this.runtimeCustomizationOptions = value;
					this.NotifyPropChange( PropertyIds.RuntimeCustomizationOptions );
				}
			}
		}

		#endregion //RuntimeCustomizationOptions

		#region SaveSettingsFormat
        /// <summary>
        /// Defines the default format of the output of the save settings, which in turn defines the
        /// format used to load the data.
        /// </summary>
        [LocalizedCategoryAttribute2("LC_Serialization")]
        [DefaultValue(SaveSettingsFormat.Binary)]
        [LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_SaveSettingsFormat")]
        public SaveSettingsFormat SaveSettingsFormat
        {
            get
            {
                return this.saveSettingsFormat;
            }
            set
            {
                // No change notification is raised here, and any value is accepted. This setting
                // only picks the format used for saving and loading settings.
                this.saveSettingsFormat = value;
            }
        }
        #endregion // SaveSettingsFormat
        
        #region ShowFontNamesInFont

		/// <summary>
		/// Gets or sets a value determining if the font names of the font tool are shown in their own font.
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowFontNamesInFont") ]
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.showFontNamesInFont;
			}
			set
			{
				if ( value != this.showFontNamesInFont )
				{
					this.showFontNamesInFont = value;

					// An editor that already exists is updated directly because it holds its own
					// copy of the flag.
					if ( this.fontEditor != null )
						this.fontEditor.ShowFontNamesInFont = value;

					this.NotifyPropChange( PropertyIds.ShowFontNamesInFont );
				}
			}
		}

        /// <summary>
        /// Determines if the ShowFontNamesInFont property should be persisted at design time.
        /// </summary>
        /// <seealso cref="ShowFontNamesInFont"/>
        protected bool ShouldSerializeShowFontNamesInFont() 
        {
			// The default is true, so only false is persisted.
			return false == this.showFontNamesInFont;
        }

        /// <summary>
        /// Resets the ShowFontNamesInFont property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowFontNamesInFont()
        {
			this.ShowFontNamesInFont = true;
        }

        #endregion //ShowFontNamesInFont

        #region ShowFullMenusDelay

        /// <summary>
        /// Gets or sets the number of milliseconds before the entire menu is displayed on the end-user's screen.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">When the value being set is less than 0.</exception>
		[ LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowFullMenusDelay") ]
		public int ShowFullMenusDelay
		{
			get
			{
				return this.showFullMenusDelay;
			}
			set
			{
                if (value != this.showFullMenusDelay)
                {
                    // Zero is allowed. The default delay is 5000 ms, and that is the value
                    // ShouldSerialize and Reset use.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_100"), SR.GetString("LE_V2_Exception_98"));

				    this.showFullMenusDelay = value;

                    this.NotifyPropChange( PropertyIds.ShowFullMenusDelay );
                }
			}
		}

        /// <summary>
        /// Determines if the ShowFullMenusDelay property should be serialized at design time.
        /// </summary>
        /// <seealso cref="ShowFullMenusDelay"/>
        protected internal bool ShouldSerializeShowFullMenusDelay()
        {
            return this.showFullMenusDelay != 5000;
        }

        /// <summary>
        /// Resets the ShowFullMenusDelay property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowFullMenusDelay()
        {
            this.ShowFullMenusDelay = 5000;
        }

        #endregion //ShowFullMenusDelay

		#region ShowMenuShadows

		/// <summary>
		/// Gets a value determining if the tool popups associated with this UltraToolbarsManager should display dropshadows
		/// when displayed. 
		/// </summary>
		[ LocalizedCategoryAttribute2("LC_Appearance")
		, LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowMenuShadows")
		]
		public DefaultableBoolean ShowMenuShadows
		{
			get
			{
				return this.showMenuShadows;
			}

            set
            {
                if ( value != this.showMenuShadows )
                {
                    this.showMenuShadows = value;
                    this.NotifyPropChange( PropertyIds.ShowMenuShadows );
                }
            }
		}

        /// <summary>
        /// Determines if the ShowMenuShadows property should be persisted at design time.
        /// </summary>
        /// <seealso cref="ShowMenuShadows"/>
        protected bool ShouldSerializeShowMenuShadows() 
        {
            return this.showMenuShadows != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the ShowMenuShadows property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowMenuShadows()
        {
            this.ShowMenuShadows = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets the resolved value of the ShowMenuShadows property.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        , Browsable( false )
        ]
        public bool ShowMenuShadowsResolved
        {
            get 
            {
				// During customization no shadows are shown, whatever the explicit value is.
				if (this.Customizing)
					return false;

				if ( this.showMenuShadows != DefaultableBoolean.Default )
					return this.showMenuShadows == DefaultableBoolean.True;

				// With Default, shadows are shown only for non-Office2000 styles other than
				// VisualStudio2005.
				bool retValue = false;

				if (this.IsNonOffice2000Style)
					retValue = this.StyleResolved != ToolbarStyle.VisualStudio2005;

				return retValue;
            }
        }

		#endregion //ShowMenuShadows

        #region ShowQuickCustomizeButton
		/// <summary>
        /// Indicates whether the Quick Customize button is displayed.
		/// </summary>
        [ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowQuickCustomizeButton") ]
		public bool ShowQuickCustomizeButton
		{
			get
			{
				return this.showQuickCustomizeButton;
			}

            set
            {
                if ( value != this.showQuickCustomizeButton )
                {
                    this.showQuickCustomizeButton = value;
                    this.NotifyPropChange( PropertyIds.ShowQuickCustomizeButton );
                }
            }
		}

        /// <summary>
        /// Determines if the ShowQuickCustomizeButton property should be persisted at design time.
        /// </summary>
        /// <seealso cref="ShowQuickCustomizeButton"/>
        protected bool ShouldSerializeShowQuickCustomizeButton() 
        {
            return false == this.showQuickCustomizeButton;
        }

        /// <summary>
        /// Resets the ShowQuickCustomizeButton property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowQuickCustomizeButton()
        {
            this.ShowQuickCustomizeButton = true;
        }
        #endregion //ShowQuickCustomizeButton

        #region ShowShortcutsInToolTips

        /// <summary>
        /// Determines whether the ToolTips associated with each tool contains the Shortcut keys associated with it.
        /// </summary>
		[ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowShortcutsInToolTips")]
		public bool ShowShortcutsInToolTips
		{
			get
			{
				return this.showShortcutsInToolTips;
			}

            set
            {
                if ( value != this.showShortcutsInToolTips )
                {
                    this.showShortcutsInToolTips = value;
                    this.NotifyPropChange( PropertyIds.ShowShortcutsInToolTips );
                }
            }
		}

        /// <summary>
        /// Determines if the ShowShortcutsInToolTips property should be persisted at design time.
        /// </summary>
        /// <seealso cref="ShowShortcutsInToolTips"/>
        protected bool ShouldSerializeShowShortcutsInToolTips() 
        {
			// The default is false, so only true is persisted.
			return this.showShortcutsInToolTips;
        }

        /// <summary>
        /// Resets the ShowShortcutsInToolTips property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowShortcutsInToolTips()
        {
            this.ShowShortcutsInToolTips = false;
        }
        #endregion //ShowShortcutsInToolTips

        #region ShowToolTips
        
        /// <summary>
        /// Gets or sets the flag that indicates whether ToolTips are displayed when the cursor hovers over toolbar buttons.
        /// </summary>
        /// <remarks>
        /// <p><b>Note</b> When set to False, tooltips are not displayed. By default, this property is set to True.</p>
        /// </remarks>
        [ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ShowToolTips") ]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

            set
            {
                if ( value != this.showToolTips )
                {
                    this.showToolTips = value;
                    this.NotifyPropChange( PropertyIds.ShowToolTips );
                }
            }
		}

        /// <summary>
        /// Determines if the ShowToolTips property should be persisted at design time.
        /// </summary>
        /// <seealso cref="ShowToolTips"/>
        protected bool ShouldSerializeShowToolTips() 
        {
			// The default is true, so only false is persisted.
			return false == this.showToolTips;
        }

        /// <summary>
        /// Resets the ShowToolTips property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowToolTips()
        {
            this.ShowToolTips = true;
        }
        #endregion //ShowToolTips

        #region TransitionAreas

		/// <summary>
		/// Specifies which parts of the UI (menu bar, one or more toolbars, etc.) are allowed to participate in smooth color transitioning.
		/// </summary>
		[ Editor(typeof(Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))
		, DefaultValue(Infragistics.Win.UltraWinToolbars.ToolbarTransitionAreas.Default)
		, LocalizedCategoryAttribute2("LC_Behavior")
		, LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_TransitionAreas")
		]
		public ToolbarTransitionAreas TransitionAreas
		{
			get
			{
				return this.transitionAreas;
			}
			set
			{
				if ( value == this.transitionAreas )
					return;

				this.transitionAreas = value;
				this.NotifyPropChange( PropertyIds.TransitionAreas );
			}
		}

        /// <summary>
        /// Gets the resolved value of the TransitionAreas property.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        , Browsable( false )
        , EditorBrowsable( EditorBrowsableState.Advanced )
        ]
        public ToolbarTransitionAreas TransitionAreasResolved
        {
            get 
			{
				// No transitions in design mode or in high contrast mode.
				// 
				if ( ( this.IsDesignMode ) || ( Utilities.IsHighContrast ) )
					return ToolbarTransitionAreas.None;

                ToolbarTransitionAreas resolvedValue = this.transitionAreas;

				// Default maps to the style's transition areas: Ribbon for Office2007 and
				// Office2010, MainMenuTools for WindowsVista, and None for all other styles.
				if ( resolvedValue == ToolbarTransitionAreas.Default )
				{
					switch ( this.StyleResolved )
					{
						case (ToolbarStyle.Office2000):
						case (ToolbarStyle.OfficeXP):
						case (ToolbarStyle.Office2003):
						case (ToolbarStyle.VisualStudio2005):
						case (ToolbarStyle.ScenicRibbon):
							resolvedValue = ToolbarTransitionAreas.None;
							break;

						case (ToolbarStyle.Office2007):
						case (ToolbarStyle.Office2010):
							resolvedValue = ToolbarTransitionAreas.Ribbon;
							break;

						case (ToolbarStyle.WindowsVista):
							resolvedValue = ToolbarTransitionAreas.MainMenuTools;
							break;

						default:
							resolvedValue = ToolbarTransitionAreas.None;
							break;
					}
				}

				// On Office2010 the Ribbon transition bit is removed while the ribbon sits on the
				// glass area. This applies even when TransitionAreas was set explicitly, and every
				// other bit is kept.
				if ( this.StyleResolved == ToolbarStyle.Office2010 && this.ribbon != null && this.ribbon.IsOnGlassArea )
					resolvedValue &= ~ToolbarTransitionAreas.Ribbon;

				return resolvedValue;
            }
        }

        #endregion //TransitionAreas
        
        #region StyleResolved
		/// <summary>
		/// Gets the resolved value of the <see cref="Style"/> property.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ToolbarStyle StyleResolved
		{
			get 
			{
				if ( this.cachedResolvedStyle == ToolbarStyle.Default )
				{
					object val;

					if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.Style, out val ) )
					{
						ToolbarStyle style = ToolbarStyle.OfficeXP;
						
						// If this is an MdiChildManager, then it needs to resolve to the Style of its
						// MdiParentManager to have consistent looking UI among ToolbarsManagers in an
						// MDI environment.
						//
						if ( this.mdiParentManager != null )
							style = this.mdiParentManager.StyleResolved;
						else if ( ( this.HasRibbon && this.Ribbon.VisibleResolved )
							|| this.FormDisplayStyleResolved == Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable
							|| this.FormDisplayStyleResolved == Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed )
							style = ToolbarStyle.Office2007;
						
						// Office2007 style has precedence over Win Vista style
						else if ( this.HasNavigationToolbar && this.NavigationToolbar.VisibleResolved )
							style = ToolbarStyle.WindowsVista;
						
						// When the context calls for Office2007 but the explicit style is
						// WindowsVista, the style passed in is Office2007. This way a Vista
						// setting does not override the Office2007 look that the ribbon or rounded
						// form needs.
						if ( style == ToolbarStyle.Office2007 && this.style == ToolbarStyle.WindowsVista )
							val = StyleUtils.CachePropertyValue( 
								this, 
								StyleUtils.CustomProperty.Style, 
								ToolbarStyle.Office2007, 
								ToolbarStyle.Default, 
								style );
						else if ( !this.EnforceOffice2007Resolution || this.style == ToolbarStyle.ScenicRibbon || this.style == ToolbarStyle.Office2010 )
							val = StyleUtils.CachePropertyValue( 
								this, 
								StyleUtils.CustomProperty.Style, 
								this.style, 
								ToolbarStyle.Default, 
								style );
						else
							val = this.ComponentRole.CachePropertyValue( null, null, new object[] { ToolbarStyle.Default }, ToolbarStyle.Office2007, 2 );
					}

					// The resolved value is cached here and Default works as the "not yet
					// resolved" marker. Anything that changes the inputs above has to reset this
					// cache, as the Style setter does with ResetCachedResolvedStyle.
					this.cachedResolvedStyle = (ToolbarStyle)val;

					// When the cached style value is set to WindowsVista, we need to determine
					// if this is really a WinVista style toolbar or one that should be converted
					// to an Office2007 style toolbar.
					if (this.cachedResolvedStyle == ToolbarStyle.WindowsVista)
					{
						// A cached WindowsVista value can come from the role or the explicit
						// style. It is still upgraded to Office2007 when a ribbon is visible or
						// the form display style is anything other than Standard.
						if ( ( this.HasRibbon && this.Ribbon.VisibleResolved ) || this.FormDisplayStyleResolved != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard )
							this.cachedResolvedStyle = ToolbarStyle.Office2007;
					}
				}
                
                return this.cachedResolvedStyle;
            }
		}
		#endregion // StyleResolved
		
		#region Style
		/// <summary>
		/// Gets or sets the style to use for the menus and toolbars managed by this UltraToolbarsManager component.
		/// </summary>
        [ LocalizedCategoryAttribute2("LC_Appearance")
        , LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Style")
        ]
		public ToolbarStyle Style
		{
			get 
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					// Undefined numeric casts into ToolbarStyle are rejected before any state
					// changes.
					if ( false == Enum.IsDefined( typeof( ToolbarStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_101") );

					// Only the compatible styles can be set while the Office 2007 resolution is enforced.
					//
					if ( this.EnforceOffice2007Resolution &&
							  value != ToolbarStyle.Default && 
							  value != ToolbarStyle.ScenicRibbon &&
							  value != ToolbarStyle.Office2007 &&
						      value != ToolbarStyle.WindowsVista &&
                               value != ToolbarStyle.Office2010)
						throw new InvalidOperationException( SR.GetString("ChangeChangeStyleWhenCompatibilityIsEnabled") );

					// The cache is cleared before the new style is stored, so any StyleResolved
					// read after this point, including in the notification handlers below,
					// resolves against the new value.
					this.ResetCachedResolvedStyle();

					this.style = value;

					// Clean up the expand button
					if ( this.menuExpandButton2003 != null )
					{
						this.menuExpandButton2003.Dispose();
						this.menuExpandButton2003 = null;
					}

					this.NotifyPropChange( PropertyIds.Style );
					this.SynchronizeToolbarFormBorderStyle();
					this.SynchronizeFormBorderStyle( false );

					// Open popups are closed here because they were drawn with the old style.
					this.PopupManager.CloseAllPopups( );
				}
			}
		}

        /// <summary>
        /// Determines if the Style property should be persisted at design time.
        /// </summary>
        /// <seealso cref="Style"/>
		protected internal bool ShouldSerializeStyle() 
        {
			return this.style != ToolbarStyle.Default;
        }

        /// <summary>
        /// Resets the Style property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetStyle()
        {
            this.Style = ToolbarStyle.Default;
        }
		#endregion //Style

		#region Toolbars

		/// <summary>
		/// ToolbarsCollection object with one or more Toolbar objects.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		,LocalizedCategoryAttribute2("LC_Data")
		,LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Toolbars")
		]
		public ToolbarsCollection Toolbars
		{
			get 
			{
				if ( this.toolbars == null )
				{
				    this.toolbars = new ToolbarsCollection(this);
					this.toolbars.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.toolbars;
			}
		}
        
        /// <summary>
        /// Determines if the Toolbars property should be persisted at design time.
        /// </summary>
        /// <returns>True if the Toolbars property should be persisted at design time, false otherwise</returns>
        /// <seealso cref="Toolbars"/>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeToolbars()
        {
			if ( null != this.toolbars && 0 < this.toolbars.Count)
			    return true;

			return false;
        }

        /// <summary>
        /// Resets the Toolbars property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ResetToolbars()
        {
			if ( null != this.toolbars )
			{
				// Inherited toolbars survive a design-time reset. Only the non-inherited ones are
				// removed, and the index is decremented after each removal so the next item is not
				// skipped.
				if (this.DesignMode && this.hasInheritedToolbars)
				{
					for (int i = 0; i < this.toolbars.Count; i++)
					{
						if (!this.toolbars[i].Inherited)
						{
							this.toolbars.RemoveAt(i);
							i--;
						}
					}
					return;
				}

				this.toolbars.Clear();
			}
        }
		#endregion //Toolbars 
        
        #region ToolbarSettings

        /// <summary>
        /// Gets custom Toolbar settings.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedCategoryAttribute2("LC_Data")
		,LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ToolbarSettings")
		]
        public ToolbarSettings ToolbarSettings
        {
            get
            {
                if (this.toolbarSettings == null)
                {
                    this.toolbarSettings = new ToolbarSettings(this);
                    this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                }

                return this.toolbarSettings;
            }
        }

        /// <summary>
        /// Determines if the ToolbarSettings property should be persisted at design time.
        /// </summary>
        /// <returns>True if the ToolbarSettings property should be persisted at design time, false otherwise</returns>
        /// <seealso cref="ToolbarSettings"/>
        protected bool ShouldSerializeToolbarSettings()
        {
            // The getter creates toolbarSettings, so the field read below is never null.
            if (this.ToolbarSettings.ShouldSerialize())
                return true;

            return this.toolbarSettings.ForceSerialization;
        }

        /// <summary>
        /// Resets the ToolbarSettings property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetToolbarSettings()
        {
            if (this.toolbarSettings != null)
                this.toolbarSettings.Reset();
        }
        #endregion // ToolbarSettings

        #region ToolTipDisplayStyle
        /// <summary>
        /// Gets or sets a value that controls whether ToolTips for Tools are treated as pure text or Html.
        /// </summary>
		[LocalizedCategoryAttribute2("LC_Appearance")
		, LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_ToolTipDisplayStyle")
		]
        public ToolTipDisplayStyle ToolTipDisplayStyle
        {
            get
            {
                return this.toolTipDisplayStyle;
            }
            set
            {
                if (value != this.toolTipDisplayStyle)
                {
                    if ( false == Enum.IsDefined( typeof( ToolTipDisplayStyle ), value ) )
                        throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_127") );

                    this.toolTipDisplayStyle = value;
                    this.NotifyPropChange( PropertyIds.ToolTipDisplayStyle );
                }
            }
        }

        /// <summary>
        /// Determines if the ToolTipDisplayStyle property should be serialized at design time.
        /// </summary>
        /// <seealso cref="ToolTipDisplayStyle"/>
        protected internal bool ShouldSerializeToolTipDisplayStyle()
        {
            // Formatted is the default and is not persisted. Enum values that are not defined are
            // rejected in the setter.
            return this.toolTipDisplayStyle != ToolTipDisplayStyle.Formatted;
        }

        /// <summary>
        /// Resets the ToolTipDisplayStyle property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetToolTipDisplayStyle()
        {
            this.ToolTipDisplayStyle = ToolTipDisplayStyle.Formatted;
        }
        #endregion //ToolTipDisplayStyle

		#region Tools

		/// <summary>
		/// Gets the collection of tools.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		,LocalizedCategoryAttribute2("LC_Data")
		,LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_Tools")
		]
		public RootToolsCollection Tools
		{
			get 
			{
				if ( tools == null )
				{
					this.tools = new RootToolsCollection(this);
					this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.tools;
			}
		}
        
        /// <summary>
        /// Determines if the Tools property should be serialized at design time.
        /// </summary>
        /// <returns>True if the Tools property should be serialized at design time, false otherwise</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTools()
        {
			if ( null != this.tools && 0 < this.tools.Count)
			    return true;

			return false;
        }

        /// <summary>
        /// Resets the Tools property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ResetTools()
        {
			if ( null != this.tools )
			{
				// Inherited tools survive a design-time reset. Only the non-inherited ones are
				// removed, and the index is decremented after each removal so the next item is not
				// skipped.
				if (this.DesignMode && this.hasInheritedTools)
				{
					for (int i = 0; i < this.tools.Count; i++)
					{
						if (!this.tools[i].Inherited)
						{
							this.tools.RemoveAt(i);
							i--;
						}
					}
					return;
				}

				this.tools.Clear();
			}
        }
		#endregion //Tools 

		#region UseLargeImagesOnMenu

		/// <summary>
		/// Gets or sets a value that determines whether larger menu images are used.
		/// </summary>
        [ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_UseLargeImagesOnMenu") ]
		public bool UseLargeImagesOnMenu
		{
			get
			{
				return this.useLargeImagesOnMenu;
			}
			set
			{
				if ( value != this.useLargeImagesOnMenu )
				{
					this.useLargeImagesOnMenu = value;

					// We have to clear the bitmap cache because the undocked toolbars need repainting
					this.ClearBitmapCache( false );

					this.NotifyPropChange( PropertyIds.UseLargeImagesOnMenu );
				}
			}
		}

		/// <summary>
		/// Determines if the UseLargeImagesOnMenu property should be persisted at design time.
		/// </summary>
		/// <seealso cref="UseLargeImagesOnMenu"/>
         protected bool ShouldSerializeUseLargeImagesOnMenu()
		{
			// The default is false, so only true is persisted.
			return this.useLargeImagesOnMenu;
		}

		/// <summary>
		/// Resets the UseLargeImagesOnMenu property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseLargeImagesOnMenu()
		{
			this.UseLargeImagesOnMenu = false;
		}

		#endregion //UseLargeImagesOnMenu

		#region UseLargeImagesOnToolbar

		/// <summary>
		/// Gets or sets a value that determines whether larger toolbar images are used.
		/// </summary>
        [ LocalizedCategoryAttribute2("LC_Behavior"), LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_UseLargeImagesOnToolbar") ]
		public bool UseLargeImagesOnToolbar
		{
			get
			{
				return this.useLargeImagesOnToolbar;
			}
			set
			{
				if ( value != this.useLargeImagesOnToolbar )
				{
					this.useLargeImagesOnToolbar = value;

					// We have to clear the bitmap cache because the undocked toolbars need repainting
					this.ClearBitmapCache( false );

					this.NotifyPropChange( PropertyIds.UseLargeImagesOnToolbar );
				}
			}
		}

		/// <summary>
		/// Determines if the UseLargeImagesOnToolbar property should be persisted at design time.
		/// </summary>
		/// <seealso cref="UseLargeImagesOnToolbar"/>
        protected bool ShouldSerializeUseLargeImagesOnToolbar()
		{
			// The default is false, so only true is persisted.
			return this.useLargeImagesOnToolbar;
		}

		/// <summary>
		/// Resets the UseLargeImagesOnToolbar property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseLargeImagesOnToolbar()
		{
			this.UseLargeImagesOnToolbar = false;
		}

		#endregion //UseLargeImagesOnToolbar

		#region VerticalToolbarGrabHandleAppearance

        /// <summary>
        /// Returns or sets the appearance object associated with the grab handle for vertically oriented toolbars.
        /// </summary>
        [ LocalizedCategoryAttribute2("LC_Appearance")
        , LocalizedDescriptionAttribute2("LD_UltraToolbarsManager_P_VerticalToolbarGrabHandleAppearance")
        , DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
        ]
        public AppearanceBase VerticalToolbarGrabHandleAppearance
        {
            get
            {
                if ( null == this.verticalToolbarGrabHandleAppearanceHolder )
                {
                    this.verticalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
                    this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                // Adds the holder to the component's appearance holders so that it is cleaned up
                // when the component is disposed.
                //
				Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.verticalToolbarGrabHandleAppearanceHolder, this );

                return this.verticalToolbarGrabHandleAppearanceHolder.Appearance;
            }
            set
            {
				// Accessing Appearance creates the appearance object so we 
				// need to check against HasAppearance first.
				//
                if (this.verticalToolbarGrabHandleAppearanceHolder == null || false == this.verticalToolbarGrabHandleAppearanceHolder.HasAppearance || value != this.verticalToolbarGrabHandleAppearanceHolder.Appearance)
                {
                    if (this.verticalToolbarGrabHandleAppearanceHolder == null)
                    {
                        this.verticalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
                        this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

					Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.verticalToolbarGrabHandleAppearanceHolder, this );

                    this.verticalToolbarGrabHandleAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.VerticalToolbarGrabHandleAppearance );
                }
            }
        }

        /// <summary>
        /// Returns true if contents of the VerticalToolbarGrabHandleAppearance property have been modified.
        /// </summary>
        [Browsable(false)
		,DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public bool HasVerticalToolbarGrabHandleAppearance
        {
            get
            {
                // Accessing Appearance creates the appearance object so we 
                // need to check against HasAppearance instead.
                //
                return null != this.verticalToolbarGrabHandleAppearanceHolder && this.verticalToolbarGrabHandleAppearanceHolder.HasAppearance;
            }
        }


        #endregion // VerticalToolbarGrabHandleAppearance

    }
}
