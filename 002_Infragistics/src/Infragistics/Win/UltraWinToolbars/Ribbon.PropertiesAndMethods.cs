/*
 * Resolves the ribbon's layout and visibility state from its owning toolbars manager, the resolved
 * toolbar style and the hosting form (MDI state, caption buttons, glass). Helper objects such as
 * metrics, key tip manager, tab manager, tab menu agent, tab provider and scroll callbacks are
 * created on first access, and paired Has* checks let callers test for them without creating them.
 * Public entry points cover hit testing, dropping down a minimized ribbon's tab page, and the
 * customization dialog, which edits a temporary manager loaded through a binary save/load round
 * trip. Serialization checks and Reset cover the same set of defaults, and the Dirty* methods
 * invalidate the cached metrics after structural changes.
 */
using System;
using System.ComponentModel;

using Microsoft.Win32;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Drawing.Text;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Definitions.Collections;
using Infragistics.Win.AppStyling.Runtime;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a ribbon.
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Internal Properties

		/// <summary>
		/// Scenic ribbons always use Rounded1 group buttons and Office2010 ribbons use no border;
		/// any other style falls back to GroupBorderStyleResolved, so the group's own border style
		/// only matters outside those two styles.
		/// </summary>
		internal UIElementBorderStyle GroupButtonBorderStyleResolved
		{
			get
			{
				ToolbarStyle writingStyle = this.ToolbarsManager.StyleResolved;

				switch (writingStyle)
				{
					case ToolbarStyle.ScenicRibbon:
						return UIElementBorderStyle.Rounded1;
					case ToolbarStyle.Office2010:
						return UIElementBorderStyle.None;
					default:
						break;
				}

				return this.GroupBorderStyleResolved;
			}
		}

		/// <summary>
		/// Checks the field directly so that asking the question never creates the agent through
		/// the lazy TabMenuAgent getter.
		/// </summary>
		internal bool HasTabMenuAgent { get { return this.tabMenuAgent != null; } }

		/// <summary>
		/// Group captions and other ribbon images use the manager's small image list; ImageSize
		/// below is the matching size and feeds CalculateGroupCaptionSize.
		/// </summary>
		internal System.Windows.Forms.ImageList ImageList { get { return this.ToolbarsManager.ImageListSmall; } }

		internal System.Drawing.Size ImageSize { get { return this.ToolbarsManager.ImageSizeSmall; } }

		/// <summary>
		/// A visible ribbon needs the caption area whenever it has contextual tab groups, an
		/// orb-style file menu button or a QAT above it. Failing that, a tabbed MDI child never
		/// shows it, and a rounded form shows it unless the form is a maximized MDI child. For
		/// example, a hidden ribbon on a rounded, non-MDI form still returns true, while the same
		/// ribbon on a square form returns false.
		/// </summary>
		internal bool IsCaptionAreaVisible
		{
			get
			{
				if (this.toolbarsManager == null)
					return false;

				if (this.VisibleResolved)
					if (this.ContextualTabGroups.Count > 0 || this.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb || this.IsQatAboveRibbon)
						return true;

				if (this.toolbarsManager.IsTabbedMdiChild)
					return false;

				if (this.toolbarsManager.IsFormRounded)
				{
					Form parentForm = this.toolbarsManager.DockWithinContainer as Form;
					if (parentForm != null && parentForm.IsMdiChild)
						return parentForm.WindowState != FormWindowState.Maximized;

					// Because the form will have a regular caption button and the ribbon will have a 
					// caption as well, we need to show the caption area in most cases
					return true;
				}

				return false;
				
			}
		}

		/// <summary>
		/// Gets a bool indicating whether the ribbon is in Design Mode.
		/// </summary>
		internal bool IsDesignMode { get { return this.toolbarsManager == null ? false : this.toolbarsManager.IsDesignMode; } }


		/// <summary>
		/// A file menu style of None wins outright, which also covers a hidden ribbon or hidden
		/// ribbon area, since FileMenuStyleResolved returns None in both cases. Otherwise Scenic
		/// and Office2010 get the tab-shaped button and every other style gets the orb.
		/// </summary>
		internal FileMenuButtonStyle FileMenuButtonStyleResolved
		{
			get
			{
				if ( this.FileMenuStyleResolved == FileMenuStyle.None)
					return FileMenuButtonStyle.None;

				if(this.toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon || 
					this.toolbarsManager.StyleResolved == ToolbarStyle.Office2010)
					return FileMenuButtonStyle.TabShaped;
				else
					return FileMenuButtonStyle.Orb;

			}
		}

		/// <summary>
		/// Every condition must hold: glass support, a form display style that renders custom
		/// glass, a visible ribbon, and a container that implements ISupportGlass and currently
		/// reports a transparent region.
		/// </summary>
		internal bool IsOnGlassArea
		{
			get
			{
				if (this.toolbarsManager != null
					&& this.toolbarsManager.IsGlassSupportedResolved
					&& ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.toolbarsManager.FormDisplayStyleResolved) &&
					this.VisibleResolved &&
					this.RibbonContainer != null &&
					this.RibbonContainer is ISupportGlass && ((ISupportGlass)this.RibbonContainer).HasTransparentRegion)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Reading Metrics here creates the metrics object on first use; a hidden ribbon returns
		/// false without touching it.
		/// </summary>
		internal bool IsTabAreaVisible
		{
			get 
			{
				if (this.VisibleResolved)
				{
					return !this.Metrics.HideRibbonArea;
				}

				return false;
			}
		}

		/// <summary>
		/// The toolbar shows whenever it has tools, a new-tool placeholder or a pin button. With
		/// none of these it still shows when the hosting form is an MDI container whose active
		/// child is maximized, which is the same case in which TabItemAreaButtons returns non-empty
		/// flags.
		/// </summary>
		internal bool IsTabItemToolbarVisible
		{
			get
			{
				if (!this.IsTabAreaVisible)
					return false;

				if (this.TabItemToolbar.Tools.Count > 0 || 
					this.TabItemToolbar.Tools.NewToolPlaceHolder != null ||
					this.TabItemToolbar.RibbonPinButtonTool != null)
					return true;

                Form parentForm = this.toolbarsManager  ==  null ? null : this.toolbarsManager.DockWithinContainer as Form;

                if (parentForm != null && parentForm.IsMdiContainer && parentForm.ActiveMdiChild != null)
					return parentForm.ActiveMdiChild.WindowState == FormWindowState.Maximized;

				return false;
			}
		}

		/// <summary>
		/// Stricter than IsTabAreaVisible: the ribbon must also be expanded and have at least one
		/// visible tab, so a minimized ribbon never reports its tab page in the tab area.
		/// </summary>
		internal bool IsTabPageVisibleInTabArea
		{
			get 
			{ 
				if (this.VisibleResolved && !this.IsMinimized && this.Tabs.VisibleTabsCount > 0)
				{
					return !this.Metrics.HideRibbonArea;
				}

				return false; 
			}
		}

		/// <summary>
		/// Uses the field rather than TabMenuAgent so that a ribbon that never dropped down does
		/// not allocate an agent just to answer false.
		/// </summary>
		internal bool IsTabPopupOpen
		{
			get 
			{
				return null != this.tabMenuAgent 
					&& this.tabMenuAgent.IsOpen;   

			}
		}

		/// <summary>
		/// The location setting is ignored while the QAT is not visible, so IsQatAboveRibbon and
		/// IsQatBelowRibbon are both false for a hidden QAT.
		/// </summary>
		internal bool IsQatAboveRibbon
		{
			get
			{
				if (this.QuickAccessToolbar.VisibleResolved)
				{
					return this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon;
				}

				return false;
			}
		}

		internal bool IsQatBelowRibbon
		{
			get
			{
				if (this.QuickAccessToolbar.VisibleResolved)
				{
					return this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon;
				}

				return false;
			}
		}
		
		/// <summary>
		/// A minimized ribbon shows its tab page only as a popup, so it counts as in view only
		/// while that popup is open; an expanded visible ribbon always counts.
		/// </summary>
		internal bool IsTabPageInView
		{
			get 
			{ 
				if (this.VisibleResolved)
				{
					if ( this.IsMinimized )
						return this.IsTabPopupOpen;

					return true;
				}

				return false;
			}
		}

		internal RibbonItem ItemWithFocus
		{
			get { return this.itemWithFocus; }
		}

		/// <summary>
		/// Gets the reference to the <see cref="KeyTipManager"/>
		/// </summary>
		internal KeyTipManager KeyTipManager
		{
			get 
			{
				// Created on first access; HasKeyTipManager lets code such as ClearItemWithFocus
				// check for it without creating one.
				if (this.keyTipManager == null)
					this.keyTipManager = new KeyTipManager(this, this.ToolbarsManager);

				return this.keyTipManager;

			}
		}

		internal bool HasKeyTipManager{ get { return null != this.keyTipManager; } }

		internal RibbonMetrics Metrics
		{
			get
			{
				// The single metrics cache for the ribbon; DirtyAllMetrics and DirtyCaptionArea
				// invalidate parts of it rather than replacing the object.
				if (this.metrics == null)
					this.metrics = new RibbonMetrics(this);

				return this.metrics;
			}
		}

		/// <summary>
		/// Gets a reference to a <see cref="MicrosoftColorTable"/>
		/// </summary>
		internal MicrosoftColorTable MSColors
		{
			get { return this.ToolbarsManager.MSColors; }
		}

		/// <summary>
		/// Gets a list used to store keys that should not be autogenerated when the the <see cref="RibbonTabGroup.IdentificationKeyAutoGenerationOption"/> 
		/// is set to <see cref="Infragistics.Win.UltraWinToolbars.IdentificationKeyAutoGenerationOption.SuffixMdiIndex"/>.
		/// </summary>
		internal List<string> NonAutogenerateMergeTabKeys
		{
			get 
			{
				// Created on first access; HasNonAutogenerateMergeTabKeys below checks the field
				// so that an empty query does not allocate the list.
				if (this.nonAutogenerateMergeTabKeys == null)
					this.nonAutogenerateMergeTabKeys = new List<string>();

				return this.nonAutogenerateMergeTabKeys;

			}
		}

		internal bool HasNonAutogenerateMergeTabKeys
		{
			get 
			{ 
				if (this.nonAutogenerateMergeTabKeys == null)
					return false;

				return this.nonAutogenerateMergeTabKeys.Count > 0;	
			}
		}

		/// <summary>
		/// Uses the width of the container's client area and returns 0 while the ribbon has no
		/// container.
		/// </summary>
		internal int RibbonContainerExtent
		{
			get
			{
				UltraToolbarsDockArea container = this.RibbonContainer;
				if (container == null)
					return 0;
				else
				    return container.ClientAreaRect.Width;
			}
		}

		internal RibbonPagerAreaUIElement.ScrollPositionCallback ScrollPositionChangedCallback
		{
			get
			{
				// The delegate is built once and reused, so every caller receives the same
				// instance bound to OnGroupAreaScrollPositionChanged.
				if (this.scrollPositionChangedCallback == null)
					this.scrollPositionChangedCallback = new RibbonPagerAreaUIElement.ScrollPositionCallback(this.OnGroupAreaScrollPositionChanged);

				return this.scrollPositionChangedCallback;
			}
		}


		internal RibbonStyle Style
		{
			get
			{
				// Maps the manager's resolved style onto the ribbon style; a missing manager or
				// any style other than ScenicRibbon and Office2010 yields Fluent.
				if (this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
					return RibbonStyle.Scenic;
				else if (this.toolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
					return RibbonStyle.Office2010;
				else
					return RibbonStyle.Fluent;
			}
		}

		#endregion //Internal Properties

		#region Public Properties

		#region TabItemToolbar

		/// <summary>
		/// Returns the collection of tools that will be displayed in that tool area on the right side of the tab item area.
		/// </summary>
		/// <remarks>
		/// <p class="body">This area is used to display any tools that are displayed in the right side of the tab item area. By default, the 
		/// <see cref="RibbonTabItemToolbar.Tools"/> collection contains a <see cref="RibbonPinButtonTool"/> whose <see cref="RibbonPinButtonTool.ExecuteToolTipText"/> 
		/// is the "Minimize the Ribbon" if the ribbon is not minimized and whose text is "Restore the Ribbon" if the ribbon is minimized.</p> 
		/// </remarks> 
		/// <seealso cref="TabItemAreaButtons"/> 
		[LocalizedDescriptionAttribute2("LD_Ribbon_P_TabItemToolbar")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabItemToolbar TabItemToolbar
		{
			get
			{
				// Created on first access, and the ribbon's SubObjectPropChangeHandler is attached
				// only at that point, so the handler is hooked exactly once for the toolbar's
				// lifetime.
				if (this.tabItemToolbar == null)
				{
					this.tabItemToolbar = new RibbonTabItemToolbar(this);
					this.tabItemToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabItemToolbar;
			}
		}

		internal bool HasTabItemToolbar { get { return null != this.tabItemToolbar; } }

		/// <summary>
		/// Serialization routine for the TabItemToolbar property.
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		public bool ShouldSerializeTabItemToolbar()
		{
			// Returns false when the toolbar was never created, so checking serialization does not
			// create it through the public getter.
			if (this.tabItemToolbar != null)
				return this.tabItemToolbar.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the TabItemToolbar property to its default value. This method is used 
		/// by the design-time environment and is not typically called from user code.
		/// </summary>	
		public void ResetTabItemToolbar()
		{
			// Nothing to reset if the toolbar was never created; this also avoids creating it.
			if (this.tabItemToolbar != null)
				this.tabItemToolbar.Reset();
		}

		#endregion //TabItemToolbar

		#region TabItemAreaButtons

		internal FormCaptionButtons TabItemAreaButtons
		{
			get
			{
				// Flags stay empty unless the hosting form is an MDI container with a maximized
				// active child. ControlBox adds Close, MaximizeBox adds Restore and MinimizeBox
				// adds Minimize. For example, a maximized child with ControlBox and MinimizeBox
				// set but MaximizeBox cleared yields Close | Minimize.
				Form parentForm = this.ToolbarsManager.DockWithinContainer as Form;
				FormCaptionButtons buttons = (FormCaptionButtons)0;

				if (parentForm != null && parentForm.IsMdiContainer)
				{
					Form activeMdiChild = parentForm.ActiveMdiChild;
					if (activeMdiChild != null && activeMdiChild.WindowState == FormWindowState.Maximized)
					{
						if (activeMdiChild.ControlBox)
							buttons = buttons | FormCaptionButtons.Close;
						if (activeMdiChild.MaximizeBox)
							buttons = buttons | FormCaptionButtons.Restore;
						if (activeMdiChild.MinimizeBox)
							buttons = buttons | FormCaptionButtons.Minimize;
					}
				}

				return buttons;
			}
		}

		#endregion //TabItemAreaButtons

		#region TabItemAreaScrolledCallback

		internal RibbonPagerAreaUIElement.ScrollPositionCallback TabItemAreaScrolledCallback
		{
			get
			{
				// Built once and reused, in the same way as ScrollPositionChangedCallback, but
				// bound to OnTabItemAreaScrollPositionChanged.
				if (this.tabItemAreaScrolledCallback == null)
					this.tabItemAreaScrolledCallback= new RibbonPagerAreaUIElement.ScrollPositionCallback(this.OnTabItemAreaScrollPositionChanged );

				return this.tabItemAreaScrolledCallback;
			}
		}

		#endregion //TabItemAreaScrolledCallback

		#region TabItemElementHorizontalInsets

		internal int TabItemElementHorizontalInsetLeft
		{
			get
			{
				int width;

				// The left inset reserves room for the file menu button: the fixed application
				// menu button width for the orb, the metrics' scenic width for the tab-shaped
				// button, and the plain expanded inset when there is no button.
				FileMenuButtonStyle buttonStyle = this.FileMenuButtonStyleResolved;
				if (buttonStyle == FileMenuButtonStyle.Orb)
				{
					Size applicationMenuButtonSize = RibbonMetrics.ApplicationMenuButtonSize;
					width = applicationMenuButtonSize.Width;
				}
				else if (buttonStyle == FileMenuButtonStyle.TabShaped)
					width = this.Metrics.ScenicApplicationMenuButtonWidth;
				else
					width = this.Metrics.TabItemAreaHorizontalInsetExpanded;

				return width;

			}
		}

		internal int TabItemElementHorizontalInsetRight
		{
			get
			{
				int width;

				// The right inset reserves the tab item toolbar's width while it is visible and
				// otherwise falls back to the same expanded inset used on the left.
				if (this.IsTabItemToolbarVisible)
					width = this.Metrics.TabItemToolbarWidth;
				else
					width = this.Metrics.TabItemAreaHorizontalInsetExpanded;

				return width;
			}
		}

		#endregion //TabItemElementHorizontalInsets

		#region TabManager

		/// <summary>
		/// Returns the TabManager used to lay out the tabs.
		/// </summary>
		internal TabManager TabManager
		{
			get
			{
				if (this.tabManager == null)
				{
					// The selected tab is copied in only when the ribbon is not minimized, so a
					// minimized ribbon starts with no selected tab item. Because this happens
					// before the handlers below are attached, the seeding does not raise
					// OnSelectedTabItemChanging or OnSelectedTabItemChanged.
					this.tabManager = new RibbonTabManager(this);
					if (this.selectedTab != null && this.isMinimized == false)
						this.tabManager.SelectedTabItem = this.selectedTab;

					this.tabManager.SelectedTabItemChanging += new TabManager.SelectedTabItemChangingEventHandler(OnSelectedTabItemChanging);
					this.tabManager.SelectedTabItemChanged += new TabManager.SelectedTabItemChangedEventHandler(OnSelectedTabItemChanged);
					this.tabManager.TabScrolling += new TabScrollingEventHandler(OnTabScrolling);
					this.tabManager.TabScrolled += new TabScrolledEventHandler(OnTabScrolled);
					this.tabManager.TabItemMoving += new TabManager.TabItemMovingEventHandler(OnTabItemMoving);
				}


				return this.tabManager;
			}
		}

		#endregion //TabManager

		#region TabMenuAgent

		internal RibbonTabMenuAgent TabMenuAgent
		{
			get
			{
				// Created on first access; HasTabMenuAgent and IsTabPopupOpen read the field
				// instead to avoid creating it.
				if (null == this.tabMenuAgent)
					this.tabMenuAgent = new RibbonTabMenuAgent(this);

				return this.tabMenuAgent;
			}
		}

		#endregion //TabMenuAgent

		#region TabProvider

		internal ITabProvider TabProvider
		{
			get
			{
				// Created on first access and kept for the ribbon's lifetime.
				if (this.tabProvider == null)
					this.tabProvider = new RibbonTabProvider(this);

				return this.tabProvider;
			}
		}

		#endregion //TabProvider

		#region UIElement

		internal UIElement UIElement
		{
			// Searches the container's main element for the ribbon area element; GetRibbonElement
			// returns null when there is no container or main element.
			get { return this.GetRibbonElement(typeof(RibbonAreaUIElement), null); }
		}

		#endregion //UIElement

		#region UIRole

		internal Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get 
			{
				// Resolves the app-styling role for the ribbon through the owning manager.
				return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.Ribbon);
			} 
		}

		#endregion //UIRole

		#region FileMenuStyleResolved

		internal FileMenuStyle FileMenuStyleResolved
		{
			get
			{
				// A hidden ribbon or a hidden ribbon area has no file menu. Under
				// Office2007UICompatibility, Office2010 and Scenic keep a non-None FileMenuStyle
				// and everything else becomes ApplicationMenu. For example, compatibility on,
				// Office2010 and FileMenuStyle None resolves to ApplicationMenu. Without
				// compatibility, FileMenuStyle is returned as set.
				if (!this.VisibleResolved)
					return FileMenuStyle.None;
				else if (this.Metrics.HideRibbonArea)
					return FileMenuStyle.None;
				else
				{
					UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
					if (toolbarsManager != null && toolbarsManager.Office2007UICompatibility)
					{
						if (toolbarsManager.StyleResolved == ToolbarStyle.Office2010 || 
							toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
						{
							if (this.FileMenuStyle != FileMenuStyle.None)
								return this.FileMenuStyle;
						}

						return FileMenuStyle.ApplicationMenu;
					}

					return this.FileMenuStyle;
				}
			}
		}
		#endregion // FileMenuStyleResolved

		#endregion //Public Properties

		public void DropDown()
		{
			// Dropping down is only valid for a ribbon that is both minimized and visible; any
			// other state throws InvalidOperationException.
			if (false == this.IsMinimized || this.VisibleResolved == false)
				throw new InvalidOperationException("InvalidRibbonDropdownState");

			Control ribbonContainer = this.RibbonContainer;
			UIElement mainUIElement = ((IUltraControlElement)ribbonContainer).MainUIElement;

			// Need to verify the child elements before getting any elements that may have been dirtied
			mainUIElement.VerifyChildElements();

			// The tab area element is found first, then its pager content area; if either is
			// missing the method returns without dropping anything down.
			UIElement ribbonArea = ribbonContainer == null ? null : mainUIElement.GetDescendant(typeof(RibbonTabAreaUIElement));
			UIElement tabPageArea = ribbonArea == null ? null : ribbonArea.GetDescendant(typeof(RibbonPagerContentAreaUIElement));

			if (tabPageArea != null)
			{
				// The pager content area, converted to screen coordinates, becomes the exclusion
				// rectangle that the popup is positioned below.
				Rectangle exclRectLeftTop = ribbonContainer.RectangleToScreen(tabPageArea.Rect);

				// If the ribbon is using the Office2010 style
				// exclude the space between the last tab and the right edge of the container
				if (this.Style == RibbonStyle.Office2010)
				{
					// Sums the widths the tab manager reports for visible tabs and narrows the
					// exclusion rectangle to that sum when it is smaller. For example, tabs 60, 70
					// and 80 wide give 210, so a 500-wide rectangle is cut to 210.
					int totalWidth = 0;

					IList visibleTabs = this.Tabs.VisibleTabs;

					// Cache this value
					int visibleTabsCount = visibleTabs.Count;

					// Since this is a performance critical area, we should access the tabs directly and use manual loops
					for (int i = 0; i < visibleTabsCount; i++)
					{
						RibbonTab tab = (RibbonTab)visibleTabs[i];

						if (tab.VisibleResolved)
							totalWidth += this.TabManager.GetTabItemSize(tab).Width;
					}

					if (totalWidth < exclRectLeftTop.Width)
						exclRectLeftTop.Width = totalWidth;
				}

				Rectangle tabAreaRect = ribbonContainer.RectangleToScreen(ribbonArea.Rect);

				tabAreaRect.X += this.Metrics.TabAreaInsetHorizontal;
				// The drop point starts at the tab area's left edge plus the horizontal inset, at
				// Bottom - 1, which is the last pixel row inside the tab area rectangle.
				Point posDrop = new Point(
					tabAreaRect.X,
					tabAreaRect.Bottom - 1);

				// dirty the elements 
				ribbonArea.DirtyChildElements(true);

				// The pending split-monitor action is passed through to the agent so that it can
				// apply it to the dropdown.
				this.TabMenuAgent.DropDown(ribbonContainer,
					posDrop,
					exclRectLeftTop,
					DropDownPosition.BelowExclusionRect,
					false,
					true,
					false,
					true,
					this.pendingDropDownSplitMonitorAction);
			}
		}


		#region TabFromPoint

		/// <summary>
		/// Returns the tab at the specified point or null if there is no tab at the specified point.
		/// </summary>
		/// <param name="point">point relative to the screen</param>
		public RibbonTab TabFromPoint(Point point)
		{
			// Returns null unless the container exists, has a handle and has a main element. The
			// screen point is converted to client coordinates and hit-tested, and the hit
			// element's ITabItem context, searched up the element chain, is kept only if it is a
			// RibbonTab.
			RibbonTab tab = null;
			Control container = this.RibbonContainer;
			IUltraControlElement container2 = container as IUltraControlElement;

			if (container != null && container.IsHandleCreated && container2.MainUIElement != null)
			{
				Point client = container.PointToClient(point);
				UIElement element2 = container2.MainUIElement.ElementFromPoint(client);

				if (element2 != null)
					tab = element2.GetContext(typeof(ITabItem), true) as RibbonTab;
			}

			return tab;
		}

		#endregion //TabFromPoint

		#region GroupFromPoint

		/// <summary>
		/// Returns the RibbonGroup at the specified screen coordinates.
		/// </summary>
		/// <param name="point">The point for which the group should be found</param>
		/// <returns>The group at the point, or null if there is none.</returns>
		public RibbonGroup GroupFromPoint(Point point)
		{
			// Hit-tests with the manager's UIElementFromPoint using screen coordinates, then takes
			// the group from the nearest RibbonGroupUIElement ancestor; null when there is no
			// manager, nothing is hit, or no group element is found.
			RibbonGroup group = null;

			if (this.ToolbarsManager != null)
			{
				UIElement element2 = this.ToolbarsManager.UIElementFromPoint(point);

				if (element2 != null)
				{
					RibbonGroupUIElement groupElement = element2.GetAncestor(typeof(RibbonGroupUIElement)) as RibbonGroupUIElement;

					if (groupElement != null)
						group = groupElement.Group;
				}
			}

			return group;
		}	

		#endregion //GroupFromPoint

		#region ShowRibbonCustomizationDialog

		/// <summary>
		/// Shows the dialog used to customize the ribbon or QAT.
		/// </summary>
        /// <param name="customizationType">Specifies the type of ribbon customization to display.</param>
		public void ShowRibbonCustomizationDialog(RibbonCustomizationType customizationType)
		{
            // Returns silently when there is no provider or manager, or when the provider
            // disallows the requested kind (QAT or ribbon); other customization types are not
            // filtered here.
            if (this.ribbonCustomizationProvider == null || this.ToolbarsManager == null || (
                    (customizationType == RibbonCustomizationType.QuickAccessToolbar && 
                    this.ribbonCustomizationProvider.AllowQATCustomizationResolved == false) ||
                    (customizationType == RibbonCustomizationType.Ribbon && this.ribbonCustomizationProvider.AllowRibbonCustomizationResolved == false)
                    ))
			{
				return;
			}

			// Fire the BeforeRibbonCustomizationDialogDisplayed event
			BeforeRibbonCustomizationDialogDisplayedEventArgs args = new BeforeRibbonCustomizationDialogDisplayedEventArgs(customizationType);
			this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonCustomizationDialogDisplayed, args);

			// A handler that sets Cancel stops the dialog before any copy is made, so the live
			// manager is untouched.
			if (args.Cancel)
				return;

			// The dialog edits a temporary manager loaded from a binary copy of the live one; the
			// live manager changes only if the dialog returns OK, and the using block disposes the
			// temporary manager in every case.
			using (UltraToolbarsManager tempToolbarsManager = new UltraToolbarsManager())
			{
				tempToolbarsManager.ForceControlNameToExtraSharedProps = true;
				this.CopyToolbarsManager(this.ToolbarsManager, tempToolbarsManager);
				tempToolbarsManager.Office2007UICompatibility = this.ToolbarsManager.Office2007UICompatibility;
				tempToolbarsManager.ImageListLarge = this.ToolbarsManager.ImageListLarge;
				tempToolbarsManager.ImageListSmall = this.ToolbarsManager.ImageListSmall;
				tempToolbarsManager.ImageSizeLarge = this.ToolbarsManager.ImageSizeLarge;
				tempToolbarsManager.ImageSizeSmall = this.ToolbarsManager.ImageSizeSmall;

				tempToolbarsManager.HasBeenRibbonCustomized = this.ToolbarsManager.HasBeenRibbonCustomized;
				// MemoryStream.WriteTo copies the whole buffer regardless of the source's
				// position, so the copy holds the complete restore point.
				tempToolbarsManager.restorePointStream = new System.IO.MemoryStream();
				this.ToolbarsManager.restorePointStream.WriteTo(tempToolbarsManager.restorePointStream);

				UltraToolbarsManager tempMdiChildToolbarsManager = null;
				// When an MDI child manager is active, it is copied the same way into its own
				// temporary manager. A restore point is created on the real child first if it has
				// none, so there is always a stream to copy, and the temporary child is then
				// attached to the temporary parent.
				UltraToolbarsManager mdiChildToolbarsManager = this.ToolbarsManager.ActiveMdiChildManager;

				if (mdiChildToolbarsManager != null)
				{
					tempMdiChildToolbarsManager = new UltraToolbarsManager();
					tempMdiChildToolbarsManager.ForceControlNameToExtraSharedProps = true;
					this.CopyToolbarsManager(mdiChildToolbarsManager, tempMdiChildToolbarsManager);
					tempMdiChildToolbarsManager.Office2007UICompatibility = mdiChildToolbarsManager.Office2007UICompatibility;
					tempMdiChildToolbarsManager.ImageListLarge = mdiChildToolbarsManager.ImageListLarge;
					tempMdiChildToolbarsManager.ImageListSmall = mdiChildToolbarsManager.ImageListSmall;
					tempMdiChildToolbarsManager.ImageSizeLarge = mdiChildToolbarsManager.ImageSizeLarge;
					tempMdiChildToolbarsManager.ImageSizeSmall = mdiChildToolbarsManager.ImageSizeSmall;

					tempMdiChildToolbarsManager.RibbonCustomizationInProgress = true;

					if (mdiChildToolbarsManager.HasRestorePoint == false)
						mdiChildToolbarsManager.CreateRestorePoint();

					tempMdiChildToolbarsManager.restorePointStream = new System.IO.MemoryStream();
					mdiChildToolbarsManager.restorePointStream.WriteTo(tempMdiChildToolbarsManager.restorePointStream);

					tempToolbarsManager.InternalSetActiveMdiChildManager(tempMdiChildToolbarsManager, false);
				}

				// Set this after the copying has been done, otherwise we may get strange exceptions during deserialization
				tempToolbarsManager.RibbonCustomizationInProgress = true;

				// Both the returned result and the copy-back below depend on the temporary manager
				// that the provider's dialog edited.
				DialogResult dialogResult = this.ribbonCustomizationProvider.ShowCustomizationDialog(tempToolbarsManager, customizationType);

				// On OK the live manager is marked as customized and reloaded from the temporary
				// parent manager through the same binary round trip.
				if (dialogResult == DialogResult.OK)
				{
					this.ToolbarsManager.HasBeenRibbonCustomized = true;
					this.CopyToolbarsManager(tempToolbarsManager, this.ToolbarsManager);
				}

				// Metrics are dirtied whatever the result, and the closed event is raised
				// afterwards with the dialog result.
				this.DirtyAllMetrics();

				// Fire the AfterRibbonCustomizationDialogClosed event
				AfterRibbonCustomizationDialogClosedEventArgs afterClosedArgs = new AfterRibbonCustomizationDialogClosedEventArgs(dialogResult);
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonCustomizationDialogClosed, afterClosedArgs);
			}
		}

		private void CopyToolbarsManager(UltraToolbarsManager srcToolbarsManager, UltraToolbarsManager destToolbarsManager)
		{
			// Saves the source to an in-memory binary stream and rewinds it to the start before
			// loading, because the save leaves the position at the end and the load would
			// otherwise read nothing.
			using (System.IO.MemoryStream tempStream = new System.IO.MemoryStream())
			{
				srcToolbarsManager.SaveAsBinary(tempStream, true);
				tempStream.Seek(0, System.IO.SeekOrigin.Begin);
				destToolbarsManager.LoadFromBinary(tempStream);
			}
		}

		#endregion  // ShowRibbonCustomizationDialog

		#region ShouldSerialize

		/// <summary>
		/// Serialization routine for the property.
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		public bool ShouldSerialize()
		{
			// True as soon as any property differs from its default. Visible defaults to false,
			// GroupBorderStyle to Default and both auto-collapse thresholds to -1, matching Reset.
			// Appearances are consulted only if they were created.
			if (
				null != this.caption ||
				UIElementBorderStyle.Default != this.groupBorderStyle ||
				this.ShouldSerializeContextualTabGroups() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeApplicationMenu() ||
				this.ShouldSerializeGroupSettings() ||
				this.ShouldSerializeIsMinimized() ||
				this.ShouldSerializeQuickAccessToolbar() ||
				this.ShouldSerializeTabs() ||
				this.visible ||
				this.ShouldSerializeTabSettings() ||
				-1 != this.AutoCollapseThresholdHorizontal ||
				-1 != this.AutoCollapseThresholdVertical
				)
			{
				return true;
			}
			else
			{
				if (null != this.appearances && this.appearances.ShouldSerialize())
					return true;
			}

			if (
				this.applicationMenuButtonImage != null ||
				null != this.reservedKeyTipToolTipText ||
				null != this.reservedKeyTipToolTipTitle ||
				// Auto-sized is the default setting, so only serialize when key tip space is not reserved.
				this.reserveMenuBarKeyTips == false ||
				this.ShouldSerializeTabItemToolbar() ||
				null != this.captionInactive ||
				this.ShouldSerializeAccessibleDescription() ||
				this.ShouldSerializeFileMenuButtonCaption() ||
				this.ShouldSerializeFileMenuButtonCaptionVisible() ||
				this.ShouldSerializeFileMenuStyle() ||
				this.ShouldSerializeApplicationMenu2010() ||
				this.ShouldSerializeRibbonCustomizationProvider()
				)
				return true;

			return false;
		}

		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Restores the same defaults that ShouldSerialize checks: Visible false,
			// GroupBorderStyle Default, thresholds -1 and ReserveMenuBarKeyTips true. Values are
			// assigned through the public setters, and appearances are reset only if they were
			// created.
			this.Caption = null;

			this.ResetContextualTabGroups();

			this.ResetTag();

			this.ResetApplicationMenu();

			this.ResetGroupSettings();

			this.ResetIsMinimized();

			this.ResetQuickAccessToolbar();

			this.ResetTabs();

			this.Visible = false;

			this.ResetTabSettings();

			this.GroupBorderStyle = UIElementBorderStyle.Default;

			this.AutoCollapseThresholdHorizontal = -1;

			this.AutoCollapseThresholdVertical = -1;

			this.ApplicationMenuButtonImage = null;

			if (null != this.appearances)
				this.appearances.Reset();

			this.ReservedKeyTipToolTipText = null;

			this.ReservedKeyTipToolTipTitle = null;

			this.ReserveMenuBarKeyTips = true;

			this.ResetTabItemToolbar();

			this.CaptionInactive = null;

			this.ResetAccessibleDescription();

			this.ResetFileMenuButtonCaption();

			this.ResetFileMenuStyle();

			this.ResetFileMenuButtonCaptionVisible();

			this.ResetApplicationMenu2010();

			this.ResetRibbonCustomizationProvider();
		}

		#endregion //Reset

		#region CalculateBorderWidths
		internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
		{
			// Shorthand for all four sides.
			return this.CalculateBorderWidths(style, Border3DSide.All);
		}

		internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			// Goes through the manager when attached so that the manager's own calculation is
			// used, and falls back to DrawUtility for a detached ribbon.
			if (this.ToolbarsManager != null)
				return this.ToolbarsManager.CalculateBorderWidths(style, sides);
			else
				return DrawUtility.CalculateBorderWidths(style, sides);
		}

		#endregion //CalculateBorderWidths

		#region CalculateGroupCaptionSize

		internal Size CalculateGroupCaptionSize(RibbonGroup group)
		{
			AppearanceData appData;
			// Starts from a fresh AppearanceData and all render flags so that
			// ResolveGroupCaptionAppearance fills every property from the resolution chain.
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// Use intialized version of AppearanceData
			appData = new AppearanceData();

			// Get the resolved appearance information
			ResolveGroupCaptionAppearance(group, ref appData, ref flags);
			ContentAlignment imageAndTextAlignment = AppearanceData.ContentAlignmentFromHVAlign(appData.ImageHAlign, appData.ImageVAlign);

			// Don't show mnemonic accelerator. The string measured is either the caption or "Wj" (the height letters) if there is no group.
			string groupCaption = group == null ? "Wj" : group.Caption;
			// Without a container there is nothing to measure against, so the text contributes
			// Size.Empty and only the image size counts.
			Size textSize = this.RibbonContainer != null
				? ImageAndTextUIElement.CalculateTextSize(groupCaption, HotkeyPrefix.None, false, this.RibbonContainer, ref appData)
				: Size.Empty;

			Size imageSize = this.ImageSize;
			Size imageAndTextSize = ImageAndTextUIElement.CalculateImageAndTextSize(imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, false, UIElementBorderStyle.None, (Border3DSide)0, imageAndTextAlignment);
			Size dialogBoxLauncherSize = this.Metrics.DialogBoxLauncherSize;

			// When the dialog box launcher is not visible, don't add extra space for it.
			if (group == null || group.IsDialogBoxLauncherVisible)
			{
				//extra 2 pixels for padding of the launcher
				imageAndTextSize.Width += (dialogBoxLauncherSize.Width + 2);
				imageAndTextSize.Height = Math.Max(imageAndTextSize.Height, dialogBoxLauncherSize.Height);
			}

			return imageAndTextSize;
		}

		#endregion //CalculateGroupCaptionSize

		/// <summary>
		/// Returns true if the group should display feedback for hot tracking.
		/// </summary>
		/// <param name="group">The RibbonGroup to test for hot tracking.</param>
		internal bool CanHotTrack(RibbonGroup group)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// Design mode and a detached ribbon never hot-track.
			if (toolbarsManager == null || toolbarsManager.IsDesignMode)
				return false;

			// While a popup is open, only the ribbon's tab popup, this group's own group popup, or
			// the backstage allow hot tracking; any other popup blocks it. With no popup, the form
			// must be active.
			if (toolbarsManager.CurrentPopupControl != null)
			{
				if (toolbarsManager.CurrentPopupControl.MenuAgent is RibbonTabMenuAgent)
					return true;

				if (toolbarsManager.CurrentPopupControl.MenuAgent is RibbonGroupMenuAgent &&
					((RibbonGroupMenuAgent)toolbarsManager.CurrentPopupControl.MenuAgent).Group == group)
					return true;

				if (toolbarsManager.CurrentPopupControl.MenuAgent is BackStageMenuAgent)
					return true;

				return false;
			}
			else if (!toolbarsManager.IsFormActiveInternal)
				return false;

			return true;
		}

		/// <summary>
		/// Clears the item with focus.
		/// </summary>
		internal void ClearItemWithFocus()
		{
			// Key tips are hidden only if a manager already exists and is active; HasKeyTipManager
			// avoids creating one just to clear focus.
			this.SetItemWithFocus(null);

			if (this.HasKeyTipManager && this.KeyTipManager.IsActive)
				this.KeyTipManager.HideKeyTips();
		}

		/// <summary>
		/// Closes any open submenus.
		/// </summary>
		internal void CloseAllOpenSubmenus()
		{

			// Delegates to every tab, visible or not.
			for (int i = 0; i < this.Tabs.Count; ++i)
			{
				this.Tabs[i].CloseAllOpenSubmenus();
			}
		}

		/// <summary>
		/// Closes any open popups.
		/// </summary>
		internal void CloseAllPopups()
		{
			// Closes the tab popup only when it is open, then the application menu, QAT and tab
			// item toolbar if they exist, and finally every tab's submenus. The null checks keep
			// this from creating any lazily built object.
			if (this.IsTabPopupOpen)
				this.TabMenuAgent.CloseDropDown(false);

			if (null != this.applicationMenu)
				this.applicationMenu.CloseDropDown();

			if (null != this.quickAccessToolbar)
				this.quickAccessToolbar.CloseOpenSubmenuTools(null);

			if (this.tabItemToolbar != null)
				this.tabItemToolbar.CloseOpenSubmenuTools(null);

			this.CloseAllOpenSubmenus();
		}

		/// <summary>
		/// Calls Metrics.Dirty for all tabs and the Metrics.
		/// </summary>
		internal void DirtyAllMetrics()
		{
			// Invalidates the tab manager's metrics and font, the ribbon metrics, and then every
			// tab's metrics.
			this.DirtyTabManager(TabManagerChangeType.AllMetrics | TabManagerChangeType.Font);
			this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);

			for (int i = 0; i < this.Tabs.Count; ++i)
			{
				this.Tabs[i].DirtyAllMetrics();
			}
		}

		/// <summary>
		/// Used to dirty the caption area.
		/// </summary>
		internal void DirtyCaptionArea()
		{
            
			// Dirties only the QAT top area width flag, not the whole metrics cache.
			this.Metrics.Dirty(RibbonMetricsFlags.QatTopAreaWidthAvailable );
		}

		/// <summary>
		/// Gets the RibbonCaptionAreaElement and dirties its child elements.
		/// </summary>
		internal void DirtyRibbonCaptionElement()
		{
			// Does nothing when the caption area element is not present in the element tree.
			UIElement element = this.GetRibbonElement(typeof(RibbonCaptionAreaUIElement));
			if (element != null)
			{
					element.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Disconnects any items that are merged.
		/// </summary>
		internal void DisconnectMergedItems()
		{
			// Merged contextual tab groups and tabs are disconnected first, then each sub-object
			// that has been created. All metrics are dirtied afterwards because the visible
			// content has changed.
			this.DisconnectMergedContextualTabGroups();
			this.DisconnectMergedTabs();

			if (this.HasApplicationMenu)
				this.ApplicationMenu.DisconnectMergedItems();

			if (this.HasApplicationMenu2010)
				this.ApplicationMenu2010.DisconnectMergedItems();

			if (this.HasQuickAccessToolbar)
				this.QuickAccessToolbar.DisconnectMergedItems();

			if (this.HasTabItemToolbar)
				this.TabItemToolbar.DisconnectMergedItems();

			this.DirtyAllMetrics();
		}

		// Displays the tooltip for a form caption system button, taken from the form's system menu.
		internal void DisplayFormCaptionToolTip(SystemButtonId id)
		{
			// Returns early when there is no manager or tooltips are turned off.
			if (this.ToolbarsManager == null ||
				this.ToolbarsManager.ToolTipDisplayStyle == ToolTipDisplayStyle.None)
				return;

			Form parentForm = this.ToolbarsManager  ==  null ? null : this.ToolbarsManager.DockWithinContainer as Form;

			// We should only display the tooltip for the form if the form is still valid and its handle is
			// still created, otherwise things can fall apart down the line.
			if (parentForm != null &&
				parentForm.IsHandleCreated)
			{
				string tip = null;

				try
				{
					// The caption text comes from the form's system menu entry whose command id
					// matches the button. The 100-character buffer and the returned length bound
					// the string, and a length of 0 leaves tip null.
					IntPtr systemMenu = NativeWindowMethods.GetSystemMenuApi(parentForm.Handle, false);

					if (systemMenu != IntPtr.Zero)
					{
						StringBuilder sb = new StringBuilder(100);
						int len = NativeWindowMethods.GetMenuStringApi(systemMenu, (uint)id, ref sb, sb.Capacity, 0);

						if (len > 0)
						{
							tip = sb.ToString(0, len);

							// Caption string can include Shortcut keys, so strip off everything
							// after a tab.
							// 
							int i = tip.IndexOf('\t');
							if (i >= 0)
							{
								// For example, "&Close\tAlt+F4" becomes "&Close" here and "Close"
								// after the mnemonics are removed.
								tip = tip.Substring(0, i);
							}

							// Strip ampersands off of tooltip
							//
							tip = Utilities.StripMnemonics(tip);
						}
					}
				}
				catch { } // We don't want any messup here to take out the functionality down the line

				// A failed native call leaves tip null, so no tooltip is shown rather than an
				// error being raised.
				if (tip != null)
					this.toolbarsManager.DisplayToolTip(tip);
			}
		}

		#region Win32 GetDirection

		internal static RibbonLayoutItemDirection GetDirection(System.Windows.Forms.Keys keyCode)
		{
			// Arrow keys map to the four directions; any other key returns the enum value -1.
			RibbonLayoutItemDirection direction = (RibbonLayoutItemDirection)(-1);

			switch (keyCode)
			{
				case System.Windows.Forms.Keys.Left:
					direction = RibbonLayoutItemDirection.Left;
					break;
				case System.Windows.Forms.Keys.Up:
					direction = RibbonLayoutItemDirection.Above;
					break;
				case System.Windows.Forms.Keys.Right:
					direction = RibbonLayoutItemDirection.Right;
					break;
				case System.Windows.Forms.Keys.Down:
					direction = RibbonLayoutItemDirection.Below;
					break;
			}

			return direction;

		}

		#endregion //Win32 GetDirection

		#region GetRibbonElement

		internal UIElement GetRibbonElement(Type elementType)
		{
			return this.GetRibbonElement(elementType, null);
		}

		internal UIElement GetRibbonElement(Type elementType, object context)
		{
			// Null when there is no container or it has no main element; a non-null context
			// narrows the descendant search to elements with that context.
			IUltraControlElement ribbonContainer = this.RibbonContainer;
			ControlUIElementBase controlElement = ribbonContainer == null ? null : ribbonContainer.MainUIElement;		

			if (controlElement == null)
				return null;

			return context == null
				? controlElement.GetDescendant(elementType)
				: controlElement.GetDescendant(elementType, context);
		}

		#endregion //GetRibbonElement

		#region GetGroupBorderWidths

		internal UIElementBorderWidths GetGroupBorderWidths()
		{
			// Starts from the calculated border widths and adds one pixel on each side, or two on
			// the right for a non-flat Rounded1Etched border. Scenic adds 4 to the right and top,
			// and Office2010 adds the separator width to the right and 1 to the top. For example,
			// calculated widths L, R, T, B with a non-etched Scenic ribbon become L+1, R+5, T+4,
			// B.
			UIElementBorderStyle style = this.GroupBorderStyleResolved;
			UIElementBorderWidths widths = this.CalculateBorderWidths(style);

			// Rounded1Etched has extra width on right edge
			if (style == UIElementBorderStyle.Rounded1Etched && this.ToolbarsManager != null && false == this.ToolbarsManager.UseFlatModeResolved)
			{
				++widths.Left;
				widths.Right += 2;
			}
			else
			{
				++widths.Left;
				++widths.Right;
			}

			switch (Style)
			{
				case RibbonStyle.Scenic:

					widths.Right += 4;
					widths.Top += 4;
					break;
				case RibbonStyle.Office2010:

					int additionalWidth = 0;
					UIElementBorderStyle sepBorderStyle;
					int sepW = RibbonMetrics.GetGroupSeparatorWidthOffice2010(out additionalWidth, out sepBorderStyle);
					widths.Right += sepW;
					widths.Top += 1;
					break;
			}

			return widths;
		}

		#endregion //GetGroupBorderWidths

		#region GetResolvedFileMenu

		internal ApplicationMenuBase GetResolvedFileMenu()
		{
			// Returns the menu object matching the resolved file menu style, and null for None or
			// any other style.
			if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
				return this.ApplicationMenu;

			if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010)
				return this.ApplicationMenu2010;

			return null;
		}

		#endregion //GetResolvedFileMenu

		#region DrawVS2005Tab
		internal void DrawVS2005Tab(
			ref UIElementDrawParams drawParams,
			Color baseColor,
			Infragistics.Win.UltraWinTabs.ITabItem tab
			)
		{
			// Forwards only when the tab manager is a RibbonTabManager and does nothing otherwise.
			RibbonTabManager tabManager = this.TabManager as RibbonTabManager;

			if (tabManager != null)
				tabManager.DrawVS2005Tab(ref drawParams, baseColor, tab);
		}
		#endregion //DrawVS2005Tab

		#region BringIntoView

		internal void BringIntoView(RibbonGroup group)
		{
			// Each single-argument overload forwards to its two-argument counterpart, passing
			// true.
			this.BringIntoView(group, true);
		}

		internal void BringIntoView(ToolBase tool)
		{
			this.BringIntoView(tool, true);
		}

		internal void BringIntoView(RibbonTab tab)
		{
			this.BringIntoView(tab, true);
		}
		#endregion //BringIntoView

	}

}
