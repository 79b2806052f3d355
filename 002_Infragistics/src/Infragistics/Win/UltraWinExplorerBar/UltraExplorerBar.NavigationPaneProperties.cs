namespace Infragistics.Win.UltraWinExplorerBar {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Runtime.Versioning;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win;
    using System.Windows.Forms.Design;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    #region UltraExplorerBar Class

    /// <summary>
    /// (Inherited from <see cref="UltraControlBase"/>)
    /// <p class="body">The UltraExplorerBar is a container object that allows you to easily display information and access tools in a familiar way.</p>
    /// </summary>
    /// <remarks>
    /// 	<p class="body">Like Microsoft Outlook, the UltraExplorerBar is split into two sections - the view pane and the navigation pane. The view pane, which can display anything a Panel can, is located above the navigation pane. The navigation pane contains one or more UltraExplorerBarGroup objects. Each group object contains an UltraExplorerBarItemsCollection object.</p>
    /// 	<p class="body">By clicking on an UltraExplorerBarGroup in the navigation pane, you activate that group and display its contents as defined in the UltraExplorerBarItemsCollection.</p>    
    /// </remarks>
    public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, System.Configuration.IPersistComponentSettings, IValidatorClient 
	{
		#region UseLargeGroupHeaderImages

		/// <summary>
		/// Returns or sets a value that determines whether the UltraExplorerBar displays large or small images in the group headers.
		/// </summary>
		/// <value>
		/// <para class="body">A value that determines whether the UltraExplorerBar displays large or small images in the group headers.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">The setting of the <b>UseLargeGroupHeaderImages</b> property only applies to the styles and view styles where the control uses the 32X32 Large images. Depending on the current <see cref="ViewStyle"/> and <see cref="Style"/> settings, <b>UseLargeGroupHeaderImages</b> property may have no affect since it will be ignored.</para>
		/// </remarks>
		/// <remarks>
		/// <para class="body">You can check the native value of the <see cref="Infragistics.Win.SystemMetrics.SmallIconSize"/> to get the size of the small image icons. Image sizes larger than this value are considered larger than the "small" images and thus to be large images.</para> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_UseLargeGroupHeaderImages")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseLargeGroupHeaderImages
		{
			get
			{
				return this.useLargeGroupHeaderImages;
			}

			set
			{
				if (value != this.useLargeGroupHeaderImages)
				{
					this.useLargeGroupHeaderImages = value;
					// Setting the flag makes GroupHeaderImageSize recompute on its next read.
					// Without it the previous size would stay cached.
					this.cachedGroupHeaderImageSizeDirty = true;
					this.DirtyEverything(true);

					this.NotifyPropChange(PropertyIds.UseLargeGroupHeaderImages);
				}
			}
		}

		/// <summary>
		/// Indicates whether the  contents of the <see cref="UseLargeGroupHeaderImages" /> property has been changed from default.
		/// </summary>
		protected bool ShouldSerializeUseLargeGroupHeaderImages()
		{
			// The value is serialized only when it is not Default, which matches what
			// ResetUseLargeGroupHeaderImages restores.
			return DefaultableBoolean.Default != this.useLargeGroupHeaderImages;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is DefaultableBoolean.Default.</p>		
		/// </remarks>

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeGroupHeaderImages()
		{
			this.UseLargeGroupHeaderImages = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns a value indicating whether large or small group header images will be displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property also takes into account the <see cref="ViewStyle"/> and the <see cref="Style"/> settings. If the <see cref="ViewStyle"/> and the <see cref="Style"/> settings determines the general style of the control regardless, for instance the <b>ViewStyle</b> is <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XPExplorerBar"/> and the <b>Style</b> is <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar"/>, in that case the <b>UseLargeGroupHeaderImagesResolved</b> will return true which makes the control use large images. In other words, the settings of the <see cref="UseLargeGroupHeaderImages"/> property is not applicable. On the other hand for instance if the <see cref="ViewStyle"/> is set to <see cref="UltraExplorerBarViewStyle.Standard"/> where it cannot determine whether to use large or small images by itself, then the <see cref="UseLargeGroupHeaderImages"/> property informs the UI as to whether it should use large or small images.</para>
		/// </remarks>
		/// <remarks>
		/// <para class="body">You can check the native value of the <see cref="Infragistics.Win.SystemMetrics.SmallIconSize"/> to get the size of the small image icons. Image sizes larger than this value are considered larger than the "small" images and thus to be large images.</para> 
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool UseLargeGroupHeaderImagesResolved
		{
			get
			{
				// Default resolves from Style: ExplorerBar and OutlookNavigationPane give large
				// images and every other style gives small ones. True and False apply regardless
				// of style.
				switch (this.UseLargeGroupHeaderImages)
				{
					case DefaultableBoolean.Default:
						if (this.IsExplorerBarStyle == false)
							return this.IsOutlookNavigationPaneStyle;

						return true;
					case DefaultableBoolean.True:
						return true;
					default:
						return false;
					case DefaultableBoolean.False:
						return false;
				}
			}
		}

		#endregion // UseLargeGroupHeaderImages

		#region UseLargeNavigationOverflowButtonImages

		/// <summary>
		/// Gets or sets whether the control will display the large or small navigation overflow button image.
		/// </summary>
		/// <value>
		/// <para class="body">A boolean value that determines whether the control displays the large navigation overflow button image. When set to True the large image is used. When set to False (the default) the small image is used.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">This property only applies to the <see cref="UltraExplorerBarStyle.OutlookNavigationPane"/> control style.
		/// If this property is set to false, the small image is used and the positioning for the <see cref="NavigationOverflowQuickCustomizeButtonUIElement"/> is adjusted accordingly.</para>
		/// <para class="body">The image itself must be specified through the <see cref="UltraExplorerBarStyleSettings.NavigationOverflowButtonImage">UltraExplorerBarStyleSettings.NavigationOverflowButtonImage</see> property.</para>
		/// <para class="body"><b>Note</b>: the images used by the various other UIElements on the control are determined by the control <see cref="Style"/>.</para>
		/// </remarks>
		/// <seealso cref="UseLargeGroupHeaderImages"/>
		/// <seealso cref="NavigationOverflowQuickCustomizeButtonUIElement"/>
		/// <seealso cref="UltraExplorerBarStyleSettings.NavigationOverflowButtonImage"/>
		[LocalizedDescription("LD_UltraExplorerBar_P_UseLargeNavigationOverflowButtonImages")]
		[LocalizedCategory("LC_Appearance")]
		public bool UseLargeNavigationOverflowButtonImages
		{
			get
			{
				return this.useLargeNavigationOverflowButtonImages;
			}
			set
			{
				if (value != this.useLargeNavigationOverflowButtonImages)
				{
					this.useLargeNavigationOverflowButtonImages = value;

					// The cached overflow button image size must be recomputed after this change.
					this.cachedNavigationOverflowButtonImageSizeDirty = true;

					// When changing this property also mark visible groups as dirty.
					// 
					if (this.IsOutlookNavigationPaneStyle)
					{
						// Only the Outlook navigation pane style lays out the overflow button, so
						// visible groups and child elements are dirtied only in that style.
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
						this.DirtyChildElements();
					}

					this.NotifyPropChange(PropertyIds.UseLargeNavigationOverflowButtonImages);
				}
			}
		}

		/// <summary>
		/// ShouldSerialize property
		/// </summary>
		protected bool ShouldSerializeUseLargeNavigationOverflowButtonImages()
		{
			// The default is false, so only true needs serializing.
			return useLargeNavigationOverflowButtonImages;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is false.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeNavigationOverflowButtonImages( )
		{
			this.UseLargeNavigationOverflowButtonImages = false;
		}

		#endregion // UseLargeNavigationOverflowButtonImages

		#region ViewStyle

		/// <summary>
		/// Determines the general look of the UltraExplorerBar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_ViewStyle")]
		public UltraExplorerBarViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				if (value != this.viewStyle)
				{
					// The value is validated only after the equality check, and an undefined enum
					// value throws before any state changes.
					if (!Enum.IsDefined(typeof(UltraExplorerBarViewStyle), value))
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_41"));


					this.viewStyle = value;

					// We  need to ensure that the visible groups and group items rects and stuff are 
					// calculated so we don't look up the styles while drawing which will make it many times
					// slower.
					// 
					this.VisibleGroupsManager.VisibleGroupsDirty = true;

					// When style changes, the item height version
					// need to be bumped because the item heights will change.
					// 
					this.BumpItemHeightVersion();

					// Reset the cached metrics as well.
					// 
					// ----------------------------------------------------
					this.Metrics.ResetCachedMetrics();
					// ----------------------------------------------------

					// Also set the scroll bar style since if no scroll bar style was ever set on
					// the control, then it will use the appropriate scroll bar style based on the
					// view style.
					// 
					this.SetScrollBarStyle();

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ViewStyle);
				}
			}
		}

		internal protected bool ShouldSerializeViewStyle()
		{
			// Only return true if the view style is not Default.
			//
			return UltraExplorerBarViewStyle.Default != this.viewStyle;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is UltraExplorerBarViewStyle.Default.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.ViewStyle = UltraExplorerBarViewStyle.Default;
		}



		/// <summary>
		/// Returns a value indicating what the resolved view style is. If the <see cref="ViewStyle"/> is set to anything other than <b>UltraExplorerBarViewStyle.Default</b>, then it returns the ViewStyle property value. Otherwise it returns the value based on the current Style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarViewStyle ViewStyleResolved
		{
			get
			{
				// Resolution order: an app style view style when UseStyleBefore is set, then the
				// control's own ViewStyle, then an app style view style when UseStyleAfter is set,
				// then a value derived from Style. The first step that yields something other than
				// Default wins.
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);
				Infragistics.Win.AppStyling.ViewStyle viewStyle = this.ComponentRole.ViewStyle;
				UltraExplorerBarViewStyle resolvedViewStyle = UltraExplorerBarViewStyle.Default;

				// Get style from the app style.
				if (resInfo.UseStyleBefore)
					resolvedViewStyle = this.ControlViewStyleFromAppViewStyle(viewStyle);

				// The control's own ViewStyle is used only when it is not Default, nothing has
				// been resolved yet and UseControlInfo is set. An app style applied before it
				// therefore takes precedence.
				if ((UltraExplorerBarViewStyle.Default != this.ViewStyle) && (UltraExplorerBarViewStyle.Default == resolvedViewStyle) && resInfo.UseControlInfo)
					resolvedViewStyle = this.ViewStyle;

				// Get style from the app style.
				if (UltraExplorerBarViewStyle.Default == resolvedViewStyle && resInfo.UseStyleAfter)
					resolvedViewStyle = this.ControlViewStyleFromAppViewStyle(viewStyle);


				// For example, with ViewStyle Default, no app style and Style Listbar, the result
				// is XP.
				if (UltraExplorerBarViewStyle.Default == resolvedViewStyle)
				{
					switch (this.Style)
					{
						case UltraExplorerBarStyle.ExplorerBar:
							return UltraExplorerBarViewStyle.XPExplorerBar;
						case UltraExplorerBarStyle.Listbar:
						case UltraExplorerBarStyle.Toolbox:
							return UltraExplorerBarViewStyle.XP;
						case UltraExplorerBarStyle.OutlookNavigationPane:
							return UltraExplorerBarViewStyle.Office2003;
						case UltraExplorerBarStyle.VisualStudio2005Toolbox:
							return UltraExplorerBarViewStyle.VisualStudio2005;
					}
				}

				// This catches a Style value the switch does not list, so the result is never
				// Default.
				if (UltraExplorerBarViewStyle.Default == resolvedViewStyle)
					resolvedViewStyle = UltraExplorerBarViewStyle.XPExplorerBar;

				return resolvedViewStyle;
			}
		}

		#endregion // ViewStyle

		#region NavigationPaneExpansionMode


		/// <summary>
		/// Determines whether the user can expand or collapse the navigation pane (only used in OutlookNavigationPane style).  
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpansionMode")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationPaneExpansionMode NavigationPaneExpansionMode
		{
			get
			{
				return this.navigationPaneExpansionMode;
			}
			set
			{
				if (value != this.navigationPaneExpansionMode)
				{
					this.navigationPaneExpansionMode = value;

					// IsNavigationPaneCollapsed already treats None as not collapsed, and this
					// keeps the stored state in line with that. While initializing, the
					// deserialized state is left as read, so the order in which both properties
					// are set does not matter.
					if ( this.IsInitializing == false && NavigationPaneExpansionMode.None == this.navigationPaneExpansionMode )
						this.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;

					this.NotifyPropChange( PropertyIds.NavigationPaneExpansionMode );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize property
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionMode()
		{
			// This compares against the same constant that ResetNavigationPaneExpansionMode
			// restores.
			return this.navigationPaneExpansionMode != defaultNavigationPaneExpansionMode;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneExpansionMode()
		{
			this.NavigationPaneExpansionMode = defaultNavigationPaneExpansionMode;
		}

		/// <summary>
		/// Internal property for determining if navigator button is visible
		/// </summary>
		internal bool NavigationPaneExpansionButtonVisibleResolved
		{
			get
			{
				// This is a flags test. The button shows only in OutlookNavigationPane style, and
				// only when the mode includes the OnButtonClick bit, whatever other bits are set.
				return this.Style == UltraExplorerBarStyle.OutlookNavigationPane && 
					( this.NavigationPaneExpansionMode & NavigationPaneExpansionMode.OnButtonClick ) == NavigationPaneExpansionMode.OnButtonClick;
			}
		}

		#endregion // NavigationPaneExpansionMode

		#region NavigationPaneExpandedState


		/// <summary>
		/// Returns or sets whether the navigation pane is currently expanded or collapsed.  
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpandedState")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationPaneExpandedState NavigationPaneExpandedState
		{
			get
			{
				return this.navigationPaneExpandedState;
			}
			set
			{
				if (value != this.navigationPaneExpandedState)
				{
					// Only when not initializing and in Outlook navigation pane style does the
					// change go through the expansion manager. Otherwise just the field is stored.
					if (!this.IsInitializing && this.IsOutlookNavigationPaneStyle )
					{
						bool success = this.NavigationPaneExpansionManager.ExpandNavigationPane( value == NavigationPaneExpandedState.Expanded );
						// When ExpandNavigationPane reports failure, the value is stored directly
						// so the property still changes. On success this setter does not assign
						// the field itself.
						if ( !success )
							this.navigationPaneExpandedState = value;
					}
					else
					{
						this.navigationPaneExpandedState = value;
					}



					// The notification is raised in every branch, including a failed expansion.
					this.NotifyPropChange( PropertyIds.NavigationPaneExpandedState );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize property
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpandedState()
		{
			return this.navigationPaneExpandedState != defaultNavigationPaneExpandedState;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneExpandedState()
		{
			this.NavigationPaneExpandedState = defaultNavigationPaneExpandedState;
		}

		internal bool IsNavigationPaneCollapsed
		{
			get
			{
				// The pane counts as collapsed only when all three conditions hold. A stored
				// Collapsed state is ignored in other styles or when the expansion mode is None.
				return this.Style == UltraExplorerBarStyle.OutlookNavigationPane && 
					NavigationPaneExpansionMode.None != this.NavigationPaneExpansionMode && 
					this.NavigationPaneExpandedState == NavigationPaneExpandedState.Collapsed;
			}
		}

		#endregion // NavigationPaneExpandedState

		#region NavigationPaneExpansionThreshold


		/// <summary>
		/// Indicates when to go into split mode or expand the navigation pane.  
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to 0, twice the collapsed width of the navigation pane is used.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpansionThreshold")]
		[LocalizedCategory("LC_Behavior")]
		public int NavigationPaneExpansionThreshold
		{
			get
			{
				return this.navigationPaneExpansionThreshold;
			}
			set
			{
				if (value != this.navigationPaneExpansionThreshold)
				{
					// Negative values throw. Zero is accepted and means the threshold is derived
					// in NavigationPaneExpansionThresholdResolved.
					if (value < 0)
						throw new Exception(SR.GetString("UltraExplorerBar_Exception_NavigationPaneExpansionThreshold"));

					this.navigationPaneExpansionThreshold = value;
					
					this.NotifyPropChange( PropertyIds.NavigationPaneExpansionThreshold );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize property
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionThreshold()
		{
			return this.navigationPaneExpansionThreshold != defaultNavigationPaneExpansionThreshold;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneExpansionThreshold()
		{
			this.NavigationPaneExpansionThreshold = defaultNavigationPaneExpansionThreshold;
		}


		/// <summary>
		/// The width to expand the navigation pane when the mouse moves over it
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NavigationPaneExpansionThresholdResolved
		{
			get
			{
				int threshold = this.NavigationPaneExpansionThreshold;
				
				// Zero resolves to twice the collapsed width, so a collapsed width of 30 gives a
				// threshold of 60.
				return ( threshold > 0 ) ? threshold : this.NavigationPaneExpansionManager.CollapsedWidth * 2;
			}
		}



		/// <summary>
		/// Width to use when collapsing the navigation pane.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NavigationPaneCollapsedWidth
		{
			get
			{
				return this.NavigationPaneExpansionManager.CollapsedWidth;
			}
		}


		#endregion // NavigationPaneExpansionThreshold

		#region NavigationPaneFlyoutMinimumSize

		/// <summary>
		/// Specifies the minimum allowable size of the navigation pane. Remains empty if minimum size is equal to the default expanded width and the expanded height of the group header for the theme
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutMinimumSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size NavigationPaneFlyoutMinimumSize
		{
			get
			{
				return this.navigationPaneFlyoutMinimumSize;
			}

			set
			{
				if ( value != this.navigationPaneFlyoutMinimumSize )
				{
					this.navigationPaneFlyoutMinimumSize = value;
					this.NotifyPropChange( PropertyIds.NavigationPaneFlyoutMinimumSize );
				}
			}
		}

		/// <summary>
		/// Indicates whether the contents of the <see cref="NavigationPaneFlyoutMinimumSize" /> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneFlyoutMinimumSize()
		{
			// A size with only one non-zero dimension is not Empty and is serialized.
			return !this.navigationPaneFlyoutMinimumSize.IsEmpty;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is <see cref="System.Drawing.Size.Empty"/>.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneFlyoutMinimumSize( )
		{
			this.NavigationPaneFlyoutMinimumSize = Size.Empty;
		}



		#endregion // NavigationPaneFlyoutMinimumSize

		#region NavigationPaneFlyoutMinimumSizeResolved

		/// <summary>
		/// Returns the computed minimum size for the navigation pane.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size NavigationPaneFlyoutMinimumSizeResolved
		{
			get
			{
				Size size = this.NavigationPaneFlyoutMinimumSize;
				// Each dimension resolves on its own. A width of zero or less uses twice the
				// collapsed width, and a height of zero or less uses the current group area
				// height. For example, (0, 200) with a collapsed width of 30 gives (60, 200).
				int minWidth = size.Width > 0 ? size.Width : this.NavigationPaneExpansionManager.CollapsedWidth * 2;
				int minHeight = size.Height > 0 ? size.Height : this.Metrics.NavigationPane.CurrentGroupAreaHeight;

				return new Size( minWidth, minHeight );
			}
		}


		#endregion // NavigationPaneFlyoutMinimumSizeResolved

		#region NavigationPaneFlyoutMaximumSize

		/// <summary>
		/// Specifies the maximum allowable size of the navigation pane. Remains empty if maximum size is infinite
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutMaximumSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size NavigationPaneFlyoutMaximumSize
		{
			get
			{
				return this.navigationPaneFlyoutMaximumSize;
			}

			set
			{
				if ( value != this.navigationPaneFlyoutMaximumSize )
				{
					this.navigationPaneFlyoutMaximumSize = value;
					this.NotifyPropChange( PropertyIds.NavigationPaneFlyoutMaximumSize );
				}
			}
		}

		/// <summary>
		/// Indicates whether the contents of the <see cref="NavigationPaneFlyoutMaximumSize" /> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneFlyoutMaximumSize()
		{
			return !this.navigationPaneFlyoutMaximumSize.IsEmpty;
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is <see cref="System.Drawing.Size.Empty"/>.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneFlyoutMaximumSize()
		{
			this.NavigationPaneFlyoutMaximumSize = Size.Empty;
		}



		#endregion // NavigationPaneFlyoutMaximumSize

		#region NavigationPaneFlyoutMaximumSizeResolved

		/// <summary>
		/// Returns the computed maximum size for the navigation pane.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size NavigationPaneFlyoutMaximumSizeResolved
		{
			get
			{
				Size size = this.NavigationPaneFlyoutMaximumSize;

				// A width of zero or less becomes 32767, so an empty maximum puts no practical
				// limit on width. A height of zero or less uses the control's height. Size.Empty
				// on a control 400 pixels high gives (32767, 400).
				int width = ( size.Width <= 0 ) ? 32767 : size.Width;
				int height = ( size.Height <= 0 ) ? this.Height : size.Height;

				return new Size( width, height );
			}
		}


		#endregion // NavigationPaneFlyoutMaximumSizeResolved

		#region NavigationPaneFlyoutSize

		/// <summary>
		/// Returns or sets the size of the flyout displayed when the navigation pane is collapsed.
		/// </summary>
		/// <remarks>
		/// Default size is defined by the currently visble group activated in the navigation pane.
		/// <seealso cref="NavigationPaneFlyoutSizeResolved"/> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size NavigationPaneFlyoutSize
		{
			get
			{
				return this.navigationPaneFlyoutSize;
			}
			set
			{
				if (value != this.navigationPaneFlyoutSize)
				{
					this.navigationPaneFlyoutSize = value;
					this.NotifyPropChange(PropertyIds.NavigationPaneFlyoutSize);
				}
			}
		}

		/// <summary>
		/// Resets this property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">For this property, the default value is empty.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void ResetNavigationPaneFlyoutSize()
		{
			this.NavigationPaneFlyoutSize = Size.Empty;
		}

		/// <summary>
		/// ShouldSerialize property
		/// </summary>
		protected bool ShouldSerializeNavigationPaneFlyoutSize()
		{
			return !this.navigationPaneFlyoutSize.IsEmpty;
		}

		/// <summary>
		/// Resolved value of <see cref="NavigationPaneFlyoutSize"/>
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size NavigationPaneFlyoutSizeResolved
		{
			get
			{
				Size size = this.NavigationPaneFlyoutSize;

				// Size.IsEmpty is true only when both dimensions are zero. A size such as (0, 300)
				// skips this default and goes straight to clamping.
				if ( size.IsEmpty )
				{
					size = new Size( this.NavigationPaneExpansionManager.ExpandedWidth, this.Metrics.NavigationPane.CurrentGroupAreaHeight );
				}
				
				// An explicitly set flyout size is clamped as well, so it can never fall outside
				// the resolved minimum and maximum.
				NavigationPaneExpansionManager.ApplyMinMaxFlyoutSize( ref size, this.NavigationPaneFlyoutMinimumSizeResolved, this.NavigationPaneFlyoutMaximumSizeResolved );

				return size;
			}
		}


		/// <summary>
		/// Returns whether the flyout is visible or not.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsNavigationPaneFlyoutVisible
		{
			get
			{
				// The manager's flyout flag only counts while the pane is collapsed. In any other
				// state this reports false.
				return this.IsNavigationPaneCollapsed ? this.NavigationPaneExpansionManager.IsFlyoutVisible : false;
			}
		}


		#endregion // NavigationPaneFlyoutSize

		#region NavigationPaneExpansionManager


		internal NavigationPaneExpansionManager NavigationPaneExpansionManager
		{
			get
			{
				// The manager is created on first use and then reused, so other properties read it
				// through this getter.
				if ( this.navigationPaneExpansionManager == null )
					this.navigationPaneExpansionManager = new NavigationPaneExpansionManager( this );

				return this.navigationPaneExpansionManager;
			}
		}


		#endregion // NavigationPaneExpansionManager

        #region NavigationOverflowButtonAreaVisible

        /// <summary>
        /// Gets or sets whether the area in the <see cref="ViewAreaUIElement.ScrollButtonsRect"/> is visible for the navigation overflow quick customize button.
        /// </summary>
        /// <value>
        /// <para class="body">A boolean value that determines whether the button area for the <see cref="NavigationOverflowQuickCustomizeButtonUIElement"/> is visible. 
        /// When set to True, the button area is visible and the <see cref="NavigationOverflowQuickCustomizeButtonUIElement"/> is visible. 
        /// When set to False, the button area is not visible and the <see cref="NavigationOverflowQuickCustomizeButtonUIElement"/> is not visible.</para>
        /// </value>
        /// <remarks>
        /// <para class="body">This property only applies to the <see cref="UltraExplorerBarStyle.OutlookNavigationPane"/> control style.</para>
        /// <para class="note"><b>Note</b>: The remaining spaces will be used to display more <see cref="UltraExplorerBarGroup"/> objects, even if they are empty.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool NavigationOverflowButtonAreaVisible
        {
            get
            {
                return this.navigationOverflowButtonAreaVisible;
            }
            set
            {
                if (value != this.navigationOverflowButtonAreaVisible)
                {
                    this.navigationOverflowButtonAreaVisible = value;

                    // The button area takes space from the group area, so the visible groups and
                    // the navigation pane metrics are recomputed. Space the area gives up goes to
                    // more group headers.
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;
                    this.Metrics.NavigationPane.ResetCachedMetrics();
                    this.DirtyChildElements();
                    this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAreaVisible);
                }
            }
        }

        /// <summary>
        /// ShouldSerialize property
        /// </summary>
        protected bool ShouldSerializeNavigationOverflowButtonAreaVisible()
        {
            // The default is true, so only false needs serializing.
            return !this.navigationOverflowButtonAreaVisible;
        }

        /// <summary>
        /// Resets this property to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">For this property, the default value is true.</p>		
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationOverflowButtonAreaVisible()
        {
            this.NavigationOverflowButtonAreaVisible = true;
        }

        #endregion // NavigationOverflowButtonAreaVisible

		#region ActivateableGroups

		internal GroupArrayList ActivateableGroups
		{
			get
			{
				return this.VisibleGroupsManager.ActivateableGroupsArray;
			}
		}

		#endregion // ActivateableGroups

        #region ActivateableGroupsAndItems

        internal ActivateableGroupsAndItemsArrayList ActivateableGroupsAndItems
        {
            get
            {
                // The capacity of ten entries per group is a sizing hint taken once, on first
                // creation. Later changes in the group count do not resize the list here.
                if (null == this.activateableGroupsAndItems)
                    this.activateableGroupsAndItems = new ActivateableGroupsAndItemsArrayList(this, this.Groups.Count * 10);

                if (this.ActivateableGroupsAndItemsDirty)
                {
                    // The dirty flag is cleared before the list is rebuilt, so a read made while
                    // the rebuild is running gets the list as filled so far instead of starting
                    // another rebuild.
                    this.ActivateableGroupsAndItemsDirty = false;

                    this.activateableGroupsAndItems.Clear();

                    // Check the IsOutlookNavigationPaneStyle first because in case of 
                    // Outlook Nav Pane style ignore the VisibleGroups and use the selected group.
                    // 
                    if (this.IsOutlookNavigationPaneStyle)
                    {
                        // With no selected group this style leaves the list empty.
                        if (null != this.SelectedGroup)
                        {

                            // In Outlook navigation pane style the order is fixed: first the
                            // selected group's items, then the activateable group headers, then
                            // the overflow quick customize button. Items appear when the pane is
                            // expanded, or when it is collapsed with the flyout open. Headers and
                            // the button appear only while the flyout is closed. An open flyout
                            // therefore lists items only, and a collapsed pane without a flyout
                            // lists only headers and the button.
                            bool isNavigationPaneCollapsed = this.IsNavigationPaneCollapsed;
                            bool isFlyoutVisible = isNavigationPaneCollapsed ? this.NavigationPaneExpansionManager.IsFlyoutVisible : false;

                            if ( !isNavigationPaneCollapsed || isFlyoutVisible )
                            {
                                for (int i = 0; i < this.SelectedGroup.ActivateableItems.Count; i++)
                                    this.activateableGroupsAndItems.Add(this.SelectedGroup.ActivateableItems[i]);
                            }

                            if (!isFlyoutVisible )
                            {
                                GroupArrayList activeGroups = this.ActivateableGroups;
                                for ( int i = 0; i < activeGroups.Count; i++ )
                                    this.activateableGroupsAndItems.Add( activeGroups[i] );

                                NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonElem = this.NavigationOverflowQuickCustomizeButtonUIElement;
                                if ( null != quickCustomizeButtonElem )
                                    this.activateableGroupsAndItems.Add( quickCustomizeButtonElem );
                            }
                        }
                    }
                    else
                    {
                        // Other styles list each visible group followed by its own items, in
                        // display order. The items are added even when the group header itself is
                        // not activateable.
                        for (int i = 0; i < this.VisibleGroups.Count; i++)
                        {
                            // Only include the group header when the group itself is activateable.
                            // 
                            if (this.VisibleGroups[i].IsActivateable)
                                this.activateableGroupsAndItems.Add(this.VisibleGroups[i]);

                            for (int j = 0; j < this.VisibleGroups[i].ActivateableItems.Count; j++)
                                this.activateableGroupsAndItems.Add(this.VisibleGroups[i].ActivateableItems[j]);
                        }
                    }
                }

                return this.activateableGroupsAndItems;
            }
        }

        internal bool ActivateableGroupsAndItemsDirty
        {
            get
            {
                return this.activateableGroupsAndItemsDirty;
            }
            set
            {
                this.activateableGroupsAndItemsDirty = value;
            }
        }

        // We need a way to always update the activateable items list without incurring any performance
        // cost. So introduced this property.
        //
        internal int ActivateableItemsVersion
        {
            get
            {
                return this.activateableItemsVersion;
            }
            set
            {
                this.activateableItemsVersion = value;
            }
        }

        #endregion // ActivateableGroupsAndItems

        #region ActiveControlInfo

        internal ActiveControlInfo ActiveControlInfo
        {
            get
            {
                if ( null == this.activeControlInfo )
                    this.activeControlInfo = new ActiveControlInfo( );

                return this.activeControlInfo;
            }
        }

        #endregion // ActiveControlInfo

        #region AllContainerControlsNeedRefresh

        internal bool AllContainerControlsNeedRefresh
        {
            get { return this.allContainerControlsNeedRefresh; }
            set { this.allContainerControlsNeedRefresh = value; }
        }

        #endregion // AllContainerControlsNeedRefresh

		#region AnimationStage

		internal AnimationStage AnimationStageBefore
		{
			get
			{
				return this.animationStageBefore;
			}
		}

		internal AnimationStage AnimationStageAfter
		{
			get
			{
				return this.animationStageAfter;
			}
		}

		#endregion // AnimationStage

        #region ColumnCountResolved

        /// <summary>
        /// Read only. Returns the column count to use. Returns resolved ColumnCount of 1 if Style is not set to ExplorerBar. Used for internal calculations since we want the Style to override the ColumnCount property.
        /// </summary>
        internal int ColumnCountResolved
        {
            get
            {
                // Only ExplorerBar style honours ColumnCount. Every other style resolves to a
                // single column.
                return this.IsExplorerBarStyle ? this.ColumnCount : 1;
            }
        }

        #endregion // ColumnCountResolved

		#region ContextMenuManager

		internal ContextMenuManager ContextMenuManager
		{
			get
			{
				if (this.contextMenuManager == null)
					this.contextMenuManager = new ContextMenuManager(this);

				return this.contextMenuManager;
			}
		}

		#endregion // ContextMenuManager

        #region CurrentStyleSupportsExpandableGroups

        internal bool CurrentStyleSupportsExpandableGroups
        {
            get
            {
                // These are the same two styles that support scrollable groups.
                return this.IsExplorerBarStyle || this.IsVisualStudio2005ToolboxStyle;
            }
        }

        #endregion // CurrentStyleSupportsExpandableGroups

        #region CurrentStyleSupportsScrollableGroups

        internal bool CurrentStyleSupportsScrollableGroups
        {
            get
            {
                return this.IsExplorerBarStyle || this.IsVisualStudio2005ToolboxStyle;
            }
        }

        #endregion // CurrentStyleSupportsScrollableGroups

        #region DefaultEditor

		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{
				// One EditorWithText is created on first use and shared from then on.
				if (null == this.defaultEmbeddableEditor)
					this.defaultEmbeddableEditor = new EditorWithText();

				return this.defaultEmbeddableEditor;
			}
		}
        #endregion // DefaultEditor

		#region DefaultNavigationOverflowButtonImage

		/// <summary>
		/// Gets the the <see cref="Image"/> loaded from the resource 'DefaultNavigationOverflowButtonImage.ico'. Returns null if the resource can't be found.
		/// </summary>
		/// <remarks>
		/// <para class="body">The purpose of this property is to assure that there's a image to display when no image was assigned. When used in <see cref="UltraExplorerBarStyleSettings.NavigationOverflowButtonImage">NavigationOverflowButtonImage</see> and <see cref="UltraExplorerBarStyleSettings.NavigationOverflowButtonImageLarge">NavigationOverflowButtonImageLarge</see>, it will assure that the appearance isn't messed-up if a non-valid image is passed.</para>
		/// </remarks>
		internal System.Drawing.Image DefaultNavigationOverflowButtonImage
		{
			get
			{
				if (null == defaultNavigationOverflowButtonImage)
				{
					// The resource is loaded once and cached. A missing resource leaves the field
					// null, so the lookup repeats on each read and null is returned.
					System.IO.Stream stm = typeof(UltraExplorerBar).Module.Assembly.GetManifestResourceStream(typeof(UltraExplorerBar), "DefaultNavigationOverflowButtonImage.ico");

					if (null != stm)
						defaultNavigationOverflowButtonImage = System.Drawing.Image.FromStream(stm);
				}

				return defaultNavigationOverflowButtonImage;
			}
		}

		#endregion // DefaultNavigationOverflowButtonImage

        #region DesignModeBeginInitCalled

        internal bool DesignModeBeginInitCalled
        {
            get
            {
                return this.designModeBeginInitCalled;
            }
            set
            {
                // This is one-shot. After the first assignment, later sets are ignored whatever
                // the value, including false. Only groups that exist at that moment are marked
                // Inherited.
                if ( this.designModeBeginInitCalled )
                    return;

                this.designModeBeginInitCalled = true;

                // Mark all existing groups as inherited.
				if (null != this.groups)
				{
					foreach (UltraExplorerBarGroup group in this.Groups)
						group.Inherited = true;
				}
			}
        }

        #endregion // DesignModeBeginInitCalled

        #region DesignerHost

        internal IDesignerHost DesignerHost
        {
            get
            {
                // GetService returns null when no designer host is available, as at run time, so
                // callers must handle null.
                return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
            }
        }

        #endregion // DesignerHost

		#region DraggingSplitterBar


		internal bool DraggingSplitterBar
		{
			get
			{
				return this.draggingSplitterBar;
			}
		}


		#endregion // DraggingSplitterBar

		#region ExpansionButtonImage

		/// <summary>
		/// Returns the default image to use for <see cref="ExpansionButtonUIElement"/> in collapsed state.
		/// </summary>
		internal System.Drawing.Image ExpansionButtonImage
		{
			get
			{
				if ( null == this.expansionButtonImage )
				{
					// A missing resource leaves this null. ExpansionButtonImageRotated then also
					// stays null.
					System.IO.Stream stm = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ExpansionButton.bmp" );

					if ( null != stm )
						this.expansionButtonImage = System.Drawing.Image.FromStream( stm );
				}

				return this.expansionButtonImage;
			}
		}


		#endregion // ExpansionButtonImage

		#region ExpansionButtonImageResolved

		internal System.Drawing.Image ExpansionButtonImageResolved
		{
			get
			{
				// The app style image is returned only when the role defines
				// ExpansionButtonCollapsedImage, style resolution is enabled, the value is an
				// Image and UseStyleBefore is set. Every other path returns the embedded image.
				if ( !this.ComponentRole.HasProperty( "ExpansionButtonCollapsedImage" ) )
					return this.ExpansionButtonImage;

				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);
				if ( !resInfo.UseStyleAfter && !resInfo.UseStyleBefore )
					return this.ExpansionButtonImage;

				object val = this.ComponentRole.GetProperty( "ExpansionButtonCollapsedImage" );

				System.Drawing.Image appImage;
				if ( val is System.Drawing.Image )
					appImage = (System.Drawing.Image)val;
				else
					return  this.ExpansionButtonImage;

				if ( resInfo.UseStyleBefore )
					return appImage;


				return this.ExpansionButtonImage;
			}
		}


		#endregion // ExpansionButtonImageResolved

		#region ExpansionButtonImageRotated

		/// <summary>
		/// Returns the default image to use for <see cref="ExpansionButtonUIElement"/> in expanded state.
		/// </summary>
		internal System.Drawing.Image ExpansionButtonImageRotated
		{
			get
			{
				if ( null == this.expansionButtonImageRotated )
				{
					System.Drawing.Image img = this.ExpansionButtonImage;
					if ( null != img )
					{
						// The rotation is applied to a new Bitmap copy, so the unrotated image
						// stays unchanged. The 180 degree turn derives the expanded image from the
						// collapsed one.
						System.Drawing.Bitmap rotated = new System.Drawing.Bitmap( img );
						rotated.RotateFlip( System.Drawing.RotateFlipType.Rotate180FlipNone );
						this.expansionButtonImageRotated = rotated;
					}
				}

				return this.expansionButtonImageRotated;
			}
		}


		#endregion // ExpansionButtonImageRotated

		#region ExpansionButtonImageRotatedResolved

		
		internal System.Drawing.Image ExpansionButtonImageRotatedResolved
		{
			get
			{
				// The same rule applies to the expanded image: the app style value is used only
				// when it is an Image and UseStyleBefore is set.
				if ( !this.ComponentRole.HasProperty( "ExpansionButtonExpandedImage" ) )
					return this.ExpansionButtonImageRotated;

				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);
				if ( !resInfo.UseStyleAfter && !resInfo.UseStyleBefore )
					return this.ExpansionButtonImageRotated;

				object val = this.ComponentRole.GetProperty( "ExpansionButtonExpandedImage" );
				
				System.Drawing.Image appImage;
				if ( val is System.Drawing.Image )
					appImage = (System.Drawing.Image)val;
				else
					return this.ExpansionButtonImageRotated;

				if ( resInfo.UseStyleBefore )
					return appImage;

				return this.ExpansionButtonImageRotated;
			}
		}


		#endregion // ExpansionButtonImageRotatedResolved

		#region ExpansionIndicatorCollapsedImage

		/// <summary>
		/// Returns the default image to use for <see cref="GroupHeaderButtonAreaUIElement"/> in collapsed state.
		/// </summary>
		internal System.Drawing.Image ExpansionIndicatorCollapsedImage
		{
			get
			{
				if ( null == this.expansionIndicatorCollapsedImage )
				{
					System.IO.Stream stm = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ExpansionIndicator_Collapsed.bmp" );

					if ( null != stm )
						this.expansionIndicatorCollapsedImage = System.Drawing.Image.FromStream( stm );
				}

				return this.expansionIndicatorCollapsedImage;
			}
		}


		#endregion // ExpansionIndicatorCollapsedImage

		#region ExpansionIndicatorExpandedImage

		/// <summary>
		/// Returns the default image to use for <see cref="GroupHeaderButtonAreaUIElement"/> in expanded state.
		/// </summary>
		internal System.Drawing.Image ExpansionIndicatorExpandedImage
		{
			get
			{
				if ( null == this.expansionIndicatorExpandedImage )
				{
					System.IO.Stream stm = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ExpansionIndicator_Expanded.bmp" );

					if ( null != stm )
						this.expansionIndicatorExpandedImage = System.Drawing.Image.FromStream( stm );
				}

				return this.expansionIndicatorExpandedImage;
			}
		}


		#endregion // ExpansionIndicatorExpandedImage

		#region GroupAreaRect

		/// <summary>
		/// Returns the group area based on the overall height and accounting for scroll bars and margins.
		/// </summary>
		internal Rectangle GroupAreaRect 
		{
			get
			{
				Rectangle controlInnerArea = this.ControlUIElement.RectInsideBorders;

				// Save some space for scroll buttons
				//
				if (this.NeedScrollBar)
					controlInnerArea.Width -= this.ScrollBarWidth;
				
				return UltraExplorerBarUtility.RectMinusMargins(controlInnerArea, this.MarginsResolved);
			}
		}




		#endregion // GroupAreaRect

		#region GroupHeaderImageSize

		internal Size GroupHeaderImageSize 
		{
			get
			{
				// The result is cached for performance.
				//
				if (this.cachedGroupHeaderImageSize == Size.Empty || this.cachedGroupHeaderImageSizeDirty)
				{
					this.cachedGroupHeaderImageSize = new Size(
						this.UseLargeGroupHeaderImagesResolved ? ImageSizeLarge.Width : ImageSizeSmall.Width, 
						this.UseLargeGroupHeaderImagesResolved ? ImageSizeLarge.Height : ImageSizeSmall.Height);

					// The flag is cleared only after the new size is stored.
					this.cachedGroupHeaderImageSizeDirty = false;
				}

				return this.cachedGroupHeaderImageSize;
			}
		}

		#endregion // GroupHeaderImageSize

        #region HiddenContainerControlLocation

        /// <summary>
        /// Returns the point at which controls associated with invisible groups will be displayed off-screen.
        /// </summary>
        static internal Point HiddenContainerControlLocation { get { return new Point( -10000, -10000 ); } }

        #endregion // HiddenContainerControlLocation

        #region IgnoreContainerControlRemoval

        internal bool IgnoreContainerControlRemoval
        {
            get { return this.ignoreContainerControlRemoval; }
            set { this.ignoreContainerControlRemoval = value; }
        }

        #endregion // IgnoreContainerControlRemoval

        #region IsActiveItemInCollapsedGroup

        internal bool IsActiveItemInCollapsedGroup
        {
            get
            {
                // This is false when there is no active item or the item has no group. Only an
                // item whose group does not resolve as expanded counts.
                return null != this.ActiveItem && null != this.ActiveItem.Group && ! this.ActiveItem.Group.ExpandedResolved;
            }
        }

		#endregion // IsActiveItemInCollapsedGroup

        #region IsInitializing

        internal bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
        }

        #endregion // IsInitializing

        #region IsDeserializing

        internal bool IsDeserializing
        {
            get
            {
                return this.isDeserializing;
            }
        }

        #endregion // IsDeserializing

        #region IsDesignMode

        internal bool IsDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        #endregion // IsDesignMode

        #region IsDisplayingDesignerDialog

        internal bool IsDisplayingDesignerDialog
        {
            get
            {
                return this.isDisplayingDesignerDialog;
            }
        }

        #endregion //IsDisplayingDesignerDialog

        #region IsExplorerBarStyle

        internal bool IsExplorerBarStyle
        {
            get
            {
                return this.Style == UltraExplorerBarStyle.ExplorerBar;
            }
        }

        #endregion // IsExplorerBarStyle

        #region IsGroupScrollingRequired

        internal bool IsGroupScrollingRequired
        {
            get
            {
                // Only ExplorerBar and VisualStudio2005Toolbox styles scroll groups. Scrolling is
                // required when the height inside borders and margins is smaller than the total
                // scroll height of the visible groups.
                if ( this.CurrentStyleSupportsScrollableGroups )
                {
                    Rectangle clientArea = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders, this.MarginsResolved );

                    return clientArea.Height < this.VisibleGroupsManager.ScrollHeight;
                }
                return false;
            }
        }

        #endregion // IsGroupScrollingRequired		

        #region IsInEditMode

        internal bool IsInEditMode
        {
            get
            {
                // The active group is checked before the active item, and either one being in edit
                // mode is enough.
                if ( null != this.ActiveGroup && this.ActiveGroup.IsInEditMode )
                    return true;

                if ( null != this.ActiveItem && this.ActiveItem.IsInEditMode )
                    return true;

                return false;
            }
        }

        #endregion // IsInEditMode

        #region IsActiveItemInEditMode
        
        internal bool IsActiveItemInEditMode
        {
            get
            {
                // Unlike IsInEditMode, this ignores a group header being edited.
                if ( null != this.ActiveItem )
                    return this.ActiveItem.IsInEditMode;

                return false;
            }
        }

        #endregion // IsActiveItemInEditMode
    }

	#endregion // UltraExplorerBar Class
}
