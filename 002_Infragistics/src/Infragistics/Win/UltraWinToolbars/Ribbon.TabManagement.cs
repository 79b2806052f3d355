namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Security.Permissions;

	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;
	using Infragistics.Design;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling.Runtime;

	using ToolboxBitmapAttribute = System.Drawing.ToolboxBitmapAttribute;
	using CollectionsUtility = Infragistics.Shared.CollectionsUtility;
	using StringCollection = System.Collections.Specialized.StringCollection;
	using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
	using StreamingContext = System.Runtime.Serialization.StreamingContext;
	using Activator = System.Activator;

	using Infragistics.Win.UltraWinTabs;
	using ISupportPartialCustomization = Infragistics.Shared.ISupportPartialCustomization;
	using PartialCustomizationToken = Infragistics.Shared.PartialCustomizationToken;
	using Utilities = Infragistics.Win.Utilities;

	/// <summary>
	///     A class contained in the UltraToolbarsManager that holds the data for the Ribbon portion
	///     of the toolbars manager. It includes items such as the ApplicationMenu, array of Tabs, etc.
	/// </summary>
	public partial class Ribbon : SubObjectBase
		, ISerializable
		, IDeserializationCallback
		, IKeyTipContainer
	{
		#region Methods

		#region BringIntoView

		#region BringIntoView(ToolBase tool, bool canThrowExceptions)

		private void BringIntoView(ToolBase tool, bool canThrowExceptions)
		{
			RibbonGroup containingGroup = (tool == null) ? null : tool.OwningRibbonGroup;
			Exception error = null;

			// Checks run in a fixed order and only the first failure is reported. It is thrown
			// when canThrowExceptions is true; otherwise the call does nothing.
			if (tool == null)
				error = new ArgumentNullException("tool");
			else if (containingGroup == null || containingGroup.Ribbon != this)
				error = new ArgumentException(LocalizedText.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon"));
			else if (!tool.VisibleResolved)
				error = new ArgumentException(LocalizedText.GetString("Ribbon_ToolIsHidden"));
			else if (!this.VisibleResolved)
				error = new InvalidOperationException(LocalizedText.GetString("Ribbon_MustBeVisible"));
			else if (!containingGroup.VisibleResolved)
				error = new ArgumentException(LocalizedText.GetString("Ribbon_ContainingGroupIsHidden"));
			else if (containingGroup.Tab == null || !containingGroup.Tab.VisibleResolved)
			{
				// If the group is contextual and on a hidden tab, we should allow the group to be brought into view.
				// Otherwise, throw an exception.
				if (containingGroup.UnderlyingGroup == null)
					error = new ArgumentException(LocalizedText.GetString("Ribbon_TabIsHidden"));
			}

			if (error != null)
			{
				if (canThrowExceptions)
					throw error;

				return;
			}

			UIElement toolElement = tool.UIElement;
			// Left null on purpose. The next overload finds the layout item itself when it needs
			// one.
			RibbonLayoutItemBase layoutItem = null;

			this.BringIntoView( toolElement, layoutItem, containingGroup, tool );
		}

		#endregion // BringIntoView(ToolBase tool, bool canThrowExceptions)

		#region BringIntoView(UIElement itemElement, RibbonLayoutItemBase layoutItem, RibbonGroup group, ToolBase tool)

		private void BringIntoView( UIElement itemElement, 
									RibbonLayoutItemBase layoutItem,
									RibbonGroup group,
									ToolBase tool )
		{
			bool groupIsOnSelectedTab = group.Tab == this.SelectedTab;
			// The group area pager only reflects the selected tab, so a group on another tab
			// starts from 0.
			int currentPagerPosition = groupIsOnSelectedTab
				? this.CurrentGroupAreaScrollPosition
				: 0;


			// We need to verify what data we have now is correct. Since the Metrics Resolve function invalidates the layout slots, we may
			// not have an up-to-date layout.
			this.Metrics.VerifyTabLayout( group.Tab, false );
				

			// If the UIElement for the item was not passed in, get the position of the tool within its group layout.
			if ( itemElement == null && tool != null )
			{
				RibbonGroupLayoutItem groupLayout;
				// A collapsed group shows its tools in the group menu, so positions are taken from
				// that layout instead.
				if ( group.Layout.IsCollapsed == false )
				{
					groupLayout = group.Layout;
				}
				else
				{
					groupLayout = group.GroupMenuAgent.GroupLayout;
				}

				groupLayout.CalculateItemPositions();
				layoutItem = groupLayout.FindToolLayoutItem( tool );
			}

			// Only the pager that is currently on screen, the selected tab's, is updated directly.
			// Other tabs only get the returned value through ScrollPosition.
			int newPagerPosition = this.BringIntoView( itemElement, 
														layoutItem,
														typeof( RibbonGroupAreaUIElement ),
														null, 
														currentPagerPosition,
														groupIsOnSelectedTab );

			// Set the new offset on the tab.
			group.Tab.ScrollPosition = newPagerPosition;

			// If the tab of the group to bring into view is not the selected tab, we want to select it.
			if ( group.Tab != this.SelectedTab 
				 && group.OwningPopupTool == null )
			{
				this.SelectedTab = group.Tab;
				
				// Since we changed the SelectedTab, we need to verify the child elements again, so the group UI element will exist.
				if ( this.UIElement != null )
					this.UIElement.VerifyChildElements();
			}

			if ( group.Tab == this.SelectedTab )
			{
				// We need to make sure the ribbon is open before showing the popup
				if ( this.IsMinimized && this.IsTabPopupOpen == false )
					this.DropDown( );

				if ( this.IsTabPageInView == true 
					 && group.Layout.IsCollapsed
					 && tool != null )
					group.DropDown( );
			}
			else
			{
				// The tab is still not selected, which happens for a group owned by a popup tool.
				// Its scroll position is reset to 0, replacing the value set above.
				group.Tab.ScrollPosition = 0;
			}
		}

		#endregion // BringIntoView(UIElement itemElement, RibbonLayoutItemBase layoutItem, RibbonGroup group, ToolBase tool)

		#region BringIntoView(UIElement itemElement, RibbonLayoutItemBase layoutItem, Type contentElementType, object context, int currentPagerPosition, bool updatePagerElement)

		private int BringIntoView( UIElement itemElement, 
									RibbonLayoutItemBase layoutItem,
									Type contentElementType,
									object contentElementContext,
									int currentPagerPosition,
									bool updatePagerElement )
		{
			// Adjust the position of the item within the pager element.
			int moveBy = 0;
			if ( itemElement != null ) 
			{
				Rectangle itemRect	= itemElement.Rect;
				Rectangle clipRect	= itemElement.ClipRect;

				// If the item is fully visible, there is nothing to scroll.
				if ( clipRect.Width == itemRect.Width )
					return currentPagerPosition;

				// When the clip starts at the item's left edge, the item is cut off on the right
				// and moveBy is positive. For example, item 100..180 clipped to 100..150 gives 30.
				// Otherwise it is cut off on the left and moveBy is negative: item 20..80 clipped
				// to 40..80 gives -20.
				if ( clipRect.X == itemRect.X )
					moveBy	= itemRect.Right - clipRect.Right;
				else
					moveBy	= itemRect.Left - clipRect.Left;
			}

			// Find the content element to scroll.
			UIElement contentElement = this.ToolbarsManager.GetUIElement( contentElementType, contentElementContext );
			if ( contentElement != null )
			{
				// Be sure the child elements are there.
				contentElement.VerifyChildElements();

				// Get the pager element.
				RibbonPagerAreaUIElement pagerElement =
					contentElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;

				if ( pagerElement != null ) 
				{
					// If we didn't find that the item was clipped, then we need to make it possible to see the item.
					if ( moveBy == 0 )
					{
						// Generate an offset by which to move the pager element. 

						Rectangle layoutItemPosition	= layoutItem.LastPosition;
						
						// The pager button width is added so the item clears the scroll button as
						// well as the edge. With button extent 12: a left edge at 10 against a
						// pager left of 30 gives -32, and a right edge at 500 against a pager
						// right of 450 gives 62.
						if ( layoutItemPosition.Left < pagerElement.Rect.Left )
							moveBy = layoutItemPosition.Left - pagerElement.Rect.Left - this.Metrics.PagerButtonExtentResolved;
						else
							moveBy = layoutItemPosition.Right - pagerElement.Rect.Right + this.Metrics.PagerButtonExtentResolved;
					}

					// Only move the pager if the item is not already present.
					if ( moveBy != 0 )
					{
						// If the pagerElement.Postion is 0, that indicates that the pager is not currently
						// providing any scrolling because it already shows the beginning of the group, but
						// some of the group content scrolled beyond the Rect, so the pager's position should
						// be the position you are requesting, since the position is relative to the beginning
						// of the group content, not the scroll buttons.
						if ( currentPagerPosition == 0 ) 
							currentPagerPosition += this.Metrics.PagerButtonExtentResolved;

						// Update the new position to include the move.
						currentPagerPosition += moveBy;

						// See if we need to update the position on the pager UIElement.
						if ( updatePagerElement ) 
						{
							// Update the position of the pager element.
							pagerElement.Position = currentPagerPosition;

							// Dirty before verify, so the children are rebuilt at the new Position
							// instead of being kept as they were.
							pagerElement.DirtyChildElements();
							pagerElement.VerifyChildElements();
						}
					}
				}
			}

			return currentPagerPosition;
		}

		#endregion // BringIntoView(UIElement itemElement, RibbonLayoutItemBase layoutItem, Type contentElementType, object context, int currentPagerPosition, bool updatePagerElement)

		#region BringIntoView(RibbonTab tab, bool canThrowExceptions)

		private void BringIntoView(RibbonTab tab, bool canThrowExceptions)
		{
			// This overload only scrolls the tab into view and never changes the selection.
			this.BringIntoView(tab, canThrowExceptions, false);
		}

		// We need to be able to set the selected tab when the ribbon is minimized so the popup would show the tab's
		// groups.
		private void BringIntoView(RibbonTab tab, bool canThrowExceptions, bool selectTabAndDropDown)
		{
			Exception error = null;

			// Check for any errors.
			UltraToolbarsDockArea containerControl = this.RibbonContainer;
			// Without a created handle this returns silently even when canThrowExceptions is true,
			// before any argument is checked. A null tab then does not throw.
			if (containerControl == null || containerControl.IsHandleCreated == false)
			{
				return;
			}
			else if (tab == null)
				error = new ArgumentNullException("tab");
			else if (tab.Ribbon != this)
				error = new ArgumentException(LocalizedText.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon"));
			else if (!tab.VisibleResolved)
				error = new ArgumentException(LocalizedText.GetString("Ribbon_SpecifiedTabIsHidden"));
			else if (!this.VisibleResolved)
				error = new InvalidOperationException(LocalizedText.GetString("Ribbon_MustBeVisible"));


			// If there were any errors, throw an exception or return.
			if (error != null)
			{
				if (canThrowExceptions)
					throw error;

				return;
			}

			// First get the tab UI element and see if it needs to be moved into position.
			UIElement tabElement = this.TabManager.GetUIElement(tab);

			// See if we moved the tab offscreen.
			int moveBy = 0;
			// Stays true when the tab has no UI element. moveBy stays 0 in that case, so the
			// position is rebuilt from the tab widths below.
			bool needRepositioning = true;
			if (tabElement != null)
			{
				Rectangle tabRect = tabElement.Rect;

				// Only adjust the position of the tab if the it is to the left or right of the non-clipped
				// elements.
				Rectangle clipRect = tabElement.ClipRect;
				if (clipRect.Width != tabRect.Width)
				{
					if (clipRect.X == tabRect.X)
						moveBy = tabRect.Right - clipRect.Right;
					else
						moveBy = tabRect.Left - clipRect.Left;
				}
				else
					needRepositioning = false;
			}

			// If we need to adjust the position do it.
			if (needRepositioning)
			{
				RibbonTabItemAreaUIElement tabAreaElement = this.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;
				if (tabAreaElement != null)
				{
					tabAreaElement.VerifyChildElements();

					// Get the pager element.
					RibbonPagerAreaUIElement pagerElement = tabAreaElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;

					if (pagerElement != null)
					{
						// If the tab was clipped, then we need to make it possible to see the tab.
						if (moveBy != 0)
						{
							// If the pagerElement.Postion is 0, that indicates that the pager is not currently
							// providing any scrolling because it already shows the beginning of the tab area, but
							// some of the tab content scrolled beyond the tab area's Rect, so the pager's position should
							// be the position you are requesting, since the position is relative to the beginning
							// of the tab content, not the scroll buttons.
							if (pagerElement.Position == 0)
								pagerElement.Position += this.Metrics.PagerButtonExtentResolved;

							// Adjust the position of the pager element by the amount needed to get the tab into view.
							pagerElement.Position += moveBy;
						}
						else
						{
							// Loop through the visible tabs until we find the one we want to bring into view and calculate
							// its position within the tab area.
							int newPagerPosition = 0;
							IList tabs = this.Tabs.VisibleTabs;
							int tabSpacing = this.TabManager.InterTabSpacingResolved;
							for (int i = 0; i < tabs.Count; i++)
							{
								RibbonTab tabInList = (RibbonTab)tabs[i];

								// Tabs that are not VisibleResolved add neither width nor spacing.
								if (tabInList.VisibleResolved == false)
									continue;

								// Once we've accumulated all the tabs preceding the one we're looking for we
								// can stop.
								if (tabInList == tab)
									break;

								// If this tab is visible add its size and spacing to our overall position.
								newPagerPosition += this.TabManager.GetTabItemSize(tabInList).Width;
								// This sums the widths and spacing of the visible tabs before the
								// target. With widths 60 and 80 and spacing 4, the third tab
								// starts at 148.
								newPagerPosition += tabSpacing;
							}

							// If the tab starts left of the current scroll position, its left edge
							// is aligned with it. Otherwise the tab's right edge is aligned with
							// the pager's right, leaving room for both scroll buttons. For
							// example, 400 - 300 (pager width) + 70 (tab width) + 24 (two buttons
							// of 12) = 194.
							if (newPagerPosition < pagerElement.Position)
							{
								pagerElement.Position = newPagerPosition;
							}
							else
							{
								pagerElement.Position = newPagerPosition
									- pagerElement.Rect.Width
									+ this.TabManager.GetTabItemSize(tab).Width
									+ (this.Metrics.PagerButtonExtentResolved * 2);
							}
						}

						// Update the pager.
						pagerElement.DirtyChildElements();
						pagerElement.VerifyChildElements();
					}
				}
			}

			// Select the tab and drop down the ribbon if requested.
			if (selectTabAndDropDown)
			{
				// We should select the tab since it is scrolled into view, but only if it is not already selected.
				if (tab != this.SelectedTab)
					this.SelectedTab = tab;

				// We need to make sure the ribbon is open before showing the popup
				if (this.IsMinimized && tab == this.SelectedTab)
					this.DropDown( );
			}
		}

		#endregion // BringIntoView(RibbonTab tab, bool canThrowExceptions)

		#endregion // BringIntoView

		#region CreateAppearancesManager

		private void CreateAppearancesManager()
		{
			Enum[] propIds = Ribbon.AppearanceManagerPropIds;

			this.appearances = new AppearancesManager(propIds);
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		
			// Set the appearances on our appearance collection to reflect the toolbar manager's
			if ( this.toolbarsManager != null )
				this.appearances.Appearances =  this.toolbarsManager.Appearances;
		}

		#endregion // CreateAppearancesManager

		#region CreateQatItem

		private RibbonItem CreateQatItem( bool first,  ToolBase startingTool, bool canBeOnTop, bool canBeOnBottom )
		{
			// Returns null unless at least one placement flag agrees with where the QAT currently
			// is.
			if ( !((canBeOnTop && this.IsQatAboveRibbon) || (canBeOnBottom && this.IsQatBelowRibbon)) )
				return null;

			// first takes the tool after startingTool; otherwise the one before it.
			ToolBase tool = first
				? this.QuickAccessToolbar.GetNextTool( startingTool, true, true )
				: this.QuickAccessToolbar.GetPreviousTool( startingTool, true, true );

			if ( tool != null )
				return new RibbonItem( RibbonItemType.QatTool, tool );

			return null;
		}

		#endregion // CreateQatItem

		#region CreateTabItemToolbarItem
		private RibbonItem CreateTabItemToolbarItem(bool first, ToolBase startingTool)
		{
			// A hidden tab item toolbar yields no item.
			if (this.IsTabItemToolbarVisible == false)
				return null;

			ToolBase tool = first
				? this.TabItemToolbar.GetNextTool(startingTool, true, true)
				: this.TabItemToolbar.GetPreviousTool(startingTool, true, true);

			if (tool != null)
				return new RibbonItem(RibbonItemType.TabItemToolbarTool, tool);

			return null;
		}
		#endregion // CreateTabItemToolbarItem

		#region CreateTabMetricsFont

		/// <summary>
		/// The font is sized for the largest of the four tab states, so hot or selected tabs do not
		/// change the tab metrics. The container's font is used as the base, or the menu font when
		/// there is no container.
		/// </summary>
		internal Font CreateTabMetricsFont()
		{
			UltraToolbarsManager manager	= this.ToolbarsManager;
			UltraToolbarsDockArea containerControl = this.RibbonContainer;

			// Determine the font name, size and style of the ribbon.
			Font baseFont = containerControl == null 
				? SystemInformation.MenuFont
				: containerControl.Font;

			RibbonTabSettings tabSettings = this.TabSettings;

			// Calculate the largest possible tab font.
			UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabItem);
			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// Create an array containing of the possible fonts.
			AppearanceData[] appearances = new AppearanceData[4];

			// Get the 4 different textual appearance states.
			appearances[0] = RibbonTab.ResolveTabFontAppearance(TabState.Hot | TabState.Selected, tabSettings, role, resolutionOrder);
			appearances[1] = RibbonTab.ResolveTabFontAppearance(TabState.Selected, tabSettings, role, resolutionOrder);
			appearances[2] = RibbonTab.ResolveTabFontAppearance(TabState.Hot, tabSettings, role, resolutionOrder);
			appearances[3] = RibbonTab.ResolveTabFontAppearance(TabState.Normal, tabSettings, role, resolutionOrder);

			return Utilities.CreateLargestFont(appearances, baseFont, DrawUtility.GetGdiDrawStringFlags(this.ToolbarsManager));
		}

		#endregion // CreateTabMetricsFont

		#region DirtyTabManager

		internal void DirtyTabManager(TabManagerChangeType changeType)
		{
			// Nothing is dirtied before the tab manager exists.
			if (this.tabManager == null)
				return;

			if (changeType == TabManagerChangeType.None)
				return;

			// The font is dirtied before Dirty runs, and the metrics flag is set after it.
			if ((changeType & TabManagerChangeType.Font) != 0)
				this.TabManager.DirtyFont();

			bool invalidate = (changeType & TabManagerChangeType.Invalidate) != 0;
			bool collection = (changeType & TabManagerChangeType.Collection) != 0;
			bool allMetrics = (changeType & TabManagerChangeType.AllMetrics) != 0;

			if (invalidate || collection || allMetrics)
				this.TabManager.Dirty(invalidate, collection, allMetrics);

			if ((changeType & TabManagerChangeType.Font) != 0)
				this.Metrics.Dirty(RibbonMetricsFlags.TabFontChanged);
		}

		#endregion // DirtyTabManager

		#region DirtyTabItem

		internal void DirtyTabItem( RibbonTab tab, bool invalidate, bool textChanged, bool imageChanged )
		{
			// Invalidation is dropped while the manager is updating or missing; the item is still
			// marked dirty.
			if ( null == this.toolbarsManager || this.toolbarsManager.IsUpdating )
				invalidate = false;

			this.TabManager.DirtyTabItem( tab, invalidate, textChanged, imageChanged );
		}

		#endregion // DirtyTabItem

		#region DirtyVisibleTabs

		private void DirtyVisibleTabs()
		{
			this.Tabs.DirtyVisibleTabs();
		}

		#endregion // DirtyVisibleTabs

		#region DisconnectMergedContextualTabGroups/DisconnectMergedTabs

		private void DisconnectMergedContextualTabGroups()
		{
			foreach (ContextualTabGroup group in this.ContextualTabGroups)
				if (group.IsMdiMergeContextualTabGroup)
					group.InternalSetUnderlyingTabGroup(null);
		}

		private void DisconnectMergedTabs()
		{
			foreach (RibbonTab tabInRibbon in this.Tabs)
				tabInRibbon.DisconnectMergedGroups();
		}

		#endregion // DisconnectMergedContextualTabGroups/DisconnectMergedTabs

		#region GetIntersectingQatTool

		/// <summary>
		/// The drop target is found from the horizontal center of rect. Only the first QAT row is
		/// searched.
		/// </summary>
		private ToolBase GetIntersectingQatTool(Rectangle rect, bool returnLastToolIfNoIntersection)
		{
			// Get all the rows in the QAT.
			Rectangle qatRect;
			UltraToolbarBase.ToolbarToolRow[] qatRows = this.GetQatRows(out qatRect);

			// Find the center of the rect to determine where it would be dropped.
			int rectCenter = rect.Left + (rect.Width / 2);

			// If the item was dragged over the Customize button, return the quick customize tool.
			ToolBase toolToolDropLocation = null;
			if (this.IsQatAboveRibbon && rectCenter >= qatRect.Right)
			{
				Rectangle	customizeButtonRect	= qatRect;

				customizeButtonRect.X = qatRect.Right;

				if (this.Style == RibbonStyle.Office2007)
				{
					customizeButtonRect.X += 9;
					customizeButtonRect.X += 1;
				}

				customizeButtonRect.Width = this.Metrics.QatCustomizeButtonWidth;

				// The customize button is hit either when the center falls inside it or when rect
				// overlaps it horizontally.
				if ((customizeButtonRect.X <= rectCenter && customizeButtonRect.Right >= rectCenter) ||
					(RibbonContainerLayoutItem.RectangleIntersectsWith(rect, customizeButtonRect, Orientation.Horizontal)))
				{
					toolToolDropLocation = this.QuickAccessToolbar.QuickCustomizeTool;
				}
			}

			// Loop over the rows and find the one we're hovering over, and find
			// the tool in it.
			else if (qatRows != null && qatRows.Length > 0)
			{
				// Make the center relative to the left edge of the QAT.
				rectCenter = rectCenter - qatRect.Left;

				toolToolDropLocation = qatRows[0].GetToolAtOffset(rectCenter, true);
			}

			// When nothing is hit, the tool GetPreviousTool returns with no starting tool is used,
			// so a drop always gets a target.
			if (returnLastToolIfNoIntersection && toolToolDropLocation == null)
				toolToolDropLocation = this.QuickAccessToolbar.GetPreviousTool(null, true, true);

			return toolToolDropLocation;
		}

		#endregion // GetIntersectingQatTool

		#region GetMergedParentTabGroupKey/GetMergedParentTabKey

		private static string GetMergedParentTabGroupKey(ContextualTabGroup childTabGroup)
		{
			return "_mdichild.merge.contextualtabgroup.key_" + ((IKeyedSubObjectEx)childTabGroup).KeyLowercaseInterned;
		}

		/// <summary>
		/// Keys are lowercased. A tab without a contextual group adds an empty segment. For
		/// example, tab "t" in group "g" gives "_mdichild.merge.ribbontab.key_g_t", and without a
		/// group "_mdichild.merge.ribbontab.key__t".
		/// </summary>
		internal static string GetMergedParentTabKey(RibbonTab childTab)
		{
			ContextualTabGroup childGroup = childTab.ContextualTabGroup;

			string contextualGroupKey = childGroup != null ? ((IKeyedSubObjectEx)childGroup).KeyLowercaseInterned : null;
			
			return "_mdichild.merge.ribbontab.key_" +
			contextualGroupKey + "_" + ((IKeyedSubObjectEx)childTab).KeyLowercaseInterned;
		}

		#endregion // GetMergedParentTabGroupKey/GetMergedParentTabKey

		#region GetParentTabGroupToMergeWith

		/// <summary>
		/// Same key first, then the generated key. Failing both, a merge group is created under the
		/// generated key and added. Returns null only for a null child group.
		/// </summary>
		private ContextualTabGroup GetParentTabGroupToMergeWith(ContextualTabGroup childTabGroup)
		{
			if (childTabGroup == null)
				return null;

			// First, look for a group with the same key.
			string childTabGroupKey = childTabGroup.Key;
			int index = this.ContextualTabGroups.IndexOf(childTabGroupKey);
			if (index >= 0)
				return this.ContextualTabGroups[index];

			// Then, look for our generated key.
			childTabGroupKey = Ribbon.GetMergedParentTabGroupKey(childTabGroup);
			index = this.ContextualTabGroups.IndexOf(childTabGroupKey);
			if (index >= 0)
				return this.ContextualTabGroups[index];

			// If we can't find one, create an MDI Merge Tab Group.
			ContextualTabGroup mergeTabGroup = new ContextualTabGroup(childTabGroupKey, childTabGroup.Caption, true);
			mergeTabGroup.InitializeMdiMergeTabGroupFromChild(childTabGroup);
			this.ContextualTabGroups.InternalAdd(mergeTabGroup, true);

			return mergeTabGroup;
		}

		
		#endregion // GetParentTabGroupToMergeWith

		#region GetParentTabToMergeWith

		/// <summary>
		/// Lookup order: first a tab with the same key and the same contextual group key (only when
		/// neither manager enforces Office 2007 resolution), then the generated merge key, and
		/// finally a new merge tab. Returns null when a customized ribbon lists the generated key
		/// in NonAutogenerateMergeTabKeys.
		/// </summary>
		private RibbonTab GetParentTabToMergeWith(RibbonTab childTab)
		{
			// Look for a tab that has the same key first and the ContextualTabGroup is the same -- or -- null.
			if (!this.ToolbarsManager.EnforceOffice2007Resolution && !childTab.ToolbarsManager.EnforceOffice2007Resolution)
			{
				int existingTabIndex = this.Tabs.IndexOf(childTab.Key);
				
				if (existingTabIndex >= 0)
				{
					RibbonTab existingTab = this.Tabs[existingTabIndex];
					ContextualTabGroup existingTabGroup = existingTab.ContextualTabGroup;
					ContextualTabGroup childTabGroup = childTab.ContextualTabGroup;

					string existingContextualGroupKey = (existingTabGroup != null) ? ((IKeyedSubObjectEx)existingTabGroup).KeyLowercaseInterned : null;
					string childContextualGroupKey = (childTabGroup != null) ? ((IKeyedSubObjectEx)childTabGroup).KeyLowercaseInterned : null;

					if (existingContextualGroupKey == childContextualGroupKey)
						return existingTab;
				}
			}

			// First, look for our generated key.
			string childTabKey = Ribbon.GetMergedParentTabKey(childTab);

			if (this.ToolbarsManager == null || this.ToolbarsManager.HasBeenRibbonCustomized)
			{
				if ( this.HasNonAutogenerateMergeTabKeys && this.NonAutogenerateMergeTabKeys.Contains( childTabKey ) )
					return null;
			}

			// Create the contextual tab group that this tab will eventually go on
			ContextualTabGroup parentTabGroup = this.GetParentTabGroupToMergeWith(childTab.ContextualTabGroup);
			// A merge group always points at the child's current contextual group, even when the
			// tab already exists.
			if (parentTabGroup != null && parentTabGroup.IsMdiMergeContextualTabGroup)
				parentTabGroup.InternalSetUnderlyingTabGroup(childTab.ContextualTabGroup);


			int index = this.Tabs.IndexOf(childTabKey);
			RibbonTab parentTab;

			// If we couldn't find one, create an MDI Merge Tab.
			if (index < 0)
			{
				parentTab = new RibbonTab(childTabKey, childTab.Caption, true);
				parentTab.InitializeMdiMergeTabFromChild(childTab);
				this.Tabs.InternalAdd(parentTab, true);

				// A new merge tab is placed both in Tabs and in its contextual group's Tabs.
				if (parentTabGroup != null)
					parentTabGroup.Tabs.InternalAdd(parentTab, true);
			}
			else
			{
				// Otherwise, use it.
				parentTab = this.Tabs[index];
			}

			return parentTab;
		}

		#endregion // GetParentTabToMergeWith

		#region GetQatRows

		private UltraToolbarBase.ToolbarToolRow[] GetQatRows(out Rectangle qatRect)
		{
			// The QAT must be more than 0 pixels wide to be considered visible.
			this.Metrics.AdjustQatWidthIfNecessary();

			qatRect = this.Metrics.CalculateQatRect();
			
			UltraToolbarBase.ToolAreaInformation area = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.QuickAccessToolbar, qatRect);
			return area.ToolbarMetrics.GetToolRows();
		}

		#endregion // GetQatRows

		#region GetStartingPosition

		private RibbonTabOperation GetStartingTabOperation(RibbonItemType type)
		{
			switch (type)
			{
				case RibbonItemType.TabItemToolbarTool:
					return RibbonTabOperation.TabItemTool;

				case RibbonItemType.QatTool:
					// QAT tools start at the top or bottom QAT depending on its current placement.
					return this.IsQatBelowRibbon
						? RibbonTabOperation.BottomQatTool
						: RibbonTabOperation.TopQatTool;

				case RibbonItemType.RibbonGroupDropDownButton:
					return RibbonTabOperation.GroupOnSelectedTab;

				case RibbonItemType.RibbonGroupDialogBoxLauncher:
					return RibbonTabOperation.DialogBoxLauncherInGroup;

				case RibbonItemType.RibbonTool:
					return RibbonTabOperation.RibbonGroupTool;

				case RibbonItemType.ApplicationMenu:
				case RibbonItemType.SystemMenu:
					return RibbonTabOperation.FileOrSystemMenu;

				default:
					return RibbonTabOperation.SelectedTab;
			}
		}

		#endregion // GetStartingPosition

		#region GetTabChangeType

		/// <summary>
		/// Tab appearance properties map as follows: a missing trigger or a font change invalidates
		/// everything including the font. Image, FontData and Appearance changes recalculate
		/// metrics. Other appearance changes only repaint. Other properties cause no change.
		/// </summary>
		private static TabManagerChangeType GetTabChangeType( PropertyIds property, PropChangeInfo propChangeInfo )
		{
			switch (property)
			{
				case PropertyIds.Appearance:
				case PropertyIds.HotTrackAppearance:
				case PropertyIds.SelectedAppearance:
				case PropertyIds.SelectedTabItemAppearance:
				case PropertyIds.TabItemAppearance:
				case PropertyIds.HotTrackTabItemAppearance:
				case PropertyIds.ClientAreaAppearance:
				case PropertyIds.ActiveTabItemAppearance:
					if (propChangeInfo.Trigger == null || Ribbon.IsFontDataChange(propChangeInfo))
					{
						return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;
					}
					else if ( null != propChangeInfo && propChangeInfo.PropId is AppearancePropIds )
					{
						AppearancePropIds propId = (AppearancePropIds)propChangeInfo.PropId;

						switch ( propId )
						{
							case AppearancePropIds.FontData:
							case AppearancePropIds.Image:
							case AppearancePropIds.ImageAlpha:
							case AppearancePropIds.ImageHAlign:
							case AppearancePropIds.ImageVAlign:
							case AppearancePropIds.Appearance:
								return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
						}
					}
				
					return TabManagerChangeType.Invalidate;
			}


			return TabManagerChangeType.None;
		}

		#endregion // GetTabChangeType

		#region InitializeTabManagerSelectedTab

		internal void InitializeTabManagerSelectedTab(Infragistics.Win.UltraWinTabs.ITabItem tabToSelect, bool ignoreSelectedTabEvents)
		{
			this.InitializeTabManagerSelectedTab(tabToSelect, ignoreSelectedTabEvents, true);
		}
		/// <summary>
		/// Both flags are restored in finally, so nested or failing selections leave the previous
		/// values in place.
		/// </summary>
		internal void InitializeTabManagerSelectedTab(Infragistics.Win.UltraWinTabs.ITabItem tabToSelect, bool ignoreSelectedTabEvents, bool allowMinimizeRibbonDropDown)
		{
			bool oldValue = this.allowMinimizeRibbonDropDown;
			this.allowMinimizeRibbonDropDown = allowMinimizeRibbonDropDown;

			bool suppressValue = this.suppressTabManagerSelectEvents;
			this.suppressTabManagerSelectEvents = ignoreSelectedTabEvents;
			try
			{
				this.TabManager.SelectedTabItem = tabToSelect;
			}
			finally
			{
				this.suppressTabManagerSelectEvents = suppressValue;
				this.allowMinimizeRibbonDropDown = oldValue;
			}
		}
		#endregion // InitializeTabManagerSelectedTab

		#region IsFontDataChange

		/// <summary>
		/// Follows the Trigger chain through appearance sources until a font property is found.
		/// </summary>
		private static bool IsFontDataChange( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo == null )
				return false;

			if ( propChangeInfo.PropId is FontDataPropIds )
				return true;

			if ( propChangeInfo.Source is AppearanceBase && propChangeInfo.Trigger != null )
				return Ribbon.IsFontDataChange( propChangeInfo.Trigger );

			if ( propChangeInfo.PropId is AppearancePropIds )
			{
				AppearancePropIds propId = (AppearancePropIds)propChangeInfo.PropId;

				switch ( propId )
				{
					case AppearancePropIds.FontData:
					case AppearancePropIds.Appearance:
						return true;
				}
			}

			return false;
		}

		#endregion // IsFontDataChange

		#region MergeMdiChildTabs

		/// <summary>
		/// Only the active MDI child is merged. The copied list lets matched parent tabs be removed
		/// while the child tabs are walked, so only unmatched ones remain afterwards.
		/// </summary>
		private void MergeMdiChildTabs(Ribbon childRibbon)
		{
			// Only merge with the current active MDI child.
			if ( this.ToolbarsManager.ActiveMdiChildManager != childRibbon.ToolbarsManager)
				return;

			// Populate a list with all the current tabs
			ArrayList remainingParentTabs = new ArrayList(this.Tabs);

			// Loop through the ribbon tabs of the child control
			foreach (RibbonTab childTab in childRibbon.Tabs)
			{
				// Search for a matching parent tab
				RibbonTab parentTab = this.GetParentTabToMergeWith(childTab);
				if (parentTab != null)
				{
					// Merge the child tab
					parentTab.MergeMdiChildTab(childTab);
					remainingParentTabs.Remove(parentTab);
				}
			}

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			// Without a manager the ribbon is treated as customized.
			bool hasBeenRibbonCustomized = toolbarsManager != null
				? toolbarsManager.HasBeenRibbonCustomized
				: true;

			// Now, handle any tabs that have not been merged with a child tab.
			foreach (RibbonTab parentTab in remainingParentTabs)
			{
				int index;

				// Unmatched parent tabs and groups first try the child tab or group named by their
				// customization merge keys. Groups with no match have their tools merged with
				// null.
				if (hasBeenRibbonCustomized && parentTab.ShouldSerializeRibbonCustomizationMergedTabKey())
				{
					index = childRibbon.Tabs.IndexOf(parentTab.RibbonCustomizationMergedTabKey);

					if (index >= 0)
					{
						parentTab.MergeMdiChildTab(childRibbon.Tabs[index]);
						continue;
					}
				}

				foreach (RibbonGroup parentGroup in parentTab.Groups)
				{
					if (hasBeenRibbonCustomized &&
						parentGroup.ShouldSerializeRibbonCustomizationMergedGroupKey() &&
						parentGroup.ShouldSerializeRibbonCustomizationMergedTabKey())
					{
						index = childRibbon.Tabs.IndexOf(parentGroup.RibbonCustomizationMergedTabKey);

						if (index >= 0)
						{
							RibbonTab childTab = childRibbon.Tabs[index];

							index = childTab.Groups.IndexOf(parentGroup.RibbonCustomizationMergedGroupKey);

							if (index >= 0)
							{
								parentGroup.MergeMdiChildGroup(childTab.Groups[index]);
								continue;
							}
						}
					}
					if (parentGroup.HasTools)
						parentGroup.Tools.MergeMdiChildTools(null);
				}
			}

			// We need to re-sort the tabs based on the DefaultMergeShortcutTabOrder property.
			if (this.Tabs.Count > 1)
				this.Tabs.Sort(new RibbonTabMergeOrderComparer());
		}

		#endregion // MergeMdiChildTabs

		#region OnGroupAreaScrollPositionChanged

		private void OnGroupAreaScrollPositionChanged(int newScrollPosition)
		{
			RibbonTab selectedTab = this.SelectedTab;

			// Assume that the pager position changed on the selected tab
			if (selectedTab != null)
				selectedTab.ScrollPosition = newScrollPosition;
		}

		#endregion // OnGroupAreaScrollPositionChanged

		#region OnSelectedTabItemChanged

		private void OnSelectedTabItemChanged(object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventArgs e)
		{
			if (this.suppressTabManagerSelectEvents)
				return;

			// Captured before SetSelectedTab runs, so the comparison uses the previous selection.
			// The after event fires for every real change, including ones skipped by the
			// isSettingSelectingTab check.
			bool changed = !Object.ReferenceEquals(e.TabItem, this.selectedTab);
			if (e.TabItem != null && this.isSettingSelectingTab == false)
				this.SetSelectedTab(e.TabItem as RibbonTab, this.allowMinimizeRibbonDropDown, true);

			// The user should be able to know about all changes in the selected tab. This means we need to fire
			// the event even when it is changed when changing between MDI children.
			if (this.ToolbarsManager != null && changed)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(e.TabItem as RibbonTab));
		}

		#endregion // OnSelectedTabItemChanged

		#region OnSelectedTabItemChanging

		/// <summary>
		/// Order matters here. An open ApplicationMenu2010 gets a chance to close, and the change
		/// is cancelled if it stays open. Forced selections pass through. The designer's add tab is
		/// turned into a new real tab. A missing manager or a failed ExitEditMode cancels the
		/// change.
		/// </summary>
		private void OnSelectedTabItemChanging(object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventArgs e)
		{
			// CloseDropDown will raise focus leaving event if needed, then close if possible.
			// Cancel selected tab change if ApplicationMenu2010 is still open.
			if (this.HasApplicationMenu2010 && this.ApplicationMenu2010.IsOpen)
			{
				this.ApplicationMenu2010.CloseDropDown();
				if (this.ApplicationMenu2010.IsOpen)
				{
					e.Cancel = true;
					return;
				}
			}

			// When we force the selected tab, we don't want to cancel the operation.
			if (this.suppressTabManagerSelectEvents)
			{
				this.CloseAllOpenSubmenus();
				return;
			}

			// Selecting the designer's add tab never selects it. A new tab with a unique key based
			// on "ribbon" is created and selected instead.
			if (e.TabItem != null && Object.ReferenceEquals(e.TabItem, this.DesignerAddTab))
			{
				e.Cancel = true;

				RibbonTab newTab = this.Tabs.Add(GetUniqueKey(this.Tabs, "ribbon"));
				this.SetSelectedTab(newTab, false);
				return;
			}

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null)
			{
				e.Cancel = true;
				return;
			}

			if (!manager.ExitEditMode())
			{
				e.Cancel = true;
				return;
			}

			bool tabSelectionWasCanceled = false;

			// only fire if we are actually changing selection
			if (!Object.ReferenceEquals(e.TabItem, this.selectedTab))
			{
				BeforeRibbonTabSelectedEventArgs eArgs = new BeforeRibbonTabSelectedEventArgs(e.TabItem as RibbonTab);
				manager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, eArgs);
				// When EnforceOffice2007Resolution is set, the handler's Cancel is ignored and the
				// change always goes ahead.
				if (!manager.EnforceOffice2007Resolution)
					e.Cancel = eArgs.Cancel;

				tabSelectionWasCanceled = e.Cancel;
			}

			// For a manager with an MDI parent, cleanup of menus, the active tool and contained
			// controls is skipped.
			if (this.ToolbarsManager.MdiParentManagerInternal != null)
				return;

			// If the Tab selection was cancelled, don't do any of the following.
			if (!tabSelectionWasCanceled)
			{
				this.CloseAllOpenSubmenus();

				// When the ribbon itself holds capture, capture is kept and only the active tool
				// is cleared.
				if (this.ToolbarsManager.ToolOwnerWithCapture != this)
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true);
					this.ToolbarsManager.ToolOwnerWithCapture = null;
				}
				else
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true, false);
				}

				// During the changing event this is still the outgoing tab. Its hosted controls
				// are hidden and its element fades out.
				RibbonTab tab = this.TabManager.SelectedTabItem as RibbonTab;

				if (tab != null)
				{
					tab.HideContainedControls();

					if (this.AreTransitionsEnabled)
					{
						UIElement ribbonTabItemElement = this.TabManager.GetUIElement(tab);
						if (ribbonTabItemElement != null)
							ribbonTabItemElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.Fade);
					}
				}
			}
		}

		#endregion // OnSelectedTabItemChanging

		#region OnTabItemAreaScrollPositionChanged

		private void OnTabItemAreaScrollPositionChanged(int newScrollPosition)
		{
			this.tabItemAreaScrollPos = newScrollPosition;
		}

		#endregion // OnTabItemAreaScrollPositionChanged

		#region OnTabItemMoving

		private void OnTabItemMoving(object sender, Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventArgs e)
		{
			// The tab manager's own move is always cancelled, even when either tab is null. The
			// move is done in the Tabs collection instead, and the moved tab takes the relative
			// tab's contextual group.
			e.Cancel = true;

			if (e.TabItem != null && e.RelativeTab != null)
			{
				// Actually move the tab item in our collection.
				RibbonTab tabItem = e.TabItem as RibbonTab;
				RibbonTab relativeTab = e.RelativeTab as RibbonTab;

				this.Tabs.RepositionTab(tabItem, relativeTab, e.RelativePosition);

				tabItem.ContextualTabGroup = relativeTab.ContextualTabGroup;
			}
		}

		#endregion // OnTabItemMoving

		#region OnTabScrolled


		private void OnTabScrolled(object sender, Infragistics.Win.UltraWinTabs.TabScrolledEventArgs e)
		{
		}

		#endregion // OnTabScrolled

		#region OnTabScrolling


		private void OnTabScrolling(object sender, Infragistics.Win.UltraWinTabs.TabScrollingEventArgs e)
		{
			// Scrolling is cancelled whenever the first displayed tab has index 0.
			if (this.TabManager.FirstDisplayedTabItem != null && this.TabManager.FirstDisplayedTabItem.Index == 0)
				e.Cancel = true;
		}

		#endregion // OnTabScrolling

		#endregion // Methods
	} // end of class Ribbon
} // end of namespace
