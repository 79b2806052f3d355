/*
 * Supplies the ribbon's tab strip and layout engine with settings and measured sizes. The nested
 * tab provider answers the UltraWinTabs ITabProvider queries for the ribbon's tab row. Most
 * answers are fixed values that keep a single row with no scrolling, and the rest are forwarded to
 * the owning Ribbon and its metrics object. RibbonMetrics holds one Ribbon reference and a set of
 * lazily computed measurements. Each field starts at a marker value (-1, Size.Empty, a Default
 * enum value or null), is filled on first read and is then returned as stored. Metrics build on
 * one another: the provider's MinTabWidth feeds MinimumTabItemExtent, which in turn sets the lower
 * bound of the MaxAvailableTabAreaSize handed back to the tab manager.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
       
            #region Private Class RibbonTabProvider
	
		private partial class RibbonTabProvider : ITabProvider
		{
			#region ITabProvider Members

			public bool AllowTabMoving
			{
				// Reports true only while the toolbars manager is in design mode, so tabs can be
				// dragged to reorder them only in the designer.
				get
				{
					// Allow tab dragging at design-time
					if (this.ribbon.ToolbarsManager.IsDesignMode)
						return true;

					return false;
				}
			}

			public bool AutoSelect
			{
				// Hovering over a tab header does not select it for ribbon tabs.
				get { return false; }
			}

			public int AutoSelectDelay
			{
				get { return 1000; }
			}

			public Font CreateMetricsFont()
			{
				return this.ribbon.CreateTabMetricsFont();
			}

			public Control GetMarshallingControl()
			{
				// Returns null when the ribbon has no toolbars manager. Otherwise the tab manager
				// marshals through the control the manager docks within.
				UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
				if (manager == null)
					return null;

				return manager.DockWithinContainer;
			}

			public Infragistics.Win.UltraWinTabs.TabState GetTabItemState(Infragistics.Win.UltraWinTabs.ITabItem tab)
			{
				// Starts from Normal and lets each of the three checks below add one flag on its
				// own, so a tab can be Selected, Hot and Active at the same time.
				Infragistics.Win.UltraWinTabs.TabState state = Infragistics.Win.UltraWinTabs.TabState.Normal;

				// Hot is added only when the ribbon allows hot tracking, the tab manager's
				// hot-track item is this tab and no tab popup is open. A minimized ribbon showing
				// its popup therefore does not highlight the hovered header.
				if (tab != null && this.ribbon.CanHotTrack(null) && this.ribbon.TabManager.HotTrackTabItem == tab && !this.ribbon.IsTabPopupOpen)
					state |= Infragistics.Win.UltraWinTabs.TabState.Hot;

				// Selected mirrors the tab manager's selected item. Unlike Hot and Active, it is
				// kept while a tab popup is open.
				if (tab != null && this.ribbon.TabManager.SelectedTabItem == tab)
					state |= Infragistics.Win.UltraWinTabs.TabState.Selected;

				// Active marks keyboard focus: the ribbon's focused item must be a tab item whose
				// Context is this exact tab, and no tab popup may be open. A null tab never gains
				// any flag and stays Normal.
				if (tab != null && this.ribbon.itemWithFocus != null && this.ribbon.itemWithFocus.ItemType == RibbonItemType.TabItem &&
                    this.ribbon.itemWithFocus.Context == tab && !this.ribbon.IsTabPopupOpen)
                    state |= Infragistics.Win.UltraWinTabs.TabState.Active;

				return state;
			}

			public System.Windows.Forms.AccessibleObject GetTabParentAccessibleObject()
			{
				return this.ribbon.RibbonTabItemAreaAccessibilityObject;
			}

			public bool HotTrack
			{
				get 
				{ 
					// Hot tracking is off only for the Scenic and Office2010 ribbon styles when
					// the ribbon is minimized and its tab popup is open. Every other combination
					// reports true.
					RibbonStyle style = this.ribbon.Style;
					if (style == RibbonStyle.Scenic || style == RibbonStyle.Office2010)
					{
						if (this.ribbon.IsMinimized && 
							this.ribbon.IsTabPopupOpen)
							return false;
					}

					return true; 
				}
			}


			public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
			{
				// Show makes tab captions draw the mnemonic underline for prefixed characters.
				get { return System.Drawing.Text.HotkeyPrefix.Show; }
			}

			public System.Windows.Forms.ImageList ImageList
			{
				get { return this.ribbon.ImageList; }
			}

			public Size ImageSize
			{
				get { return this.ribbon.ImageSize; }
			}

			public Color ImageTransparentColor
			{
				get { return this.ribbon.ToolbarsManager.ImageTransparentColorResolved; }
			}

			/// <summary>
			/// Default leaves spacing to the tab manager to resolve. MinimumTabItemExtent later
			/// reads the resolved inter-tab spacing back from that manager.
			/// </summary>
			public DefaultableInteger InterRowSpacing
			{
				get { return DefaultableInteger.Default; }
			}

			public DefaultableInteger InterTabSpacing
			{
				get { return DefaultableInteger.Default; }
			}

			public Size MaxAvailableTabAreaSize
			{
				// The metrics object computes this size and never lets its width fall below
				// MinimumTabItemExtent.
				get { return this.ribbon.Metrics.MaxAvailableTabAreaSize; }
			}

			public int MaxTabWidth
			{
				get { return 0; }
			}

			public int MaxVisibleTabRows
			{
				// One visible row matches the SingleRowSizeToFit layout style returned by
				// TabLayoutStyle.
				get { return 1; }
			}

			public int MinTabWidth
			{
				// Cached in RibbonMetrics; its MinTabWidth property shows how the value is
				// derived.
				get { return this.ribbon.Metrics.MinTabWidth; }
			}

			public MultiRowSelectionStyle MultiRowSelectionStyle
			{
				get { return MultiRowSelectionStyle.DefaultForStyle; }
			}

			public void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// The ribbon instance resolves the client area appearance, while the header area
				// default below goes through a static Ribbon method.
				this.ribbon.ResolveTabClientAreaAppearance(ref appearance, ref requestedProps);
			}

			public void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				Ribbon.ResolveTabHeaderAreaAppearance(ref appearance, ref requestedProps);
			}

			public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// no need to do anything as the ScrollButtons are not supported
			}

			public void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// no need to do anything as the ScrollTrks are not supported
			}

			public ScaleImage ScaleImages
			{
				get { return ScaleImage.OnlyWhenNeeded; }
			}

			public Infragistics.Win.UltraWinTabs.ScrollArrowStyle ScrollArrowStyle
			{
				get { return Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Default; }
			}

			public UIElementButtonStyle ScrollButtonStyle
			{
				get { return UIElementButtonStyle.Default; }
			}

			public Infragistics.Win.UltraWinTabs.ScrollButtonTypes ScrollButtonTypes
			{
				// This None, together with ScrollButtons returning None, is why the two scroll
				// appearance resolvers above are left empty.
				get { return Infragistics.Win.UltraWinTabs.ScrollButtonTypes.None; }
			}

			public Infragistics.Win.UltraWinTabs.TabScrollButtons ScrollButtons
			{
				get { return Infragistics.Win.UltraWinTabs.TabScrollButtons.None; }
			}

			public int ScrollTrackExtent
			{
				get { return 0; }
			}

			public bool ShowButtonSeparators
			{
				get { return false; }
			}

			public bool ShowCloseButton
			{
				get 
				{
					bool showCloseButton = false;
					return showCloseButton; 
				}
			}

			public bool ShowFocus
			{
				get 
				{ 
					return false;
				}
			}

			public bool ShowToolTips
			{
				get 
				{ 
					// Tab tooltips follow the manager-wide tooltip setting: any display style
					// other than None turns them on.
					return this.ribbon.ToolbarsManager.ToolTipDisplayStyle != ToolTipDisplayStyle.None;
				}
			}

			public Infragistics.Win.UltraWinTabs.TabStyle Style
			{
				// Both the tab style and the tab button style come from RibbonMetrics. The button
				// style there is resolved from the toolbars manager's style and cached.
				get { return this.ribbon.Metrics.TabStyle; }
			}

			public UIElementButtonStyle TabButtonStyle
			{
				get { return this.ribbon.Metrics.DialogBoxLauncherStyle; }
			}

			public Infragistics.Win.UltraWinTabs.TabLayoutStyle TabLayoutStyle
			{
				get { return Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit; }
			}

			public Infragistics.Win.UltraWinTabs.TabOrientation TabOrientation
			{
				get { return Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft; }
			}

			public Size TabPadding
			{
				get 
				{ 
					// One pixel of vertical padding and no horizontal padding around each tab's
					// content.
					Size padding =  new Size(0, 1);
					
					return padding;
				}
			}

			public Size TabSize
			{
				get { return Size.Empty; }
			}

			public System.Collections.IList Tabs
			{
				// Only the visible tabs are exposed, so positions the tab manager uses refer to
				// VisibleTabs and not to the full Tabs collection.
				get { return this.ribbon.Tabs.VisibleTabs; }
			}

			public int TabsPerRow
			{
				get { return 3; }
			}

			public Infragistics.Win.UltraWinTabs.TextOrientation TextOrientation
			{
				get { return Infragistics.Win.UltraWinTabs.TextOrientation.Default; }
			}
			
			public int VisibleTabsCount
			{
				get { return this.ribbon.Tabs.VisibleTabsCount; }
			}

			#endregion // ITabProvider Members
		}
		#endregion // Private Class RibbonTabProvider
	
        #region Private Class RibbonMetrics
		
		internal partial class RibbonMetrics
        {
            #region Constants

			/// <summary>
			/// Smallest width kept for showing tabs. It is used in MinAvailableTabAreaWidth, and in
			/// MinimumCaptionAreaWidth for Scenic and Office2010 when the quick access toolbar sits
			/// above the ribbon.
			/// </summary>
			private const int MinVisibleTabWidth = 20;
			internal const int CaptionAreaPaddingTop = 4;
			internal const int ApplicationMenuButtonBottomPadding = 4;

            internal const int ContextualTabCaptionBorderOverlap = 1;
            internal const int CaptionAreaPaddingBottom = 2;
            internal const int TabItemAreaPaddingTop = 1;

			/// <summary>
			/// Added to the caption button width so some caption text space remains; both
			/// MinimumCaptionAreaWidth and QatTopAreaToolWidthAvailable use it.
			/// </summary>
			private const int MinimumCaptionWidth = 5; 

            /// <summary>
            /// Fixed pieces of the quick access toolbar's caption layout. QatRightRegionWidth,
            /// QatLeftEdgePadding and QatSpaceAfterMenuCircle are among the values
            /// QatTopAreaToolWidthAvailable subtracts for the Standard style and QatExtentOnTop
            /// adds back.
            /// </summary>
            internal const int QatCurveWidthExtent = 12;
            internal const int QatSpaceAfterMenuCircle = 5;
            internal const int QatRightRegionWidth = 9;
            internal const int QatLeftEdgePadding = 2;
            internal const int QatCaptionAreaOverlap = 0;
            internal const int QatTopEdgePadding = 2;
            internal const int QatBottomEdgePadding = 1;
            internal const int QatTopPreCustomizeToolSpace = 1;
            internal const int QatTopPostCustomizeToolSpace = 2;
            internal const int ThemedButtonSpacing = 2;
			internal const int UnthemedSpaceBeforeCloseButton = 2;
            internal const int TabAreaShadowHeight = 1;
			
			/// <summary>
			/// PagerButtonExtentResolved never returns less than MinimumPagerButtonExtent, and the
			/// pager field starts at DefaultPagerButtonExtent.
			/// </summary>
			private const int MinimumPagerButtonExtent = 10;
			private const int DefaultPagerButtonExtent = 12;

            internal const int QatSeparatorWidth = 10;
            internal const int Office2010QatSeparatorWidth = 4;
            #endregion Constants	
      
            #region Member Variables

			/// <summary>
			/// Owning ribbon. Every metric reads its settings through this reference, and the
			/// constructor stores it without a null check.
			/// </summary>
			private Ribbon ribbon;

			/// <summary>
			/// Each -1, Size.Empty or Default value below marks a metric that has not been
			/// computed. The matching property computes the metric on first read and stores it
			/// here.
			/// </summary>
			private int tabItemAreaHorizontalInsetExpanded		= -1;
			private Size advancedButtonSize						= Size.Empty;
			private UIElementButtonStyle advancedButtonStyle	= UIElementButtonStyle.Default;
			private int tabPageVerticalOverlap					= -1;
			private int groupToolAreaHeight						= -1;
			private int captionAreaHeight						= -1;
			private int tabPageHeight							= -1;
			private Size maxAvailableTabAreaSize				= Size.Empty;
			private int minAvailableTabAreaWidth				= -1;
			private int defaultGroupCaptionHeight				= -1;
			private int smallGroupToolHeight					= -1;
			private int largeGroupToolHeight					= -1;
			private Infragistics.Win.UltraWinTabs.TabStyle tabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Default;
			private UIElementBorderStyle tabPageBorderStyle		= UIElementBorderStyle.Default;
			private int minTabWidth								= -1;
			private UIElementButtonStyle formCaptionButtonStyle	= UIElementButtonStyle.Default;
			private int defaultGroupCaptionHeightWithBorders	= -1;
			private UIElementButtonStyle collapsedRibbonGroupButtonStyle = UIElementButtonStyle.Default;
			/// <summary>
			/// Parsed caption text. Each field stays null until ParsedRibbonCaption or
			/// ParsedRibbonCaptionInactive first parses it.
			/// </summary>
			private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaption = null;
			private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaptionInactive = null;
            private UIElementBorderStyle qatBottomAreaBorder	= UIElementBorderStyle.Default;
            private int qatHeightForAllTools					= -1;
            private int qatWidthActual							= -1;
			private int qatWidthPreferred						= -1;
            private int qatBottomAreaHeight						= -1;
            private int qatBottomToolWidthAvailable				= -1;
            private int qatTopAreaToolWidthAvailable			= -1;
			private DefaultableBoolean showContextualTabGroupCaptions = DefaultableBoolean.Default;
			private bool shouldAdjustQatToolbarWidth			= true;
			private int qatCustomizeButtonWidth					= -1;
			private int minimumTabItemExtent					= -1;
			private int minimumCaptionAreaWidth					= -1;
			private DefaultableBoolean hideRibbonArea			= DefaultableBoolean.Default;
			
			/// <summary>
			/// Starts at the default extent; PagerButtonExtentResolved raises it to
			/// MinimumPagerButtonExtent if it is smaller.
			/// </summary>
			private int pagerButtonExtent						= RibbonMetrics.DefaultPagerButtonExtent;
			private System.Drawing.Font captionFont				= null;
			/// <summary>
			/// True only while CaptionAreaHeight is running CalculateCaptionAreaHeight.
			/// </summary>
			private bool isCalculatingCaptionHeight				= false;

			/// <summary>
			/// Holds the manager's ToolLayoutVersion as recorded when QatWidthActual was last
			/// computed, and int.MinValue until then.
			/// </summary>
			private int toolsLayoutVersion						= int.MinValue;

			private int cachedScenicApplicationMenuButtonWidth = -1;
            #endregion Member Variables
			
			#region Constructor
            internal RibbonMetrics( Ribbon ribbon )
		    {
				this.ribbon = ribbon;

				// The hookup is wrapped because subscribing to SystemEvents can throw
				// SecurityException. That exception is swallowed, so the metrics object is still
				// created but receives no user preference notifications.
				try
				{
					// Refresh the metrics when the System metrics or the display settings change
					Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
				}
				catch (System.Security.SecurityException){}
			}
			#endregion // Constructor

			#region Methods

			#region Internal

			internal Size DialogBoxLauncherSize
			{
				get
				{
					// Computed once: the launcher glyph's size, plus 4 in each direction, plus the
					// border widths of the launcher button style. An 8 by 8 glyph with one-pixel
					// borders gives 8 + 4 + 1 + 1 = 14 by 14.
					if (this.advancedButtonSize.IsEmpty == true)
					{
						Image image = this.ribbon.ToolbarsManager.GetDialogBoxLauncherGlyph();
						this.advancedButtonSize = image.Size;
						this.advancedButtonSize.Width += 4;
						this.advancedButtonSize.Height += 4;

						UIElementBorderWidths widths = DrawUtility.CalculateButtonBorderWidths(this.DialogBoxLauncherStyle, UIElementButtonState.Normal, Border3DSide.All, null, true);
						this.advancedButtonSize.Width += widths.Left + widths.Right;
						this.advancedButtonSize.Height += widths.Bottom + widths.Top;
					}

					return this.advancedButtonSize;
				}
			}

			internal UIElementButtonStyle DialogBoxLauncherStyle
			{
				get
				{
					// Default marks the style as unresolved. A toolbar style not listed below
					// leaves the field at Default, so the style is resolved again on the next read
					// and Default is returned.
					if (this.advancedButtonStyle == UIElementButtonStyle.Default)
					{
						switch (this.ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								this.advancedButtonStyle = UIElementButtonStyle.PopupSoftBorderless;
								break;

							case ToolbarStyle.Office2003:
							case ToolbarStyle.WindowsVista:
								this.advancedButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;
								break;

							case ToolbarStyle.VisualStudio2005:
								this.advancedButtonStyle = UIElementButtonStyle.VisualStudio2005Button;
								break;

							case ToolbarStyle.OfficeXP:
								this.advancedButtonStyle = UIElementButtonStyle.OfficeXPToolbarButton;
								break;

							case ToolbarStyle.Office2007:
								this.advancedButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
								break;

							case ToolbarStyle.Scenic:
								this.advancedButtonStyle = UIElementButtonStyle.ScenicRibbonButton;
								break;
							case ToolbarStyle.Office2010:
								this.advancedButtonStyle = UIElementButtonStyle.Office2010Button;
								break;
						}
					}

					return this.advancedButtonStyle;
				}
			}

			#region CaptionAreaHeight

			internal int CaptionAreaHeight
			{
				get
				{
					if (this.captionAreaHeight < 0)
					{
						// The previous flag value is saved and restored instead of cleared, so a
						// nested read during the calculation does not reset the flag set by an
						// outer read.
						bool wasCalculatingCaptionAreaHeight = this.isCalculatingCaptionHeight;
						this.isCalculatingCaptionHeight = true;

						this.captionAreaHeight = this.CalculateCaptionAreaHeight();

						this.isCalculatingCaptionHeight = wasCalculatingCaptionAreaHeight;
					}

					return this.captionAreaHeight;
				}
			} 
			#endregion CaptionAreaHeight
			#region CaptionAreaPaddingBottomResolved

			/// <summary>
			/// Scenic and Office2010 have no bottom padding under the caption; every other ribbon
			/// style uses CaptionAreaPaddingBottom, which is 2.
			/// </summary>
			internal int CaptionAreaPaddingBottomResolved { get {return this.ribbon.Style == RibbonStyle.Scenic || this.ribbon.Style == RibbonStyle.Office2010 ? 0 : RibbonMetrics.CaptionAreaPaddingBottom;} }
			#endregion CaptionAreaPaddingBottomResolved
			#region CaptionAreaPaddingTopResolved

			internal int CaptionAreaPaddingTopResolved 
			{ 
				get 
				{
					// Top padding follows the system window frame border width instead of
					// CaptionAreaPaddingTop, so it changes with the system's frame settings.
					Size borderSize = System.Windows.Forms.SystemInformation.FrameBorderSize;
					return borderSize.Width; 
				} 
			}
			#endregion CaptionAreaPaddingTopResolved

			#region CaptionFont
			internal System.Drawing.Font CaptionFont
    		{
				get 
				{
					// The system caption font is fetched once, and the same instance is returned
					// from then on.
					if (null == this.captionFont)
						this.captionFont = SystemFonts.CaptionFont;

					return this.captionFont;
				}
    		}
			#endregion CaptionFont

			#region CollapsedRibbonGroupButtonStyle

			internal UIElementButtonStyle CollapsedRibbonGroupButtonStyle
			{
				get
				{
					// Falls back to the dialog box launcher style, so both follow the same toolbar
					// style mapping.
					if (this.collapsedRibbonGroupButtonStyle == UIElementButtonStyle.Default)
					{
						this.collapsedRibbonGroupButtonStyle = this.DialogBoxLauncherStyle;
					}

					return this.collapsedRibbonGroupButtonStyle;
				}
			}
			#endregion CollapsedRibbonGroupButtonStyle
			
			#region DefaultGroupCaptionHeight

			internal int DefaultGroupCaptionHeight
			{
				get
				{
					// Measured by passing null to CalculateGroupCaptionSize; only the height is
					// kept.
					if (this.defaultGroupCaptionHeight < 0)
					{
						this.defaultGroupCaptionHeight = this.ribbon.CalculateGroupCaptionSize(null).Height;
					}

					return this.defaultGroupCaptionHeight;
				}
			}
			#endregion DefaultGroupCaptionHeight
			#region DefaultGroupCaptionHeightWithBorders

			internal int DefaultGroupCaptionHeightWithBorders
			{
				get
				{
					if (this.defaultGroupCaptionHeightWithBorders < 0)
					{
						// Builds on the cached DefaultGroupCaptionHeight and adds only the bottom
						// group border width.
						this.defaultGroupCaptionHeightWithBorders = this.DefaultGroupCaptionHeight + this.ribbon.GetGroupBorderWidths().Bottom;
					}

					return this.defaultGroupCaptionHeightWithBorders;
				}
			}
			#endregion DefaultGroupCaptionHeightWithBorders
			#region FormCaptionButtonStyle

			internal UIElementButtonStyle FormCaptionButtonStyle
			{
				get
				{
					// Resolution order: with no manager the result is Office2007RibbonButton, a
					// StandardWithRibbon form display gives a plain Button, and otherwise the
					// toolbar style decides. Whatever is chosen is cached, including the fallback
					// used when there is no manager.
					if (this.formCaptionButtonStyle == UIElementButtonStyle.Default)
					{
						UltraToolbarsManager manager = this.ribbon.toolbarsManager;
						if (manager == null)
						{
							this.formCaptionButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
							return this.formCaptionButtonStyle;
						}

						if (manager.FormDisplayStyleResolved == FormDisplayStyle.StandardWithRibbon)
						{
							this.formCaptionButtonStyle = UIElementButtonStyle.Button;
							return this.formCaptionButtonStyle;
						}

                        switch (manager.StyleResolved)
                        {
                            case ToolbarStyle.Office2000 :
                            case ToolbarStyle.Office2003 :
                            case ToolbarStyle.VisualStudio2005:
                            case ToolbarStyle.OfficeXP :
							case ToolbarStyle.Scenic:
                                this.formCaptionButtonStyle = UIElementButtonStyle.Button;
                                break;

                            case ToolbarStyle.Office2007:
								// In high contrast mode the Office2007 and Office2010 styles use a
								// plain Button instead of the ribbon button style.
								this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.Button : UIElementButtonStyle.Office2007RibbonButton;
                                break;

							case ToolbarStyle.WindowsVista:
								this.formCaptionButtonStyle = UIElementButtonStyle.WindowsVistaButton;
                                break;
							case ToolbarStyle.Office2010:
                                this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.Button : UIElementButtonStyle.Office2010Button;
                                break;

                            default:
                                this.formCaptionButtonStyle = UIElementButtonStyle.Button;
                                break;
						}
					}
					
					return this.formCaptionButtonStyle;
                }
    		}
			#endregion FormCaptionButtonStyle

			#region GroupToolAreaHeight

			internal int GroupToolAreaHeight
			{
				get
				{
					if (this.groupToolAreaHeight < 0)
					{
						// The tool area must hold either one large tool or three stacked small
						// tools, whichever is taller. A large height of 66 and a small height of
						// 20 give max(66, 60) = 66.
						this.groupToolAreaHeight = Math.Max(this.LargeGroupToolHeight, this.SmallGroupToolHeight * 3);
					}

					return this.groupToolAreaHeight;
				}
			}
			#endregion GroupToolAreaHeight
			#region LargeGroupToolHeight

			internal int LargeGroupToolHeight
			{
				get
				{
					if (this.largeGroupToolHeight < 0)
					{
						this.largeGroupToolHeight = this.CalculateGroupToolHeight(true);
					}

					return this.largeGroupToolHeight;
				}
			}
			#endregion LargeGroupToolHeight
			#region MaxAvailableTabAreaSize

			internal Size MaxAvailableTabAreaSize
			{
				get
				{
					// Only the unclamped size is cached. Without a ribbon container the size stays
					// empty, and an empty cached value is recomputed on every read until a
					// non-empty size results.
					if (this.maxAvailableTabAreaSize.IsEmpty)
					{
						Size size = Size.Empty;

						Control ribbonContainer = this.ribbon.RibbonContainer;
						if (ribbonContainer != null)
						{
							// Width is the container extent minus the left and right tab item
							// insets, for example 800 - 10 - 10 = 780. Height is the dock
							// container's client height, and it stays 0 when there is no manager
							// or dock container.
							size.Width = this.ribbon.RibbonContainerExtent;
							size.Width -= this.ribbon.TabItemElementHorizontalInsetLeft;
							size.Width -= this.ribbon.TabItemElementHorizontalInsetRight;

							UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
							if (manager != null)
							{
								Control dockWithinContainer = manager.DockWithinContainer;
								if (dockWithinContainer != null)
								{
									size.Height = dockWithinContainer.ClientSize.Height;
								}
							}
						}

						this.maxAvailableTabAreaSize = size;
					}
					
					Size resolvedSize = this.maxAvailableTabAreaSize;
					// This lower bound is applied on every read and not stored, so it follows
					// MinimumTabItemExtent. With 780 available and a minimum extent of 900, the
					// property returns 900.
					if (resolvedSize.Width < this.MinimumTabItemExtent)
						resolvedSize.Width = this.MinimumTabItemExtent;

					return resolvedSize;
				}
			}
			#endregion MaxAvailableTabAreaSize
			#region MinAvailableTabAreaWidth

			internal int MinAvailableTabAreaWidth
			{
				get
				{
					if (this.minAvailableTabAreaWidth < 0)
						this.minAvailableTabAreaWidth = 2 * this.PagerButtonExtentResolved + RibbonMetrics.MinVisibleTabWidth;

					return this.minAvailableTabAreaWidth;
				}
			}
			#endregion MinAvailableTabAreaWidth
			#region MinimumCaptionAreaWidth

			internal int MinimumCaptionAreaWidth
			{
				get
				{
					if (this.minimumCaptionAreaWidth < 0)
					{
						int minWidth = 0;

						// Only one left-hand item counts: the application menu button when the
						// file menu is an orb, otherwise the system menu icon if it is shown in
						// the caption.
						if (this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
						{
							minWidth += RibbonMetrics.ApplicationMenuButtonSize.Width;
						}
						else if (this.ribbon.IsSystemMenuVisibleInCaption(false))
						{
							minWidth += RibbonMetrics.SystemMenuIconSize.Width;
						}

						if (this.ribbon.Style == RibbonStyle.Scenic ||
							this.ribbon.Style == RibbonStyle.Office2010)
						{
							// In Scenic and Office2010, a visible quick access toolbar above the
							// ribbon reserves another MinVisibleTabWidth.
							if (this.ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon &&
								this.ribbon.QuickAccessToolbar.VisibleResolved)
							{
								minWidth += RibbonMetrics.MinVisibleTabWidth;
							}
						}

						// The caption buttons and the minimum caption text width are included in
						// every case.
						minWidth += this.GetCaptionButtonsSize(false).Width;
						minWidth += RibbonMetrics.MinimumCaptionWidth;

						this.minimumCaptionAreaWidth = minWidth;
					}

					return this.minimumCaptionAreaWidth;
				}
			}
			#endregion MinimumCaptionAreaWidth
			#region MinimumTabItemExtent

			internal int MinimumTabItemExtent 
			{
				get
				{
					if (this.minimumTabItemExtent < 0)
					{
						// Sum of the minimum tab widths, the spacing between adjacent tabs and the
						// space before and after the strip. Four tabs of minimum width 21, with
						// spacing 1 and 2 + 2 around them, give 84 + 3 + 4 = 91. With no visible
						// tabs, only the space before and after remains.
						int tabCount = this.ribbon.TabProvider.VisibleTabsCount;
						int extent = tabCount * this.ribbon.TabProvider.MinTabWidth;
						Infragistics.Win.UltraWinTabs.TabManager tabManager = this.ribbon.TabManager;
						if (tabCount > 0)
							extent += tabManager.InterTabSpacingResolved * (tabCount - 1);

						extent += tabManager.SpaceAfterTabsResolved + tabManager.SpaceBeforeTabsResolved;
							
						this.minimumTabItemExtent = extent;
					}

					return this.minimumTabItemExtent;
				}
			}
			#endregion MinimumTabItemExtent

			#region MinTabWidth

			internal int MinTabWidth
			{
				get
				{
					if (this.minTabWidth < 0)
					{
						// A fixed base width of 19 plus the tab item's left and right border
						// widths. The cast requires the ribbon's TabManager to be a
						// RibbonTabManager.
						int minTabWidth = 19;
						UIElementBorderWidths widths = ((Ribbon.RibbonTabManager)this.ribbon.TabManager).TabItemBorderWidths;
						minTabWidth += widths.Left + widths.Right;
						this.minTabWidth = minTabWidth;
					}

					return this.minTabWidth;
				}
			}
			#endregion MinTabWidth
			#region PagerButtonExtentResolved

			internal int PagerButtonExtentResolved
			{
				get { return Math.Max(this.pagerButtonExtent, RibbonMetrics.MinimumPagerButtonExtent); }
			}
			#endregion PagerButtonExtentResolved
			#region PagerButtonStyle

			internal UIElementButtonStyle PagerButtonStyle
			{
				get { return this.DialogBoxLauncherStyle; }
			}
			#endregion PagerButtonStyle
			#region ParsedRibbonCaption

			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedRibbonCaption
			{
				get
				{
					// The active caption is first parsed as formatted text. If that parse reports
					// an exception, the caption is parsed again as raw text, so text that is not
					// valid formatted text is still kept.
					if (this.parsedCaption == null)
					{
						string captionActive = this.ribbon.CaptionActiveResolved;
						Exception exception;

						this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(captionActive, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exception);
						if (null != exception)
							this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(captionActive, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exception);
					}

					return this.parsedCaption;
				}
			}
			#endregion ParsedRibbonCaption
			#region ParsedRibbonCaptionInactive

			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedRibbonCaptionInactive
			{
				get
				{
					if (this.parsedCaptionInactive == null)
					{
						// Same two-step parse as ParsedRibbonCaption, applied to the inactive
						// caption.
						string captionInactive = this.ribbon.CaptionInactiveResolved;
						Exception exception;

						this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(captionInactive, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exception);
						if (null != exception)
							this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(captionInactive, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exception);
					}

					return this.parsedCaptionInactive;
				}
			}
			#endregion ParsedRibbonCaptionInactive
			#region QatBottomAreaBorderSides

			internal Border3DSide QatBottomAreaBorderSides
			{
				get
				{
					// Not cached. Office2007 uses the top and bottom edges, Scenic only the
					// bottom, and every other ribbon style all sides. This keys off the ribbon's
					// Style, while the border style below keys off the manager's toolbar style.
					switch (this.ribbon.Style)
					{
						case RibbonStyle.Office2007:
							return Border3DSide.Top | Border3DSide.Bottom;
						case RibbonStyle.Scenic:
							return Border3DSide.Bottom;
						default:
							return Border3DSide.All;
					}
				}
			}
			#endregion QatBottomAreaBorderSides
			#region QatBottomAreaBorderStyle

			internal UIElementBorderStyle QatBottomAreaBorderStyle
			{
				get
				{
					// WindowsVista and any unlisted toolbar style share the Rounded1 default, so
					// after the first read the field never holds Default again.
					if (this.qatBottomAreaBorder == UIElementBorderStyle.Default)
					{
						switch (this.ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								this.qatBottomAreaBorder = UIElementBorderStyle.RaisedSoft;
								break;

							case ToolbarStyle.Office2003:
								this.qatBottomAreaBorder = UIElementBorderStyle.Rounded1;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.qatBottomAreaBorder = UIElementBorderStyle.Rounded1;
								break;

							case ToolbarStyle.OfficeXP:
								this.qatBottomAreaBorder = UIElementBorderStyle.Etched;
								break;

							case ToolbarStyle.Office2007:
								this.qatBottomAreaBorder = UIElementBorderStyle.Rounded1Etched;
								break;

							case ToolbarStyle.Scenic:
							case ToolbarStyle.Office2010:
								this.qatBottomAreaBorder = UIElementBorderStyle.Solid;
								break;

							case ToolbarStyle.WindowsVista:
							default:
								this.qatBottomAreaBorder = UIElementBorderStyle.Rounded1;
								break;
						}
					}

					return this.qatBottomAreaBorder;
				}
			}
			#endregion QatBottomAreaBorderStyle
			#region QatBottomAreaHeight

			internal int QatBottomAreaHeight
			{
				get
				{
					if (this.qatBottomAreaHeight < 0)
					{
						// QAT height plus the top and bottom widths of the bottom area border,
						// plus PreQatBottomAreaSpacing. For example, 22 + 1 + 1 plus that spacing.
						int height = this.QatHeight;
						UIElementBorderWidths widths = this.ribbon.CalculateBorderWidths(this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides);
						height += (widths.Top + widths.Bottom);

						height += this.PreQatBottomAreaSpacing;
						
						this.qatBottomAreaHeight = height;
					}

					return this.qatBottomAreaHeight;
				}
			}
			#endregion QatBottomAreaHeight
			#region QatBottomToolWidthAvailable

			internal int QatBottomToolWidthAvailable
			{
				get
				{
					if (this.qatBottomToolWidthAvailable < 0)
					{
						// The full ribbon container extent minus the left and right border widths
						// of the bottom area, for example 800 - 1 - 1 = 798.
						int width = this.ribbon.RibbonContainerExtent;

						UIElementBorderWidths widths = this.ribbon.CalculateBorderWidths(this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides);
						width -= (widths.Left + widths.Right);

						this.qatBottomToolWidthAvailable = width;
					}

					return this.qatBottomToolWidthAvailable;
				}
			}
			#endregion QatBottomToolWidthAvailable

			#region QatCaptionAreaOverlapResolved

			internal int QatCaptionAreaOverlapResolved 
			{ 
				get
				{ 
					// Only the Scenic ribbon style without active themes overlaps the caption, by
					// half of CaptionAreaPaddingTop (4 / 2 = 2). Otherwise the overlap is
					// QatCaptionAreaOverlap, which is 0.
					if(this.ribbon.Style == RibbonStyle.Scenic && 
						false == this.ribbon.ToolbarsManager.ThemesActive)
						return RibbonMetrics.CaptionAreaPaddingTop / 2; 

					return RibbonMetrics.QatCaptionAreaOverlap; 
				}
			}
			#endregion QatCaptionAreaOverlapResolved

			#region QatCustomizeButtonWidth

			internal int QatCustomizeButtonWidth
			{
				get
				{
					if (this.qatCustomizeButtonWidth < 0)
					{
						// Taken once from the logical size of the QAT's quick customize tool.
						Size customizeButtonSize = this.ribbon.QuickAccessToolbar.QuickCustomizeTool.CalculateLogicalSizeOfToolInstance();
						int width = customizeButtonSize.Width;
						this.qatCustomizeButtonWidth = width;
					}

					return this.qatCustomizeButtonWidth;
				}
			}
			#endregion QatCustomizeButtonWidth

			#region QatTopAreaToolWidthAvailable

			internal int QatTopAreaToolWidthAvailable
			{
				get
				{
					if (this.qatTopAreaToolWidthAvailable < 0)
					{
						// Starts from the full container extent, then takes away the orb button
						// and the system menu icon when they are present.
						int width = this.ribbon.RibbonContainerExtent;

						int availableWidth = width;
						if (Infragistics.Win.UltraWinToolbars.FileMenuButtonStyle.Orb == this.ribbon.FileMenuButtonStyleResolved)
						{
							availableWidth -= RibbonMetrics.ApplicationMenuButtonSize.Width;
						}

						if (this.ribbon.IsSystemMenuVisibleInCaption(true))
						{
							availableWidth -= RibbonMetrics.SystemMenuIconSize.Width;
						}

						// The available width we need to keep without tabs is the greater of either the width of the caption buttons or the minimum caption width
						int minimumRequiredCaptionWidth = 0;
						// Int32.MaxValue means there is no contextual tab limit. It is replaced
						// below only when contextual tabs sit at the right end of the tab row.
						int maxMinimumCaptionWidth = Int32.MaxValue;
						Size captionButtonsSize = this.GetCaptionButtonsSize(true);
						int minimumCaptionWidth = 0;

						// When contextual tab group captions are shown, the caption area must also
						// fit the contextual tabs at the right end of the row.
						if (this.ShowContextualTabGroupCaptions)
						{
							// Find the width of the tabs which will be in the right portion of the ribbon and include those 
							// as part of the minimum required width
							Infragistics.Win.UltraWinTabs.TabManager tabManager = this.ribbon.TabManager;
							IList tabs = this.ribbon.Tabs.VisibleTabs;
							int interTabSpacing = tabManager.InterTabSpacingResolved;

							int tabCountInRightSection = 0;
							// Walks the visible tabs from the last one backwards, adding the
							// widths of contextual tabs and the designer add tab plus the spacing
							// between them, and stops at the first ordinary tab.
							for (int i = tabs.Count - 1; i >= 0; i--)
							{
								Infragistics.Win.UltraWinTabs.ITabItem tabItem = (Infragistics.Win.UltraWinTabs.ITabItem)tabs[i];
								if (false == tabItem.Visible)
									continue;

								if (tabItem != this.ribbon.DesignerAddTab &&
									(false == (tabItem is RibbonTab) ||
									null == ((RibbonTab)tabItem).ContextualTabGroup))
								{
									break;
								}

								Size tabSize = tabManager.GetTabItemSize(tabItem);
								minimumRequiredCaptionWidth += tabSize.Width;
								if (tabCountInRightSection > 0)
									minimumRequiredCaptionWidth += interTabSpacing;

								tabCountInRightSection++;
							}

							// If there are no visible, right-sided tabs, there's no need to count these tabs.
							if (tabCountInRightSection > 0)
							{
								// Find which tabs at the left of the tabs are non-overlapped. For RC, these must be 
								// placed at the left of the ribbon and thus impact the max extent available for the width
								int tabCountInLeftSection = 0;
								// The left limit starts at the tab strip's leading space plus the
								// orb width. It then adds each ordinary tab from the start of the
								// list and stops at the first contextual tab or designer add tab.
								// The loop bound ends before the last list entry.
								maxMinimumCaptionWidth = this.ribbon.TabManager.SpaceBeforeTabsResolved;

								if (Infragistics.Win.UltraWinToolbars.FileMenuButtonStyle.Orb == this.ribbon.FileMenuButtonStyleResolved)
									maxMinimumCaptionWidth += RibbonMetrics.ApplicationMenuButtonSize.Width;

								for (int i = 0; i < tabs.Count - 1; i++)
								{
									Infragistics.Win.UltraWinTabs.ITabItem tabItem = (Infragistics.Win.UltraWinTabs.ITabItem)tabs[i];
									if (false == tabItem.Visible)
										continue;

									if (tabItem == this.ribbon.DesignerAddTab ||
										(tabItem is RibbonTab && ((RibbonTab)tabItem).ContextualTabGroup != null))
									{
										break;
									}

									Size tabSize = tabManager.GetTabItemSize(tabItem);
									maxMinimumCaptionWidth += tabSize.Width;
									// When spacing is positive it is added after every counted
									// tab; when it is zero or less it is added only from the
									// second tab on.
									if (interTabSpacing > 0 || tabCountInLeftSection > 0)
										maxMinimumCaptionWidth += interTabSpacing;

									tabCountInLeftSection++;
								}
							}
							
							// Caption buttons join the required width only in this contextual
							// case; minimumCaptionWidth below covers the plain case.
							minimumRequiredCaptionWidth += captionButtonsSize.Width;
						}
						
						minimumCaptionWidth = captionButtonsSize.Width + RibbonMetrics.MinimumCaptionWidth;

						// Only the Standard ribbon style subtracts these QAT pieces: the right
						// region, the space after the orb, the left padding, and the customize
						// button with its spacing.
						if (RibbonStyle.Standard == this.ribbon.Style)
						{
							// Take the required QAT width into account
							availableWidth -= RibbonMetrics.QatRightRegionWidth;

							if (Infragistics.Win.UltraWinToolbars.FileMenuButtonStyle.Orb == this.ribbon.FileMenuButtonStyleResolved)
							{
								availableWidth -= RibbonMetrics.QatSpaceAfterMenuCircle;
							}

							availableWidth -= RibbonMetrics.QatLeftEdgePadding;
							availableWidth -= this.QatCustomizeButtonWidth + RibbonMetrics.QatTopPreCustomizeToolSpace + RibbonMetrics.QatTopPostCustomizeToolSpace;
						}

						// Now calculate the available width left for tabs and min caption region.
						int availableForToolsAndCaption = width - availableWidth;
						// Example: an extent of 1000 with a 40 wide orb leaves 960. In Standard
						// style, 9, 5, 2 and a 12 wide customize button with 1 + 2 spacing bring
						// it to 929, so 71 has been used. With 100 wide caption buttons and no
						// contextual tabs, 929 - max(105, 0) = 824. The Min below against
						// Int32.MaxValue - 71 keeps 824.
						availableWidth -= Math.Max(minimumCaptionWidth, minimumRequiredCaptionWidth);

						// Make sure that we don't overlap the contextual tab groups. We should know 
						// how wide they need to be, so we can use the difference to determine how 
						// wide the QAT can be. 
						availableWidth = Math.Min(availableWidth, maxMinimumCaptionWidth - availableForToolsAndCaption);

						// The result can be negative when the container is narrower than the fixed
						// pieces. It is stored as is, and a negative value makes the next read
						// compute it again.
						this.qatTopAreaToolWidthAvailable = availableWidth;
					}

					return this.qatTopAreaToolWidthAvailable;
				}
			}
			#endregion QatTopAreaToolWidthAvailable
			#region QatExtentOnTop

			internal int QatExtentOnTop
			{
				get 
				{
					int width = 0;
					// Zero when the QAT has no visible tools. Otherwise it is the actual QAT
					// width, plus the right region and left padding in Standard style, plus
					// QatCurveWidthExtent when the file menu is an orb. Not cached, so it follows
					// QatWidthActual.
					if (this.ribbon.QuickAccessToolbar.Tools.ContainsVisibleTools(false))
					{
							width = this.QatWidthActual;
						if (RibbonStyle.Standard == this.ribbon.Style)
						{
							width += RibbonMetrics.QatRightRegionWidth;
							width += RibbonMetrics.QatLeftEdgePadding;
						}

						if (Infragistics.Win.UltraWinToolbars.FileMenuButtonStyle.Orb == this.ribbon.FileMenuButtonStyleResolved)
						{
							width += RibbonMetrics.QatCurveWidthExtent;
						}
					}

					return width;
				}
			}

			#endregion
			#region QatHeight

			internal int QatHeight
			{
				get
				{
					if (this.qatHeightForAllTools < 0)
					{
						// Height needed for all QAT tools, measured once with CalcHeight(false).
						qatHeightForAllTools = this.ribbon.QuickAccessToolbar.CalcHeight(false);
					}

					return qatHeightForAllTools;
				}
			}
			#endregion QatHeight
			#region QatWidthActual

			internal int QatWidthActual
			{
				get
				{
					if (this.qatWidthActual < 0)
					{
						// The QAT width may be adjusted before it is read, so the width cached
						// here is the adjusted one.
						this.AdjustQatWidthIfNecessary();

						this.qatWidthActual = this.ribbon.QuickAccessToolbar.Width;

						// Records the manager's tool layout version at this moment in
						// toolsLayoutVersion. Without a manager, the previous value stays.
						UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
						if (manager != null)
							this.toolsLayoutVersion = manager.ToolLayoutVersion;
					}

					return qatWidthActual;
				}
			}
			#endregion QatWidthActual
			#endregion

			#endregion		
		}
		#endregion RibbonMetrics
    }
}
