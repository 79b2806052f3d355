/*
 * Declares Ribbon's nested helper types and the internal RibbonItem class. RibbonMetricsFlags
 * holds bit masks for ribbon metrics, and several members are built by OR-ing other members so one
 * change covers several metrics. The two accessibility classes expose the selected tab's group
 * area as a tree: the groups come first, then the left and right group-area pager buttons, and
 * parent and sibling navigation is routed back through the Ribbon. RibbonItem pairs an item type
 * with a weakly held context object and turns that pair into an accessible object, an
 * invalidation, or an activation or deactivation of the matching ribbon part.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region Using directives
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Text;
    using System.Runtime.Serialization;
    using Infragistics.Shared;	 
    using System.Security.Permissions;
    using System.Collections.Generic;
    using System.Security;
    using System.Drawing.Design;
    using Infragistics.Win.UltraWinTabs;
    #endregion //Using directives

    #region Ribbon Class
    /// <summary>
    /// Specifies the appearance, position of the UltraRibbon.
    /// </summary>
    /// <remarks>
    /// <p>The UltraToolbarsManager has a Ribbon property that exposes UltraRibbon members. The UltraRibbon class contains 
    /// 3 core portions of the ribbon, the TabMenuArea (TabManager class), the Quick Access Toolbar and the Caption Area. </p>
    /// </remarks>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
    {
        /// <summary>
		/// For internal use only.
		/// </summary>
        [Flags]
        internal enum RibbonMetricsFlags
        {
			#region RibbonMetricsFlag Enumeration

			/// <summary>
			/// Members are bit masks. A metric that depends on other changes carries their bits by
			/// OR-ing them in, so it shares bits with each change it depends on. For example,
			/// GroupBorderStyle includes the AppStyling and StyleChanged bits, and
			/// TabItemAreaHeight is exactly ImageSize | TabFontChanged.
			/// </summary>
			AppStyling = 0x1,
			StyleChanged = 0x2000002,
			ImageSize = 0x4,
			ToolbarManagerAppearanceFont = 0x8,
			RibbonGroupToolAppearanceFont = 0x10,
			ApplicationMenuVisibility = 0x20,
			ApplicationMenuButtonSize = 0x40,
			TabFontChanged = 0x80,
			GroupBorderStyle = 0x100 | AppStyling | StyleChanged,
			TabStyleChanged = 0x200 | StyleChanged,
			GroupCaptionAppearance = 0x400,
			RibbonContainerResized = 0x800,
			RibbonMinimizedChanged = 0x1000,
			/// <summary>
			/// DockWithinContainer is declared further down, which C# allows inside an enum, so
			/// RibbonCaptionChanged also carries that member's bit.
			/// </summary>
			RibbonCaptionChanged = 0x2000 | DockWithinContainer,
			QatLocationChanged = 0x4000,
			QatSizeChanged = 0x228080E,
			DockWithinContainer = 0x100000,
			UserPreferenceChanged = 0x200000,
			MdiChildMaximizedState = 0x400000,
			ContextualTabGroupVisibility = 0x800000,
			TabVisibility = 0x1000000,
			RibbonVisibility = 0x2000000,
			/// <summary>
			/// -1 has every bit set, so AllMetrics overlaps every other member of the enum.
			/// </summary>
			AllMetrics = -1,
			/// <summary>
			/// Several members below are plain aliases of StyleChanged or TabStyleChanged. They
			/// have identical values, so at run time they can't be told apart from those members or
			/// from each other.
			/// </summary>
			TabStyle = StyleChanged,
			MinTabWidth = StyleChanged,
            DefaultGroupCaptionSize = 0x220040F,
            TabItemAreaHeight = ImageSize | TabFontChanged,
			DialogBoxLauncherStyle = StyleChanged,
			DialogBoxLauncherSize = StyleChanged,
			CaptionAreaHeight = 0x2F868EE,
			GroupToolAreaHeight = 0x20001C,
			MaxAvailableTabAreaSize = 0x1601820,
			TabAreaHeight = 0x320179F,
			RibbonHeight = 0x2F86FFF,
            TabPageBorderStyle = TabStyleChanged,
            TabItemAreaHorizontalInset = TabStyleChanged,
            TabPageVerticalOverlap = TabStyleChanged,
			TabPageHeight = 0x220071F,
			FormCaptionButtonStyle = StyleChanged,
			DefaultGroupCaptionHeightWithBorders = 0x220050F,
			CollapsedRibbonGroupButtonStyle = StyleChanged,
			QatBottomAreaBorderStyle = StyleChanged,
			QatBottomAreaHeight = 0x228480E,
			QatBottomAreaWidthAvailable = RibbonContainerResized | QatBottomAreaBorderStyle,
			QatTopAreaWidthAvailable = 0x2B8082E,
			ContextualTabGroupCaptionVisibility = 0x1601820,
			QatCustomizeToolWidth = StyleChanged,
			MinimumTabItemExtent = StyleChanged | TabVisibility,
			AutoCollapseState = RibbonContainerResized,	
			TabItemToolbarAvailableWidth = 0x10008E0

			#endregion // RibbonMetricsFlag Enumeration
        }

        private enum AppearanceIds
        {
            RibbonArea,
            TabArea,
            CaptionArea,
            CaptionAreaActive,
            FileMenuButton,
            FileMenuButtonHotTrack,
            FileMenuButtonActive,
        }

        private enum RibbonTabOperation
        {
            FileOrSystemMenu,
            TopQatTool,
            SelectedTab,
            GroupOnSelectedTab,
            RibbonGroupTool,
            DialogBoxLauncherInGroup,
            BottomQatTool,
            TabItemTool,
        }		

		[Flags]
        internal enum TabManagerChangeType
        {
            /// <summary>
            /// None is zero, the empty combination. The other members are distinct single bits, so
            /// any mix of them can be OR-ed together and tested separately.
            /// </summary>
            None = 0,
            Collection = 1,
            AllMetrics = 2,
			Invalidate = 4,
            Font = 8,
        }

		#region RibbonTabMergeOrderComparer Class

		/// <summary>
		/// Sorts ribbon tabs in ascending MergeOrderResolved. Both arguments must be RibbonTab
		/// instances, because a null or any other type leaves tab1 or tab2 null and the
		/// property read then throws.
		/// </summary>
		private class RibbonTabMergeOrderComparer : System.Collections.IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				RibbonTab tab1 = x as RibbonTab;
				RibbonTab tab2 = y as RibbonTab;

				// Equal merge orders return 0. Array.Sort and ArrayList.Sort are not stable, so
				// tabs with the same MergeOrderResolved may end up in either order.
				int order = tab1.MergeOrderResolved;

				return order.CompareTo(tab2.MergeOrderResolved);
			}

			#endregion
		}

		#endregion // RibbonTabMergeOrderComparer Class

		#region NAAC

		#region RibbonGroupAreaAccessibleObject Class

		/// <summary>
		/// Accessibility object provider for <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.Ribbon"/> 
		/// selected <see cref="RibbonTab"/>'s groups area.
		/// </summary>
		public class RibbonGroupAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of <see cref="RibbonGroupAreaAccessibleObject"/>.
			/// </summary>
			/// <param name="ribbon">Instance of the <see cref="Ribbon"/>.</param>
			public RibbonGroupAreaAccessibleObject( Ribbon ribbon )
				: base()
			{
				// Every member reads through this field without a null check, so the ribbon passed
				// in must not be null.
				this.ribbon = ribbon;
			}

			#endregion Constructor

			#region Base Class Overrides

			#region Bounds

			/// <summary>
			/// Gets the bounds relative to the client area of the associated <see cref="System.Windows.Forms.Control"/>.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					System.Drawing.Rectangle rect = Rectangle.Empty;

					// The page element is only found when the ribbon is expanded, or when it is
					// minimized with the tab page popped up (see RibbonTabPageUIElement below).
					RibbonTabPageUIElement pageElement = this.RibbonTabPageUIElement;
					if ( pageElement != null )
					{
						rect = pageElement.Rect;
						// The element rect is in its control's client coordinates, so it is
						// converted to screen coordinates here.
						rect = pageElement.Control.RectangleToScreen( rect );
					}
					else
					{
						Control ribbonContainer = ribbon.RibbonContainer;

						if ( ribbonContainer == null )
							return Rectangle.Empty;

						// With no page element the rect is still Rectangle.Empty, so this gives a
						// zero-size rectangle at the container's client origin. For example, a
						// container whose client origin is at screen (100, 50) yields {100, 50, 0,
						// 0}.
						rect = ribbonContainer.RectangleToScreen( rect );
					}

					return rect;
				}
			}

			#endregion Bounds

			#region GetChild

			/// <summary>
			/// Retrieves a child accessible object based on specified index.
			/// </summary>
			/// <param name="index">Index of the child required.</param>
			public override AccessibleObject GetChild( int index )
			{
				// Children are indexed groups first, then the two pager buttons. With three
				// groups, indexes 0 to 2 are groups, 3 is the left pager button, 4 is the right
				// one, and any higher index returns null.
				if ( this.ribbon.SelectedTab != null )
				{
					int groupCount = this.ribbon.SelectedTab.Groups.Count;

					if ( index < groupCount )
					{
						RibbonGroup ribbonGroup = this.ribbon.SelectedTab.Groups[index];

						// A collapsed group is drawn as a single button, so its button
						// accessibility object stands in for the group.
						if ( ribbonGroup.Layout.IsCollapsed )
							return ribbonGroup.RibbonGroupButtonAccessiblilityObject;
						else
							return ribbonGroup.RibbonGroupAccessiblilityObject;
					}

					// Rebases the index past the groups, so 0 now means the left pager button.
					// With no selected tab, no rebasing happens and index 0 is the left button
					// directly.
					index = index - groupCount;
				}

				if ( index == 0 )
					return this.ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;

				index = index - 1;

				if ( index == 0 )
					return this.ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;

				return null;
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the count of child objects.
			/// </summary>
			public override int GetChildCount()
			{
				int childCount = 0;

				if ( this.ribbon.SelectedTab != null )
					childCount += this.ribbon.SelectedTab.Groups.Count;

				// The two pager buttons are always counted, even with no selected tab. This
				// matches GetChild, which always resolves the two indexes after the groups.
				childCount += 2;

				return childCount;
			}

			#endregion GetChildCount

			#region GetMarshallingControl

			/// <summary>
			/// Gets the control to use for marshalling calls on the accessibility object.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager tbManager = this.ribbon.ToolbarsManager;

				if ( tbManager == null )
					return null;

				// Calls are marshalled onto the manager's DockWithinContainer control. With no
				// manager, null is returned.
				return tbManager.DockWithinContainer;
			}

			#endregion GetMarshallingControl

			#region Name

			/// <summary>
			/// Gets accessible object name. If name is not explicitely set returns selected tab caption.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// An explicitly set, non-empty name wins. An empty string counts as unset and
					// falls through to the selected tab's caption, then to the localized default.
					if ( name != null && name.Length > 0 )
						return name;

					if ( this.ribbon.SelectedTab != null )
						return this.ribbon.SelectedTab.Caption;

					return LocalizedText.GetString( "AccessibleName_RibbonGroupArea" );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">Indicates the direction to navigate.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Next:
						// Every sibling direction is handed to Ribbon.Navigate with this area
						// identified as the LowerRibbon child, so the order among the ribbon's
						// top-level parts is decided there rather than here.
						return this.ribbon.Navigate( RibbonAccessibleChildItem.LowerRibbon, navdir );
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
					case AccessibleNavigation.LastChild:
						// GetChildCount is at least 2, so LastChild always resolves to the right
						// pager button.
						int idx = this.GetChildCount() - 1;
						return this.GetChild( idx );
				}
				return null;
			}

			#endregion Navigate

			#region Parent

			/// <summary>
			/// Gets the parent accessibility object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}

			#endregion Parent

			#region Role

			/// <summary>
			/// Gets the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PropertyPage;
				}
			}

			#endregion Role

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// The area reports itself invisible whenever no tab page element can be found,
					// for example while the ribbon is minimized and its tab page is not popped up.
					if ( this.RibbonTabPageUIElement == null )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion State

			#endregion Base Class Overrides

			#region Private Members

			#region RibbonTabPageUIElement

			private RibbonTabPageUIElement RibbonTabPageUIElement
			{
				get
				{
					// When expanded, the tab page is part of the ribbon's own element tree.
					if ( this.ribbon.IsMinimized == false )
						return ribbon.GetRibbonElement( typeof( RibbonTabPageUIElement ) ) as RibbonTabPageUIElement;

					// When minimized, a page element exists only while the page is shown. It is
					// looked up through the toolbars manager, keyed by the selected tab.
					if ( this.ribbon.IsTabPageInView && this.ribbon.ToolbarsManager != null )
						return ribbon.ToolbarsManager.GetUIElement( typeof( RibbonTabPageUIElement ),
							this.ribbon.SelectedTab ) as RibbonTabPageUIElement;

					return null;
				}
			}

			#endregion RibbonTabPageUIElement

			#endregion Private Members

			#region Private Variables

			/// <summary>
			/// The owning ribbon. Groups, pager button objects, navigation, parent and UI elements
			/// are all reached through it.
			/// </summary>
			private Ribbon ribbon;

			#endregion Private Variables
		}

		#endregion RibbonGroupAreaAccessibleObject

		#region RibbonGroupAreaPagerButtonAccessibleObject

		/// <summary>
		/// <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.Ribbon"/> 
		/// <see cref="RibbonGroup"/> pager buttons accessibility object.
		/// </summary>
		public class RibbonGroupAreaPagerButtonAccessibleObject : RibbonPagerButtonAccessibleObject
		{
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			public RibbonGroupAreaPagerButtonAccessibleObject( Ribbon ribbon, ScrollButton scrollButton )
				: base( ribbon, scrollButton )
			{
			}

			#endregion Constructor

			#region Base Class Overrides

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">Indicates the direction to navigate.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Only horizontal and sequential directions are handled. Up, Down, FirstChild,
				// LastChild and every other direction fall through to null.
				switch ( navdir )
				{
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Left:
						{
							switch ( this.ScrollButton )
							{
								// Moving back from the left pager button lands on the last group
								// of the selected tab. This mirrors GetChild in the group area,
								// where the left button sits right after the groups.
								case ScrollButton.Left:
									{
										if ( this.Ribbon.SelectedTab == null )
											return null;

										int idx = this.Ribbon.SelectedTab.Groups.Count - 1;

										// A selected tab with no groups gives -1 here, so there is
										// nothing before the left button and null is returned.
										if ( idx < 0 )
											return null;

										RibbonGroup ribbonGroup = this.Ribbon.SelectedTab.Groups[idx];

										// As in the group area's GetChild, a collapsed group is
										// represented by its button accessibility object.
										if ( ribbonGroup.Layout.IsCollapsed )
											return ribbonGroup.RibbonGroupButtonAccessiblilityObject;

										return ribbonGroup.RibbonGroupAccessiblilityObject;
									}
								case ScrollButton.Right:
									// The right button sits after the left one, so moving back
									// from it returns the left button's object kept on the Ribbon.
									return this.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;
							}
						}
						break;
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Right:
						{
							switch ( this.ScrollButton )
							{
								case ScrollButton.Left:
									return this.Ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;
								case ScrollButton.Right:
									// The right pager button is the last child of the group area,
									// so there is no next sibling.
									return null;
							}
						}
						break;
				}
				return null;
			}

			#endregion Navigate

			#region Parent

			/// <summary>
			/// Gets the parent accessibility object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					// Both pager buttons report the group area object as their parent, matching
					// the group area returning them from GetChild.
					return this.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}

			#endregion Parent

			#endregion Base Class Overrides

			#region Private Members

			#region RibbonPagerButtonUIElement

			protected override RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get
				{
					RibbonTabPageUIElement pageElement = this.RibbonTabPageUIElement;

					if ( pageElement == null )
						return null;

					// The pager element is found among the page's descendants, using this button's
					// ScrollButton value as the context to choose left or right. Without a page
					// element, null is returned.
					return pageElement.GetDescendant( typeof( RibbonPagerButtonUIElement ), this.ScrollButton ) as RibbonPagerButtonUIElement;
				}
			}

			#endregion RibbonPagerButtonUIElement

			#region RibbonTabPageUIElement

			/// <summary>
			/// Same lookup as the group area object: the ribbon's own element when expanded,
			/// otherwise the manager's element for the selected tab, and only while the page is in
			/// view.
			/// </summary>
			private RibbonTabPageUIElement RibbonTabPageUIElement
			{
				get
				{
					if ( this.Ribbon.IsMinimized == false )
						return this.Ribbon.GetRibbonElement( typeof( RibbonTabPageUIElement ) ) as RibbonTabPageUIElement;

					if ( this.Ribbon.IsTabPageInView && this.Ribbon.ToolbarsManager != null )
						return this.Ribbon.ToolbarsManager.GetUIElement( typeof( RibbonTabPageUIElement ),
							this.Ribbon.SelectedTab ) as RibbonTabPageUIElement;

					return null;
				}
			}

			#endregion RibbonTabPageUIElement

			#endregion Private Members
		}

		#endregion RibbonGroupAreaPagerButtonAccessibleObject

		/// <summary>
		/// The context in which <see cref="RibbonAccessibleObjectContext"/> is created.
		/// </summary>
		public enum RibbonAccessibleObjectContext
		{
			/// <summary>
			/// Ribbon caption area.
			/// </summary>
			CaptionArea,

			/// <summary>
			/// System menu and tool buttons on top quick access toolbar in the ribbon caption area.
			/// </summary>
			CaptionButton,

			/// <summary>
			/// Tab items area.
			/// </summary>
			TabItemArea,

			/// <summary>
			/// Groups area in the selected tab. Note that this is not its own area. This is within the 
			/// tab item area that also displays the one selected tab's page.
			/// </summary>
			GroupArea,

			/// <summary>
			/// Tab item area pager buttons.
			/// </summary>
			TabItemAreaPagerButton,

			/// <summary>
			/// The groups area area pager buttons.
			/// </summary>
			GroupAreaPagerButton,

			/// <summary>
			/// Dialog box launchers.
			/// </summary>
			DialogBoxLauncher,

			/// <summary>
			/// Regular ribbon group.
			/// </summary>
			RibbonGroup,

			/// <summary>
			/// Ribbon group acting as a button.
			/// </summary>
			RibbonGroupButton,
		}
		#endregion // NAAC
	}
	#endregion Ribbon Class

	#region RibbonItem class

	/// <summary>
	/// Identifies one navigable ribbon part by an item type plus a context object (tab, tool,
	/// group, ribbon or menu). It can map that pair to an accessible object, repaint it, and
	/// activate or deactivate it.
	/// </summary>
	internal class RibbonItem
	{
		/// <summary>
		/// Held weakly so a RibbonItem doesn't keep its tab, tool or group alive. Once the target
		/// is collected, Context returns null and every branch below that needs the context does
		/// nothing or returns null.
		/// </summary>
		private System.WeakReference context;

		private RibbonItemType itemType;

		internal RibbonItem(RibbonItemType type, object context)
		{
			this.itemType = type;
			this.context = new WeakReference(context);
		}

		
		/// <summary>
		/// The accessible object comes from the context according to the item type. ApplicationMenu
		/// and SystemMenu go through the toolbars manager instead of using the context directly. A
		/// collected context, or a context of an unexpected type, yields null.
		/// </summary>
		internal AccessibleObject AccessibleObject
		{
			get
			{
				switch (this.ItemType)
				{
					case RibbonItemType.TabItem:

						ITabItem rTabItemCtx = this.Context as ITabItem;

						if( null != rTabItemCtx )
							return rTabItemCtx.AccessibilityObject;

						return null;

					case RibbonItemType.TabItemToolbarTool:
					case RibbonItemType.QatTool:
					case RibbonItemType.RibbonTool:

						ToolBase qatCtx = this.Context as ToolBase;

						if( null != qatCtx )
							return qatCtx.AccessibilityObject;

						return null;

					case RibbonItemType.ApplicationMenu:
						UltraToolbarsManager iTM = this.GetToolbarsManager();

						if( null != iTM )
							return iTM.Ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;

						break;

					case RibbonItemType.SystemMenu:
	
						UltraToolbarsManager ultraToolbarsManager = this.GetToolbarsManager();

						// Both the manager and its caption system menu must exist; otherwise the
						// case falls out of the switch and null is returned.
						if ( ultraToolbarsManager != null && ultraToolbarsManager.CaptionSystemMenu != null )
								return ultraToolbarsManager.CaptionSystemMenu.AccessibilityObject;

						break;

					case RibbonItemType.RibbonGroupDialogBoxLauncher:

						RibbonGroup ribbonGroupCtx = this.Context as RibbonGroup;

						if( null != ribbonGroupCtx )
							return ribbonGroupCtx.DialogBoxLauncherAccessiblilityObject;

						break;

					case RibbonItemType.RibbonGroupDropDownButton:

						RibbonGroup ribbonGroupCtx2 = this.Context as RibbonGroup;

						if( null != ribbonGroupCtx2 )
							return ribbonGroupCtx2.RibbonGroupButtonAccessiblilityObject;

						break;
				}

				return null;
			}
		}

		internal RibbonItemType ItemType
		{
			get
			{
				return this.itemType;
			}
		}

		internal object Context
		{
			get
			{
				if(null == context)
					return null;

                return context.Target;
			}
		}

		/// <summary>
		/// Branches are tried on the context's runtime type first (RibbonTab, then ToolBase) and
		/// only then on ItemType. So an item whose context is a ToolBase always takes the tool
		/// branch, whatever its ItemType.
		/// </summary>
		internal void Invalidate()
		{
			if ( this.Context is RibbonTab )
			{
				RibbonTab rt = this.Context as RibbonTab;
				if ( null != rt && null != rt.Ribbon )
					rt.Ribbon.TabManager.InvalidateTabItem( this.Context as RibbonTab );
			}
			else if(this.Context is ToolBase)
			{
				ToolBase toolbase = this.Context as ToolBase;

				// The quick-customize tool of a QAT placed above the ribbon is repainted by
				// dirtying the ribbon caption element; every other tool dirties its owner
				// elements. The cast assumes that tool's owning toolbar is a QuickAccessToolbar.
				if (toolbase is QatQuickCustomizeTool && 
                    ((QuickAccessToolbar) toolbase.OwningToolbarInternal).Location == QuickAccessToolbarLocation.AboveRibbon)
				{
					Ribbon tbase = ((QuickAccessToolbar) toolbase.OwningToolbarInternal).Ribbon;
					if ( null != tbase )
						tbase.DirtyRibbonCaptionElement();
				}
				else
				{
					if ( null != toolbase )
						toolbase.DirtyOwnerElements();
				}
			}
			else if(this.ItemType == RibbonItemType.ApplicationMenu)
			{
				Ribbon tbase = this.Context as Ribbon;

				if( null != tbase )
					tbase.InvalidateApplicationMenuButton();
			}
			else if(this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
			{
				RibbonGroup tbase = this.Context as RibbonGroup;

				if( null != tbase )
					tbase.InvalidateDialogBoxLauncher();
			}
			else if(this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
			{
				RibbonGroup tbase = this.Context as RibbonGroup;

				if( null != tbase )
					tbase.InvalidateElements();
			}
			else if(this.ItemType == RibbonItemType.SystemMenu)
			{
				if(this.Context is Ribbon)
				{
					Ribbon tbase = this.Context as Ribbon;

					if( null != tbase )
						tbase.InvalidateApplicationMenuButton();
				}
			}
		}

		internal void Deactivate()
		{
			this.SetActiveHelper( false );
		}

		internal void Activate()
		{
			this.SetActiveHelper( true );
		}

		/// <summary>
		/// Deactivation clears what activation set: forced mouse-over on a group's launcher or
		/// drop-down button, the active tool, or a pending tab selection on a minimized ribbon. It
		/// returns early, so no accessibility focus notification is sent on that path.
		/// </summary>
		private void SetActiveHelper( bool isActive )
		{
			if ( isActive == false )
			{
				if ( this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher ||
					 this.ItemType == RibbonItemType.RibbonGroupDropDownButton )
				{
					RibbonGroup ribbonGroup = this.Context as RibbonGroup;

					if ( null != ribbonGroup )
					{
						if ( this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher )
						{
							ribbonGroup.SetDialogBoxLauncherForceMouseOver( false );
						}
						else
						{
							ribbonGroup.SetDropDownButtonForceMouseOver( false );

							// Leaving the drop-down button also closes the group's popup if it is
							// open.
							if ( ribbonGroup.IsGroupPopupOpen )
								ribbonGroup.GroupMenuAgent.CloseDropDown( false );
						}
					}
				}
				else if ( this.Context is ToolBase )
				{
					ToolBase toolbarsBase = this.Context as ToolBase;

					if ( null != toolbarsBase )
					{
						UltraToolbarsManager iTM = toolbarsBase.ToolbarsManager;

						if ( null != iTM )
							iTM.InternalSetActiveTool( toolbarsBase, false, toolbarsBase.IsToolInEditMode, true );
					}
				}
				else if ( this.Context is RibbonTab )
				{
					RibbonTab ribbonTab = this.Context as RibbonTab;
					Ribbon ribbon = null == ribbonTab ? null : ribbonTab.Ribbon;

					if ( null != ribbon && ribbon.IsMinimized && !ribbon.IsTabPageInView )
					{
						// resolve tab key nav selected tab
						ribbon.InitializeTabManagerSelectedTab( null, true );
					}
				}

				return;
			}

			// Fetched before the branches because both the tab branch and the fallback branch
			// clear the active tool through it.
			UltraToolbarsManager ITM = this.GetToolbarsManager();

			if ( this.Context is RibbonTab )
			{
				RibbonTab ribbonTab = this.Context as RibbonTab;
				Ribbon ribbon = null == ribbonTab ? null : ribbonTab.Ribbon;

				if ( null != ribbon )
				{
					// A minimized ribbon with no popup page only updates the tab manager's
					// selection, so the page isn't opened. The second argument tells it whether
					// this tab is already the selected one.
					if ( ribbon.IsMinimized && !ribbon.IsTabPageInView )
					{
						ribbon.InitializeTabManagerSelectedTab( ribbonTab, ribbonTab == ribbon.SelectedTab, false );
					}
					else
					{
						ribbon.SelectedTab = ribbonTab;

						// If the popup window is already open and the user navigates to a different
						// tab then excplicitly give keyboard focus to the first tool of the selected
						// tab (if one isn't already given focus to) because the popup would
						// already have been opened on the previous tab.
						// 
						if ( ribbon.IsTabPopupOpen && null == ribbon.TabMenuAgent.ItemWithFocus )
							ribbon.TabMenuAgent.ItemWithFocus = ribbon.SelectedTab.GetFirstActivatableItem( true );
					}

					// Deactivate anything that is active such as the RibbonGroupDropDownButton
					// before activating a ribbon tab.
					// 
					ITM.InternalSetActiveTool( null, false, false, true );
				}
			}
			else if ( this.Context is ToolBase )
			{
				ToolBase toolbarsBase = this.Context as ToolBase;

				if ( null != toolbarsBase && null != toolbarsBase.ToolbarsManager )
				{
					// The tool is made active first, then scrolled into view. Edit mode is entered
					// only for tools that report they can enter it.
					toolbarsBase.ToolbarsManager.InternalSetActiveTool( toolbarsBase, true, false, true );

					toolbarsBase.BringIntoView();

					if ( toolbarsBase.CanEnterEditMode )
						toolbarsBase.EnterEditMode( false );

				}
			}
			else
			{
				// Non-tab, non-tool items clear the active tool before forcing their own
				// mouse-over state, so only one ribbon part looks focused at a time.
				if ( null != ITM )
					ITM.InternalSetActiveTool( null, false, false, true );

				if ( this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher ||
					 this.ItemType == RibbonItemType.RibbonGroupDropDownButton )
				{
					RibbonGroup ribbonGroup = this.Context as RibbonGroup;

					if ( null != ribbonGroup )
					{
						if ( this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher )
						{
							ribbonGroup.SetDialogBoxLauncherForceMouseOver( true );
						}
						else
						{
							ribbonGroup.SetDropDownButtonForceMouseOver( true );
							// Only the drop-down button path scrolls its group into view; the
							// dialog box launcher path does not.
							ribbonGroup.BringIntoView();
						}

						ITM.NotifyAccessibilityFocusChange();
					}
				}
				else if ( this.ItemType == RibbonItemType.ApplicationMenu ||
						  this.ItemType == RibbonItemType.SystemMenu )
				{
					ITM.NotifyAccessibilityFocusChange();
				}
			}

			// Every activation path ends with a focus notification so accessibility clients learn
			// about the newly active item. The group and menu paths above have already sent one.
			if ( null != ITM )
				ITM.NotifyAccessibilityFocusChange();
		}

		/// <summary>
		/// The checks run in this order: RibbonGroup, Ribbon, ToolBase, RibbonTab,
		/// ApplicationMenuBase. A collected context, or any other type, gives null.
		/// </summary>
		private UltraToolbarsManager GetToolbarsManager()
		{
			if(this.Context is RibbonGroup)
			{
				RibbonGroup ribbongroup = this.Context as RibbonGroup;

				if( null != ribbongroup)
					return ribbongroup.ToolbarsManager;
			}
			else if(this.Context is Ribbon)
			{
				return (this.Context as Ribbon).ToolbarsManager;
			}

			else if(this.Context is ToolBase)
			{
                ToolBase toolBaseContext = this.Context as ToolBase;

				if (toolBaseContext != null)
					return toolBaseContext.ToolbarsManager;
			}
			else if(this.Context is RibbonTab)
			{
				return (this.Context as RibbonTab).ToolbarsManager;
			}
			else if(this.Context is ApplicationMenuBase)
			{
				return (this.Context as ApplicationMenuBase).Ribbon.ToolbarsManager;
			}

			return null;
		}

		/// <summary>
		/// Only the item type is hashed. Equal items always share a type and so share a hash code,
		/// which keeps hash-based lookups consistent while the context stays out of the hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.itemType.GetHashCode();
		}

		/// <summary>
		/// Items match when their types match and their contexts are equal by object.Equals. Two
		/// items of the same type whose contexts have both been collected compare equal, since both
		/// contexts read as null.
		/// </summary>
		public override bool Equals(object obj)
		{
			RibbonItem ribbonitem = obj as RibbonItem;

			if( null != ribbonitem && ribbonitem.itemType == this.itemType)
				return object.Equals(this.Context, ribbonitem.Context);

			return false;
		}

		public override string ToString()
		{
			// The weak-reference field is set in the constructor. When the target has been
			// collected, Context reads as null and only the type name is followed by the
			// separator.
			if( null == this.context)
				return this.itemType.ToString();

			return this.itemType.ToString() + " - " + this.Context;
		}
	}

	#endregion
}
