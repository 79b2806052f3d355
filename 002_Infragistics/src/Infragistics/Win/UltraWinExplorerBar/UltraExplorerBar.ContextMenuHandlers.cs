/*
 * Builds the explorer bar's right-click and quick-customize menus, runs their commands, and works
 * out the screen rectangle used for group animations. The context menus are created once, on first
 * access. Each entry's MergeOrder is set from a ContextMenuItemType, so later code finds entries
 * by that number rather than by their position. LastContextMenuGroup and LastContextMenuItem hold
 * the target of the latest menu. The handlers act on that target only after checking that it still
 * belongs to the control. Enabled and Checked states are recalculated before display: the
 * ItemContextMenu getter does this on every access, and PrepareGroupContextMenuEntries does it for
 * a group menu passed to it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.ConstrainedExecution;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.IGControls;
using System.Configuration;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Displays a tree like structure composed of two components, the Group and the Item.
	/// Group are containers that can contain other Group's or Item's.  
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, 
		Infragistics.Shared.IUltraLicensedComponent, 
		Infragistics.Win.IImageListProvider,
		System.ComponentModel.ISupportInitialize, 
		Infragistics.Shared.Serialization.ICodeDomSerializableEX,
		Infragistics.Shared.Serialization.ICodeDomSerializable,
		ISelectionManager,
		IItemContainer,
		IPersistComponentSettings,
		IValidatorClient
	{
		/// <summary>
		/// Fills animationRect with the area that an animation of the given group repaints, using
		/// the current UI element layout. The rectangle is reset to empty first, so
		/// AnimationTypes.None, or a missing element, leaves a rectangle of zero size (the slide
		/// cases may already have set X and Width).
		/// </summary>
		private void SetAnimationRect( UltraExplorerBarGroup group )
		{
            this.animationRect = new Rectangle( 0, 0, 0, 0 );
			switch( this.animationType )
			{
				case AnimationTypes.None:
					break;
				// Slide-down covers the full control width. It runs from just below the header of
				// the starting group down to the bottom of the selected group's element. Example:
				// the group top is 40 with a 25-pixel header, so Y is 65; the selected group's
				// bottom is 300, so Height is 235.
				case AnimationTypes.ListbarSlideDown:
					
                    this.animationRect.X = this.ControlUIElement.Rect.Left;
                    this.animationRect.Width = this.ControlUIElement.Rect.Width;

					GroupUIElement groupUIElementStart = UltraExplorerBarUtility.GetGroupUIElement( group );
					GroupUIElement endingGroupElement = UltraExplorerBarUtility.GetGroupUIElement( this.SelectedGroup );
					// Both elements are needed to get the vertical span. Returning here keeps Y
					// and Height at zero.
					if( groupUIElementStart == null || endingGroupElement == null )
						return;

					this.animationRect.Y = groupUIElementStart.Rect.Top + this.Metrics.Header.GetHeight( groupUIElementStart.Group, groupUIElementStart.Rect.Width );
					this.animationRect.Height = endingGroupElement.Rect.Bottom - this.animationRect.Y;

					break;
				// Slide-up is the mirror case: the span starts below the selected group's header
				// and ends at the bottom of the group that was passed in.
				case AnimationTypes.ListbarSlideUp:
					
                    this.animationRect.X = this.ControlUIElement.Rect.Left;
                    this.animationRect.Width = this.ControlUIElement.Rect.Width;

					GroupUIElement groupUIElementEnd = UltraExplorerBarUtility.GetGroupUIElement( group );
					GroupUIElement endingGroupElement2 = UltraExplorerBarUtility.GetGroupUIElement( this.SelectedGroup );
					if( groupUIElementEnd == null || endingGroupElement2 == null )
						return;

					this.animationRect.Y = endingGroupElement2.Rect.Top + this.Metrics.Header.GetHeight( endingGroupElement2.Group, endingGroupElement2.Rect.Width );
					this.animationRect.Height =  groupUIElementEnd.Rect.Bottom - this.animationRect.Y;

					// Calculate the offset of the group UIElement based  
					// on the header UIElement offset computed above
					//
					this.animationSlideUpOffset = 0;
					// Walks visible indices downward from the passed group to just above the
					// selected one. Example: the passed group is at visible index 3 and the
					// selected group at index 1, so the headers of groups 3 and 2 are added.
					for (int i = groupUIElementEnd.Group.VisibleIndex; i > endingGroupElement2.Group.VisibleIndex; i--)
						this.animationSlideUpOffset += 
							this.Metrics.Header.GetHeight( this.VisibleGroups[i], groupUIElementEnd.Rect.Width );
					
					break;
				// Expand and collapse animate only the group's item area. If the group has no
				// ItemAreaOuterUIElement descendant, the rectangle stays empty.
				case AnimationTypes.ExplorerBarCollapse:
				case AnimationTypes.ExplorerBarExpand:
					GroupUIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( group );
					if( groupUIElement == null )
						return;

					ItemAreaOuterUIElement itemAreaOuterUIElement = groupUIElement.GetDescendant( typeof( ItemAreaOuterUIElement ) ) as ItemAreaOuterUIElement;
					if( itemAreaOuterUIElement != null )
						this.animationRect = new Rectangle( itemAreaOuterUIElement.Rect.Location, itemAreaOuterUIElement.Rect.Size );
					break;
			}
			return;
		}

		/// <summary>
		/// Drives the "show more buttons" command. With no visible groups it is false. Otherwise it
		/// is true unless NavigationMaxGroupHeaders is -1, the value
		/// OnQuickCustomizeShowMoreButtons stores once the header count would reach the visible
		/// group count.
		/// </summary>
		internal bool CanShowMoreNavigationButtons
		{
			get 
			{
				// If we have any visible groups the return result based 
				// on whether we are already at the max buttons allowed
				//
				if ( this.VisibleGroups.Count > 0 )
					return ( this.NavigationMaxGroupHeaders != -1 );

				return false;
			}
		}

		/// <summary>
		/// True only when groups are visible and at least one navigation group header is currently
		/// shown, so OnQuickCustomizeShowFewerButtons never lowers the count below zero.
		/// </summary>
		internal bool CanShowFewerNavigationButtons
		{
			get 
			{
				//  If we have any visible groups the return result based on 
				// whether we have any buttons to remove
				//
				if ( this.VisibleGroups.Count > 0 )
					return Metrics.NavigationPane.NavigationGroupHeaderCount > 0;

				return false;
			}
		}


		/// <summary>
		/// Created and filled with the standard group entries on first access, then reused. Enabled
		/// and Checked states are not refreshed here; PrepareGroupContextMenuEntries does that.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		GroupHeaderContextMenu
		{
			get
			{
				if ( this.groupHeaderContextMenu == null ) 
				{
					this.groupHeaderContextMenu = new IGContextMenu();
					PopulateGroupMenuWithStandardItems( groupHeaderContextMenu );
				}
			
				return this.groupHeaderContextMenu;
			}
		}

		/// <summary>
		/// A separate menu instance with the same standard group entries as GroupHeaderContextMenu,
		/// created lazily and reused.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		GroupItemAreaContextMenu
		{
			get
			{
				if ( this.groupItemAreaContextMenu == null ) 
				{
					this.groupItemAreaContextMenu = new IGContextMenu();
					PopulateGroupMenuWithStandardItems( groupItemAreaContextMenu );
				}

				return this.groupItemAreaContextMenu;
			}
		}

		/// <summary>
		/// The Remove and Rename entries are built once. Their Enabled states are recalculated on
		/// every access, because LastContextMenuItem can change between displays.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		ItemContextMenu
		{
			get
			{
				if ( this.itemContextMenu == null ) 
				{
					this.itemContextMenu = new IGContextMenu();
					MenuItem newMenuItem;
                    newMenuItem = new IGMenuItem( SR.GetString( "ContextMenu_RemoveItem" ), new EventHandler( OnContextMenuRemoveItem ) );
					newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RemoveItem );
					itemContextMenu.MenuItems.Add( newMenuItem );
                    newMenuItem = new IGMenuItem( SR.GetString( "ContextMenu_RenameItem" ), new EventHandler( OnContextMenuRenameItem ) );
					newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RenameItem );
					itemContextMenu.MenuItems.Add( newMenuItem );
				}
				// Entries are matched by MergeOrder rather than by index. Remove needs a target
				// item that is not being edited. Rename also needs AllowEdit and a non-separator
				// style.
				foreach( MenuItem menuItem in itemContextMenu.MenuItems )
				{
					if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RemoveItem ) )
						menuItem.Enabled =
							(this.LastContextMenuItem != null )
							&& this.LastContextMenuItem.IsInEditMode == false;
					if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RenameItem ) )
						menuItem.Enabled =
							(this.LastContextMenuItem != null )
							&& this.LastContextMenuItem.SettingsResolved.AllowEdit
							&& this.LastContextMenuItem.SettingsResolved.Style != ItemStyle.Separator
                            && this.LastContextMenuItem.IsInEditMode == false;
				}
				return this.itemContextMenu;
			}
		}

		/// <summary>
		/// The getter clears the stored group once it is no longer EnabledResolved. After that it
		/// returns null even if the group is enabled again, until a new value is set.
		/// </summary>
		internal UltraExplorerBarGroup						LastContextMenuGroup
		{
			get
			{
				if ( this.lastContextMenuGroup != null && !this.lastContextMenuGroup.EnabledResolved )
					this.lastContextMenuGroup = null;
				return this.lastContextMenuGroup;
			}
			set{this.lastContextMenuGroup = value;}
		}

		/// <summary>
		/// Same rule as LastContextMenuGroup: an item whose resolved settings are disabled is
		/// dropped, and the getter returns null from then on.
		/// </summary>
		internal UltraExplorerBarItem						LastContextMenuItem
		{
			get
			{
				if ( this.lastContextMenuItem != null && !this.lastContextMenuItem.SettingsResolved.Enabled )
					this.lastContextMenuItem = null;
				return this.lastContextMenuItem;
			}
			set{this.lastContextMenuItem = value;}
		}

		/// <summary>
		/// Holds the Open in New Window and Navigation Pane Options entries. It is built once on
		/// first access, and its entries are not refreshed afterward.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		NavigationContextMenu
		{
			get
			{
				if ( this.navigationContextMenu == null )
				{
					this.navigationContextMenu = new IGContextMenu();
					MenuItem newMenuItem = null;

					newMenuItem = new IGMenuItem( SR.GetString("NavigationContextMenu_OpenInNewWindow"), new EventHandler( this.OnNavigationContextMenuOpenInNewWindow ));
					newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.OpenInNewWindow ) ;
					navigationContextMenu.MenuItems.Add( newMenuItem );

					newMenuItem = new IGMenuItem( SR.GetString("NavigationContextMenu_NavigationPaneOptions"), new EventHandler( this.OnNavigationContextMenuNavigationPaneOptions ));
					newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.NavigationPaneOptions ) ;
					navigationContextMenu.MenuItems.Add( newMenuItem );
				}

				return this.navigationContextMenu;
			}
		}

		/// <summary>
		/// The instance is reused, but its entries are cleared and rebuilt on every access, so the
		/// list always reflects the current groups.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		NavigationOverflowAreaQuickCustomizeMenu
		{
			get
			{
				if ( this.navigationOverflowAreaQuickCustomizeMenu == null )
					this.navigationOverflowAreaQuickCustomizeMenu = new IGContextMenu();

				this.navigationOverflowAreaQuickCustomizeMenu.MenuItems.Clear();
				this.PopulateQuickCustomizeMenu(this.navigationOverflowAreaQuickCustomizeMenu);
				
				// Matches the menu style to the resolved view style. Standard maps to OfficeXP and
				// XP maps to Office2003. Any view style not listed here leaves the previous Style
				// in place.
				switch ( ViewStyleResolved )
				{
					case UltraExplorerBarViewStyle.Standard:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.OfficeXP;
						break;
					case UltraExplorerBarViewStyle.XP:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2003;
						break;
					case UltraExplorerBarViewStyle.Office2000:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2000;
						break;
					case UltraExplorerBarViewStyle.Office2003:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2003;
						break;
					case UltraExplorerBarViewStyle.VisualStudio2005:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.VisualStudio2005;
						break;
					case UltraExplorerBarViewStyle.Office2007:
						navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2007;
						break;
				}
				
				return this.navigationOverflowAreaQuickCustomizeMenu;
			}
		}
		
		/// <summary>
		/// Adds a group to Groups and scrolls it into view. The null check covers an Add call that
		/// yields no group.
		/// </summary>
		private void OnContextMenuAddGroup( object sender, EventArgs e )
		{
			UltraExplorerBarGroup newGroup = this.Groups.Add();

			if ( newGroup != null )
				newGroup.EnsureGroupInView();
		}

		/// <summary>
		/// The IndexOf check makes sure the stored group still belongs to this control before
		/// anything is done with it.
		/// </summary>
		private void OnContextMenuRemoveGroup( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
			{
                // The confirmation defaults to the second button (No), so pressing Enter does not
                // remove the group.
                DialogResult result = UltraMessageBoxManager.Show(this, SR.GetString("ConfirmGroupRemove", new object[]{this.LastContextMenuGroup.Text}), SR.GetString("ConfirmGroupRemoveTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				
				if ( result == DialogResult.Yes )
				{
					this.Groups.Remove( this.LastContextMenuGroup );

					// Marking the visible-groups list dirty and invalidating child elements makes
					// layout and drawing drop the removed group.
					this.VisibleGroupsManager.VisibleGroupsDirty = true;
					if ( this.UIElement != null )
						this.UIElement.DirtyChildElements( true );
				}
			}
		}
		
		private void OnContextMenuRenameGroup( object sender, EventArgs e )
		{
			// Add check for group being in the Groups collection - we may be removing it upon 
			// returning from the message in the previous method, OnContextMenuRemoveGroup().
			if ( this.LastContextMenuGroup != null && this.LastContextMenuGroup.ExplorerBar != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				this.LastContextMenuGroup.Rename();
		}

		/// <summary>
		/// Adds an item to the group the menu was opened on and scrolls it into view. It does
		/// nothing if that group has since left Groups.
		/// </summary>
		private void OnContextMenuAddItem( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null  && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
			{
				UltraExplorerBarItem newItem =  this.LastContextMenuGroup.Items.Add();

				if ( newItem != null )
					newItem.EnsureItemInView(true);
			}
		}
		
		/// <summary>
		/// Each style handler acts only when the clicked entry is not already checked, so choosing
		/// the current style does nothing. PrepareGroupContextMenuEntries sets Checked from the
		/// group's resolved style.
		/// </summary>
		private void OnContextMenuSmallImages( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				if ( sender is MenuItem && ! ((MenuItem)sender).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImages;
		}

		private void OnContextMenuSmallImagesWithText( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				if ( sender is MenuItem && ! ((MenuItem)sender).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImagesWithText;
		}

		private void OnContextMenuLargeImages( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				if ( sender is MenuItem && ! ((MenuItem)sender).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImages;
		}

		private void OnContextMenuLargeImagesWithText( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				if ( sender is MenuItem && ! ((MenuItem)sender).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImagesWithText;
		}

		private void OnContextMenuLargeImagesWithTextBelow( object sender, EventArgs e )
		{
			if ( this.LastContextMenuGroup != null && this.Groups.IndexOf( this.LastContextMenuGroup ) > -1 )
				if ( sender is MenuItem && ! ((MenuItem)sender).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImagesWithTextBelow;
				
		}

		/// <summary>
		/// ExplorerBar being non-null shows that the item is still attached to a control. Removal
		/// goes through the item's own group collection.
		/// </summary>
		private void OnContextMenuRemoveItem( object sender, EventArgs e )
		{
			if ( this.LastContextMenuItem != null && this.LastContextMenuItem.ExplorerBar != null )
			{
                // As with groups, the confirmation defaults to No.
                DialogResult result = UltraMessageBoxManager.Show(this, SR.GetString("ConfirmItemRemove", new object[]{this.LastContextMenuItem.Text}), SR.GetString("ConfirmItemRemoveTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				
				if ( result == DialogResult.Yes )
				{
					this.LastContextMenuItem.Group.Items.Remove(this.LastContextMenuItem );
				}
			}
		}
		
		private void OnContextMenuRenameItem( object sender, EventArgs e )
		{
			if ( this.LastContextMenuItem != null && this.LastContextMenuItem.ExplorerBar != null )
				this.LastContextMenuItem.Rename();
		}

		private void OnNavigationContextMenuNavigationPaneOptions(object sender, System.EventArgs e)
		{
			this.DisplayNavigationPaneOptionsDialog();
		}

		/// <summary>
		/// Raises the OpenInNewWindow event for lastNavigationContextMenuGroup, a separate field
		/// from LastContextMenuGroup. Unlike the LastContextMenuGroup getter, it has no enabled
		/// check.
		/// </summary>
		private void OnNavigationContextMenuOpenInNewWindow(object sender, System.EventArgs e)
		{
			OpenInNewWindowEventArgs args = new OpenInNewWindowEventArgs( this.lastNavigationContextMenuGroup );
			this.FireEvent( UltraExplorerBarEventIds.OpenInNewWindow, args );
		}

		/// <summary>
		/// Quick-customize group entries encode a group's position in Groups as MergeOrder minus
		/// GROUP_MENUITEM_ID_BASE. Non-IGMenuItem senders are ignored.
		/// </summary>
		private void OnQuickCustomizeGroupClicked(object sender, EventArgs e)
		{
			IGControls.IGMenuItem item = sender as IGControls.IGMenuItem;

			if ( item == null )
				return;

			if ( item.MergeOrder < GROUP_MENUITEM_ID_BASE || item.MergeOrder > item.MergeOrder + this.Groups.Count )
				return;

			// Example: MergeOrder GROUP_MENUITEM_ID_BASE + 2 toggles the visibility of Groups[2].
			ToggleGroupVisibility( Groups[item.MergeOrder - GROUP_MENUITEM_ID_BASE ] );

		}

		private void OnQuickCustomizeNavigationPaneOptions(object sender, System.EventArgs e)
		{
			this.DisplayNavigationPaneOptionsDialog();
		}

		/// <summary>
		/// Lowers the header limit to one fewer than the number shown. Example: 5 headers shown
		/// gives a NavigationMaxGroupHeaders of 4.
		/// </summary>
		private void OnQuickCustomizeShowFewerButtons(object sender, System.EventArgs e)
		{
			// Only applies to outlook layout
			//
			if ( !this.IsOutlookNavigationPaneStyle )
				return;

			if ( this.CanShowFewerNavigationButtons )
				NavigationMaxGroupHeaders = this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
		}

		private void OnQuickCustomizeShowMoreButtons(object sender, System.EventArgs e)
		{
			// Only applies to outlook layout
			//
			if ( !this.IsOutlookNavigationPaneStyle )
				return;

			// Raises the limit by one. When that would equal the visible group count, it stores -1
			// instead. Example: 4 headers shown and 5 visible groups gives 5, which equals the
			// count, so -1 is stored. CanShowMoreNavigationButtons then becomes false.
			if ( this.CanShowMoreNavigationButtons )
			{
				int newMaxGroupHeaders = this.Metrics.NavigationPane.NavigationGroupHeaderCount + 1;

				if ( newMaxGroupHeaders == VisibleGroups.Count )
					NavigationMaxGroupHeaders = -1;
				else
					NavigationMaxGroupHeaders = newMaxGroupHeaders;
			}
		}

		/// <summary>
		/// Overflow-area entries encode a position in VisibleGroups as MergeOrder minus
		/// BUMPED_GROUP_MENUITEM_ID_BASE. Clicking one makes that group the selected group.
		/// </summary>
		private void OnQuickCustomizeBumpedGroupClicked(object sender, EventArgs e)
		{
			IGControls.IGMenuItem item = sender as IGControls.IGMenuItem;

			if ( item == null )
				return;

			if ( item.MergeOrder < BUMPED_GROUP_MENUITEM_ID_BASE || item.MergeOrder > item.MergeOrder + this.VisibleGroups.Count )
				return;


			// Reads VisibleGroupsManager.VisibleGroups at that offset. A null or disabled result
			// leaves the selection unchanged.
			UltraExplorerBarGroup group = this.VisibleGroupsManager.VisibleGroups[item.MergeOrder - BUMPED_GROUP_MENUITEM_ID_BASE] as UltraExplorerBarGroup;

			// We now validate that the group is still valid before making it selected.
			//
			if ( group != null && group.EnabledResolved == true)
				this.SelectedGroup = group;
		}

		/// <summary>
		/// The menu for clicks outside any group or item. It holds only Add Group, is created once
		/// and is never refreshed.
		/// </summary>
		internal Infragistics.Win.IGControls.IGContextMenu		OtherContextMenu
		{
			get
			{
				if ( this.otherContextMenu == null )
				{
					this.otherContextMenu = new IGControls.IGContextMenu();
					MenuItem newMenuItem = null;

					newMenuItem = new IGMenuItem( SR.GetString("ContextMenu_AddGroup" ), new EventHandler( this.OnContextMenuAddGroup ) );
					newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.AddGroup );
					otherContextMenu.MenuItems.Add( newMenuItem );
				}

				return this.otherContextMenu;
			}
		}

		/// <summary>
		/// Appends the shared group entries in their display order: add, remove and rename group, a
		/// separator, add item, a separator, then the five image-style choices. Both group menus
		/// call this, each on its own menu instance.
		/// </summary>
		private void PopulateGroupMenuWithStandardItems( ContextMenu contextMenu )
		{
			MenuItem newMenuItem = null;

            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_AddGroup"), new EventHandler(OnContextMenuAddGroup));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.AddGroup );
			contextMenu.MenuItems.Add( newMenuItem );

            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_RemoveGroup"), new EventHandler(OnContextMenuRemoveGroup));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RemoveGroup );
			contextMenu.MenuItems.Add( newMenuItem );

            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_RenameGroup"), new EventHandler(OnContextMenuRenameGroup));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RenameGroup );
			contextMenu.MenuItems.Add( newMenuItem );
			// Separators get no MergeOrder of their own. Every lookup elsewhere matches an entry
			// type's MergeOrder, so separators are not targeted by them.
			newMenuItem = new IGMenuItem( "-" );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_AddItem"), new EventHandler(OnContextMenuAddItem));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.AddItem );
			contextMenu.MenuItems.Add( newMenuItem );
			newMenuItem = new IGMenuItem( "-" );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_SmallImages"), new EventHandler(OnContextMenuSmallImages));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImages );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_SmallImagesWithText"), new EventHandler(OnContextMenuSmallImagesWithText));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImagesWithText );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_LargeImages"), new EventHandler(OnContextMenuLargeImages));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImages );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_LargeImagesWithText"), new EventHandler(OnContextMenuLargeImagesWithText));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithText );
			contextMenu.MenuItems.Add( newMenuItem );
            newMenuItem = new IGMenuItem(SR.GetString("ContextMenu_LargeImagesWithTextBelow"), new EventHandler(OnContextMenuLargeImagesWithTextBelow));
			newMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithTextBelow );
			contextMenu.MenuItems.Add( newMenuItem );
		}

		/// <summary>
		/// Refreshes Enabled and Checked for a menu built by PopulateGroupMenuWithStandardItems,
		/// using LastContextMenuGroup. When that is null, every entry matched here is disabled and
		/// unchecked.
		/// </summary>
		private void PrepareGroupContextMenuEntries( ContextMenu groupContextMenu )
		{
			foreach( MenuItem menuItem in groupContextMenu.MenuItems )
			{
				if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RemoveGroup ) )
					menuItem.Enabled =
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.IsInEditMode == false;
				if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RenameGroup ) )
					menuItem.Enabled =
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.AllowEdit
                        && this.LastContextMenuGroup.IsInEditMode == false;
				// Adding items and changing image style do not apply to a group that is a control
				// container, so those six entries are disabled for such groups.
				if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.AddItem ) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImages ) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImagesWithText ) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImages ) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithText ) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithTextBelow ) )
					menuItem.Enabled =
						(this.LastContextMenuGroup != null )
						&& ! this.LastContextMenuGroup.IsControlContainer;

				// Radio-like marking: only the entry equal to the group's resolved Style is
				// checked. If the style is none of the five, none are checked.
				if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImages ) )
					menuItem.Checked = 
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.SmallImages;
				else if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.SmallImagesWithText ) )
					menuItem.Checked = 
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.SmallImagesWithText;
				else if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImages ) )
					menuItem.Checked = 
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImages;
				else if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithText ) )
					menuItem.Checked = 
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImagesWithText;
				else if ( menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.LargeImagesWithTextBelow ) )
					menuItem.Checked = 
						( this.LastContextMenuGroup != null )
						&& this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow;
			}
		}
	}
}
