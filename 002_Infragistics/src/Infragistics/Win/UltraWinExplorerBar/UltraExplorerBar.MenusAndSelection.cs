/*
 * Builds and shows the control's context menus and handles its mouse-up and drag-start/drag-move
 * selection callbacks, along with scroll, image list, initialization, serialization and licensing
 * hooks. PopulateQuickCustomizeMenu fills the navigation pane's quick-customize menu with fixed
 * entries, a submenu of groups that can be hidden, and the groups that have no place left in the
 * pane. The Show*ContextMenu methods follow one pattern: check ShouldDisplayDefaultContextMenu,
 * fire a cancelable initializing event whose handler may replace the menu, then show it at the
 * mouse position. The ISelectionManager members share lastGroupOrItemToReceiveMouseDown,
 * objectBeingDragged, isInDragOperation and the ItemDragDropInfo and GroupDragDropInfo objects.
 * OnDragStart sets this drag state, OnDragMove reads it on every move, and OnMouseUp turns a press
 * and release on the same item or group header into a click.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.IGControls;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Drawing;
using Infragistics.Win.Serialization;

#endregion

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region Base Class: UltraExplorerBar

	/// <summary>
	/// Represents an UltraExplorerBar control which is used to show a group of items using UltraExplorerBarGroup.
	/// </summary>
	public partial class UltraExplorerBar	: Infragistics.Win.UltraControlBase, 
									Infragistics.Shared.IUltraLicensedComponent,
									Infragistics.Win.IImageListProvider,
									System.ComponentModel.ISupportInitialize,
									Infragistics.Shared.Serialization.ICodeDomSerializableEX,
									Infragistics.Shared.Serialization.ICodeDomSerializable,
		                            Infragistics.Win.ISelectionManager,
									IItemContainer,
									System.Configuration.IPersistComponentSettings,
									IValidatorClient
	{
		#region Methods

		#region Private

		#region PopulateQuickCustomizeMenu
		/// <summary>
		/// Appends entries in a fixed order: Show More, Show Fewer, then the optional Navigation
		/// Pane Options entry, then the Add or Remove submenu when it has entries, and finally a
		/// separator followed by one entry for each visible group that has no overflow button and
		/// no header rectangle.
		/// </summary>
		private void PopulateQuickCustomizeMenu( Infragistics.Win.IGControls.IGContextMenu contextMenu )
		{
			Infragistics.Win.IGControls.IGMenuItem item;
			
			// Show More Buttons
			//
			item = new Infragistics.Win.IGControls.IGMenuItem(
				SR.GetString( "NavigationQuickCustomizeMenu_ShowMoreButtons" ),
				new System.EventHandler ( OnQuickCustomizeShowMoreButtons ) );
			// Fixed entries take their MergeOrder from their ContextMenuItemType, while group
			// entries further down use a base constant plus an index, so the two kinds of entries
			// get their values from separate sources.
			item.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.ShowMoreButtons );
			// The entry is always added and is only disabled when no more navigation buttons can
			// be shown. Show Fewer below follows the same rule.
			item.Enabled = this.CanShowMoreNavigationButtons;
			item.Image = this.QuickCustomizeMenuShowMoreButtonsImage;
			contextMenu.MenuItems.Add( item );
			
			// Show Fewer Buttons
			//
			item = new Infragistics.Win.IGControls.IGMenuItem(
				SR.GetString( "NavigationQuickCustomizeMenu_ShowFewerButtons" ),
				new System.EventHandler ( OnQuickCustomizeShowFewerButtons ) );
			item.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.ShowFewerButtons );
			item.Enabled = this.CanShowFewerNavigationButtons;
			item.Image = this.QuickCustomizeMenuShowFewerButtonsImage;
			contextMenu.MenuItems.Add( item );

			// The options entry is added only when group reordering is allowed or at least one
			// group allows hiding. When neither holds, the menu goes straight from Show Fewer to
			// the group entries.
			if ( this.NavigationAllowGroupReorder || this.TotalGroupsThatAllowHiding > 0 )
			{
				// Navigation Pane Options
				//
				item = new Infragistics.Win.IGControls.IGMenuItem(
					SR.GetString( "NavigationQuickCustomizeMenu_NavigationPaneOptions" ),
					new System.EventHandler ( OnQuickCustomizeNavigationPaneOptions ) );
				item.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.NavigationPaneOptions );
				contextMenu.MenuItems.Add( item );
			}

			// Cascading menu that lists the groups which can be shown or hidden
			// in the navigation pane.
			// 
			Infragistics.Win.IGControls.IGMenuItem addOrRemoveItem = new Infragistics.Win.IGControls.IGMenuItem(
				SR.GetString( "NavigationQuickCustomizeMenu_AddOrRemoveButtons" ) );
			addOrRemoveItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.AddOrRemoveButtons );

			// Counts the entries placed in the submenu. The submenu is attached only when at least
			// one group qualified, so an empty cascading entry never appears.
			int groupsCount = 0;
			for ( int i = 0; i < this.Groups.Count; i++ )
			{
				// Only groups whose resolved settings allow hiding are listed. Each entry's check
				// mark reflects the group's current Visible value.
				if ( this.Groups[i].SettingsResolved.NavigationAllowHide )
				{
					item = new Infragistics.Win.IGControls.IGMenuItem( this.Groups[i].Text, 
						new System.EventHandler( this.OnQuickCustomizeGroupClicked ) );
					// The offset is the index in Groups, not the position among hideable groups.
					// For example, if groups 0 and 2 allow hiding, their entries get
					// GROUP_MENUITEM_ID_BASE + 0 and GROUP_MENUITEM_ID_BASE + 2, and no entry uses
					// + 1.
					item.MergeOrder = GROUP_MENUITEM_ID_BASE + i;

					// Set the group's image.
					//
					AppearanceData groupAppearanceData = new AppearanceData( );
					// Only the Image flag is requested, so resolving the header appearance fills
					// in just the image of groupAppearanceData.
					AppearancePropFlags flags = AppearancePropFlags.Image;
					this.Groups[i].ResolveHeaderAppearance( ref groupAppearanceData, ref flags, 
						false, false, false, false, false, false );
					Image groupImage = null;
					// A resolved header image is fetched through the group's overflow button image
					// list. When no image resolves, the control-wide default overflow button image
					// is used instead.
					if ( null != groupAppearanceData.Image )
						groupImage = groupAppearanceData.GetImage( this.Groups[i].NavigationOverflowButtonImageList );
					else
						groupImage = this.DefaultNavigationOverflowButtonImage;

					item.Checked = this.Groups[i].Visible;
					item.Image = groupImage;

					addOrRemoveItem.MenuItems.Add( item );

					groupsCount++;
				}
			}

			if ( groupsCount > 0 )
				contextMenu.MenuItems.Add( addOrRemoveItem );

			// List the groups whose navigation buttons have been bumped out of
			// the navigation pane.
			// 
			int menuItemNumber = 0;
			// Starts after the first NavigationGroupHeaderCount visible groups. A later group gets
			// an entry only when both its overflow button rectangle and its navigation group
			// header rectangle are empty, meaning it is drawn in neither area of the pane.
			for ( int i = this.Metrics.NavigationPane.NavigationGroupHeaderCount; i < this.VisibleGroups.Count; i++ )
			{
				UltraExplorerBarGroup group = this.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

				Rectangle navOverflowRect = group.VirtualRectNavigationOverflowButtonArea;
				if ( navOverflowRect.IsEmpty )
				{
					Rectangle navGroupHeaderRect = group.VirtualRectNavigationGroupHeaderArea;
					if ( navGroupHeaderRect.IsEmpty )
					{
						item = new Infragistics.Win.IGControls.IGMenuItem( group.Text,
							new System.EventHandler( this.OnQuickCustomizeBumpedGroupClicked ) );
						// Bumped entries are numbered from their own base constant plus the index
						// among visible groups. This keeps their MergeOrder values apart from the
						// hideable-group entries, which are indexed by Groups.
						item.MergeOrder = BUMPED_GROUP_MENUITEM_ID_BASE + i;

						// Set the group's image.
						//
						AppearanceData groupAppearanceData = new AppearanceData( );
						AppearancePropFlags flags = AppearancePropFlags.Image;
						group.ResolveHeaderAppearance( ref groupAppearanceData, ref flags, 
							false, false, false, false, false, false );
						Image groupImage = null;
						if ( null != groupAppearanceData.Image )
							groupImage = groupAppearanceData.GetImage( this.Groups[i].NavigationOverflowButtonImageList );
						else
							groupImage = this.DefaultNavigationOverflowButtonImage;

						item.Image = groupImage;

						// Add a separator if wasn't already added.
						//
						if ( 0 == menuItemNumber && contextMenu.MenuItems.Count > 0 )
							contextMenu.MenuItems.Add( new IGMenuItem( "-" ) );

						// Disable the menu item if the group is disabled.
						//
						item.Enabled = group.EnabledResolved;
						// The check mark identifies the currently selected group. Disabled groups
						// still appear but cannot be clicked.
						item.Checked = group == this.SelectedGroup;

						contextMenu.MenuItems.Add( item );

						menuItemNumber++;
					}
				}
			}
		}
		#endregion PopulateQuickCustomizeMenu

		#region ShowGroupContextMenuHelper

		/// <summary>
		/// Shared by the group header and group item area menus. After the ContextMenuInitializing
		/// event, a non-canceled result records the group, prepares the default entries when they
		/// are still in use, and shows the menu only if it has an enabled entry.
		/// </summary>
		private void ShowGroupContextMenuHelper( IGContextMenu groupContextMenu, UltraExplorerBarGroup group, ClickArea clickArea ) 
		{
			if ( ! this.ShouldDisplayDefaultContextMenu )
				return;

            // True only when a ContextMenu is assigned to the control and dummyContextMenuIsSet is
            // false. The value is handed to the event arguments as is.
            bool dummyContextMenu = null != this.ContextMenu && ! this.dummyContextMenuIsSet;

			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs(
				this, groupContextMenu, clickArea, dummyContextMenu, group, null );

			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing,e);

			if ( !e.Cancel )
			{
				// The group is recorded as soon as the event is not canceled. It stays recorded
				// even if the handler then sets the menu to null or the menu has no enabled
				// entries and is never shown.
				this.LastContextMenuGroup = group;
				this.LastContextMenuItem  = null;

				if ( null != e.ContextMenu )
				{
					// Default group entries are prepared only when the handler kept the supplied
					// menu. A menu substituted by the handler is shown exactly as the handler left
					// it.
					if ( e.ContextMenu == groupContextMenu )
						this.PrepareGroupContextMenuEntries( e.ContextMenu );							

					#region Check for enabled items

					// Scans for any enabled entry and stops at the first one. A menu with no
					// entries, or with only disabled ones, is silently not shown.
					bool haveEnabledItem = false;
					foreach ( System.Windows.Forms.MenuItem item in e.ContextMenu.MenuItems )
					{
						if ( item.Enabled )
						{
							haveEnabledItem = true;
							break;
						}
					}
					#endregion // Check for enabled items

					if ( haveEnabledItem )
					{
						// The default menu style is verified right before display, after the event
						// handler had its chance to change the menu.
						this.VerifyDefaultContextMenusStyle( );

						//let the context menu handle mouse positioning and display
						e.ContextMenu.Show( this, this.PointToClient( System.Windows.Forms.Control.MousePosition ));
					}
				}
			}
		}

		#endregion // ShowGroupContextMenuHelper

		#region ShowGroupHeaderContextMenu

		internal void ShowGroupHeaderContextMenu( UltraExplorerBarGroup group, bool isNavigationPaneHeader )
		{
			// Display navigation context menu from the group header context menu
			// when in navigation mode.
			// 
			if ( this.IsOutlookNavigationPaneStyle )
			{
				// In Outlook navigation pane style the group header menu is replaced by the
				// navigation menu. A navigation pane header maps to the NavigationButton click
				// area, and any other header maps to GroupHeader.
				this.ShowNavigationContextMenu( group, isNavigationPaneHeader ? NavigationPaneClickArea.NavigationButton : NavigationPaneClickArea.GroupHeader );
				return;
			}

			// Any style other than the Outlook navigation pane style uses the regular group header
			// menu.
			this.ShowGroupContextMenuHelper( this.GroupHeaderContextMenu, group, ClickArea.GroupHeader );
			return;
		}
		#endregion ShowGroupHeaderContextMenu

		#region ShowGroupItemAreaContextMenu
		internal void ShowGroupItemAreaContextMenu( UltraExplorerBarGroup group )
		{
			if ( this.IsOutlookNavigationPaneStyle )
			{
				// In navigation pane style a right click in the item area also opens the
				// navigation menu, using the GroupItemArea click area.
				this.ShowNavigationContextMenu( group, NavigationPaneClickArea.GroupItemArea );
				return;
			}

			this.ShowGroupContextMenuHelper( this.GroupItemAreaContextMenu, group, ClickArea.GroupItemArea );
		}
		#endregion ShowGroupItemAreaContextMenu

		#region ShowItemContextMenu
		/// <summary>
		/// Unlike the group helper, this method sets LastContextMenuGroup and LastContextMenuItem
		/// before the event fires, so they hold this item even when the event is canceled. No
		/// default-entry preparation is done for the item menu.
		/// </summary>
		internal void ShowItemContextMenu( UltraExplorerBarItem item  )
		{
			if ( !this.ShouldDisplayDefaultContextMenu )
				return;

            bool dummyContextMenu = null != this.ContextMenu && ! this.dummyContextMenuIsSet;

			this.LastContextMenuGroup = null;            
			this.LastContextMenuItem  = item;

			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs(
				this, this.ItemContextMenu, ClickArea.Item, dummyContextMenu, null, item );

			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing,e);		
	
			// A canceled event or a handler that set the menu to null ends the method without
			// showing anything.
			if ( !e.Cancel && null != e.ContextMenu )
			{
				#region Check for enabled items

				bool haveEnabledItem = false;
				foreach ( System.Windows.Forms.MenuItem menuItem in e.ContextMenu.MenuItems )
				{
					if ( menuItem.Enabled )
					{
						haveEnabledItem = true;
						break;
					}
				}
				#endregion // Check for enabled items

				if ( haveEnabledItem )
				{
					this.VerifyDefaultContextMenusStyle( );

					//let the context menu handle mouse positioning and display
					e.ContextMenu.Show( this, this.PointToClient( System.Windows.Forms.Control.MousePosition ));
				}
			}
		}
		#endregion ShowItemContextMenu

		// Show navigation context menu when user right clicks on a navigation button or
		// navigation group header image.
		// 
		#region ShowNavigationContextMenu
		
		internal void ShowNavigationContextMenu( UltraExplorerBarGroup group, NavigationPaneClickArea clickArea )
		{
			// Fires NavigationContextMenuInitializing instead of ContextMenuInitializing. A
			// non-canceled, non-null menu is shown without the enabled-entry check that the other
			// menus use.
			if ( ! this.ShouldDisplayDefaultContextMenu )
				return;

            bool dummyContextMenu = null != this.ContextMenu && ! this.dummyContextMenuIsSet;

			CancelableNavigationContextMenuInitializingEventArgs e = 
			    new CancelableNavigationContextMenuInitializingEventArgs( this, this.NavigationContextMenu, dummyContextMenu, group );

			// The click area is passed through SetClickArea rather than the constructor, and it is
			// set before the event fires so that handlers receive it.
			e.SetClickArea( clickArea );

			this.FireEvent( UltraExplorerBarEventIds.NavigationContextMenuInitializing, e );		
	
			if ( ! e.Cancel )
			{
				if ( null != e.NavigationContextMenu )
				{
					// lastNavigationContextMenuGroup is updated only when the menu is actually
					// about to be shown. A canceled or nulled event leaves the previous value in
					// place.
					this.lastNavigationContextMenuGroup = group;

					this.VerifyDefaultContextMenusStyle( );

					// Let the context menu handle mouse positioning and display.
					//
					e.NavigationContextMenu.Show( this, this.PointToClient( System.Windows.Forms.Control.MousePosition ) );
				}
			}
		}

		#endregion // ShowNavigationContextMenu

		#region ShowOtherContextMenu

		/// <summary>
		/// Handles clicks on neither a group nor an item. Both the group and item arguments are
		/// null, and the LastContextMenuGroup and LastContextMenuItem fields are left as they were.
		/// </summary>
		internal void ShowOtherContextMenu( )
		{
			if ( !this.ShouldDisplayDefaultContextMenu )
				return;

            bool dummyContextMenu = null != this.ContextMenu && ! this.dummyContextMenuIsSet;

			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs(
				this, this.OtherContextMenu, ClickArea.Other, dummyContextMenu, null, null );

			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing,e);		
	
			if ( !e.Cancel && null != e.ContextMenu )
			{
				#region Check for enabled items

				bool haveEnabledItem = false;
				foreach ( System.Windows.Forms.MenuItem item in e.ContextMenu.MenuItems )
				{
					if ( item.Enabled )
					{
						haveEnabledItem = true;
						break;
					}
				}
				#endregion // Check for enabled items

				if ( haveEnabledItem )
				{
					this.VerifyDefaultContextMenusStyle( );

					//let the context menu handle mouse positioning and display
					e.ContextMenu.Show( this, this.PointToClient( System.Windows.Forms.Control.MousePosition ));
				}
			}
		}

		#endregion // ShowOtherContextMenu

		#endregion Private

		#endregion Methods

		#region EventHandlers

		#region ScrollHandler

		/// <summary>
		/// Gets the cached scroll event handler.
		/// </summary>
		protected System.Windows.Forms.ScrollEventHandler ScrollHandler
		{
			get
			{
				// The delegate is created on first access and cached in scrollHandler, so every
				// later access returns the same instance.
				if ( this.scrollHandler == null )
					this.scrollHandler = new System.Windows.Forms.ScrollEventHandler( this.OnScroll );

				return this.scrollHandler;
			}
		}

		#endregion // ScrollHandler

		#region ScrollValueChangedHandler

		/// <summary>
		/// Gets the cached scroll value changed event handler.
		/// </summary>
		protected System.EventHandler ScrollValueChangedHandler
		{
			get
			{
				if ( this.scrollValueChangedHandler == null )
					this.scrollValueChangedHandler = new System.EventHandler( this.OnScrollValueChanged );

				return this.scrollValueChangedHandler;
			}
		}

		#endregion // ScrollValueChangedHandler

		#region OnScrollValueChanged
		private void OnScrollValueChanged( object sender, System.EventArgs args )
		{
		}
		#endregion // OnScrollValueChanged

		#region OnScroll
		private void OnScroll( object sender, System.Windows.Forms.ScrollEventArgs args )
		{
			// The scroll bar's new value becomes the control's ScrollPosition directly, with no
			// clamping in this handler.
			this.ScrollPosition = args.NewValue;
		}

		#endregion // OnScroll

		#region ImageList

		#region IImageListProvider Implementation

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get
			{
				// The small image list is preferred only when it exists and holds at least one
				// image. Otherwise the large list is returned, which may be null. For example, an
				// assigned but empty small list yields the large list.
				if ( null != this.imageListSmall && this.imageListSmall.Images.Count > 0 )
					return this.imageListSmall;

				return this.imageListLarge;
			}
		}

		#endregion // IImageListProvider Implementation

		#endregion // ImageList

		#region ISupportInitialize

		#region BeginInit

		void System.ComponentModel.ISupportInitialize.BeginInit( ) 
		{		
			// isInitializing is set before OnBeginInit runs, so overrides see the control as
			// initializing. DesignModeBeginInitCalled is recorded only at design time.
			this.isInitializing = true;

			if ( this.DesignMode )
				this.DesignModeBeginInitCalled = true;

			this.OnBeginInit();
		}

		#endregion // BeginInit

		#region EndInit

		void	ISupportInitialize.EndInit( )
		{
			// The flag is cleared before the per-group work. Each group's container control is
			// then initialized before its visibility is applied, and both steps run with
			// initialization already marked as finished.
			this.isInitializing = false;

			foreach( UltraExplorerBarGroup group in this.Groups )
			{
				group.InitializeContainerControl();
				group.SetContainerControlVisibleStatus( group.ShouldContainerControlBeVisible );
			}

			if ( this.DesignMode )
				this.ContextMenuManager.SetVerbsEnabledStatus( );

			this.VerifySelectableControlStyleSetting( );

			// When the control sits on an inherited form, force the margins to be
			// serialized.
			// 
			if ( this.DesignMode )
			{
				// Margins are forced to serialize only at design time and only when the control's
				// inheritance level is Inherited. A missing attribute or any other level turns
				// forcing off.
				InheritanceAttribute inheritanceAttribute = Utilities.GetInheritanceAttribute( this );
				
				this.Margins.ForceSerialization = (null != inheritanceAttribute 
					&& inheritanceAttribute.InheritanceLevel == InheritanceLevel.Inherited);
			}

			// Verify the navigation pane expanded state now that initialization is done.
			//
			if ( this.IsOutlookNavigationPaneStyle )
			{
				// The navigation pane expanded state is checked only in Outlook navigation pane
				// style. It is also checked only when the expanded state or the expansion mode
				// would be serialized, which by the ShouldSerialize convention means they differ
				// from their defaults.
				if ( this.ShouldSerializeNavigationPaneExpandedState( ) || this.ShouldSerializeNavigationPaneExpansionMode( ) )
					this.VerifyNavigationPaneExpandedState( );
			}

			// OnEndInit runs last, after the groups, margins and navigation pane state have been
			// settled.
			this.OnEndInit();
		}

		#endregion // EndInit
		#endregion // ISupportInitialize

		#region ICodeDomSerializableEX

		#region AfterDeserializationCompleted

		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
		{
			// Deserialized objects are hooked up only when the serialization manager's type full
			// name matches that undo manager name. The comparison is case-sensitive, and
			// string.Compare returns 0 on a match.
			if ( 0 == string.Compare( manager.GetType().FullName, "Microsoft.VisualStudio.Designer.Serialization.UndoManager" ) )
			{
				this.HookupDeserializedObjects( );
			}
		}

		#endregion //AfterDeserializationCompleted

		#region AfterSerializationCompleted

		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
		{
		}

		#endregion //AfterSerializationCompleted

		#endregion // ICodeDomSerializableEX

		#region ICodeDomSerializable

		#region AfterDeserialize

		void	Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
		{
		}

		#endregion AfterDeserialize

		#region BeforeSerialize

		void	Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize( Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo )
		{
		}
		#endregion BeforeSerialize

		#region AfterSerialize

		void	Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize( Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo ) 
		{
		}
		#endregion AfterSerialize

		#endregion // ICodeDomSerializable

		#region About
		[ Infragistics.Shared.LocalizedCategory( "LC_Design" ) ]
		[ System.ComponentModel.DesignOnly( true ) ]
		[ System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ System.ComponentModel.ParenthesizePropertyName( true ) ]
		[ System.ComponentModel.Editor( typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[ Infragistics.Shared.LocalizedDescription( "LD_UltraExplorerBar_P_About" ) ]
        public object About
		{
			get
			{
				// Always returns null. The attributes hide the property from serialization and the
				// editor, keep it design-only, and attach AboutDialogEditor as its UITypeEditor.
				return null;
			}
		}
		#endregion //About 
	
		#region Infragistics.Shared.IUltraLicensedComponent.License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				// Returns the stored license field as is, which may be null if no license was
				// assigned.
				return this.license;
			}
		}
		#endregion // Infragistics.Shared.IUltraLicensedComponent.License

		#region ISelectionManager.DoesDragNeedScrollHorizontal

		bool ISelectionManager.DoesDragNeedScrollHorizontal( System.Drawing.Point mouseLocation, ref int timerInterval )
		{
			return false;
		}

		#endregion // ISelectionManager.DoesDragNeedScrollHorizontal

		#region ISelectionManager.DoDragScrollHorizontal

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
		}

		#endregion // ISelectionManager.DoDragScrollHorizontal

		#region ISelectionManager.OnMouseUp

		void ISelectionManager.OnMouseUp( ref Infragistics.Win.MouseMessageInfo msginfo )
		{
			// Mouse coordinates from the message are used as control client coordinates for all
			// hit tests below.
			System.Drawing.Point pt = new System.Drawing.Point( msginfo.X, msginfo.Y );

			IItemContainer itemContainer = this.ItemContainer;

			// Both a group and an item are looked up at the point. When an item is found, the item
			// path is taken and the group is ignored.
			UltraExplorerBarGroup group = itemContainer.GroupFromPoint( pt );
			UltraExplorerBarItem  item  = itemContainer.ItemFromPoint( pt );

			if ( null != this.lastGroupOrItemToReceiveMouseDown )
			{
				if ( null != item )
				{
					UltraExplorerBarItem itemToReceiveMouseDown = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarItem;
					// The as-cast yields null when the pressed target was a group, so the
					// comparison fails. The click fires only for the same item, and only when the
					// point lies in that item's click area.
					if ( item == itemToReceiveMouseDown && item.IsPointInClickArea( pt ) )
					{
						item.DoClick( );
						// After the click the item's element, if it has one, is marked dirty so
						// that its child elements are rebuilt and the item is redrawn.
						ItemUIElementBase itemUIElem = item.UIElement;
						if ( null != itemUIElem )
							itemUIElem.DirtyChildElements( true );
					}
				}
				else
				{
					UIElement groupElem = UltraExplorerBarUtility.GetGroupUIElement( group );
					if ( null != group && null != groupElem )
					{
						UltraExplorerBarGroup groupToReceiveMouseDown = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarGroup;
						// A header click requires the release to land on the same group that
						// received the mouse down, inside its header element's rectangle.
						if ( groupToReceiveMouseDown == group )
						{
							UltraExplorerBarGroupHeaderUIElement headerElem = 
								groupElem.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;

							if ( null != headerElem && headerElem.Rect.Contains( pt ) )
							{
								// Setting ButtonState back to HeaderState removes the pressed look
								// before the click is handled.
								headerElem.ButtonState = headerElem.HeaderState;
								headerElem.DirtyChildElements( true );

								// Control.Update repaints synchronously, so with animation enabled
								// the released header is drawn before DoHeaderClick starts its
								// work.
								if ( this.AnimationEnabledResolved )
									this.Update( );

								// We only need to do this in VS2005Toolbox mode.
								bool doDoHeaderClick = true;
								// Only a left-button release over a
								// GroupExpansionIndicatorUIElement in Visual Studio 2005 Toolbox
								// style skips the header click. Any other button or style still
								// fires it.
								if ( this.IsVisualStudio2005ToolboxStyle )
								{
									// If the click is in the GroupExpansionIndicatorUIElement, it is handled
									// elsewhere. Don't let the header click fire twice.
									if ( ( msginfo.Buttons & MouseButtons.Left ) == MouseButtons.Left)
									{
										if (this.UIElement != null && this.UIElement.ElementFromPoint(pt) is GroupExpansionIndicatorUIElement)
											doDoHeaderClick = false;
									}
								}

								if (doDoHeaderClick)
									group.DoHeaderClick( );
								
							}
						}
					}
				}

				// The pressed target is cleared after every release that had one, whether or not a
				// click fired, so a later release cannot trigger a click.
				this.lastGroupOrItemToReceiveMouseDown = null;
			}
			else
			{
				if ( null != group )
				{
					// Without a recorded press, a release over a header only resets the header's
					// visual state and never fires a click.
					UltraExplorerBarGroupHeaderUIElement headerElem = group.UltraExplorerBarGroupHeaderUIElement;

					if ( null != headerElem && headerElem.Rect.Contains( pt ) )
					{
						headerElem.ButtonState = headerElem.HeaderState;
					}
				}
			}
		}

		#endregion // ISelectionManager.OnMouseUp

		#region ISelectionManager.GetControl

		/// <summary>
		/// Gets the control the selection manager is associated with.
		/// </summary>
		System.Windows.Forms.Control ISelectionManager.GetControl( )
		{
			// While the navigation pane is collapsed, the flyout container control is reported in
			// place of this control.
			if ( this.IsNavigationPaneCollapsed )
			{
				// Use the flyout container control because it that has
				// focus when mouse is hovering over it but not when
				// hovering over the expansion manager's client container control.
				// 
				return this.NavigationPaneExpansionManager.FlyoutContainerControl;
			}

			return this;
		}

		#endregion // ISelectionManager.GetControl

		#region ISelectionManager.UnselectItem

		bool ISelectionManager.UnselectItem( Infragistics.Shared.ISelectableItem item, bool forceToggle )
		{
			return true;
		}

		#endregion // ISelectionManager.UnselectItem

		#region ISelectionManager.ItemNearestPoint

		/// <summary>
		/// Gets the item nearest to a point.
		/// </summary>
		Infragistics.Shared.ISelectableItem ISelectionManager.ItemNearestPoint( System.Drawing.Point point, Infragistics.Shared.ISelectableItem item )
		{
			return null;
		}

		#endregion // ISelectionManager.ItemNearestPoint

		#region ISelectionManager.IsItemSelectableWithCurrentSelection

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( Infragistics.Shared.ISelectableItem item )
		{
			return true;
		}

		#endregion // ISelectionManager.IsItemSelectableWithCurrentSelection

		#region ISelectionManager.SelectItem

		bool ISelectionManager.SelectItem( Infragistics.Shared.ISelectableItem item, bool forceToggle )
		{
			return true;
		}

		#endregion // ISelectionManager.SelectItem

		#region ISelectionManager.ClearInitialSelection

		void ISelectionManager.ClearInitialSelection()
		{
		}

		#endregion // ISelectionManager.ClearInitialSelection

		#region ISelectionManager.TranslateItem

		void ISelectionManager.TranslateItem(ref Infragistics.Shared.ISelectableItem item)
		{
		}

		#endregion // ISelectionManager.TranslateItem

		#region ISelectionManager.GetPivotItem

		Infragistics.Shared.ISelectableItem ISelectionManager.GetPivotItem(Infragistics.Shared.ISelectableItem item)
		{
			return null;
		}

		#endregion // ISelectionManager.GetPivotItem

		#region ISelectionManager.EnterSnakingMode

		void ISelectionManager.EnterSnakingMode(Infragistics.Shared.ISelectableItem item)
		{
		}

		#endregion // ISelectionManager.EnterSnakingMode

		#region ISelectionManager.SelectRange

		bool ISelectionManager.SelectRange(Infragistics.Shared.ISelectableItem item, bool forceToggle)
		{
			return true;
		}

		#endregion // ISelectionManager.SelectRange

		#region ISelectionManager.ActivateItem

		bool ISelectionManager.ActivateItem(Infragistics.Shared.ISelectableItem item)
		{
			return false;
		}

		#endregion // ISelectionManager.ActivateItem

		#region ISelectionManager.GetSelectionStrategy

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( Infragistics.Shared.ISelectableItem item )
		{
			// Every item gets the same single-selection strategy, regardless of its type.
			return this.SelectionStrategySingle;
		}

		#endregion // ISelectionManager.GetSelectionStrategy

		#region ISelectionManager.UnselectRange

		bool ISelectionManager.UnselectRange(Infragistics.Shared.ISelectableItem item, bool forceToggle)
		{
			return true;
		}

		#endregion // ISelectionManager.UnselectRange

		#region ISelectionManager.SetInitialSelection

		void ISelectionManager.SetInitialSelection(Infragistics.Shared.ISelectableItem item)
		{
		}

		#endregion // ISelectionManager.SetInitialSelection

		#region ISelectionManager.SetPivotItem

		void ISelectionManager.SetPivotItem(Infragistics.Shared.ISelectableItem item, bool isRangeSelect)
		{
		}

		#endregion // ISelectionManager.SetPivotItem

		#region ISelectionManager.DoDragScrollVertical

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
		}

		#endregion // ISelectionManager.DoDragScrollVertical

		#region ISelectionManager.OnDragStart

		bool	ISelectionManager.OnDragStart( Infragistics.Shared.ISelectableItem dragObject, System.Drawing.Point mousePosition )
		{
			// The drag state is recorded before the events fire, so it is already set when
			// TerminateDragDropOperation is called on cancel.
			this.isInDragOperation = true;
			this.objectBeingDragged = dragObject;

			UltraExplorerBarItem item = this.objectBeingDragged as UltraExplorerBarItem;

			UltraExplorerBarGroup group = this.objectBeingDragged as UltraExplorerBarGroup;

			if ( null != item )
			{
				// Call the ItemDragging event.
				//
				CancelableItemEventArgs eArgs = new CancelableItemEventArgs( item, false );
				this.FireEvent( UltraExplorerBarEventIds.ItemDragging, eArgs );

				// When a drag object is in a drag from the flyout, we need to check the
				// flyout container control for capture too.
				// 
				bool isCaptured = this.IsNavigationPaneFlyoutVisible
					? this.NavigationPaneExpansionManager.FlyoutContainerControl.Capture
					: this.Capture;

				// Either a cancel from the ItemDragging handler or lost capture ends the drag.
				// True is still returned, as on every path through this method.
				if ( eArgs.Cancel || ! isCaptured )
				{
					// Terminate the drag operation.
					//
					this.TerminateDragDropOperation( );
					return true;
				}
			}
			else if ( null != group )
			{
				// Call the GroupDragging event.
				//
				CancelableGroupEventArgs eArgs = new CancelableGroupEventArgs( group, false );
				this.FireEvent( UltraExplorerBarEventIds.GroupDragging, eArgs );

				// The group path always checks this control's capture and never looks at the
				// flyout.
				if ( eArgs.Cancel || ! this.Capture )
				{
					// Terminate the drag operation.
					//
					this.TerminateDragDropOperation( );
					return true;
				}
			}

			// If the drag is no longer in progress after the events, no cursor, drag info or timer
			// is set up.
			if ( ! this.IsDragging )
				return true;

			// Set the drag cursor.
			//
			if ( null != item )
			{
				// Reset the GroupDragDropInfo when initiating an item drag operation.
				//
				this.GroupDragDropInfo.Reset( );
				
				// Set the cursor.
				ItemDragOperation dragOperation = item.DragOperationType;
				// A Copy operation shows the plus cursor and a Move operation shows the plain drag
				// cursor. Any other operation value leaves the current cursor unchanged.
				if ( ItemDragOperation.Copy == dragOperation )
					System.Windows.Forms.Cursor.Current = this.DragPlusCursor;
				else if ( ItemDragOperation.Move == dragOperation )
					System.Windows.Forms.Cursor.Current = this.DragCursor;

				// Set the drag item on the ItemDragDropInfo.
				// 
				this.ItemDragDropInfo.DragItem = item;
				// Any value other than Move becomes the Copy action, so an operation that set no
				// cursor above still records Copy.
				this.ItemDragDropInfo.DragAction = ItemDragOperation.Move == dragOperation ? ItemDragAction.Move : ItemDragAction.Copy;
			}
			else if ( null != group )
			{
				// Reset the ItemDragDropInfo when initiating a group drag operation.
				//
				this.ItemDragDropInfo.Reset( );

				// Set the drag cursor.
				System.Windows.Forms.Cursor.Current = this.DragCursor;

				// Set the drag group on the GroupDragDropInfo.
				// 
				this.GroupDragDropInfo.DragGroup = group;
			}

			// Reset the timer and actually start the timer now.
			//
			this.KillDragScrollTimer( );
			// Killing the timer first means repeated drag starts leave only one scroll timer
			// running.
			this.StartDragScrollTimer( );

			return true;
		}

		#endregion // ISelectionManager.OnDragStart

		#region ISelectionManager.OnDragMove

		void	ISelectionManager.OnDragMove( ref Infragistics.Win.MouseMessageInfo msginfo )
		{
			// Moves that arrive while no drag is recorded are ignored entirely.
			if ( ! this.isInDragOperation )
				return;

			// Kill (restart) the timer.
			//
			this.KillDragHoverTimer( );
			// The hover timer is restarted on every move, so it fires only after the mouse has
			// rested for a full interval.
			this.StartDragHoverTimer( );

			// Clearing the pressed target means the mouse-up that ends a drag is not treated as a
			// click by OnMouseUp.
			this.lastGroupOrItemToReceiveMouseDown = null;

			System.Drawing.Point pt = new System.Drawing.Point( msginfo.X, msginfo.Y );
			// The cursor starts as No. Each later step may replace it, and whatever value it holds
			// at the end is applied.
			System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursors.No;

			UltraExplorerBarItem item = this.objectBeingDragged as UltraExplorerBarItem;

			UltraExplorerBarGroup group = this.objectBeingDragged as UltraExplorerBarGroup;

			// Do drag scroll.
			//
			this.DoDragScroll( );

			// Refresh the drag drop information and set the cursor.
			//
			if ( ! this.RefreshDragDropInfo( pt, ref cursor ) )
			{
				System.Windows.Forms.Cursor.Current = cursor;
				return;
			}

			if ( null != item )
			{
				// ItemDragOver fires only when a drop item or drop group was found. Otherwise only
				// the cursor is applied and the display invalidated.
				if ( null != this.ItemDragDropInfo.DropItem || null != this.ItemDragDropInfo.DropGroup )
				{
					// Call the ItemDragOver event.
					
					UltraExplorerBarGroup dropGroup = null != this.ItemDragDropInfo.DropItem
						? this.ItemDragDropInfo.DropItem.Group : this.ItemDragDropInfo.DropGroup;

					// The default is to allow the drop when the item's resolved style matches the
					// target group's default item style. An explicit non-Default style on the item
					// allows it regardless. For example, a Default-styled item resolving to a
					// style other than the group's default is refused unless the handler allows
					// it.
					bool allowDrop = ( this.ItemDragDropInfo.DragItem.SettingsResolved.Style == dropGroup.DefaultItemStyle );

					if ( ItemStyle.Default != this.ItemDragDropInfo.DragItem.Settings.Style )
						allowDrop = true;

					ItemDragAction dragAction = item.DragOperationType == ItemDragOperation.Move 
						? ItemDragAction.Move : ItemDragAction.Copy;

					System.Windows.Forms.Cursor itemDragCursor = null;

					System.Drawing.Point screenPosition = this.PointToScreen( pt );

					// Create the appropriate event data.
					ItemDragOverEventArgs args = new ItemDragOverEventArgs( item,
						allowDrop, dragAction, itemDragCursor, screenPosition, dropGroup );

					// Call the event.
					this.FireEvent( UltraExplorerBarEventIds.ItemDragOver, args );

					// The handler's decision overrides the computed default.
					this.ItemDragDropInfo.AllowDrop = args.AllowDrop;

					// Set the appropriate cursor.
					if ( null != args.DragCursor )
						cursor = args.DragCursor;

					// Terminate the drag if drop is not allowed.
					if ( ! args.AllowDrop ) 
					{
						// A refused drop clears both targets, so the no-target cursor rule below
						// falls back to No.
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;
                        
						if ( null == args.DragCursor )
							cursor = System.Windows.Forms.Cursors.No;
					}

					// Set the drag action back on the ItemDragDropInfo
					//
					this.ItemDragDropInfo.DragAction = args.DragAction;
					
					// Set the cursor.
					if ( null == args.DragCursor )
					{
						// When the handler supplies no cursor, it is chosen in order: No when
						// there is no target, the plus cursor for Copy, and the drag cursor for
						// Move. The final cursor is then applied, and either the flyout element or
						// the main element is invalidated, depending on flyout visibility.
						if ( null == this.ItemDragDropInfo.DropItem && null == this.ItemDragDropInfo.DropGroup )
							cursor = System.Windows.Forms.Cursors.No;
						else if ( ItemDragAction.Copy == args.DragAction )
							cursor = this.DragPlusCursor;
						else if ( ItemDragAction.Move == args.DragAction )
							cursor = this.DragCursor;
					}
				}

				// Set the cursor.
				//
				System.Windows.Forms.Cursor.Current = cursor;

				// Invalidate the flyout element, if it is visible.
				if ( this.IsNavigationPaneFlyoutVisible )
					this.NavigationPaneExpansionManager.FlyoutContainerControlElement.DirtyChildElements( true );
				else
					this.UIElement.DirtyChildElements( true );
			}
			else if ( null != group )
			{
				// The GroupDragOver event fires only when a drop group exists. The cursor starts
				// as the drag cursor and the drop is allowed by default.
				if ( null != this.GroupDragDropInfo.DropGroup )
				{
					// Set the cursor.
					cursor = this.DragCursor;

					// Call the group drag over event.
					bool allowDrop = true;
					System.Windows.Forms.Cursor groupDragCursor = null;
					System.Drawing.Point screenPosition = this.PointToScreen( pt );

					// Next and Last map to After, and every other drop position maps to Before.
					GroupDropPosition dropPosition = ItemPosition.Next == this.GroupDragDropInfo.DropPosition
						|| ItemPosition.Last == this.GroupDragDropInfo.DropPosition
						? GroupDropPosition.After : GroupDropPosition.Before;

					// Create the appropriate event data.
					GroupDragOverEventArgs args = new GroupDragOverEventArgs( group, 
						allowDrop, groupDragCursor, this.GroupDragDropInfo.DropGroup,
						dropPosition, screenPosition );

					// Call the event.
					this.FireEvent( UltraExplorerBarEventIds.GroupDragOver, args );
			
					// The handler's AllowDrop is stored. A refusal also clears DropGroup, which
					// stops the drop at that location.
					this.GroupDragDropInfo.AllowDrop = args.AllowDrop;

					// Set the appropriate cursor.
					if ( null != args.DragCursor )
						cursor = args.DragCursor;

					// Terminate the drag if drop is not allowed.
					if ( ! args.AllowDrop ) 
					{
						this.GroupDragDropInfo.DropGroup = null;
                        
						// A refused drop shows No only when the handler did not supply its own
						// cursor.
						if ( null == args.DragCursor )
							cursor = System.Windows.Forms.Cursors.No;
					}
				}

				// Set the cursor.
				//
				System.Windows.Forms.Cursor.Current = cursor;
				// The group path always invalidates the main element, even while the flyout is
				// visible.
				this.UIElement.DirtyChildElements( true );
			}


		}

		#endregion // ISelectionManager.OnDragMove

		#endregion EventHandlers
	}

	#endregion Base Class: UltraExplorerBar
}
