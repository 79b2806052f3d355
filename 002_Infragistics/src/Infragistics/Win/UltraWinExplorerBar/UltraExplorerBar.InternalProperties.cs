/*
 * Collects the control's internal state queries and helper objects, plus a few public actions.
 * Style and view-style checks feed derived values such as the group spacing, the check style of
 * state buttons and whether a scrollbar is needed. Helpers such as metrics, the visible-groups
 * manager, the editor owner, drag timers, cursors and embedded icons are each created on first
 * access and then reused. Group navigation reads the active group or active item to find the
 * first, last, next or previous group. Scrolling runs through the ScrollPosition setter, which
 * clamps the value and then refreshes the elements. EnsureActiveControlInView uses that setter
 * from a deferred callback to bring the group, then the focused control, into view.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar {
	#region UltraExplorerBar
	/// <summary>
	/// UltraExplorerBar provides users with a container into which <see cref="UltraExplorerBarGroup">grouping bars</see> can be displayed, a <see cref="UltraExplorerBarContainerControl">ContainerControl</see> can be displayed, or which in a collapsed state can provide a <see cref="NavigationOverflowAreaUIElement">well for storing non-active grouping bars</see>.
	/// </summary>
	#endregion
	public partial class UltraExplorerBar : UltraControlBase, 
		IUltraLicensedComponent, 
		IImageListProvider, 
		ISupportInitialize, 
		ICodeDomSerializableEX, 
		ICodeDomSerializable,
		ISelectionManager, 
		IItemContainer,
		IPersistComponentSettings,
		IValidatorClient
	{
		/// <summary>
		/// False when there is no active group; otherwise the group reports its own edit state.
		/// </summary>
		internal bool IsActiveGroupInEditMode
		{
			get
			{
				if (this.ActiveGroup != null)
					return this.ActiveGroup.IsInEditMode;

				return false;
			}
		}
		/// <summary>
		/// The active item is checked before the active group, so an item in edit mode takes
		/// precedence. The editor's element is read only when the item or group currently has a UI
		/// element; otherwise the result is null.
		/// </summary>
		internal EmbeddableUIElementBase ElementBeingEdited
		{
			get
			{
				EmbeddableUIElementBase elementBeingEdited = null;

				if ( this.IsActiveItemInEditMode )
				{
					if ( this.ActiveItem.UIElement != null )
						elementBeingEdited = this.ActiveItem.SettingsResolved.Editor.ElementBeingEdited;
				}
				else if (this.IsActiveGroupInEditMode)
				{
					if ( UltraExplorerBarUtility.GetGroupUIElement(this.ActiveGroup ) != null )
						elementBeingEdited = this.ActiveGroup.SettingsResolved.Editor.ElementBeingEdited;
				}

				return elementBeingEdited;
			}
		}
		/// <summary>
		/// Style checks compare the raw Style property, unlike the view-style checks below, which
		/// use ViewStyleResolved.
		/// </summary>
		internal bool IsToolboxStyle
		{
			get
			{ 
				return this.Style == UltraExplorerBarStyle.Toolbox;
			}
		}
		internal bool IsListbarStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.Listbar;
			}
		}
		internal bool IsVisualStudio2005ToolboxStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.VisualStudio2005Toolbox;
			}
		}
		/// <summary>
		/// Only the explorer-bar style can be multi-column, and only when columnCount is above 1; a
		/// count of 1 or any other style means a single column.
		/// </summary>
		internal bool IsMultiColumn
		{
			get
			{
				return this.IsExplorerBarStyle && this.columnCount > 1;
			}
		}
		/// <summary>
		/// Setting the flag directly marks whether the quick customize button holds the focus.
		/// </summary>
		internal bool IsQuickCustomizeButtonActive
		{
			get
			{
				return this.isQuickCustomizeButtonActive;
			}
			set
			{
				this.isQuickCustomizeButtonActive = value;

				// Activating the button clears the activeGroup and activeItem fields directly, so
				// no group or item remains active alongside it. Setting false does not restore the
				// previous active object.
				if ( value )
				{
					this.activeGroup = null;
					this.activeItem = null;
				}

				this.DirtyChildElements();

				// Accessibility clients are told that focus moved to the quick customize button's
				// accessible index, whether the flag was set or cleared.
				this.AccessibilityNotifyClientsInternal(
					System.Windows.Forms.AccessibleEvents.Focus,
					GetQuickCustomizeAccessibleIndex());
			}
		}

		internal bool IsOutlookNavigationPaneStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.OutlookNavigationPane;
			}
		}
		/// <summary>
		/// View-style checks use ViewStyleResolved, so a default setting is compared after it has
		/// been resolved.
		/// </summary>
		internal bool IsViewStyleExplorerBar
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.XPExplorerBar;
			}
		}
		internal bool IsViewStyleOffice2000
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2000;
			}
		}
		internal bool IsViewStyleOffice2003
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2003;
			}
		}
		internal bool IsViewStyleOffice2007
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2007;
			}
		}
		internal bool IsViewStyleVisualStudio2005
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.VisualStudio2005;
			}
		}
		internal bool IsViewStyleXP
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.XP;
			}
		}

		/// <summary>
		/// Read-only counter, unlike ItemPositionsVersion and VisibleItemsVersion, which can also
		/// be set through their properties.
		/// </summary>
		internal uint ItemHeightVersion
		{
			get { return this.itemHeightVersion; }
		}

		internal int ItemPositionsVersion
		{
			get
			{ 
				return this.itemPositionsVersion;
			}
			set
			{ 
				this.itemPositionsVersion = value;
			}
		}
		internal int ItemSortVersion
		{
			get { return this.itemSortVersion; }
		}
		/// <summary>
		/// The shared field may hold either a group or an item; when the last mouse-down went to an
		/// item, the 'as' cast yields null.
		/// </summary>
		internal UltraExplorerBarGroup LastGroupToReceiveMouseDown
		{
			get { return this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarGroup; }
		}
		/// <summary>
		/// Created once, bound to this control, and reused afterwards.
		/// </summary>
		internal Metrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new Metrics( this );
				return this.metrics;				
			}
		}
		/// <summary>
		/// Walks the element tree on every call, with no caching. Returns null when there is no
		/// group area element or it has no navigation area descendant.
		/// </summary>
		internal NavigationAreaUIElement NavigationAreaUIElement
		{
			get
			{
				GroupAreaUIElement groupAreaUIElement = this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

				if ( null != groupAreaUIElement )
					return groupAreaUIElement.GetDescendant( typeof( NavigationAreaUIElement ) ) as NavigationAreaUIElement;

				return null;
			}
		}
		/// <summary>
		/// Loaded once from an embedded resource named relative to UltraExplorerBar's namespace. If
		/// the resource is missing, the field stays null and the lookup is retried on the next
		/// access. The stream is left open, which Image.FromStream requires for the lifetime of the
		/// image.
		/// </summary>
		internal System.Drawing.Image NavigationOverflowQuickCustomizeImage
		{
			get
			{
				if ( null == this.navigationOverflowQuickCustomizeImage )
				{
					System.Reflection.Assembly myAssembly = typeof( UltraExplorerBar ).Module.Assembly;

					System.IO.Stream stream = myAssembly.GetManifestResourceStream(typeof( UltraExplorerBar ), "NavigationOverflowQuickCustomize.ico");

					if ( stream != null )
						navigationOverflowQuickCustomizeImage = System.Drawing.Image.FromStream(stream);
				}

				return navigationOverflowQuickCustomizeImage;
			}
		}

		internal NavigationSplitterBarUIElement NavigationSplitterBarUIElement
		{
			get
			{
				GroupAreaUIElement groupAreaUIElement = this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

				if ( null != groupAreaUIElement )
					return groupAreaUIElement.GetDescendant( typeof( NavigationSplitterBarUIElement ) ) as NavigationSplitterBarUIElement;

				return null;
			}
		}

		/// <summary>
		/// Recomputed when the cache is Size.Empty or flagged dirty. The width and height come from
		/// ImageSizeLarge when UseLargeNavigationOverflowButtonImages is set, otherwise from
		/// ImageSizeSmall; for example, a large size of 32x32 gives 32x32.
		/// </summary>
		internal System.Drawing.Size NavigationOverflowButtonImageSize
		{
			get
			{
				if ( System.Drawing.Size.Empty == this.cachedNavigationOverflowButtonImageSize ||
					this.cachedNavigationOverflowButtonImageSizeDirty )
				{
					this.cachedNavigationOverflowButtonImageSize = new System.Drawing.Size(
						( this.UseLargeNavigationOverflowButtonImages ? this.ImageSizeLarge : this.ImageSizeSmall ).Width,
						( this.UseLargeNavigationOverflowButtonImages ? this.ImageSizeLarge : this.ImageSizeSmall ).Height );

					this.cachedNavigationOverflowButtonImageSizeDirty = false;
				}
				return this.cachedNavigationOverflowButtonImageSize;
			}
		}

		/// <summary>
		/// The getter recomputes the answer on each read and also stores it in needScrollBar, which
		/// ScrollBarWidth later reads.
		/// </summary>
		internal bool NeedScrollBar
		{
			get
			{
				if ( this.CurrentStyleSupportsScrollableGroups )
				{
					ScrollbarStyle scrollbarsSetting = this.Scrollbars;

					switch ( scrollbarsSetting ) 
					{
						// Automatic shows the scrollbar only when the groups do not fit.
						case ScrollbarStyle.Automatic:
							this.needScrollBar = this.IsGroupScrollingRequired;
							break;
						// Always normally forces the bar on. While an animation is pending and the
						// setting saved before the animation was not Always, it behaves like
						// Automatic.
						case ScrollbarStyle.Always:
							this.needScrollBar = this.IsAnimationPending && this.animationScrollbarsValueOriginal != ScrollbarStyle.Always 
								? this.IsGroupScrollingRequired : true;
							break;
						case ScrollbarStyle.Never:
							this.needScrollBar = false;
							break;
						default: 
							this.needScrollBar = false;
							break;
					}
				}
				else
					this.needScrollBar = false; 
				
				return this.needScrollBar;
			}

		}
		internal System.Drawing.Image QuickCustomizeMenuShowFewerButtonsImage
		{
			get
			{
				if ( null == this.showFewerButtonsImage )
				{
					System.Reflection.Assembly myAssembly = typeof( UltraExplorerBar ).Module.Assembly;

					System.IO.Stream stream = myAssembly.GetManifestResourceStream(typeof( UltraExplorerBar ), "ShowFewerButtons.ico");

					if ( stream != null )
						showFewerButtonsImage = System.Drawing.Image.FromStream(stream);
				}

				return showFewerButtonsImage;
			}
		}
		internal System.Drawing.Image QuickCustomizeMenuShowMoreButtonsImage
		{
			get
			{
				if ( null == this.showMoreButtonsImage )
				{
					System.Reflection.Assembly myAssembly = typeof( UltraExplorerBar ).Module.Assembly;

					System.IO.Stream stream = myAssembly.GetManifestResourceStream(typeof( UltraExplorerBar ), "ShowMoreButtons.ico");

					if ( stream != null )
						showMoreButtonsImage = System.Drawing.Image.FromStream(stream);
				}
				
				return showMoreButtonsImage;
			}
		}
		/// <summary>
		/// ConfigureScrollBar runs on every access, before the field is returned.
		/// </summary>
		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBar
		{
			get
			{
				this.ConfigureScrollBar();

				return scrollBar;
			}
		}

		/// <summary>
		/// Returns the system vertical scrollbar width when needScrollBar is set and 0 otherwise,
		/// after ConfigureScrollBar has run.
		/// </summary>
		internal int ScrollBarWidth
		{
			get 
			{
				this.ConfigureScrollBar();

				return this.needScrollBar ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0;
			}
		}

		/// <summary>
		/// The setter does nothing when the value is unchanged or the current style has no
		/// scrollable groups.
		/// </summary>
		internal int ScrollPosition
		{
			get 
			{
				return this.scrollPosition;
			}
			set
			{
				if ( value != this.scrollPosition )
				{
					if ( this.CurrentStyleSupportsScrollableGroups )
					{
						// VerifyScrollPosition adjusts the requested value before it is stored, so
						// the stored position can differ from the value assigned.
						int verifiedScrollPosition = this.VerifyScrollPosition(value);
						this.scrollPosition = verifiedScrollPosition;
            
						// Update the scrollbar's value as well to reflect the new scroll position.
						//
                        if ( null != this.ScrollBar && this.ScrollBar.Value != this.scrollPosition )
                            this.ScrollBar.Value = this.scrollPosition;

						// Child elements are marked dirty and then verified at once, so the
						// scrollbar and group elements reflect the new position before the repaint
						// below.
						this.DirtyChildElements( false );

						// The value of the scrollbars is only updated next time UIElement's
						// positions are verified. Therefore forcibly verify the scrollbar
						// child elements.
						// 
						this.ControlUIElement.VerifyChildElements( true );

						if ( this.IsHandleCreated )
							this.Invalidate(true);
						
						this.ControlUIElement.Invalidate(true);
					}
				}
			}
		}

		/// <summary>
		/// Works only in the Outlook navigation pane style; in any other style it returns without
		/// showing the menu.
		/// </summary>
		internal void ShowNavigationOverflowButtonAreaQuickCustomizeMenu()
		{
			if ( false == this.IsOutlookNavigationPaneStyle )
				return;

			// Falls back to the current mouse position, in client coordinates, when the quick
			// customize button element cannot be found.
			System.Drawing.Point pts = this.PointToClient(System.Windows.Forms.Control.MousePosition);

			// Position the quick customize menu next to the quick customize button
			// of the navigation overflow area.
			//
			NavigationOverflowButtonAreaUIElement navAreaUIElem =
				this.NavigationOverflowButtonAreaUIElement;

			if ( null != navAreaUIElem )
			{
				NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonElem =
					navAreaUIElem.GetDescendant( typeof( NavigationOverflowQuickCustomizeButtonUIElement ) )
					as NavigationOverflowQuickCustomizeButtonUIElement;

				// Anchors the menu at the button's right edge, halfway down. For example, a button
				// rect at (100,200) sized 20x24 gives the point (120,212).
				if ( null != quickCustomizeButtonElem )
					pts = new System.Drawing.Point( quickCustomizeButtonElem.Rect.Right,
							quickCustomizeButtonElem.Rect.Top + quickCustomizeButtonElem.Rect.Height / 2 );
				
			}

			this.NavigationOverflowAreaQuickCustomizeMenu.Show(this, pts );
		}

		/// <summary>
		/// All four conditions must hold: themes resolved on for this control, supported by the OS,
		/// currently active, and applied to application controls.
		/// </summary>
		internal bool ThemesActive
		{
			get
			{
				return this.UseOsThemesResolved && XPThemes.ThemesSupported && 
					XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
			}
		}

		/// <summary>
		/// Goes through the lazily created VisibleGroupsManager, so the first read creates the
		/// manager.
		/// </summary>
		internal GroupArrayList VisibleGroups
		{
			get
			{
				return this.VisibleGroupsManager.VisibleGroupsArray;
			}
		}

		internal VisibleGroupsManager VisibleGroupsManager
		{
			get
			{
				if ( null == this.visibleGroupsManager )
					this.visibleGroupsManager = new VisibleGroupsManager( this );

				return this.visibleGroupsManager;
			}
		}
		internal int VisibleItemsVersion
		{
			get { return this.visibleItemsVersion; }
			set { this.visibleItemsVersion = value; }
		}
		/// <summary>
		/// An explicit setting wins. Default resolves to ExclusiveWithinGroup in the Toolbox style
		/// and to ExclusiveWithinControl in every other style.
		/// </summary>
		internal StateButtonCheckStyle StateButtonCheckStyleResolved
		{
			get
			{
				if ( StateButtonCheckStyle.Default != this.StateButtonCheckStyle )
					return this.StateButtonCheckStyle;

				if ( this.IsToolboxStyle )
					return StateButtonCheckStyle.ExclusiveWithinGroup;

				return StateButtonCheckStyle.ExclusiveWithinControl;
			}
		}

		/// <summary>
		/// Created on first access, bound to this control, and reused afterwards.
		/// </summary>
		internal EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{ 
				if ( null == this.editorOwner )
					this.editorOwner = new UltraExplorerBarEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}

		internal bool IsGroupInEditMode
		{
			get
			{
				if ( this.ActiveGroup != null )
					return this.ActiveGroup.IsInEditMode;

				return false;
			}
		}

		internal bool IsItemInEditMode
		{
			get
			{
				if ( this.ActiveItem != null )
					return this.ActiveItem.IsInEditMode;

				return false;
			}
		}

		/// <summary>
		/// Built once from the embedded DRAGMOVE.CUR resource; the stream is closed once the cursor
		/// has been constructed.
		/// </summary>
		internal System.Windows.Forms.Cursor DragCursor
		{
			get
			{
				if ( null == this.dragCursor )
				{ 
					System.Reflection.Assembly myAssembly = typeof( UltraExplorerBar ).Module.Assembly;

					System.IO.Stream stream = myAssembly.GetManifestResourceStream(typeof( UltraExplorerBar ), "DRAGMOVE.CUR");

					this.dragCursor = new System.Windows.Forms.Cursor( stream );
					stream.Close();
				}
				return this.dragCursor;
			}
		}
		/// <summary>
		/// Same lazy pattern as DragCursor, using the DragMovePlus.cur resource.
		/// </summary>
		internal System.Windows.Forms.Cursor DragPlusCursor
		{
			get
			{
				if ( null == this.dragPlusCursor )
				{ 
					System.Reflection.Assembly myAssembly = typeof( UltraExplorerBar ).Module.Assembly;

					System.IO.Stream stream = myAssembly.GetManifestResourceStream(typeof( UltraExplorerBar ), "DragMovePlus.cur");

					this.dragPlusCursor = new System.Windows.Forms.Cursor( stream );
					stream.Close();
				}
				return this.dragPlusCursor;
			}
		}
		/// <summary>
		/// Created on first access and reused afterwards; the same applies to the two drag-drop
		/// info objects below.
		/// </summary>
		internal SelectionStrategySingle SelectionStrategySingle
		{
			get
			{
				if ( null == this.selectionStrategySingle )
					this.selectionStrategySingle = new SelectionStrategySingle( this );
				return this.selectionStrategySingle;
			}
		}
		internal ItemDragDropInfo ItemDragDropInfo
		{
			get
			{
				if ( null == this.itemDragDropInfo )
					this.itemDragDropInfo = new ItemDragDropInfo();

				return this.itemDragDropInfo;
			}
		}
		internal GroupDragDropInfo GroupDragDropInfo
		{
			get
			{
				if ( null == this.groupDragDropInfo )
					this.groupDragDropInfo = new GroupDragDropInfo();

				return this.groupDragDropInfo;
			}
		}

		/// <summary>
		/// The timer is created disabled with its interval, and its Tick is wired to OnDragHover
		/// once, at creation. Callers must enable it themselves.
		/// </summary>
		internal System.Windows.Forms.Timer DragHoverTimer
		{
			get
			{
				if ( null == this.dragHoverTimer )
				{
					this.dragHoverTimer = Utilities.CreateTimer();
					this.dragHoverTimer.Interval = DRAG_HOVER_TIMER_INTERVAL;
					this.dragHoverTimer.Enabled = false;
					this.dragHoverTimer.Tick += new EventHandler( OnDragHover );
				}
				return this.dragHoverTimer;
			}
		}
		/// <summary>
		/// Same pattern as DragHoverTimer, ticking into OnDragScroll at DRAG_SCROLL_TIMER_INTERVAL.
		/// </summary>
		internal System.Windows.Forms.Timer DragScrollTimer
		{
			get
			{
				if ( null == this.dragScrollTimer )
				{
					this.dragScrollTimer = Utilities.CreateTimer();
					this.dragScrollTimer.Interval = DRAG_SCROLL_TIMER_INTERVAL;
					this.dragScrollTimer.Enabled = false;
					this.dragScrollTimer.Tick += new EventHandler( OnDragScroll );
				}
				return this.dragScrollTimer;
			}
		}
		/// <summary>
		/// An assigned ContextMenu or ContextMenuStrip suppresses the default menu. When
		/// dummyContextMenuIsSet is true, assigned menus are ignored and ShowDefaultContextMenu
		/// alone decides.
		/// </summary>
		internal bool ShouldDisplayDefaultContextMenu
		{
			get
			{
				if ( null != this.ContextMenu && !this.dummyContextMenuIsSet )
					return false;

				if ( null != this.ContextMenuStrip && !this.dummyContextMenuIsSet )
					return false;

				return this.ShowDefaultContextMenu;
			}
		}


		internal bool IsDragging
		{
			get
			{ 
				return this.isInDragOperation;
			}
		}

		/// <summary>
		/// Requires an active drag operation and a dragged object of the item type; IsGroupDragging
		/// below applies the same test for groups.
		/// </summary>
		internal bool IsItemDragging
		{
			get
			{ 
				return this.isInDragOperation && null != this.objectBeingDragged && this.objectBeingDragged is UltraExplorerBarItem;
			}
		}
		internal bool IsGroupDragging
		{
			get
			{ 
				return this.isInDragOperation && null != this.objectBeingDragged && this.objectBeingDragged is UltraExplorerBarGroup;
			}
		}

		/// <summary>
		/// Derives the gap between groups, which can be larger than GroupSpacing when large header
		/// images need room.
		/// </summary>
		internal int GroupSpacingResolved
		{
			get
			{
				// The Visual Studio 2005 toolbox style always uses a fixed spacing of 2.
				if ( this.IsVisualStudio2005ToolboxStyle )
					return 2;

				// The plain GroupSpacing is used unless all three hold: explorer-bar style,
				// XPExplorerBar view style and large header images.
				if (false == this.IsExplorerBarStyle ||
					false == this.IsViewStyleExplorerBar ||
					false == this.UseLargeGroupHeaderImagesResolved )
					return this.GroupSpacing;

				int smallestGroupHeaderHeight = Int32.MaxValue;
				UltraExplorerBarGroup group = null;
				bool atleastOneVisibleGroup = false;
				// Finds the shortest header among visible groups whose headers are shown.
				for ( int i = 0; i < this.VisibleGroupsManager.VisibleGroups.Count; i++ )
				{
					group = this.VisibleGroupsManager.VisibleGroups[ i ] as UltraExplorerBarGroup;
					if ( group.SettingsResolved.HeaderVisible )
					{
						smallestGroupHeaderHeight = Math.Min( smallestGroupHeaderHeight, group.HeaderHeight );
						atleastOneVisibleGroup = true;
					}
				}

				int imageHeight = atleastOneVisibleGroup ?
					( this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge : this.ImageSizeSmall ).Height
					: 0;

				// For example, a 32-pixel image, a bottom padding of 2 and a shortest header of 24
				// give 32+2-24+1 = 11; the larger of 11 and GroupSpacing is returned. With no
				// visible headers, imageHeight is 0 and the minimum stays Int32.MaxValue, so the
				// value is hugely negative and GroupSpacing wins.
				int extraSpaceNeededForLargeImage =
					imageHeight + this.Metrics.Header.ImagePadding.Bottom - smallestGroupHeaderHeight + 1;

				return Math.Max( extraSpaceNeededForLargeImage, this.GroupSpacing );
			}
		}

		/// <summary>
		/// Reads the backing field rather than the ControlUIElement property.
		/// </summary>
		internal bool HasControlUIElementBeenCreated
		{
			get 
			{
				return null != this.controlUIElement;
			}
		}
		/// <summary>
		/// objectInEditMode holds either a group or an item, so each of these two properties
		/// returns null when the other kind is being edited.
		/// </summary>
		internal UltraExplorerBarGroup GroupInEditMode
		{
			get { return this.objectInEditMode as UltraExplorerBarGroup; }
		}
		internal UltraExplorerBarItem ItemInEditMode
		{
			get { return this.objectInEditMode as UltraExplorerBarItem; }
		}
		internal bool HasPainted
		{
			get { return this.hasPainted; }
		}
		/// <summary>
		/// These first and last helpers return null for an empty list instead of indexing it.
		/// </summary>
		private UltraExplorerBarGroup FirstActivateableGroup
		{
			get
			{
				return this.ActivateableGroups.Count > 0
					? this.ActivateableGroups[0]
					: null;
			}
		}
		private UltraExplorerBarGroup FirstVisibleGroup
		{
			get
			{
				return this.VisibleGroups.Count > 0
					? this.VisibleGroups[0] as UltraExplorerBarGroup
					: null;
			}
		}

		private UltraExplorerBarGroup LastActivateableGroup
		{
			get
			{
				return this.ActivateableGroups.Count > 0
					? this.ActivateableGroups[this.ActivateableGroups.Count - 1]
					: null;
			}
		}
		/// <summary>
		/// Both wrappers pass includeDisabled as false, so disabled groups and non-activateable
		/// items are skipped.
		/// </summary>
		private object FirstCurrentlyVisibleActivateableGroupOrItem
		{
			get { return this.GetFirstOrLastCurrentlyVisibleGroupOrItem( true, false ); }
		}

		private object LastCurrentlyVisibleActivateableGroupOrItem
		{
			get { return this.GetFirstOrLastCurrentlyVisibleGroupOrItem( false, false ); }
		}

		/// <summary>
		/// Finds the first or last group or item currently shown inside the group area. The
		/// direction is chosen by 'first', and includeDisabled decides whether disabled groups and
		/// non-activateable items count.
		/// </summary>
		private object GetFirstOrLastCurrentlyVisibleGroupOrItem( bool first, bool includeDisabled )
		{
			GroupArrayList groupArrayList = this.VisibleGroups;

			// If the Groups are not scrollable, then just return the first or last visible group.
			bool groupsAreScrollable = this.CurrentStyleSupportsScrollableGroups;
			// Without scrollable groups, the first or last visible group is returned directly,
			// with no enabled check and no item scan.
			if ( !groupsAreScrollable )
			{
				if ( groupArrayList.Count > 0 )
					return groupArrayList[ ! first ? groupArrayList.Count - 1 : 0 ];
				else
					return null;
			}

			GroupAreaUIElement groupAreaUIElement = this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

			object firstOrLastItemOrGroup = null;
			// One loop body serves both directions: indexes rise from 0 when searching for the
			// first, and fall from Count-1 when searching for the last.
			int step = first ? 1 : -1;
			for ( int i = ( first ? 0 : groupArrayList.Count - 1 ) 
				; ( first ? i < groupArrayList.Count : i >= 0 )
				; i += step )
			{
				UltraExplorerBarGroup group = groupArrayList[i] as UltraExplorerBarGroup;

				if ( ! ( includeDisabled || group.Enabled ) )
					continue;

				UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(group);
				// Groups without a UI element are not currently laid out and are skipped entirely.
				if ( null != groupUIElement ) 
				{
					ItemArrayList items = group.VisibleItems;
					for ( int j = first ? 0 : items.Count - 1
						; ( first ? j < items.Count : j >= 0 )
						; j += step )
					{
						UltraExplorerBarItem itemTmp = items[j] as UltraExplorerBarItem;

						if ( ! ( includeDisabled || itemTmp.IsActivateable ) )
							continue;

						UIElement itemUIElement = itemTmp.UIElement;
						if ( null != itemUIElement )
						{
							// Only one edge is tested: for 'first', the item's top must be at or
							// below the group area's top; for 'last', its bottom must be at or
							// above the area's bottom. An item clipped at the opposite edge still
							// qualifies.
							if ( first ? itemUIElement.Rect.Top >= groupAreaUIElement.Rect.Top :
								itemUIElement.Rect.Bottom <= groupAreaUIElement.Rect.Bottom )
							{
								firstOrLastItemOrGroup = itemTmp;
								break;
							}
						}
					}

					// Also check if the group header is visible and return the group.
					if ( null == firstOrLastItemOrGroup
						&& group.SettingsResolved.HeaderVisible
						// The groupAreaUIElement can be null if the group area element is not 
						// visible.
						// 
						&& null != groupAreaUIElement )
					{
						UltraExplorerBarGroupHeaderUIElement groupHeaderUIElement = 
							null == groupAreaUIElement ? null : groupUIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;
						if ( null != groupHeaderUIElement )
						{
							if ( first 
								? groupUIElement.Rect.Top >= groupAreaUIElement.Rect.Top
								: groupUIElement.Rect.Bottom <= groupAreaUIElement.Rect.Bottom )
							{
								firstOrLastItemOrGroup = group;
								break;
							}
						}
					}

					// The first hit in the current group ends the search over the remaining
					// groups.
					if ( null != firstOrLastItemOrGroup )
						break;
				}
			}

			return firstOrLastItemOrGroup;
		}

		private UltraExplorerBarGroup LastVisibleGroup
		{
			get
			{
				return this.VisibleGroups.Count > 0
					? this.VisibleGroups[this.VisibleGroups.Count - 1] as UltraExplorerBarGroup
					: null;
			}
		}
		/// <summary>
		/// The next activateable group after the active group, or after the active item's group;
		/// null when at the end or when nothing is active.
		/// </summary>
		private UltraExplorerBarGroup NextActivateableGroup
		{
			get
			{
				if ( null != this.ActiveGroup )
				{
					return this.ActiveGroup.ActivateableIndex < this.ActivateableGroups.Count - 1
						? this.ActivateableGroups[this.ActiveGroup.ActivateableIndex + 1]
						: null;
				}
				else if ( null != this.ActiveItem && null != this.ActiveItem.Group )
				{
					// When the active item's group is not itself activateable, its
					// ActivateableIndex is not used. Instead, the visible groups after it are
					// scanned for the first activateable one.
					if ( ! this.ActiveItem.Group.IsActivateable )
					{
						for ( int i = this.ActiveItem.Group.VisibleIndex + 1; i < this.VisibleGroups.Count; i++ )
						{
							if ( ( (UltraExplorerBarGroup)this.VisibleGroups[i] ).IsActivateable )
								return (UltraExplorerBarGroup)this.VisibleGroups[i];
						}

						return null;
					}

					return this.ActiveItem.Group.ActivateableIndex < this.ActivateableGroups.Count - 1
						? this.ActivateableGroups[this.ActiveItem.Group.ActivateableIndex + 1]
						: null;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// The active group is used only if it is not the last visible group; otherwise the active
		/// item's group is tried. Null when neither has a following visible group.
		/// </summary>
		private UltraExplorerBarGroup NextVisibleGroup
		{
			get
			{
				UltraExplorerBarGroup currentGroup = null;
				if ( null != this.ActiveGroup && this.ActiveGroup.VisibleIndex < this.VisibleGroups.Count - 1 )
					currentGroup = this.ActiveGroup;
				else if ( null != this.ActiveItem && null != this.ActiveItem.Group
					&& this.ActiveItem.Group.VisibleIndex < this.VisibleGroups.Count - 1 )
					currentGroup = this.ActiveItem.Group;

				return null != currentGroup
					? this.VisibleGroups[currentGroup.VisibleIndex + 1] as UltraExplorerBarGroup
					: null;
			}
		}
		/// <summary>
		/// Mirror of NextActivateableGroup, stepping backwards; null at index 0 or when nothing is
		/// active.
		/// </summary>
		private UltraExplorerBarGroup PreviousActivateableGroup
		{
			get
			{
				if ( null != this.ActiveGroup )
				{
					return this.ActiveGroup.ActivateableIndex > 0
						? this.ActivateableGroups[this.ActiveGroup.ActivateableIndex - 1]
						: null;
				}
					
				if ( null != this.ActiveItem && null != this.ActiveItem.Group )
				{
					// Scans visible groups before the item's group, down to index 0, for the
					// nearest activateable one.
					if ( ! this.ActiveItem.Group.IsActivateable )
					{
						for ( int i = this.ActiveItem.Group.VisibleIndex - 1; i > -1; i-- )
						{
							if ( ( (UltraExplorerBarGroup)this.VisibleGroups[i] ).IsActivateable )
								return (UltraExplorerBarGroup)this.VisibleGroups[i];
						}

						return null;
					}

					return this.ActiveItem.Group.ActivateableIndex > 0
						? this.ActivateableGroups[this.ActiveItem.Group.ActivateableIndex - 1] as UltraExplorerBarGroup
						: null;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Mirror of NextVisibleGroup: uses the active group unless it is first, then tries the
		/// active item's group.
		/// </summary>
		private UltraExplorerBarGroup PreviousVisibleGroup
		{
			get
			{
				UltraExplorerBarGroup currentGroup = null;
				if ( null != this.ActiveGroup && this.ActiveGroup.VisibleIndex > 0 )
					currentGroup = this.ActiveGroup;
				else if ( null != this.ActiveItem && null != this.ActiveItem.Group
					&& this.ActiveItem.Group.VisibleIndex > 0 )
					currentGroup = this.ActiveItem.Group;

				return null != currentGroup
					? this.VisibleGroups[currentGroup.VisibleIndex - 1] as UltraExplorerBarGroup
					: null;
			}
		}
		/// <summary>
		/// Counts over all groups, not just visible ones, using each group's resolved
		/// NavigationAllowHide setting.
		/// </summary>
		private int TotalGroupsThatAllowHiding
		{
			get
			{
				int count = 0;
				for ( int i = 0; i < this.Groups.Count; i++ )
				{
					if ( this.Groups[i].SettingsResolved.NavigationAllowHide )
						count++;
				}

				return count;
			}
		}

		#region Settings

		/// <summary>
		/// Created on first use with this control and settingsKey, and reused afterwards.
		/// </summary>
		private UltraExplorerBar.UltraExplorerBarApplicationSettings Settings
		{
			get
			{
				if (null == this.settings)
					this.settings = new UltraExplorerBar.UltraExplorerBarApplicationSettings(this, this.settingsKey);
				return this.settings;
			}
		}
		#endregion

		#region DisplayNavigationPaneOptionsDialog
		/// <summary>
		/// Shows the navigation pane options dialog; it does nothing outside the Outlook navigation
		/// pane style.
		/// </summary>
		public void DisplayNavigationPaneOptionsDialog()
		{
			if ( false == this.IsOutlookNavigationPaneStyle )
				return;

			NavigationPaneOptionsDialog dialog = new NavigationPaneOptionsDialog( this );

			bool fireDialogDisplayingEvent = false;

			CancelableNavigationOptionsDialogDisplayingEventArgs navDialogDisplayingEvent =
				new CancelableNavigationOptionsDialogDisplayingEventArgs( dialog, fireDialogDisplayingEvent );

			// Handlers of NavigationOptionsDialogDisplaying receive the dialog and can cancel it
			// through the event args.
			this.FireEvent( UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying, navDialogDisplayingEvent );

			// Shown modally with this control as its owner, unless a handler cancelled it.
			if ( false == navDialogDisplayingEvent.Cancel )
				dialog.ShowDialog( this );

			// We should dispose of the dialog in either case so the groups can be garbage collected.
			// 
			dialog.Dispose( );
		}
		#endregion //DisplayNavigationPaneOptionsDialog
	
		#region EnsureActiveControlInView

		/// <summary>
		/// Wrapper for EnsureActiveControlInView( false ).
		/// </summary>
		public void EnsureActiveControlInView( )
		{
			this.EnsureActiveControlInView( false );
		}

		/// <summary>
		/// Scrolls so the group or the item (in the group expandable area) that has
		/// the active control on it is in view.
		/// </summary>
		public void EnsureActiveControlInView( bool fullyInView )
		{
			// The work is queued with BeginInvoke, so it runs later on the UI thread. When no
			// handle exists yet, the call does nothing at all.
			if ( this.IsHandleCreated )
			{
				// Instead of doing the work here right away, use BeginInvoke. We don't want
				// to do this when the control may not be fully initialized i.e. inside
				// ISupportInitialize.EndInit, or while the form is still being created/loaded.
				//
				EnsureActiveControlInViewHandler callback = 
					new EnsureActiveControlInViewHandler( this.EnsureActiveControlInViewAsync );

				this.BeginInvoke( callback, new object[] { fullyInView } );
			}
		}

		/// <summary>
		/// Works in two phases: first it scrolls the group holding the active control into view,
		/// then it scrolls the control itself. Every early return leaves the scroll position
		/// unchanged.
		/// </summary>
		private void EnsureActiveControlInViewAsync( bool fullyInView )
		{
			if ( null == this.ActiveControlInfo.ActiveControl ) 
				return;

			// Since GroupAreaUIElement and ScrollbarElement can be null while in design mode,
			// EnsureActiveControlInView can fail.
			// 
			if ( this.IsDisposed || !this.Created || this.IsDesignMode )
				return;

			// If UIElement is not created, then return.
			//
			if ( null == this.UIElement )
				return;

			// If group scrolling is disabled, then return.
			// 
			if ( ! this.CurrentStyleSupportsScrollableGroups )
				return;
            
            // Only an expanded, enabled, visible control-container group is scrolled; in any other
            // case nothing happens.
            UltraExplorerBarGroup group = this.ActiveControlInfo.GroupContainingActiveControl;
			if ( null == group || ! group.IsControlContainer || 
				false == group.GetVisibleResolved(true) || ! group.EnabledResolved || 
				! group.ExpandedResolved )
            	return;

			// Make sure the control is visible.
			//
			if ( ! group.Container.Visible )
				group.SetContainerControlVisibleStatus( true );


			// Example: with the view 300 high and ScrollPosition 100, the viewable rect spans 100
			// to 400. A group whose offset rect starts at 505 lies below it, so offset = 505 - 400
			// + HeaderHeight (say 20) + 1 = 126. A group ending at 50 lies above it, so offset =
			// 50 - 100 - 1 = -51.
			if ( !group.IsInView )
			{
				Rectangle viewableRect = this.UIElement.RectInsideBorders;
				// Add ScrollPosition since VirtualRect has no knowledge of scroll position,
				// but is relative to viewableRect.
				viewableRect.Offset(0, this.ScrollPosition );

				GroupAreaUIElement groupAreaUIElement = this.UIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;
				if ( null == groupAreaUIElement ) return;

				Rectangle groupAreaRect = groupAreaUIElement.RectInsideBorders;
				// Use the MarginsResolved of the UltraExplorerBar instead of looking thru the
				// child elements. Looking at the child elements can lead to an infinite
				// recursion through the verify functionality. 
				//
				groupAreaRect.Offset( 0, this.MarginsResolved.Top );

				Rectangle actRect = group.VirtualRect;
				actRect.Offset(0, groupAreaRect.Top );

				int offset = 0;

				if ( actRect.Bottom < viewableRect.Top )
					offset = actRect.Bottom - viewableRect.Top - 1;
				else if ( actRect.Top > viewableRect.Bottom )
					offset = actRect.Top - viewableRect.Bottom + group.HeaderHeight + 1;

				if ( 0 != offset )
				{
                    this.ResetScrollbarMetrics();

					// The ScrollPosition setter adjusts the value through VerifyScrollPosition, so
					// the scroll actually applied can be smaller than the offset.
					this.ScrollPosition += offset;
				}
			}


			// Control bounds are taken relative to this control; an empty rectangle means they
			// could not be found, and nothing more is done.
			Rectangle controlBounds = UltraExplorerBarUtility.GetControlBounds( this, this.ActiveControlInfo.ActiveControl );

			if ( Rectangle.Empty == controlBounds )
				return;

			Rectangle uiElementRect = this.UIElement.RectInsideBorders;

			// Verify whether the control is all the way inside the viewable area or partially
			// in the viewable area as the fullyInView flag.
			//
			if ( fullyInView )
			{
				// If the control is all the way inside the viewable area, then we don't need
				// need to scroll any ways so return.
				//
				if ( uiElementRect.Contains( controlBounds ) )
					return;
			}
			else
			{ 
				// If the control falls at least partially inside the viewable area, then 
				// we can exit out.
				if ( uiElementRect.IntersectsWith( controlBounds ) )
					return;
			}

			// At most two scroll attempts are made. After each one the bounds are read again,
			// because the adjusted scroll position may leave the control short of the target.
			for ( int i = 0; i < 2; i++ )
			{
				int offset = 0;

				// Verify whether the control is above or below the viewable area and compute needed
				// the scroll offset.
				//
				if ( controlBounds.Top < uiElementRect.Top )
					offset = controlBounds.Top - uiElementRect.Top - 4;
				else
				{
					// Reset the offset to the bottom of the control.
					//
					offset = controlBounds.Bottom - uiElementRect.Bottom + 4;

					// If the control's height is greater than the viewable area's height,
					// then reduce the scrollPosition by the height of of the hidden part of
					// the control.
					//
					if ( controlBounds.Height > uiElementRect.Height )
						offset -= controlBounds.Height - uiElementRect.Height;
				}

				// If the offset is non-zero, then scroll and re-verify the control bounds.
				//
				if ( 0 != offset )
				{
					// Records, before scrolling, whether the control did not intersect the view.
					bool oldFullyInView = ! uiElementRect.IntersectsWith( controlBounds );
					
					this.ResetScrollbarMetrics();
					this.ScrollPosition += offset;
					
					controlBounds = UltraExplorerBarUtility.GetControlBounds( this, this.ActiveControlInfo.ActiveControl );

					// The loop stops after this scroll when partial visibility was requested and
					// the control overlapped the view before the scroll, or when the control now
					// lies fully inside the view; otherwise a second pass runs.
					if ( ( ! fullyInView && ! oldFullyInView ) || uiElementRect.Contains( controlBounds ) )
						break;
				}
			} // for ( int i = 0; i < 2; i++ )
		}

		#endregion //EnsureActiveControlInView
	
		#region GetItemByKey

		/// <summary>
		/// Returns the UltraExplorerBarItem with the specified key.
		/// </summary>
		/// <param name="key">The key of the item to locate.</param>
		/// <returns>UltraExplorerBarItem or null if item is not found.</returns>
		public UltraExplorerBarItem GetItemByKey( string key )
		{
			// Searches every group's Items collection, not only the visible ones, in group order
			// then item order. If a key appears more than once, the earliest match is returned.
			foreach( UltraExplorerBarGroup group in this.Groups )
				foreach ( UltraExplorerBarItem item in group.Items )
					if ( item.Key == key )
						return item;

			return null;
		}

		#endregion // GetItemByKey
	}
}
