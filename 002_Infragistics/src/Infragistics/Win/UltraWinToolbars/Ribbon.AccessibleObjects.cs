using ThemedWindow = Infragistics.Win.ThemedWindow;

namespace Infragistics.Win.UltraWinToolbars
{
    #region Ribbon Class

    public partial class Ribbon : 
        Infragistics.Shared.SubObjectBase, 
        System.Runtime.Serialization.ISerializable, 
        System.Runtime.Serialization.IDeserializationCallback,
        IKeyTipContainer
    {
        #region RibbonMetrics [Class]

        internal partial class RibbonMetrics
        {
            internal static readonly System.Drawing.Size ApplicationMenuButtonSize = new System.Drawing.Size(43, 43);

            #region GetCaptionButtonsSize

            /// <summary>
            /// Returns the total size of all the visible caption buttons.
            /// </summary>
            /// <param name="honorMdiChildActivation">Used in calling the <see cref="Ribbon.GetCaptionAreaButtons"/> method. See its
            /// documentation for more information.</param>
            /// <returns>Returns the maximum height, sum of widths of all the
            /// visible caption buttons.</returns>
            internal System.Drawing.Size GetCaptionButtonsSize( bool honorMdiChildActivation )
            {
                int height = 0;
                int width = 0;

                FormCaptionButtons formCaptionButtons = this.ribbon.GetCaptionAreaButtons( honorMdiChildActivation );
                int numButtons = RibbonMetrics.GetButtonCount( formCaptionButtons );

				// When running in DWM mode, the caption buttons are part of the non-client area and we still need
				// to layout elements underneath because we are drawing the ribbon to the glass area. So in that
				// case, get the rect by calling Win API.
				// 
				if ( 0 == numButtons && this.ribbon.IsOnGlassArea )
				{
					System.Windows.Forms.Form form = this.ribbon.ToolbarsManager != null 
						? this.ribbon.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form : null;

					if ( null != form && form.IsHandleCreated )
					{
						NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT( );

						// 5 is DWMWA_CAPTION_BUTTON_BOUNDS.
						int hr = NativeWindowMethods.DwmGetWindowAttributeApi( form.Handle, 5,
								ref rect, (uint)System.Runtime.InteropServices.Marshal.SizeOf( rect ) );

						// A zero HRESULT is S_OK. In that case the DWM rectangle covers every
						// caption button at once, so the per-button sum and the spacing below are
						// skipped. On failure the code falls through to the sum.
						if ( 0 == hr )
							return new System.Drawing.Size( rect.right - rect.left, rect.bottom - rect.top );
					}
				}

                // Each shown button adds its width, and the height is the tallest button. For
                // example, buttons of 26x20, 26x20 and 43x20 give 95x20 before spacing.
                if ( FormCaptionButtons.Close == ( formCaptionButtons & FormCaptionButtons.Close ) )
                {
                    System.Drawing.Size size = this.GetCaptionButtonSize( SystemButtonId.Close );
                    height = System.Math.Max( height, size.Height );
                    width += size.Width;
                }

                if ( FormCaptionButtons.Maximize == ( formCaptionButtons & FormCaptionButtons.Maximize ) )
                {
                    System.Drawing.Size size = this.GetCaptionButtonSize( SystemButtonId.Maximize );
                    height = System.Math.Max( height, size.Height );
                    width += size.Width;
                }

                if ( FormCaptionButtons.Minimize == ( formCaptionButtons & FormCaptionButtons.Minimize ) )
                {
                    System.Drawing.Size size = this.GetCaptionButtonSize( SystemButtonId.Minimize );
                    height = System.Math.Max( height, size.Height );
                    width += size.Width;
                }

                if ( FormCaptionButtons.Restore == ( formCaptionButtons & FormCaptionButtons.Restore ) )
                {
                    System.Drawing.Size size = this.GetCaptionButtonSize( SystemButtonId.Restore );
                    height = System.Math.Max( height, size.Height );
                    width += size.Width;
                }

                if ( FormCaptionButtons.ContextHelp == ( formCaptionButtons & FormCaptionButtons.ContextHelp ) )
                {
                    System.Drawing.Size size = this.GetCaptionButtonSize( SystemButtonId.ContextHelp );
                    height = System.Math.Max( height, size.Height );
                    width += size.Width;
                }

                // Add a little space between the buttons.
                UltraToolbarsManager toolName = this.ribbon.toolbarsManager;

                // Office2007 style adds no gap. With themes on, 2 pixels go between each adjacent
                // pair, so 3 buttons add 4. Without themes a flat 2 pixels is added whatever the
                // count.
                if ( ToolbarStyle.Office2007 != toolName.StyleResolved )
                {
                    if ( toolName.ThemesActive )
                        width += ( numButtons - 1 ) * 2;
                    else
                        width += 2;
                }

                return new System.Drawing.Size( width, height );
            }

            #endregion // GetCaptionButtonsSize

            #region GetGroupFromOffset			

            /// <summary>
            /// Returns the group that contains pixel offset specified by offsetX. offestX is a position in client coordinates. 
            /// Can return null if there is no group at the specified offfset.
            /// </summary>
            /// <param name="tab">Tab in which to find the group.</param>
            /// <param name="offsetX">x co-ordinate of the pixel.</param>
            /// <returns>The group if found.</returns>
            internal RibbonGroup GetGroupFromOffset( RibbonTab tab, int offsetX )
            {
                // The tab's layout is brought up to date first, so group positions are measured
                // against the current ribbon extent. The selected tab is recomputed only when
                // forced.
                this.VerifyTabLayout( tab, false );

                RibbonGroupCollection groups = tab.Groups;
                for ( int i = 0, count = groups.Count; i < count; i++ )
                {
                    RibbonGroup group = groups[i];

                    // Only the x position is tested. y is pinned to the rectangle's own Top, which
                    // Contains treats as inside, so a group whose LastPosition has zero height
                    // never matches.
                    if ( group.VisibleResolved &&
                        ( group.Layout.LastPosition.Contains( offsetX, group.Layout.LastPosition.Top ) ) )
                    {
                        return group;
                    }
                }

                return null;
            }
            #endregion //GetGroupFromOffset

            #region GetStartingTabOffset

            /// <summary>
            /// Returns the x of the first tab's left edge in the ribbon container's client
            /// coordinates. For example, client X 4, an Orb button of 43, scroll position 10 and 6
            /// pixels before the tabs give 4 + 43 - 10 + 6 = 43.
            /// </summary>
            internal int GetStartingTabOffset()
            {
                UltraToolbarsDockArea container = this.ribbon.RibbonContainer;
                int startingOffest = 0;
                if (container != null)
                {
                    System.Drawing.Rectangle clientRect = container.ClientAreaRect;
                    startingOffest = clientRect.X;
                }

                FileMenuButtonStyle buttonStyle = this.ribbon.FileMenuButtonStyleResolved;
                if (FileMenuButtonStyle.Orb == buttonStyle)
                    startingOffest += ApplicationMenuButtonSize.Width;
                else if (FileMenuButtonStyle.TabShaped == buttonStyle)
                    startingOffest += this.ScenicApplicationMenuButtonWidth;

                // Scrolling shifts every tab left by the scroll position, so the result can be
                // negative once tabs are scrolled out of view.
                startingOffest -= this.ribbon.tabItemAreaScrollPos;
                startingOffest += this.ribbon.TabManager.SpaceBeforeTabsResolved;
                return startingOffest;
            }

            #endregion //GetStartingTabOffset

            #region GetTabItemFromOffset

            /// <summary>
            /// Walks the visible tabs from left to right, adding each width and then the inter-tab
            /// spacing. Returns the first tab whose right edge is at or past offsetX. An offset
            /// before the first tab returns the first tab, and an offset past the last tab returns
            /// null.
            /// </summary>
            internal RibbonTab GetTabItemFromOffset(int offsetX)
            {
                System.Collections.IList tabs = this.ribbon.Tabs.VisibleTabs;

                Infragistics.Win.UltraWinTabs.TabManager manager = this.ribbon.TabManager;

                int interTabSpacing = manager.InterTabSpacingResolved;

                // Read only when prevTab is set, so the int.MinValue start never takes part in the
                // subtraction.
                int prevRightX = int.MinValue;
                RibbonTab prevTab = null;

                int rightX = this.GetStartingTabOffset();

                for (int i = 0, count = tabs.Count; i < count; i++)
                {
                    RibbonTab tab = (RibbonTab)tabs[i];

                    // Hidden tabs add neither width nor spacing, so the tabs after them close up.
                    if (!tab.VisibleResolved)
                        continue;

                    System.Drawing.Size size = manager.GetTabItemSize((Infragistics.Win.UltraWinTabs.ITabItem)tab);

                    int width = size.Width;

                    rightX += width;

                    if( rightX >= offsetX )
                    {
                        // if prev tab is there then figure out which tab is closer.
                        if( null != prevTab && offsetX < rightX - width )
                        {
                            int distToCurTab = rightX - width - offsetX;
                            int distToPrevTab = offsetX - prevRightX;
                            if( distToCurTab <= distToPrevTab )
                                return tab;
                            else
                                return prevTab;
                        }
                        
                        return tab;
                    }

                    prevRightX = rightX;
                    prevTab = tab;

                    // Spacing is added after prevRightX is recorded, so the gap belongs to neither
                    // tab.
                    rightX += interTabSpacing;
                }

                return null;
            }
            #endregion //GetTabItemFromOffset

            #region GetTabItemToolbarRect

            /// <summary>
            /// The tab item toolbar is right-aligned in the tab row, just below the caption area.
            /// For example, client X 0, extent 800 and width 120 give X 680 with Y equal to the
            /// caption height. The result is empty while the toolbar is hidden.
            /// </summary>
            internal System.Drawing.Rectangle GetTabItemToolbarRect( )
            {
                System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;

                if ( this.ribbon.IsTabItemToolbarVisible )
                {
                    rect.Width = this.TabItemToolbarWidth;
                    rect.Height = this.TabItemAreaElementHeight;
                    rect.Y = this.CaptionAreaHeight;

                    UltraToolbarsDockArea container = this.ribbon.RibbonContainer;

                    if ( null != container )
                    {
                        rect.X += container.ClientAreaRect.X;
                    }

                    rect.X += this.ribbon.RibbonContainerExtent;
                    rect.X -= rect.Width;
                }

                return rect;
            }

            #endregion // GetTabItemToolbarRect

            #region GetThemedWindowSystemButtonType

            internal static ThemedWindow.SystemButtonType GetThemedWindowSystemButtonType( SystemButtonId id )
            {
                switch (id)
                {
                    case SystemButtonId.Close: // 61536 (SC_CLOSE)
                        return ThemedWindow.SystemButtonType.Close;
                    case SystemButtonId.Minimize:
                        return ThemedWindow.SystemButtonType.Minimize;
                    case SystemButtonId.Maximize: // 61488
                        return ThemedWindow.SystemButtonType.Maximize;
                    case SystemButtonId.Restore: // 61728
                        return ThemedWindow.SystemButtonType.Restore;
                    case SystemButtonId.ContextHelp:
                        return ThemedWindow.SystemButtonType.Help;
                    // Any id not listed is treated as Close.
                    default:
                        return ThemedWindow.SystemButtonType.Close;
                }
            }

            #endregion // GetThemedWindowSystemButtonType

            #region ResetCachedScenicApplicationMenuButtonWidth

            internal void ResetCachedScenicApplicationMenuButtonWidth( )
            {
                // Both cached values are cleared together. A width of -1 marks that no width is
                // cached.
                this.cachedScenicApplicationMenuButtonWidth = -1;
                this.maxAvailableTabAreaSize = System.Drawing.Size.Empty;
            }

            #endregion // ResetCachedScenicApplicationMenuButtonWidth

            #region ShouldHideRibbonArea

            internal bool ShouldHideRibbonArea(System.Drawing.Size formSize)
            {
                // The ribbon is never collapsed in design mode, or while the 2010 application menu
                // is open or opening.
                if(this.ribbon.IsDesignMode ||
                    (this.ribbon.ApplicationMenu2010 != null && 
                    (this.ribbon.ApplicationMenu2010.IsOpen || this.ribbon.ApplicationMenu2010.IsOpening)))
                    return false;

                // Crossing either threshold is enough. The tests are strictly less-than, so a form
                // exactly at a threshold keeps the ribbon. For example, thresholds of 300x250 and
                // a 400x200 form give true.
                if (formSize.Width < this.ribbon.AutoCollapseThresholdHorizontalResolved ||
                    formSize.Height < this.ribbon.AutoCollapseThresholdVerticalResolved)
                    return true;

                return false;
            }

            #endregion //ShouldHideRibbonArea	

            #region SystemEvents_UserPreferenceChanged

            private void SystemEvents_UserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
            {
                // The cached caption font is dropped so it is not reused after a system setting
                // changes.
                this.captionFont = null;
            }

            #endregion // SystemEvents_UserPreferenceChanged

            #region VerifyTabLayout			

            internal void VerifyTabLayout( RibbonTab tab, bool force )
            {
                // Other tabs are always laid out here. The selected tab is laid out only when
                // force is true.
                if (force || tab != this.ribbon.SelectedTab)
				{
                    int extent = this.ribbon.RibbonContainerExtent;

                    UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
                    // The tab page borders are taken off the usable extent. For example, 800 with
                    // 1-pixel left and right borders leaves 798.
                    extent -= borderWidths.Left + borderWidths.Right;

                    // The extent must be set before the layout rectangle and item positions are
                    // calculated.
                    tab.Layout.SetCurrentExtent( extent );

                    // calculate the layout area
                    tab.Layout.LastPosition = this.CalculateTabPageLayoutRect( tab.Layout );
                    tab.Layout.CalculateItemPositions();
                }
            }

            #endregion VerifyTabLayout

			#region UnhookUserPreferenceChanged

            internal void UnhookUserPreferenceChanged()
            {
                try
                {
                    // SystemEvents is static and keeps a subscribed handler, and through it this
                    // object, alive until it is removed. A SecurityException is swallowed so
                    // teardown can continue.
                    Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
                }
                catch (System.Security.SecurityException)
                {
                }
            }

			#endregion //UnhookUserPreferenceChanged

            #region OnToolsChanged

            internal void OnToolsChanged( Infragistics.Shared.PropChangeInfo pci )
            {
                UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
                // QatSizeChanged is dirtied only when the manager's tool layout version differs
                // from the one last recorded. With no manager nothing happens.
                if ( null != mgr && mgr.ToolLayoutVersion != this.toolsLayoutVersion )
                    this.Dirty( RibbonMetricsFlags.QatSizeChanged );
            }
            #endregion // OnToolsChanged
        }

        #endregion RibbonMetrics [Class]

        #region RibbonAccessibleObject Class
        
        /// <summary>
        /// The accessible object that represents a ribbon instance in the Accesibility hierarchy.
        /// </summary>
        public class RibbonAccessibleObject : AccessibleObjectWrapper
        {
            private Ribbon ribbon;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="ribbon">Ribbon to wrap.</param>
            public RibbonAccessibleObject(Ribbon ribbon)
            {
                this.ribbon = ribbon;
            }

            /// <summary>
            /// Gets the location and size of the ribbon relative to the
			/// desktop coordinates. <seealso cref="System.Windows.Forms.Control.RectangleToScreen"/>
            /// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get 
                {
					UIElement element = this.ribbon.UIElement;

					if (element == null)
						return System.Drawing.Rectangle.Empty;

					// The element's rectangle is in its control's client coordinates and is
					// converted to screen coordinates here.
					return element.Control.RectangleToScreen(element.Rect);
                }
            }

            /// <summary>
            /// Gets a string that describes the ribbon.
            /// </summary>
            public override string Description
            {
                get
                { 
                    return this.ribbon.AccessibleDescription;
                }
            }

            
            /// <summary>
            /// Retrieves an <b>AccessibleObject</b> that represents a quick access toolbar, tab item area, group area or the quick customize tool based on the given index. 
            /// </summary>
            /// <param name="index">The index of the accessible child, ranging from 0 to <see cref="RibbonAccessibleObject.GetChildCount"/>.</param>
            /// <returns>An <b>AccessibleObject</b> that represents a quick access toolbar, tab item area, group area or the quick customize tool.</returns>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
				// The indices form a fixed order. Navigate relies on index 0 being the quick
				// access toolbar.
				switch (index)
				{
					case 0:
						return this.ribbon.QuickAccessToolbar.AccessibilityObject;
					case 1:
						return this.ribbon.QuickAccessToolbar.QuickCustomizeTool.AccessibilityObject;

					case 2:
						return this.ribbon.RibbonCaptionAreaAccessibilityObject;
					case 3:
						return this.ribbon.RibbonCaptionMinimizeButtonAccessibilityObject;
					case 4:
						return this.ribbon.RibbonCaptionMaximizeButtonAccessibilityObject;
					case 5:
						return this.ribbon.RibbonCaptionCloseButtonAccessibilityObject;

					case 6:
						return this.ribbon.RibbonTabItemAreaAccessibilityObject;

					// Added tab item toolbar to the accessibility chain.
					// 
					case 7:
						return this.ribbon.TabItemToolbar.AccessibilityObject;

					case 8:
						return this.ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
					case 9:
						return this.ribbon.RibbonGroupAreaAccessibilityObject;

					// Added support for context menu.
					// 
					case 10:
						// Index 10 is whatever the toolbars manager reports as focused, not a
						// fixed part of the ribbon.
						return this.ribbon.ToolbarsManager.GetFocusedAccessibleObject( );
					default:
						break;
				}

                return null;
            }

