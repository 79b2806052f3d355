#region Using directives

using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars.RibbonLayouts;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class

	/// <summary>
	/// Represents a ribbon.
	/// </summary>
	/// <seealso cref="QuickAccessToolbar"/>
	/// <seealso cref="UltraToolbarsManager.Ribbon"/>
	/// <seealso cref="UltraToolbarsManager.RibbonSettings"/>
	/// <seealso cref="RibbonSettings"/>
	/// <seealso cref="RibbonTab"/>
	/// <seealso cref="RibbonTabCollection"/>
	/// <seealso cref="RibbonTabChooserControl"/>
	/// <seealso cref="RibbonGroup"/>
	/// <seealso cref="RibbonGroupCollection"/>
	/// <seealso cref="RibbonGroupChooserControl"/>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region RibbonMetrics Class

		internal partial class RibbonMetrics
		{
			#region Properties

				#region Public Properties

					#region RibbonHeight

			internal int RibbonHeight
			{
				get
				{
					int height = 0;

					height += this.CaptionAreaHeight;

					if ( this.ribbon.IsTabAreaVisible )
						height += this.TabAreaHeight;

					if ( this.ribbon.IsQatBelowRibbon )
						height += this.QatBottomAreaHeight;

					return height;
				}
			}

					#endregion // RibbonHeight

				#endregion Public Properties

				#region Internal Properties

					#region ScenicApplicationMenuButtonWidth

			// Cache the width value until the tab item area has a chance to update itself
			internal int ScenicApplicationMenuButtonWidth
			{
				get
				{
					// A negative value marks the width as not yet computed. It is measured from
					// four "W" characters in the tab metrics font only when no tab area element
					// exists. If the element exists, the value stays negative until it is set
					// through the setter.
					if (this.cachedScenicApplicationMenuButtonWidth < 0)
					{
						RibbonTabAreaUIElement tabItemArea = this.ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement)) as RibbonTabAreaUIElement;

						// If the area is not on the screen, we have to calculate it manually
						//
						if (tabItemArea == null)
						{
							using (Font font = this.ribbon.CreateTabMetricsFont())
							{
								AppearanceData appearance = new AppearanceData();
								Size size = this.ribbon.ToolbarsManager.MeasureString(ref appearance, font, "WWWW");
								this.cachedScenicApplicationMenuButtonWidth = size.Width;
							}
						}

						// The maximum tab area size depends on this width, so it is cleared on
						// every recompute attempt. This also happens when the tab area element
						// exists and nothing was measured.
						this.maxAvailableTabAreaSize = Size.Empty;
					}

					return this.cachedScenicApplicationMenuButtonWidth;
				}
				set
				{
					// A new button width changes the room left for tabs, so the cached maximum tab
					// area size is cleared.
					this.cachedScenicApplicationMenuButtonWidth = value;
					this.maxAvailableTabAreaSize = Size.Empty;
				}
			}

					#endregion // ScenicApplicationMenuButtonWidth

					#region ShowContextualTabGroupCaptions

			internal bool ShowContextualTabGroupCaptions
			{
				get
				{
					if (this.ribbon.ContextualTabGroups.VisibleTabGroupsCount == 0)
						return false;

					// The answer is cached until MaxAvailableTabAreaSize is dirtied. Captions are
					// shown only if the smallest tab item extent fits in the available tab area
					// width and the ribbon area is not hidden.
					if (this.showContextualTabGroupCaptions == DefaultableBoolean.Default)
					{
						int tabItemMin = this.MinimumTabItemExtent;

						Size tabItemAreaSize = this.MaxAvailableTabAreaSize;

						if (tabItemMin <= tabItemAreaSize.Width && false == this.HideRibbonArea)
							this.showContextualTabGroupCaptions = DefaultableBoolean.True;
						else
							this.showContextualTabGroupCaptions = DefaultableBoolean.False;
					}

					return this.showContextualTabGroupCaptions == DefaultableBoolean.True;
				}
			}

					#endregion // ShowContextualTabGroupCaptions

					#region HideRibbonArea

			internal bool HideRibbonArea
			{
				get
				{
					if (this.hideRibbonArea == DefaultableBoolean.Default)
					{
						// The answer is cached per containing form size. Dirty resets it only when
						// the ribbon container is resized.
						if (this.ShouldHideRibbonArea(this.ribbon.ContainingFormSize))
							this.hideRibbonArea = DefaultableBoolean.True;
						else
							this.hideRibbonArea = DefaultableBoolean.False;
					}

					return this.hideRibbonArea == DefaultableBoolean.True;
				}
			}

					#endregion // HideRibbonArea

					#region SmallGroupToolHeight

			internal int SmallGroupToolHeight
			{
				get
				{
					if (this.smallGroupToolHeight < 0)
						this.smallGroupToolHeight = this.CalculateGroupToolHeight(false);

					return this.smallGroupToolHeight;
				}
			}

					#endregion // SmallGroupToolHeight

					#region SystemMenuIconSize 

			internal static Size SystemMenuIconSize
			{
				get
				{
					Size iconSize = SystemInformation.SmallIconSize;

					// Add 4 for padding (2 on each side) like the button and popup tools.
					//
					iconSize.Width += 4;
					iconSize.Height += 4;

					return iconSize;
				}
			}

					#endregion // SystemMenuIconSize 

					#region TabAreaHeight

			internal int TabAreaHeight
			{
				get
				{
					int tabAreaHeight = this.TabItemAreaElementHeight;
					// Tab area height = tab item area + tab page - overlap + 1. For example, 24 +
					// 93 - 1 + 1 = 117.
					if (this.ribbon.IsTabPageVisibleInTabArea)
					{
						tabAreaHeight += this.TabPageHeight;
						tabAreaHeight -= this.TabPageVerticalOverlap;

						// Add 1 for top border if border style is Solid.
						tabAreaHeight += 1;
					}

					return tabAreaHeight;
				}
			}

					#endregion // TabAreaHeight

					#region TabAreaInsetHorizontal
					
			internal int TabAreaInsetHorizontal
			{
				get
				{					
					switch (this.ribbon.Style)
					{
						case RibbonStyle.Fluent: 
							return 1;

						case RibbonStyle.Office2010:
							return 0;

						case RibbonStyle.Scenic:
							return 1;

						default:
							return 1;
					}	
				}
			}

					#endregion // TabAreaInsetHorizontal

					#region TabItemAreaHorizontalInsetExpanded

			internal int TabItemAreaHorizontalInsetExpanded
			{
				get
				{
					if (this.tabItemAreaHorizontalInsetExpanded < 0)
					{
						// Only etched and dotted page borders add an inset, which is the left
						// border width plus the top border width. The style inset is always added
						// on top of it. -1 marks the value as not computed.
						switch (this.TabPageBorderStyle)
						{
							case UIElementBorderStyle.Etched:
							case UIElementBorderStyle.Dotted:
								UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths(this.TabPageBorderStyle);
								this.tabItemAreaHorizontalInsetExpanded = borderWidths.Left + borderWidths.Top;
								break;
							default:
								this.tabItemAreaHorizontalInsetExpanded = 0;
								break;
						}

						this.tabItemAreaHorizontalInsetExpanded += this.TabAreaInsetHorizontal;
					}

					return this.tabItemAreaHorizontalInsetExpanded;
				}
			}

					#endregion // TabItemAreaHorizontalInsetExpanded

					#region TabItemAreaElementHeight

			internal int TabItemAreaElementHeight
			{
				get
				{					
					Size area = this.ribbon.TabManager.TabAreaSize;
					int areaHeight = area.Height;
				 
					// If the toolbar is visible, take its height into account
					if (this.ribbon.IsTabItemToolbarVisible)
						areaHeight = Math.Max(areaHeight, this.TabItemToolbarHeight);

					int topPadding = this.CaptionAreaPaddingTopResolved;

					FileMenuButtonStyle fileMenuStyle = this.ribbon.FileMenuButtonStyleResolved;

					// The height of the tab area element (which holds the file menu button)
					// needs to be at least big enough to hold the app button.
					//
					if (fileMenuStyle == FileMenuButtonStyle.Orb)
					{
						// The orb button must fit in caption plus tab item area. If the two
						// together are shorter than button height + top padding + 4, the tab item
						// area grows to make up the difference. For example, button 40, caption
						// 26, padding 2 gives 40 - (26 - 6) = 20.
						int captionAreaHeightWithoutPadding = areaHeight + CaptionAreaHeight;

						if (captionAreaHeightWithoutPadding < RibbonMetrics.ApplicationMenuButtonSize.Height + topPadding + 4)
						{
							areaHeight = RibbonMetrics.ApplicationMenuButtonSize.Height - 
								( this.CaptionAreaHeight - ( topPadding + 4 ) );
						}
					}
				
					if (fileMenuStyle == FileMenuButtonStyle.TabShaped)
					{
						// A tab-shaped file menu button needs at least 23 pixels of tab area
						// height.
						areaHeight = Math.Max(areaHeight, 23);
					}

					return areaHeight;
				}
			}

					#endregion // TabItemAreaElementHeight

					#region TabItemToolbarWidth
					
			internal int TabItemToolbarWidth
			{
				get
				{ 
					return this.ribbon.TabItemToolbar.Width;
				}
			}

					#endregion // TabItemToolbarWidth
				
					#region TabItemToolbarHeight
					
			internal int TabItemToolbarHeight
			{
				get
				{ 
					return this.ribbon.TabItemToolbar.Height;
				}
			}

					#endregion // TabItemToolbarHeight
				
					#region TabPageBorderStyle

			internal UIElementBorderStyle TabPageBorderStyle
			{
				get
				{
					// Default is the "not resolved" marker, so the resolved style is cached until
					// a tab style change resets it.
					if (this.tabPageBorderStyle == UIElementBorderStyle.Default)
					{
						switch (this.TabStyle)
						{
							// If there is a custom tab style being used, then use the tab page border style
							// of the tab manager.
							// 
							case TabStyle.PropertyPage:
							case TabStyle.PropertyPage2003:
							case TabStyle.VisualStudio2005:
							case TabStyle.VisualStudio:
							case TabStyle.Office2007Ribbon:
							case TabStyle.Office2010Ribbon:
							case TabStyle.Default:
							case TabStyle.Custom:
								this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;	
				 
							case TabStyle.VS2005TabbedDocument:
								if (ToolbarStyle.Office2003 == this.ribbon.ToolbarsManager.StyleResolved)
									this.tabPageBorderStyle = UIElementBorderStyle.Rounded1;
								else
									this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;
							case TabStyle.VS2005TabbedWindow:
								this.tabPageBorderStyle = UIElementBorderStyle.Rounded1;
								break;
							case TabStyle.VisualStudio2010:
								if (ToolbarStyle.ScenicRibbon == this.ribbon.ToolbarsManager.StyleResolved)
									this.tabPageBorderStyle = UIElementBorderStyle.Solid;
								else if (Utilities.IsHighContrast)
									this.tabPageBorderStyle = UIElementBorderStyle.Solid;
								else
									this.tabPageBorderStyle = UIElementBorderStyle.Rounded4;
								break;
							case TabStyle.Office2013Ribbon:
								this.tabPageBorderStyle = UIElementBorderStyle.Solid;
								break;
							default:
								this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle; break;
						}
					}				

					return this.tabPageBorderStyle;
				}
			}

					#endregion // TabPageBorderStyle

					#region TabPageHeight

			internal int TabPageHeight
			{
				get
				{
					if (this.tabPageHeight < 0)
					{
						// Page height = tool area + group caption + group top and bottom borders +
						// 2 padding + page top and bottom borders.
						int height = this.GroupToolAreaHeight + this.DefaultGroupCaptionHeight;

						UIElementBorderWidths widths = this.ribbon.GetGroupBorderWidths();
						height += widths.Top + widths.Bottom;

						// Add the padding.
						//
						height += 2;

						// Add on the widths for the tab page.
						//
						widths = this.ribbon.CalculateBorderWidths(this.TabPageBorderStyle);
						height += widths.Top + widths.Bottom;

						this.tabPageHeight = height;
					}

					return this.tabPageHeight;
				}
			}

					#endregion // TabPageHeight

					#region TabPageVerticalOverlap

			internal int TabPageVerticalOverlap
			{
				get
				{
					// Rounded border styles overlap the tab items by a fixed 1 or 2 pixels. All
					// other styles overlap by their top border width.
					if (this.tabPageVerticalOverlap < 0)
					{
						switch (this.TabPageBorderStyle)
						{
							case UIElementBorderStyle.Rounded1:
							case UIElementBorderStyle.Rounded1Etched:
							case UIElementBorderStyle.Rounded2:
							case UIElementBorderStyle.Rounded3:
								this.tabPageVerticalOverlap = 1;
								break;
							case UIElementBorderStyle.Rounded4:
								this.tabPageVerticalOverlap = 2;
								break;
							default:
								UIElementBorderWidths widths = this.ribbon.CalculateBorderWidths(this.TabPageBorderStyle, Border3DSide.Top);
								this.tabPageVerticalOverlap = widths.Top;
								break;
						}
					}

					return this.tabPageVerticalOverlap;
				}
			}

					#endregion // TabPageVerticalOverlap

					#region TabStyle

			internal TabStyle TabStyle
			{
				get
				{
					// Default means not resolved. The toolbar style is mapped to a matching tab
					// style, and Office2007Ribbon is the fallback.
					if (this.tabStyle == TabStyle.Default)
					{
						switch (this.ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								this.tabStyle = TabStyle.PropertyPage;
								break;
							case ToolbarStyle.Office2003:
								this.tabStyle = TabStyle.PropertyPage2003;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.tabStyle = TabStyle.VisualStudio2005;
								break;
							case ToolbarStyle.OfficeXP:
								this.tabStyle = TabStyle.VisualStudio;
								break;
							case ToolbarStyle.Office2007:
							case ToolbarStyle.WindowsVista:
							case ToolbarStyle.VisualStudio2008:
								this.tabStyle = TabStyle.Office2007Ribbon;
								break;
							case ToolbarStyle.Office2010:
								this.tabStyle = TabStyle.Office2010Ribbon;
								break;
							// If there is no corresponding style, use the Office2007Ribbon. 
							default:
								this.tabStyle = TabStyle.Office2007Ribbon;
								break;
						}
					}

					return this.tabStyle;
				}
			}

					#endregion // TabStyle

					#region PreQatBottomAreaSpacing

			internal int PreQatBottomAreaSpacing
			{
				get
				{
					switch ( this.ribbon.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.VisualStudio2008:
						case ToolbarStyle.Office2010:
							return 0;

						default:
							return 1;
					}
				}
			}

					#endregion // PreQatBottomAreaSpacing

				#endregion // Internal Properties

			#endregion // Properties

			#region Methods
	
				#region AdjustQatWidthIfNecessary

			internal void AdjustQatWidthIfNecessary()
			{
				if ( this.shouldAdjustQatToolbarWidth )
				{
					QuickAccessToolbar qat = this.ribbon.QuickAccessToolbar;

					// The flag is cleared before measuring, so the adjustment runs once per
					// dirtying.
					this.shouldAdjustQatToolbarWidth = false;

					int widthAvailable = this.ribbon.IsQatAboveRibbon ? this.QatTopAreaToolWidthAvailable : this.QatBottomToolWidthAvailable;
					int minWidth = qat.MinimumWidth;

					// Add the width necessary for the file menu button to paint by, otherwise the last
					// item in the tool will have paining issues to the right of it.
					// 
					if ( RibbonStyle.Fluent == this.ribbon.Style)
						minWidth += 9;

					if ( this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
						minWidth += 5;

					switch ( this.ribbon.Style )
					{
						case RibbonStyle.Fluent:
							minWidth += 2;
							break;

						case RibbonStyle.Scenic:
							// Actual width that the caption has room for as determined in CalculateRibbonMetrics are a little off
							// from what we calculate here. This causes the edit box in the qat to draw one pixel to the left.
							// To avoid this, just shrink the width by extra enough pixels to avoid the edit box from drawing 
							// to the left.
							widthAvailable -= 10;
							break;

						case RibbonStyle.Office2010:
							widthAvailable -= 10;
							break;
					}


					// The QAT never gets less than its minimum width plus the style padding, even
					// when the area is narrower.
					widthAvailable = Math.Max(widthAvailable, minWidth);

					qat.AdjustToolWidths( widthAvailable );
				}
			}

				#endregion // AdjustQatWidthIfNecessary

				#region Dirty

			internal void Dirty(RibbonMetricsFlags flags)
			{
				// Each flag bit clears only the caches that depend on it. A value of -1,
				// Size.Empty or Default marks a cache to be recomputed on its next read.
				if ( RibbonMetricsFlags.TabStyleChanged == ( RibbonMetricsFlags.TabStyleChanged & flags ) )
					this.tabItemAreaHorizontalInsetExpanded = -1;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.advancedButtonSize = Size.Empty;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.advancedButtonStyle = UIElementButtonStyle.Default;

				if ( RibbonMetricsFlags.TabStyleChanged == ( RibbonMetricsFlags.TabStyleChanged & flags ) )
					this.tabPageVerticalOverlap = -1;

				if ( RibbonMetricsFlags.GroupToolAreaHeight == ( RibbonMetricsFlags.GroupToolAreaHeight & flags ) )
				{
					this.groupToolAreaHeight = -1;
					this.smallGroupToolHeight = -1;
					this.largeGroupToolHeight = -1;
				}

				if ( RibbonMetricsFlags.CaptionAreaHeight == ( RibbonMetricsFlags.CaptionAreaHeight & flags ) )
					this.captionAreaHeight = -1;				

				if ( RibbonMetricsFlags.TabPageHeight == ( RibbonMetricsFlags.TabPageHeight & flags ) )
					this.tabPageHeight = -1;

				if ( RibbonMetricsFlags.MaxAvailableTabAreaSize == ( RibbonMetricsFlags.MaxAvailableTabAreaSize & flags ) )
					this.maxAvailableTabAreaSize = Size.Empty;

				if ( RibbonMetricsFlags.DefaultGroupCaptionSize == ( RibbonMetricsFlags.DefaultGroupCaptionSize & flags ) )
					this.defaultGroupCaptionHeight = -1;

				if ( RibbonMetricsFlags.DefaultGroupCaptionHeightWithBorders == ( RibbonMetricsFlags.DefaultGroupCaptionHeightWithBorders & flags ) )
					this.defaultGroupCaptionHeightWithBorders = -1;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.tabStyle = TabStyle.Default;

				if ( RibbonMetricsFlags.TabStyleChanged == ( RibbonMetricsFlags.TabStyleChanged & flags ) )
					this.tabPageBorderStyle = UIElementBorderStyle.Default;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.minTabWidth = -1;


				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.formCaptionButtonStyle = UIElementButtonStyle.Default;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.collapsedRibbonGroupButtonStyle = UIElementButtonStyle.Default;

				if ( RibbonMetricsFlags.RibbonCaptionChanged == ( RibbonMetricsFlags.RibbonCaptionChanged & flags ) )
				{
					this.parsedCaption = null;
					this.parsedCaptionInactive = null;
				}

				if ( RibbonMetricsFlags.QatSizeChanged == ( RibbonMetricsFlags.QatSizeChanged & flags ) )
				{					
					this.qatHeightForAllTools = -1;
					this.qatWidthActual = -1;
					this.qatWidthPreferred = -1;
				}

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.qatBottomAreaBorder = UIElementBorderStyle.Default;

				if ( RibbonMetricsFlags.QatBottomAreaHeight == ( RibbonMetricsFlags.QatBottomAreaHeight & flags ) )					
					this.qatBottomAreaHeight = -1;				

				if ( RibbonMetricsFlags.QatLocationChanged == (RibbonMetricsFlags.QatLocationChanged & flags) )
					this.shouldAdjustQatToolbarWidth = true;

				if ( RibbonMetricsFlags.QatBottomAreaWidthAvailable == ( RibbonMetricsFlags.QatBottomAreaWidthAvailable & flags ) )
				{
					this.qatBottomToolWidthAvailable = -1;

					// Recompute the QAT width when the bottom area width is dirtied while the QAT
					// is below the ribbon. A container resize alone triggers this only if the
					// widths were never computed, the QAT is narrower than it wants to be, more
					// room is now available, or the QAT no longer fits. Other flags combined with
					// the resize always trigger it.
					if ( this.ribbon.IsQatBelowRibbon && 
						( ( flags != RibbonMetricsFlags.RibbonContainerResized ) || 
						( this.qatWidthActual < 0 ) || 
						( this.qatWidthPreferred < 0 ) || 
						( this.qatWidthActual < this.qatWidthPreferred ) || 
						( this.qatWidthPreferred < this.QatBottomToolWidthAvailable ) || 
						( this.qatWidthActual > this.QatBottomToolWidthAvailable )	) )
					{
						this.shouldAdjustQatToolbarWidth = true;
					}				
				}

				if ( RibbonMetricsFlags.QatTopAreaWidthAvailable == ( RibbonMetricsFlags.QatTopAreaWidthAvailable & flags ) )
				{
					this.minimumCaptionAreaWidth = -1;
					this.qatTopAreaToolWidthAvailable = -1;

					// When the QAT is above the ribbon, its actual width depends on the caption
					// area, so the actual width is cleared and an adjustment is forced.
					if ( this.ribbon.IsQatAboveRibbon )
					{
						this.shouldAdjustQatToolbarWidth = true;

						this.qatWidthActual = -1;
					}
				}

				if ( RibbonMetricsFlags.MaxAvailableTabAreaSize == ( RibbonMetricsFlags.MaxAvailableTabAreaSize & flags ) )
					this.showContextualTabGroupCaptions = DefaultableBoolean.Default;

				if ( RibbonMetricsFlags.StyleChanged == ( RibbonMetricsFlags.StyleChanged & flags ) )
					this.qatCustomizeButtonWidth = -1;

				if ( RibbonMetricsFlags.MinimumTabItemExtent == ( RibbonMetricsFlags.MinimumTabItemExtent & flags ) )
					this.minimumTabItemExtent = -1;

				if ( RibbonMetricsFlags.RibbonContainerResized == ( RibbonMetricsFlags.RibbonContainerResized & flags ) )
					this.hideRibbonArea = DefaultableBoolean.Default;

				if ((RibbonMetricsFlags.TabItemToolbarAvailableWidth == (RibbonMetricsFlags.TabItemToolbarAvailableWidth & flags)) &&
					(null != this.ribbon.tabItemToolbar))
					this.ribbon.tabItemToolbar.DirtyLayout();

				if ( RibbonMetricsFlags.MaxAvailableTabAreaSize == ( RibbonMetricsFlags.MaxAvailableTabAreaSize & flags ) )
					this.ribbon.DirtyTabManager( TabManagerChangeType.AllMetrics );

				// A negative caption height means the caption was just dirtied, so the glass area
				// is refreshed. This is skipped while the caption height is being calculated, so
				// the refresh does not run during that calculation.
				if ( this.captionAreaHeight < 0
						&& this.ribbon != null 
						&& this.ribbon.toolbarsManager != null
						&& ( false == this.isCalculatingCaptionHeight ) )
					this.ribbon.toolbarsManager.RefreshGlass();

				// If the font changed, recalculate the scenic button width next time
				if (RibbonMetricsFlags.TabFontChanged == (flags & RibbonMetricsFlags.TabFontChanged))
					this.ResetCachedScenicApplicationMenuButtonWidth();

				// If the style changed, recalculate the scenic button width next time
				if (RibbonMetricsFlags.StyleChanged == (flags & RibbonMetricsFlags.StyleChanged))
					this.ResetCachedScenicApplicationMenuButtonWidth();
			}

				#endregion // Dirty

				#region Dispose

			/// <summary>
			/// Call this when the ribbon goes away. Otherwise the user preference subscription
			/// stays in place and keeps the metrics object alive.
			/// </summary>
			internal void Dispose()
			{
				// The RibbonMetrics class will never get garbage collected while the ribbon is not collected.
				// Therefore, we must manually unhook from any events, otherwise the ribbon's metrics will never
				// get collected.
				this.UnhookUserPreferenceChanged();
			}

				#endregion // Dispose

				#region CalculateCaptionAreaHeight

			private int CalculateCaptionAreaHeight()
			{
				// A hidden caption area takes no height at all, so the system menu minimum below
				// is not applied.
				if ( false == this.ribbon.IsCaptionAreaVisible )
					return 0;

				// The height will be the height of either the caption or the buttons and 
				// QAT.  

				// Start with the button height, which is the height of the caption buttons.
				//
				Size captionButtonSize = this.GetCaptionButtonsSize(false);
				int height = captionButtonSize.Height;

				// If the ribbon is on glass, we want the height of the caption to be the height of
				// the caption buttons, not including the padding that is on top and bottom of the caption.
				// This is in order to keep the buttons centered in the caption.
				//
				if (this.ribbon.IsOnGlassArea)
					height -= this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;

				// If the QAT is visible, we want to add its height to the calculation as well.
				//
				if (this.ribbon.QuickAccessToolbar.VisibleResolved)
				{
					int qatHeight = this.QatHeight;

					// Add on the pixels that the QAT will overlap the caption.
					//
					if (this.ribbon.Style == RibbonStyle.Fluent)
					{
						// The edit element will shrink its actual border heights if there's not enough
						// room, so we want the caption size a little less for Fluent style toolbars,
						// since you can't see the border edit element border area.
						//
						qatHeight += 3 - this.QatCaptionAreaOverlapResolved;
					}
					else
					{
						qatHeight -= this.QatCaptionAreaOverlapResolved;

						// We're padding the height by one pixel if not running themes in order to keep
						// many of the editors from drawing its border cut off at the bottom.
						//
						if (false == this.ribbon.ToolbarsManager.ThemesActive)
							qatHeight -= 1;
					}

					// Choose the larger of the two.
					//
					height = Math.Max(height, qatHeight);
				}

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				this.ribbon.ResolveCaptionAreaAppearance(true, ref appData, ref flags );


				// Get the metrix from both captions and use whichever one is taller 
				// ( active or inactive )
				//
				Control container = this.ribbon.RibbonContainer;

				// Call GetCachedGraphics instead of ControlGraphics so we always
				// get one regardless of whether the control has been
				// sited or created.
				Graphics g = DrawUtility.GetCachedGraphics( container );

				// The cached graphics object must be released even if measuring throws.
				try
				{
					GdiDrawStringFlags drawFlags = DrawUtility.GetGdiDrawStringFlags( (UltraControlBase)container );

					GdiDrawStringFlags calcSizeGdiFlags = this.ribbon.GetGdiDrawStringFlagsForCaption( drawFlags );

					// Both the active and inactive captions are measured so the height does not
					// change when the form's activation changes. With no container, each measures
					// as 0.
					int captionHeightActive =  container != null ?
						this.ParsedRibbonCaption.CalcSize( g, container.Font, ref appData, 0, DefaultableBoolean.False, calcSizeGdiFlags ).Height
						: 0;

					// Get the inactive appearance
					appData = new AppearanceData();
					flags = AppearancePropFlags.AllRender;
					this.ribbon.ResolveCaptionAreaAppearance(false, ref appData, ref flags );

					int captionHeightInactive =   container != null ?
						this.ParsedRibbonCaptionInactive.CalcSize( g, container.Font, ref appData, 0, DefaultableBoolean.False, calcSizeGdiFlags ).Height
						: 0;

					height = Math.Max(height, Math.Max( captionHeightActive, captionHeightInactive ) );
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics( g );
				}


				// Add in the top and bottom padding for the caption area.
				//
				height += this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;

				// System menu needs to be shown at the minimum height.
				//
				return Math.Max( height, SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height );
			}

				#endregion // CalculateCaptionAreaHeight
		
				#region CalculateGroupToolHeight

			private int CalculateGroupToolHeight(bool largeTools)
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;

				// Tool heights are measured with a fixed 16x16 image and two lines of "Wj" text
				// for large tools, or one line for small tools. This covers the ascent and descent
				// of the font.
				Size imageSize = new Size(16, 16);

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags propFlags = AppearancePropFlags.FontData;

				this.ribbon.ResolveDefaultToolAppearance(ref appData, ref propFlags);


				if (largeTools)
				{
					// Measure the text, then calculate the actual tool size.
					//
					Size measureSize = mgr.MeasureString(ref appData, null, 
						"Wj\r\nWj", false, HotkeyPrefix.None);

					Size toolSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(mgr.ImageSizeLarge, measureSize, 
						TextPlacement.BelowImage, imageSize, UIElementButtonStyle.PopupSoftBorderless, mgr.ShouldToolImagesReserveShadowSpace);

					return toolSize.Height;
				}
				else
				{
					// Measure the text, then calculate the actual tool size.
					//
					Size measureSize = mgr.MeasureString(ref appData, null, 
						"Wj", false, HotkeyPrefix.None);

					Size toolSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(mgr.ImageSizeSmall, measureSize, 
						TextPlacement.RightOfImage, imageSize, UIElementButtonStyle.PopupSoftBorderless, mgr.ShouldToolImagesReserveShadowSpace);

					return toolSize.Height;
				}
			}

				#endregion // CalculateGroupToolHeight
	
				#region CalculateQatRect

			internal Rectangle CalculateQatRect()
			{
				Rectangle qatRect = new Rectangle();		

				UltraToolbarsDockArea container = this.ribbon.RibbonContainer;

				if (null != container)			
					qatRect = container.ClientAreaRect;
			
				if (this.ribbon.IsQatAboveRibbon)
				{																		
					if ( this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
					{
						qatRect.X += RibbonMetrics.ApplicationMenuButtonSize.Width;
						qatRect.X += 5;
					}
					else if ( this.ribbon.IsSystemMenuVisibleInCaption( true ) )
						qatRect.X += SystemMenuIconSize.Width;
										

					qatRect.Y += this.CaptionAreaPaddingTopResolved;
					if ( RibbonStyle.Fluent == this.ribbon.Style )
					{
						qatRect.X += 2;
						qatRect.Y += 2;
						qatRect.Y -= this.QatCaptionAreaOverlapResolved;
					}
					else
					{

						if ( RibbonStyle.Scenic == this.ribbon.Style )
							qatRect.X += 10;
						else if ( RibbonStyle.Office2010 == this.ribbon.Style )
							qatRect.X += 4;

						qatRect.Y -= this.QatCaptionAreaOverlapResolved;

						if (this.ribbon.IsOnGlassArea && FormWindowState.Normal == this.ribbon.ToolbarsManager.FormWindowState)
							qatRect.Y -= 3;

					}

					qatRect.Width = this.QatWidthActual;

					switch ( this.ribbon.Style )
					{
						case RibbonStyle.Fluent:
						default:

							// The height fills the caption minus its padding and overlap, and is
							// never less than the QAT height. Non-Scenic and non-Office2010 styles
							// also subtract 3 more pixels.
							qatRect.Height = Math.Max(this.QatHeight, this.CaptionAreaHeight - 
								( this.CaptionAreaPaddingTopResolved - this.QatCaptionAreaOverlapResolved + 1 + 2 + this.CaptionAreaPaddingBottomResolved ) );
							break;

						case RibbonStyle.Scenic:
						case RibbonStyle.Office2010:
							qatRect.Height = Math.Max(this.QatHeight, this.CaptionAreaHeight - 
								( this.CaptionAreaPaddingTopResolved - this.QatCaptionAreaOverlapResolved + this.CaptionAreaPaddingBottomResolved ) );
							break;
					}
				}
				else if (this.ribbon.IsQatBelowRibbon)
				{
					UIElementBorderWidths widths = this.ribbon.CalculateBorderWidths( this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides );

					qatRect.X += widths.Left;
					// Below the ribbon, the QAT starts under the caption and tab area, after the
					// style spacing and the top border of the bottom area.
					qatRect.Y += this.CaptionAreaHeight + this.TabAreaHeight + this.PreQatBottomAreaSpacing + widths.Top;
					qatRect.Width = this.QatBottomToolWidthAvailable;
					qatRect.Height = this.QatHeight;
				}

				return qatRect;
			}

				#endregion // CalculateQatRect
	
				#region CalculateTabPageLayoutRect

			internal Rectangle CalculateTabPageLayoutRect( RibbonTabPageLayoutItem tabLayout )
			{
				// Pages shown through a group menu agent start with no border. Their border is
				// subtracted from the height later instead.
				UIElementBorderWidths borders		  = null == tabLayout.GroupMenuAgent 
					? this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle )
					: new UIElementBorderWidths( );

				UltraToolbarsDockArea ribbonContainer = this.ribbon.RibbonContainer;
				Rectangle rect                        = Rectangle.Empty;

				if ( null != ribbonContainer )
					rect = ribbonContainer.ClientAreaRect;

				// Initialize the left and top.
				//
				int left = borders.Left + rect.X;
				int top	 = borders.Top	+ rect.Y;

				// Add on the top border width, caption, tab item area, and the overlap.
				// 
				rect = new Rectangle(left, top, ((ILayoutItem)tabLayout).MinimumSize.Width, this.TabPageHeight - ( borders.Top + borders.Bottom) );			

				if ( null != tabLayout.GroupMenuAgent )
				{
					Size preferredSize = ((ILayoutItem)tabLayout).PreferredSize;
					rect.Width = preferredSize.Width;
					borders	   = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
					rect.Height -= borders.Top + borders.Bottom;
					// The 2 pixels subtracted here match the padding added in TabPageHeight.
					rect.Height -= 2;
				}

				// Only an inline page in an expanded ribbon is clamped to the container width and
				// placed below the caption and tab items. Its top is pulled up by the page
				// overlap.
				if ( null == tabLayout.GroupMenuAgent && false == this.ribbon.IsMinimized )
				{
					int extent = this.ribbon.RibbonContainerExtent;
					extent -= borders.Left + borders.Right;
					rect.Width  = Math.Min( extent, ((ILayoutItem)tabLayout).PreferredSize.Width );
					rect.Y	   += this.CaptionAreaHeight + this.TabItemAreaElementHeight + -this.TabPageVerticalOverlap;

				}

				return rect; 
			}

				#endregion // CalculateTabPageLayoutRect

				#region CalculateTabItemRect

			internal Rectangle CalculateTabItemRect( RibbonTab tab )
			{
				UltraToolbarsDockArea container = this.ribbon.RibbonContainer;
			
				int left = 0;

				if (null != container)			
				{
					// Use ClientAreaRect since the borders on top and left are
					// accounted for in it.
					// 
					Rectangle clientRect = container.ClientAreaRect;								

					left = clientRect.X;
				}

				FileMenuButtonStyle fileMenuStyle = this.ribbon.FileMenuButtonStyleResolved;

				if ( fileMenuStyle == FileMenuButtonStyle.Orb )
					left += RibbonMetrics.ApplicationMenuButtonSize.Width;
				else if ( fileMenuStyle == FileMenuButtonStyle.TabShaped )
					left += this.ScenicApplicationMenuButtonWidth;

				IList tabs = this.ribbon.Tabs.VisibleTabs;
				TabManager tabManager = this.ribbon.TabManager;
			
				// Cache the space between tab items.
				//
				int spaceBetweenTabs = tabManager.InterTabSpacingResolved;

				left += tabManager.SpaceBeforeTabsResolved;

				int i = 0;
				int count = tabs.Count;
				// Only visible tabs before the target add their width and spacing. If the tab is
				// not in the list, this sums every visible tab.
				for ( ; i < count; ++i )
				{
					RibbonTab currentTab = (RibbonTab)tabs[i];

					// Break if we've reached the tab in question.
					//
					if ( currentTab == tab )
						break;

					if ( currentTab.VisibleResolved )
					{
						left += tabManager.GetTabItemSize(currentTab).Width;
				
						// Add on the space between tabs.
						//
						left += spaceBetweenTabs;
					}
				}
				// Normalize the left by the current tab item scroll position.
			
				// Add one for pixel of border at the bottom.
				//
				int top = this.CaptionAreaHeight;
				top += 1;

				Size tabItemSize = tabManager.GetTabItemSize(tab);

				// The tab item area scroll position is subtracted so the rectangle is in view
				// coordinates.
				left -= this.ribbon.tabItemAreaScrollPos;
				Rectangle rectTab = new Rectangle(left, top, tabItemSize.Width, tabItemSize.Height);

				return rectTab;
			}

				#endregion // CalculateTabItemRect

				#region DoesApplicationMenuIntersectTabItemArea

			internal bool DoesApplicationMenuIntersectTabItemArea()
			{
				// If we are drawing a tab shaped application menu button
				// then it will always interesect hence draw the background 
				// of the tab area behind it
				//
				if (this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped)
					return true;

				// The button intersects the tab item area when it is taller than the caption minus
				// the top padding.
				return this.CaptionAreaHeight < RibbonMetrics.ApplicationMenuButtonSize.Height + this.CaptionAreaPaddingTopResolved;
			}


				#endregion // DoesApplicationMenuIntersectTabItemArea

				#region GetBorderStyleRegion

			internal static UIElementBorderStyle GetBorderStyleRegion(UIElementButtonStyle buttonStyle)
			{
				switch ( buttonStyle )
				{
					case UIElementButtonStyle.Office2007CaptionButton:
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.Office2010RibbonButton:
						return UIElementBorderStyle.Rounded1;
					default:
						return UIElementBorderStyle.Solid;
				}
			}

				#endregion // GetBorderStyleRegion

				#region GetButtonCount

			internal static int GetButtonCount(FormCaptionButtons buttons)
			{
				int buttonCount = 0;

				if ((buttons & FormCaptionButtons.Close) != 0)
					buttonCount++;

				if ((buttons & FormCaptionButtons.Maximize) != 0)
					buttonCount++;

				if ((buttons & FormCaptionButtons.Minimize) != 0)
					buttonCount++;

				if ((buttons & FormCaptionButtons.Restore) != 0)
					buttonCount++;

				if ((buttons & FormCaptionButtons.ContextHelp) != 0)
					buttonCount++;

				return buttonCount;
			}

				#endregion // GetButtonCount

				#region GetCaptionButtonSize

			internal Size GetCaptionButtonSize(SystemButtonId id)
			{

				UltraToolbarsManager manager = this.ribbon.toolbarsManager;
				if (null == manager)
					return Size.Empty;

				// If we're Office2007 style, then return Office2007 buttons sizes, unless the form style is StandardWithRibbon
				if (manager.StyleResolved == ToolbarStyle.Office2007)
				{
					// Office2007 caption buttons are square, sized to the system caption button
					// height, unless the form style is StandardWithRibbon.
					if (manager.FormDisplayStyleResolved != FormDisplayStyle.StandardWithRibbon)
						return new Size(SystemInformation.CaptionButtonSize.Height, SystemInformation.CaptionButtonSize.Height);
				}


				if (manager.ThemesActive)
				{
					// OS major version 6 and later keeps the system button aspect ratio, shrunk by
					// 4. Earlier versions use a square based on the height.
					if (System.Environment.OSVersion.Version.Major >= 6)
						return new Size(SystemInformation.CaptionButtonSize.Width - 4, SystemInformation.CaptionButtonSize.Height - 4);
					else
						return new Size(SystemInformation.CaptionButtonSize.Height - 4, SystemInformation.CaptionButtonSize.Height - 4);
				}
				else
				{
					return new Size(SystemInformation.CaptionButtonSize.Height - 2, SystemInformation.CaptionButtonSize.Height - 4);
				}
			}

				#endregion // GetCaptionButtonSize
	
				#region GetGroupSeparatorWidthOffice2010 [static]

			/// <summary>
			/// Gets the width of a separator drawn in a ribbon group (between tools) using the Office2010 style
			/// </summary>
			/// <param name="padding">The amount of padding on each side of the seperator.</param>
			/// <param name="borderStyle">The border style of the separator.</param>
			/// <returns>returns the width of the separator</returns>
			internal static int GetGroupSeparatorWidthOffice2010(out int padding, out UIElementBorderStyle borderStyle)
			{
				borderStyle = UIElementBorderStyle.Solid;
				padding = 2;

				// Total width 4 = 2 padding on each side of the line.
				return 4;
			}

				#endregion // GetGroupSeparatorWidthOffice2010 [static]
		
			#endregion // Methods
		}

		#endregion // RibbonMetrics Class
	}

	#endregion // Ribbon Class
}
