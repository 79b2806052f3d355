// Stand-in for the absent part of the controls library: the agent that builds and shows a popup menu's items.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Builds the items of a popup (one per visible tool) and keeps the open state and the active
	/// item. The popups themselves show as plain drop-downs of the dock areas' tool strips, so the
	/// sizes and positions here are plain.
	/// </summary>
	internal abstract class MenuAgentBase : IDisposable
	{
		private readonly UltraToolbarsManager toolbarsManager;
		private readonly MenuItemsCollection menuItems;
		private PopupMenuMetrics metrics;
		private MenuItemBase activeMenuItem;
		private PopupControlBase popupControl;
		private Control sourceControl;
		private bool isOpen;
		private bool isOpening;
		private bool disposed;
		private bool isMenuAnimationActive;

		protected MenuAgentBase( ) : this( null )
		{
		}

		protected MenuAgentBase( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
			this.menuItems = new MenuItemsCollection( this );
		}

		#region Owner

		internal virtual UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		internal virtual PopupToolBase PopupTool
		{
			get { return null; }
		}

		internal PopupMenuMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new PopupMenuMetrics( this.ToolbarsManager );
				return this.metrics;
			}
		}

		internal Control SourceControl
		{
			get { return this.sourceControl; }
		}

		internal PopupControlBase PopupControl
		{
			get
			{
				if ( null == this.popupControl )
					this.popupControl = this.GetPopupControl( );
				return this.popupControl;
			}
			set { this.popupControl = value; }
		}

		protected internal virtual PopupControlBase GetPopupControl( )
		{
			return null;
		}

		protected internal virtual UltraToolbar BumpedToolsToolbar
		{
			get { return null; }
		}

		internal virtual UIRole UIRole
		{
			get { return null != this.PopupTool ? this.PopupTool.UIRoleOnMenus : null; }
		}

		#endregion Owner

		#region Items

		internal MenuItemsCollection MenuItems
		{
			get { return this.menuItems; }
		}

		/// <summary>
		/// The left and right item lists are both this agent's single collection, and both first
		/// indexes are fixed at 0.
		/// </summary>
		internal MenuItemsCollection MenuItemsLeft
		{
			get { return this.menuItems; }
		}

		internal MenuItemsCollection MenuItemsRight
		{
			get { return this.menuItems; }
		}

		internal int FirstItemIndexLeft
		{
			get { return 0; }
		}

		internal int FirstItemIndexRight
		{
			get { return 0; }
		}

		internal object DefaultContext
		{
			get { return null; }
		}

		internal virtual MenuItemsCollection GetMenuItems( object context )
		{
			return this.menuItems;
		}

		internal virtual bool HasMenuItems( object context )
		{
			return this.GetMenuItems( context ).Count > 0;
		}

		internal int GetFirstItemIndex( object context )
		{
			return 0;
		}

		internal virtual int GetWidthConstraint( object context )
		{
			return 0;
		}

		/// <summary>Builds the items again from the popup's tools.</summary>
		protected internal virtual void ReInitialize( )
		{
			this.menuItems.Clear( );
			this.activeMenuItem = null;
		}

		internal MenuItemBase GetMenuItemFromTool( ToolBase tool )
		{
			foreach ( MenuItemBase item in this.menuItems )
			{
				if ( item.Tool == tool )
					return item;
			}
			return null;
		}

		internal virtual bool ContainsTool( ToolBase tool )
		{
			return null != this.GetMenuItemFromTool( tool );
		}

		internal MenuItemBase ActiveMenuItem
		{
			get { return this.activeMenuItem; }
		}

		internal void ActivateMenuItem( MenuItemBase item )
		{
			if ( this.activeMenuItem == item )
				return;
			if ( null != this.activeMenuItem )
				this.activeMenuItem.Deactivate( );
			this.activeMenuItem = item;
			if ( null != item )
			{
				item.Activate( );
				this.OnMenuItemActivated( item );
			}
		}

		protected internal virtual void OnMenuItemActivated( MenuItemBase item )
		{
		}

		internal bool HideNonRecentlyUsedItems
		{
			get { return false; }
		}

		protected internal virtual bool ShouldShowImages( object context )
		{
			return true;
		}

		protected internal virtual bool ShouldShowAddRemoveCheckColumn( object context )
		{
			return false;
		}

		internal virtual bool IncludePaddingAroundMenuItems
		{
			get { return true; }
		}

		#endregion Items

		#region Open and close

		internal virtual bool IsOpen
		{
			get { return this.isOpen; }
		}

		internal bool IsOpening
		{
			get { return this.isOpening; }
		}

		protected internal virtual bool OkToDropDown
		{
			get { return true; }
		}

		protected internal virtual void BeforeDropDown( ref bool cancel )
		{
		}

		protected internal virtual void AfterDropDown( )
		{
		}

		/// <summary>Opens the popup (the plain stand-in keeps the state only).</summary>
		internal void DropDown( )
		{
			if ( this.isOpen || !this.OkToDropDown )
				return;
			bool cancel = false;
			this.isOpening = true;
			this.BeforeDropDown( ref cancel );
			this.isOpening = false;
			if ( cancel )
				return;
			this.isOpen = true;
			this.AfterDropDown( );
		}

		/// <summary>
		/// The exclusion rectangle is ignored in this stub, so the call acts exactly like the
		/// parameterless DropDown.
		/// </summary>
		internal virtual void DropDown( Rectangle exclusionRect )
		{
			this.DropDown( );
		}

		/// <summary>
		/// Only owningControl and closeIfAlreadyOpen are used in this stub: the point, exclusion
		/// rectangle, position, delay, right alignment and auto-close flag are ignored. No popup
		/// window is placed or shown; the call only records the source control and then either
		/// closes an open agent or changes the open state.
		/// </summary>
		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autoCloseDropdown )
		{
			this.sourceControl = owningControl;
			if ( this.isOpen && closeIfAlreadyOpen )
				this.CloseDropDown( );
			else
				this.DropDown( );
		}

		internal void CloseDropDown( )
		{
			if ( !this.isOpen )
				return;
			if ( !this.OnPopupClosing( ) )
				return;
			this.isOpen = false;
			this.ActivateMenuItem( null );
			this.OnPopupClosed( this, EventArgs.Empty );
			this.PerformUpdatesAfterDropDownClose( );
		}

		/// <summary>
		/// Both delay and closeAll are ignored here. Closing is always immediate and affects only
		/// this agent, not any parent or child menus.
		/// </summary>
		internal void CloseDropDown( bool delay )
		{
			this.CloseDropDown( );
		}

		internal void CloseDropDown( bool delay, bool closeAll )
		{
			this.CloseDropDown( );
		}

		/// <summary>Cancels the submenus of the items that were asked to drop down later.</summary>
		internal static void CancelPendingDropDowns( MenuItemsCollection menuItems )
		{
			if ( null == menuItems )
				return;
			foreach ( MenuItemBase item in menuItems )
				item.CloseDropDown( false );
		}

		protected internal virtual bool OnPopupClosing( )
		{
			return true;
		}

		protected internal virtual void OnPopupClosed( object sender, EventArgs e )
		{
		}

		protected internal virtual void OnPendingDropDownCancelled( )
		{
		}

		internal virtual void PerformUpdatesAfterDropDownClose( )
		{
		}

		internal virtual void CancelPendingSubmenuDropDowns( )
		{
		}

		internal bool IsMenuAnimationActive
		{
			get { return this.isMenuAnimationActive; }
			set { this.isMenuAnimationActive = value; }
		}

		/// <summary>
		/// This stub always returns false and never shows a toolbar list.
		/// </summary>
		internal bool ShowToolbarList( Point screenPoint, ToolBase tool )
		{
			return false;
		}

		#endregion Open and close

		#region Keys

		protected internal virtual bool ProcessMnemonic( char charCode )
		{
			foreach ( MenuItemBase item in this.menuItems )
			{
				if ( null != item.Tool && item.Enabled && item.Tool.IsMnemonic( charCode ) )
				{
					item.OnClick( );
					return true;
				}
			}
			return false;
		}

		protected internal virtual bool ProcessNavigationKey( Keys keyCode )
		{
			return false;
		}

		internal virtual bool ShouldHandleNavigationKey( Keys keyCode )
		{
			return false;
		}

		#endregion Keys

		#region Size, scroll and look (plain)

		/// <summary>
		/// In this stub all four sizes are always Size.Empty, so the parameterless overload below
		/// returns 0 by 0 unless a subclass overrides this method.
		/// </summary>
		internal virtual void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
		{
			minSize = preferredMinSize = preferredSize = maxSize = Size.Empty;
		}

		/// <summary>The size the drop-down wants.</summary>
		internal Size CalculateRequiredDropDownSize( )
		{
			Size minSize, preferredMinSize, preferredSize, maxSize;
			this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out maxSize );
			return preferredSize;
		}

		internal void RecalculateDropdownSize( )
		{
		}

		internal void ResizeDropDown( Size size )
		{
		}

		internal void CreateDropShadows( )
		{
		}

		protected virtual bool ShowDropShadows
		{
			get { return false; }
		}

		internal virtual UIElementBorderStyle DropDownBorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal Border3DSide DropDownBorderSides
		{
			get { return Border3DSide.All; }
		}

		protected internal virtual Size GetImageBaseSize( object context )
		{
			return null != this.ToolbarsManager ? this.ToolbarsManager.ImageSizeSmall : new Size( 16, 16 );
		}

		internal Size GetImageSize( MenuItemBase menuItem )
		{
			return this.GetImageBaseSize( menuItem );
		}

		protected internal virtual void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
		}

		/// <summary>
		/// Scrolling is not done in this stub: the direction is always ScrollNone, and setting,
		/// starting and stopping a scroll do nothing.
		/// </summary>
		internal ScrollDirection GetScrollDirection( object context )
		{
			return ScrollDirection.ScrollNone;
		}

		internal void SetScrollDirection( ScrollDirection direction, object context )
		{
		}

		internal void StartScroll( ScrollDirection direction, object context )
		{
		}

		internal void StopScroll( object context )
		{
		}

		#endregion Size, scroll and look (plain)

		#region Dispose

		public void Dispose( )
		{
			if ( this.disposed )
				return;
			this.disposed = true;
			this.menuItems.Dispose( );
			this.OnDispose( );
		}

		protected virtual void OnDispose( )
		{
		}

		#endregion Dispose
	}
}