            /// <summary>
            /// Retrieves the number of children belonging to an accessible object.
            /// </summary>
            /// <returns>The number of children belonging to an accessible object.</returns>
            public override int GetChildCount()
            {
                return 10;
			}

			#region GetFocused
			
			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			/// <returns>Returns the <see cref="System.Windows.Forms.AccessibleObject"/> that has the keyboard focus.</returns>
			public override System.Windows.Forms.AccessibleObject GetFocused( )
			{
				return this.Ribbon.ToolbarsManager.GetFocusedAccessibleObject( );
			}

			#endregion // GetFocused

			#region GetMarshallingControl
            
			/// <summary>
			/// Accessibility calls are marshalled to the manager's dock container. With no manager
			/// there is no marshalling control.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				
				if ( null == mgr )
					return null;

				return mgr.DockWithinContainer;
			}
			#endregion // GetMarshallingControl

			/// <summary>
            /// Retrieves the Accessible Name of the control.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    // A non-empty name set by the caller wins over the localized default.
                    if ( null != name && name.Length > 0 )
                        return name;
					
					return Infragistics.Shared.LocalizedText.GetString( "AccessibleName_Ribbon" );
                }

                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Retrieves the Ribbon object adjacent to the current object as specified.
            /// </summary>
            /// <param name="navdir">One of the <see cref="System.Windows.Forms.AccessibleNavigation"/> values.</param>
            /// <returns>An <b>AccessibleObject</b> containing quick access toolbar,
            /// tab item area or group area.</returns>
            public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                switch (navdir)
                {                    
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return this.GetChild(0);
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						// With a child count of 10, LastChild resolves to index 8, the application
						// menu button.
						return this.GetChild(this.GetChildCount() - 2);
                }
                return null;
            }

            /// <summary>
            /// Retrieves the parent of an accessible object.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    System.Windows.Forms.Control p = this.ribbon.RibbonContainer;
                    if (p == null)
                        return null;
                    return p.AccessibilityObject;
                }
            }

            /// <summary>
            /// Gets the accessible role of the object.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.PropertyPage; }
            }

            /// <summary>
            /// Gets the state of this accessible object. 
            /// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;
                    // Only visibility is reported; no focus or selection state is set.
                    if (!this.ribbon.VisibleResolved)
                        state |= System.Windows.Forms.AccessibleStates.Invisible;

                    return state;
                }
            }
            
            /// <summary>
            /// Gets the Ribbon wrapped by this accessible object.
            /// </summary>
            public Ribbon Ribbon
            {
                get { return this.ribbon; }
            }
        }
        
        #endregion
        
        #region RibbonCaptionBarAccessibleObject Class

        /// <summary>
        /// Accessible object for the ribbon caption area. Its children are the contextual tab
        /// groups.
        /// </summary>
        public class RibbonCaptionAreaAccessibleObject : AccessibleObjectWrapper
        {
			private Ribbon ribbon;
            
			public RibbonCaptionAreaAccessibleObject( Ribbon ribbon )
			{
                this.ribbon = ribbon;
			}
			
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					System.Drawing.Rectangle caption = System.Drawing.Rectangle.Empty;

					RibbonCaptionAreaUIElement captionArea = this.RibbonCaptionAreaUIElement;

					if ( null != captionArea )
						caption = captionArea.captionAreaRectIncludingContextualTabGroups;

					System.Windows.Forms.Control ctrl = this.ribbon.RibbonContainer;

					// Empty is returned only when there is no container. A missing caption element
					// still yields a zero-size rectangle at the container's screen origin.
					if ( null == ctrl )
						return System.Drawing.Rectangle.Empty;

					caption = ctrl.RectangleToScreen( caption );

					return caption;
				}
			}

			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				// index must lie from 0 to GetChildCount() - 1.
				return this.ribbon.ContextualTabGroups[ index ].ContextualTabGroupAccessibilityObject;
			}

			public override int GetChildCount( )
			{
				return this.ribbon.contextualTabGroups.Count;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				
				if ( null == mgr )
					return null;

				return mgr.DockWithinContainer;
			}
			
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;
					
					return Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaption" );
				}

				set
				{
					base.Name = value;
				}
			}

			public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				switch ( navdir )
				{                    
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						// Directional moves are resolved by the ribbon, with the caption as the
						// starting item.
						return this.ribbon.Navigate( RibbonAccessibleChildItem.RibbonCaption, navdir );
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						// FirstChild and LastChild both require at least one contextual tab group.
						return this.ribbon.ContextualTabGroups[ 0 ].ContextualTabGroupAccessibilityObject;
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						return this.ribbon.ContextualTabGroups[ this.ribbon.ContextualTabGroups.Count - 1 ].ContextualTabGroupAccessibilityObject;
				}

				return null;
			}
			
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
			
			public override System.Windows.Forms.AccessibleRole Role
			{
				get 
				{ 
					return System.Windows.Forms.AccessibleRole.TitleBar;
				}
			}
			
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

					// The caption is reported as invisible whenever the ribbon has no caption area
					// element.
					if ( null == this.RibbonCaptionAreaUIElement )
						state |= System.Windows.Forms.AccessibleStates.Invisible;

					return state;
				}
			}
			
			public override string Value
			{
				get
				{
					string val = base.Value;

					if ( null != val && val.Length > 0 )
						return val;

					// Fall back to the caption of the form.
					System.Windows.Forms.Form form = this.ribbon.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;
					// Only a Form container has a caption to fall back on. Otherwise the base
					// value, null or empty, is returned.
					if( form != null )
						return form.Text;

					return val;
				}

				set
				{
					base.Value = value;
				}
			}

			private RibbonCaptionAreaUIElement RibbonCaptionAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement( typeof(RibbonCaptionAreaUIElement) ) as RibbonCaptionAreaUIElement;
				}
			}
        }
        
        #endregion
        
        #region RibbonCaptionButtonAccessibleObject Class
		
        /// <summary>
		/// Encapsulates an accessible caption button.
		/// </summary>
        public class RibbonCaptionButtonAccessibleObject : AccessibleObjectWrapper
        {
			private Ribbon ribbon;
			/// <summary>
			/// Holds the SC_ command of the button's slot. ButtonId maps it to the button actually
			/// shown for the current window state.
			/// </summary>
			private int buttonType;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="ribbon">Ribbon that owns the button.</param>
			/// <param name="buttonType">The button type.</param>
			public RibbonCaptionButtonAccessibleObject(Ribbon ribbon, int buttonType) 
			{
				this.ribbon = ribbon;
				this.buttonType = buttonType;
			}

			/// <summary>
            /// Gets the location and size of the button relative to the
			/// desktop coordinates. <seealso cref="System.Windows.Forms.Control.RectangleToScreen"/>
			/// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get
                {
					System.Drawing.Rectangle caption = System.Drawing.Rectangle.Empty;

					RibbonCaptionButtonUIElement buttonElement = this.RibbonCaptionButtonUIElement;

					if ( null != buttonElement )
						caption = buttonElement.Rect;

					System.Windows.Forms.Control ctrl = this.ribbon.RibbonContainer;

					if ( null == ctrl )
						return System.Drawing.Rectangle.Empty;

					caption = ctrl.RectangleToScreen( caption );

					return caption;
                }
            }

			/// <summary>
			/// Gets a string that describes the button action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return Infragistics.Shared.LocalizedText.GetString( "DefaultAction_RibbonCaptionButton" );
				}
			}

			/// <summary>
			/// Carries out the action coded by the button.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.ribbon.OnFormCaptionButtonClicked( this.ButtonId );
			}

			#region GetMarshallingControl
			
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				
				if ( null == mgr )
					return null;

				return mgr.DockWithinContainer;
			}
			#endregion // GetMarshallingControl

			/// <summary>
            /// Retrieves the Accessible Name of the button.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if ( null != name && name.Length > 0 )
                        return name;
					
					switch( this.ButtonId )
					{
						case SystemButtonId.Close:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonClose" );
							break;

						case SystemButtonId.Minimize:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonMinimize" );
							break;

						case SystemButtonId.Maximize:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonMaximize" );
							break;

						case SystemButtonId.Restore:
							// The Restore name depends on the slot. In the minimize slot the form
							// is minimized, giving "restore up". In the maximize slot the form is
							// maximized, giving "restore down".
							switch ( this.buttonType )
							{
								case NativeWindowMethods.SC_MINIMIZE:
									name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonRestoreUp" );
									break;
								case NativeWindowMethods.SC_MAXIMIZE:
									name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonRestoreDown" );
									break;
							}
							break;

						case SystemButtonId.ContextHelp:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonCaptionButtonContextHelp" );
							break;
					}

					// An unmatched id, or a Restore from another slot, leaves the empty or null
					// base name.
					return name;
                }

                set
                {
                    base.Name = value;
                }
            }

			/// <summary>
			/// Retrieves the caption button adjacent to the current object as specified.
			/// </summary>
			/// <param name="navdir">The relation of the navigation to the current button.</param>
			/// <returns>An <b>AccessibleObject</b> representing a caption button or bar.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                switch (navdir)
                {
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						// Only the minimize, maximize and close slots take part in navigation. A
						// context help button returns null.
						switch (this.buttonType)
						{
							case NativeWindowMethods.SC_MINIMIZE:
								return this.ribbon.Navigate( RibbonAccessibleChildItem.MinimizeButton, navdir );
							case NativeWindowMethods.SC_MAXIMIZE:
								return this.ribbon.Navigate( RibbonAccessibleChildItem.MaximizeButton, navdir );
							case NativeWindowMethods.SC_CLOSE:
								return this.ribbon.Navigate( RibbonAccessibleChildItem.CloseButton, navdir );
						} 
						break;
                    case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return null;
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						return null;
                }
                return null;
            }

			/// <summary>
			/// Retrieves the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the accessible role of the object.
			/// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get 
				{ 
					return System.Windows.Forms.AccessibleRole.PushButton; 
				}
            }

			/// <summary>
			/// Gets the state of this accessible object. 
			/// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

                    // A missing element means invisible. A present but disabled one means
                    // unavailable.
                    if (null == this.RibbonCaptionButtonUIElement)
						state |= System.Windows.Forms.AccessibleStates.Invisible;
					else if ( !this.RibbonCaptionButtonUIElement.Enabled )
						state |= System.Windows.Forms.AccessibleStates.Unavailable;

                    return state;
                }
			}


			#region Private Properties
              
			private RibbonCaptionButtonUIElement RibbonCaptionButtonUIElement
			{
				get
				{
					// The lookup uses ButtonId, so it finds the element that matches the window's
					// current state.
					return this.ribbon.GetRibbonElement( typeof(RibbonCaptionButtonUIElement), this.ButtonId ) as RibbonCaptionButtonUIElement;
				}
			}

			internal SystemButtonId ButtonId
			{
				get
				{
					switch ( buttonType )
					{
						case NativeWindowMethods.SC_MINIMIZE:
							// For example, a minimized form shows its minimize slot as Restore. A
							// maximized form shows its maximize slot as Restore.
							return this.FormWindowState != System.Windows.Forms.FormWindowState.Minimized
								? SystemButtonId.Minimize : SystemButtonId.Restore;

						case NativeWindowMethods.SC_MAXIMIZE:
							return this.FormWindowState != System.Windows.Forms.FormWindowState.Maximized 
								? SystemButtonId.Maximize : SystemButtonId.Restore;

						case NativeWindowMethods.SC_CLOSE:
							return SystemButtonId.Close;
						case NativeWindowMethods.SC_CONTEXTHELP:
							return SystemButtonId.ContextHelp;
					}

					// An unknown button type gives 0, which matches none of the named buttons.
					return(SystemButtonId)0;
				}
			}

			private UltraToolbarsManager ToolbarsManager
			{ 
				get 
				{ 
					return this.ribbon.ToolbarsManager; 
				} 
			}

			private System.Windows.Forms.Form Form
			{
				get
				{
					if ( null == this.ToolbarsManager )
						return null;

					return this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;
				}
			}

			private System.Windows.Forms.FormWindowState FormWindowState
			{
				get
				{
					// With no Form, Normal is assumed, so the minimize and maximize slots report
					// Minimize and Maximize.
					if ( null == this.Form )
						return System.Windows.Forms.FormWindowState.Normal;

					return this.Form.WindowState;
				}
			}

			#endregion //Private Properties
		}
        
        #endregion
        
        #region RibbonTabItemAreaAccessibleObject Class

		/// <summary>
		/// Encapsulates an accessible Tab Item Area.
		/// </summary>
        public class RibbonTabItemAreaAccessibleObject : AccessibleObjectWrapper
        {
			private Ribbon ribbon;
            
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="ribbon">Ribbon that owns the button.</param>
			public RibbonTabItemAreaAccessibleObject(Ribbon ribbon)
			{
                this.ribbon = ribbon;
			}
			
			/// <summary>
			/// Gets the accessible location and size of the tab item area.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					System.Drawing.Rectangle caption = System.Drawing.Rectangle.Empty;

					// Get the ribbon tab item area UI element.
					RibbonTabItemAreaUIElement tabAreaUIElement = this.RibbonTabItemAreaUIElement;

					if ( null != tabAreaUIElement )
						caption = tabAreaUIElement.Rect;

					System.Windows.Forms.Control ctrl = this.ribbon.RibbonContainer;

					if ( null == ctrl )
						return System.Drawing.Rectangle.Empty;

					caption = ctrl.RectangleToScreen( caption );

					return caption;
				}
			}

			/// <summary>
			/// Retrieves the child object from this tab item area.
			/// </summary>
			/// <param name="index">The child index object requested.</param>
			/// <returns>The accessible child object, or <b>null</b>.</returns>
			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				// Indices 0 to count - 1 are the visible tabs, count is the left pager button and
				// count + 1 is the right one. For example, with 3 tabs, 3 is left and 4 is right.
				// Anything higher returns null.
				int count = this.ribbon.Tabs.VisibleTabs.Count;

				// If the index is below the collection
				// of tabs, return the tab at that index.
				if ( index < count )
				{
					Infragistics.Win.UltraWinTabs.ITabItem tab = this.ribbon.Tabs.VisibleTabs[ index ] as Infragistics.Win.UltraWinTabs.ITabItem;

					return tab.AccessibilityObject;
				}

				// Otherwise offset the index to account
				// for the left/right pager buttons.
				// These will always given in the same order.
				index-=count;

				// First is the left pager button.
				if ( 0 == index )
					return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;

				index--;

				// Second is the right pager buttons.
				if ( 0 == index )
					return this.ribbon.RibbonTabPagerButtonRightAccessibilityObject;

				return null;
			}

			/// <summary>
			/// Gets the number of children in this tab item area.
			/// </summary>
			/// <returns>Number of children.</returns>
			public override int GetChildCount( )
			{
				// Add all the visible tabs.
				int count = 0;

				count += this.ribbon.Tabs.VisibleTabs.Count;

				// Add the right/left scroll buttons.
				count += 2;

				return count;
			}

			#region GetMarshallingControl
			
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				
				if ( null == mgr )
					return null;

				return mgr.DockWithinContainer;
			}
			#endregion // GetMarshallingControl
			
			/// <summary>
			/// Gets the accessible name of this tab item area.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					// If no name has been set, retrieve an appropriate
					// name from the resources.                    
					name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonTabs" );

					return name;
				}

				set
				{
					base.Name = value;
				}
			}


			/// <summary>
			/// Navigates to a specific child of this tag item area.
			/// </summary>
			/// <param name="navdir">The direction to navigate.</param>
			/// <returns>The accessible object navigated to, or <b>null</b>.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				switch ( navdir )
				{                    
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						return this.ribbon.Navigate( RibbonAccessibleChildItem.RibbonTabItemArea, navdir );
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						// Because the count always includes the pagers, LastChild is always the
						// right pager button.
						return this.GetChild( this.GetChildCount() - 1 );
		        }

				return null;
			}

			/// <summary>
			/// Retrieves the parent of this tab item area object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
            
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get 
				{ 
					return System.Windows.Forms.AccessibleRole.PageTabList;
				}
			}

			/// <summary>
			/// Gets the state of this tab item area.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

					if ( null == this.RibbonTabItemAreaUIElement )
						state |= System.Windows.Forms.AccessibleStates.Invisible;

					return state;
				}
			}

			#region Private Properties

			private RibbonTabItemAreaUIElement RibbonTabItemAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement( typeof(RibbonTabItemAreaUIElement) ) as RibbonTabItemAreaUIElement;
				}
			}            

			#endregion // Private Properties
        }
        
        #endregion
        
        #region RibbonPagerButtonAccessibilityObject class

		/// <summary>
		/// Encapsulates an accessible pager button.
		/// </summary>
        public abstract class RibbonPagerButtonAccessibleObject : AccessibleObjectWrapper
        {
			private Ribbon ribbon;
			private System.Windows.Forms.ScrollButton scrollButton = System.Windows.Forms.ScrollButton.Left;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="ribbon">Ribbon in which to pager buttons will be housed.</param>
            /// <param name="scrollButton">Scroll button.</param>
            public RibbonPagerButtonAccessibleObject(Ribbon ribbon, System.Windows.Forms.ScrollButton scrollButton)
			{
                this.ribbon = ribbon;
                this.scrollButton = scrollButton;
			}
			
			/// <summary>
			/// Gets the accessible location and size of the pager button. 
            /// <seealso cref="System.Windows.Forms.Control.RectangleToScreen"/>
            /// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					System.Drawing.Rectangle caption = System.Drawing.Rectangle.Empty;

					// Get the button element.
					RibbonPagerButtonUIElement buttonElement = this.RibbonPagerButtonUIElement;

					if ( null != buttonElement )
					{
						// The element's own control is used for the conversion. The ribbon
						// container is used only when the element is missing.
						caption = buttonElement.Rect;

						caption = buttonElement.Control.RectangleToScreen( caption );
					}
					else 
					{
						System.Windows.Forms.Control ctrl = this.Ribbon.RibbonContainer;

						if ( null == ctrl )
							return System.Drawing.Rectangle.Empty;

						caption = ctrl.RectangleToScreen( caption );
					}

					return caption;
				}
			}

			/// <summary>
			/// Gets the default action code for the accessible object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return Infragistics.Shared.LocalizedText.GetString( "DefaultAction_RibbonPagerButton" );
				}
			}

			/// <summary>
			/// Gets a description of what the button scrolls.
			/// </summary>
			public override string Description
			{
				get
				{
					switch ( this.ScrollButton )
					{
						case System.Windows.Forms.ScrollButton.Left:
							return Infragistics.Shared.LocalizedText.GetString( "AccessibleDescription_RibbonPagerButtonLeft" );

						case System.Windows.Forms.ScrollButton.Right:
							return Infragistics.Shared.LocalizedText.GetString( "AccessibleDescription_RibbonPagerButtonRight" );
					}

					return base.Description;
				}
			}

			/// <summary>
			/// Carries out the action that results from clicking this button.
			/// </summary>
			public override void DoDefaultAction()
			{
                RibbonPagerButtonUIElement element = this.RibbonPagerButtonUIElement;

                // Does nothing when the button is not shown or does not sit in a pager area.
                if (null == element)
                    return;

                RibbonPagerAreaUIElement container = element.Parent as RibbonPagerAreaUIElement;

                if (null == container)
                    return;

                container.ProcessScrollButtonClick(this.RibbonPagerButtonUIElement);
			}

			#region GetMarshallingControl
			
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				
				if ( null == mgr )
					return null;

				return mgr.DockWithinContainer;
			}
			#endregion // GetMarshallingControl
			
			/// <summary>
			/// Gets the accessible name of this pager button.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					switch ( this.ScrollButton )
					{
						case System.Windows.Forms.ScrollButton.Left:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonPagerButtonLeft" );
							break;

						case System.Windows.Forms.ScrollButton.Right:
							name = Infragistics.Shared.LocalizedText.GetString( "AccessibleName_RibbonPagerButtonRight" );
							break;
					}

					return name;
				}

				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get 
				{ 
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// Gets the state of this pager button.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

					if ( null == this.RibbonPagerButtonUIElement )
						state |= System.Windows.Forms.AccessibleStates.Invisible;

					return state;
				}
			}


			#region Private/Internal Properties/Methods

			/// <summary>
			/// Each subclass finds its pager button element. Null means the button is not shown,
			/// which makes State report Invisible.
			/// </summary>
			protected abstract RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get;
			}

            /// <summary>
            /// Gets the Ribbon that houses the pager buttons.
            /// </summary>
            public Ribbon Ribbon
            {
                get
                {
                    return this.ribbon;
                }
            }

            /// <summary>
            /// Gets the direction of the button.
            /// </summary>
            public System.Windows.Forms.ScrollButton ScrollButton
            {
                get
                {
                    return this.scrollButton;
                }
            }

			#endregion // Private/Internal Properties/Methods
		}
        
        #endregion // RibbonPagerButtonAccessibilityObject class

        #region RibbonTabPagerButtonAccessibilityObject class

        /// <summary>
        /// Encapsulates an AccessibleObject wrapper around a pager button of the ribbon's tab area.
        /// </summary>
        public class RibbonTabPagerButtonAccessibleObject : RibbonPagerButtonAccessibleObject
        {
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="ribbon"><see cref="Ribbon"/> that owns the tab control.</param>
			/// <param name="scrollButton">Determines which pager button this object is wrapping.</param>
			public RibbonTabPagerButtonAccessibleObject( Ribbon ribbon, System.Windows.Forms.ScrollButton scrollButton )
                : base( ribbon, scrollButton )
            {
            }

			/// <summary>
			/// Navigates the accessibility chain from this object.
			/// </summary>
			/// <param name="navdir">Determines the direction of the navigation.</param>
			/// <returns>Returns the specified accessibility object.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate( 
				System.Windows.Forms.AccessibleNavigation navdir )
			{
				switch( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.Previous:
					case System.Windows.Forms.AccessibleNavigation.Left:
						{
							// Moving back from the left pager goes to the last visible tab. Moving
							// back from the right pager goes to the left pager. With no visible
							// tabs the result is null.
							switch( this.ScrollButton )
							{
								case System.Windows.Forms.ScrollButton.Left:
									{
										// Return the last visible tab.
										int index = this.Ribbon.Tabs.VisibleTabs.Count - 1 ;

										if( index < 0 )
											return null;

										Infragistics.Win.UltraWinTabs.ITabItem tab = this.Ribbon.Tabs.VisibleTabs[ index ] as Infragistics.Win.UltraWinTabs.ITabItem;

										if( null == tab )
											return null;

										return tab.AccessibilityObject;
									}
								
								case System.Windows.Forms.ScrollButton.Right:
									{
										return this.Ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
									}
							}
						}
						break;
        
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Right:
						{
							// Moving forward from the left pager goes to the right pager. The
							// right pager is the end of the chain.
							switch( this.ScrollButton )
							{
								case System.Windows.Forms.ScrollButton.Left:
									{
										return this.Ribbon.RibbonTabPagerButtonRightAccessibilityObject;
									}
							
								case System.Windows.Forms.ScrollButton.Right:
									{
										// No reason to navigate off of the right button here.
										// 
										return null;
									}
							}
						}
						break;
				}

				return null;
			}
			
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonTabItemAreaAccessibilityObject;
				}
			}

			protected override Infragistics.Win.UltraWinToolbars.RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get
				{
					RibbonTabAreaUIElement tabAreaUIElement = this.Ribbon.GetRibbonElement( typeof(RibbonTabAreaUIElement) ) as RibbonTabAreaUIElement;

					// Null when the ribbon has no tab area element, which leaves both pagers
					// invisible.
					if ( null == tabAreaUIElement )
						return null;

					return tabAreaUIElement.GetDescendant( typeof(RibbonPagerButtonUIElement), this.ScrollButton ) as RibbonPagerButtonUIElement;
				}
			}
		}

		#endregion // RibbonTabPagerButtonAccessibilityObject class
	}

    #endregion // Ribbon Class
}
