// Stand-in for the absent part of the controls library: an item of a popup menu (a tool, or a special command).
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An item of a popup menu. The plain stand-in keeps its state and its agent; the menus show as
	/// plain drop-downs of the dock areas' tool strips.
	/// </summary>
	internal abstract class MenuItemBase
	{
		private MenuAgentBase menuAgent;
		private bool isActive;
		private Size size;
		private AccessibleObject accessibleObject;

		protected MenuItemBase( )
		{
		}

		#region Owner

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
			set { this.menuAgent = value; }
		}

		protected internal virtual ToolBase Tool
		{
			get { return null; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.Tool && null != this.Tool.ToolbarsManager )
					return this.Tool.ToolbarsManager;
				return null != this.menuAgent ? this.menuAgent.ToolbarsManager : null;
			}
		}

		internal virtual bool IsSameMenuItem( MenuItemBase menuItem )
		{
			return menuItem == this;
		}

		#endregion Owner

		#region State

		protected internal virtual string Text
		{
			get { return null != this.Tool ? this.Tool.CaptionResolved : string.Empty; }
		}

		protected internal virtual string ShortcutText
		{
			get { return null != this.Tool ? this.Tool.KeyboardShortcut : string.Empty; }
		}

		protected internal virtual bool Enabled
		{
			get { return null == this.Tool || this.Tool.EnabledResolved; }
		}

		protected internal virtual bool CanActivate
		{
			get { return this.Enabled; }
		}

		protected internal virtual bool CanDisplayToolTip
		{
			get { return false; }
		}

		internal virtual bool CanSetToolWidth
		{
			get { return false; }
		}

		protected internal virtual bool DisplayImage
		{
			get { return null != this.Tool && this.Tool.InstanceDisplaysImage; }
		}

		protected internal virtual bool DrawAsActive
		{
			get { return this.isActive; }
		}

		internal bool DrawAsPressed
		{
			get { return false; }
		}

		internal bool IsActive
		{
			get { return this.isActive; }
		}

		protected internal virtual bool IsFirstInGroup
		{
			get { return null != this.Tool && this.Tool.HasInstanceProps && this.Tool.InstanceProps.IsFirstInGroup; }
		}

		internal bool IsFirstInGroupResolved
		{
			get { return this.IsFirstInGroup; }
		}

		protected internal virtual bool IsCheckedAsVisible
		{
			get { return false; }
		}

		internal bool DrawStateUsingCheckmark
		{
			get { return this.IsCheckedAsVisible; }
		}

		protected internal virtual bool IsOpen
		{
			get { return false; }
		}

		protected internal virtual bool IsPopup
		{
			get { return false; }
		}

		internal virtual bool IsLabelHeader
		{
			get { return false; }
		}

		protected internal virtual bool RecentlyUsed
		{
			get { return null == this.Tool || !this.Tool.HasInstanceProps || this.Tool.InstanceProps.RecentlyUsed; }
		}

		internal bool ShowPartially
		{
			get { return false; }
		}

		internal bool ResizeWhenPartial
		{
			get { return false; }
		}

		internal bool AllowResize
		{
			get { return false; }
		}

		protected internal virtual ImageList ImageList
		{
			get { return null != this.Tool ? this.Tool.ImageList : null; }
		}

		protected internal virtual Size Padding
		{
			get { return new Size( 2, 2 ); }
		}

		public virtual UIRole UIRole
		{
			get { return null != this.Tool ? this.Tool.UIRoleOnMenus : null; }
		}

		#endregion State

		#region Actions

		protected internal virtual void Activate( )
		{
			this.isActive = true;
		}

		protected internal virtual void Deactivate( )
		{
			this.isActive = false;
		}

		/// <summary>A click on the item: the tool's click.</summary>
		protected internal virtual void OnClick( )
		{
			if ( null != this.Tool && this.Enabled )
				this.Tool.OnToolClick( );
		}

		/// <summary>
		/// This stub shows no tooltip, and CanDisplayToolTip is always false.
		/// </summary>
		protected internal virtual void DisplayToolTip( )
		{
		}

		/// <summary>
		/// The body is empty in this stub, so an item never opens a submenu, and IsOpen stays false
		/// unless a subclass overrides it.
		/// </summary>
		protected internal virtual void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
		}

		protected internal virtual void CloseDropDown( bool delay )
		{
		}

		protected internal virtual void RepositionDropDown( Point newLocation, Rectangle newExclusionRect )
		{
		}

		internal IKeyTipProvider[] GetKeyTipProviders( )
		{
			return null != this.Tool ? this.Tool.GetKeyTipProviders( ) : new IKeyTipProvider[ 0 ];
		}

		#endregion Actions

		#region Display (plain)

		protected internal virtual AccessibleObject CreateAccessibilityInstance( )
		{
			return null != this.Tool ? this.Tool.AccessibilityObject : null;
		}

		protected internal virtual Size GetTextSize( )
		{
			// The text is always measured with Control.DefaultFont, whatever font the tool's
			// appearance resolves to.
			return TextRenderer.MeasureText( this.Text ?? string.Empty, Control.DefaultFont );
		}

		protected internal virtual Size GetTextSize( ref AppearanceData appearance )
		{
			// The appearance is ignored in this stub, so the result is the same as the
			// parameterless overload.
			return this.GetTextSize( );
		}

		protected internal virtual Type GetMenuUIElementType( )
		{
			return typeof( PopupMenuItemUIElement );
		}

		protected virtual UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			PopupMenuItemUIElement element = previousElement as PopupMenuItemUIElement;
			if ( null == element || element.MenuItem != this )
				element = new PopupMenuItemUIElement( parentElement, this );
			return element;
		}

		internal UIElement GetMenuItemUIElement( UIElement parentElement, UIElement previousElement )
		{
			return this.GetMenuUIElement( parentElement, previousElement );
		}

		protected internal virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			if ( null != this.Tool )
				this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, false );
		}

		/// <summary>Gives the item's rectangle its height at the top offset (plain: the text's height).</summary>
		internal void CalculateMenuItemRect( ref Rectangle rect, int top, ref AppearanceData appearance )
		{
			rect.Y = top;
			// Both the 16-pixel minimum and the 2-pixel padding are fixed values here. For
			// example, text 13 pixels high gives Max(13, 16) + 2 × 2 = 20.
			rect.Height = Math.Max( this.GetTextSize( ref appearance ).Height, 16 ) + 2 * this.Padding.Height;
		}

		internal void CalculateMinimumMenuItemRect( ref Rectangle rect, int top, ref AppearanceData appearance )
		{
			this.CalculateMenuItemRect( ref rect, top, ref appearance );
		}

		internal void SetSizeInternal( Size size )
		{
			this.size = size;
		}

		/// <summary>The element that shows the item (none: menus show as plain drop-downs).</summary>
		internal UIElement UIElement
		{
			get { return null; }
		}

		internal AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = this.CreateAccessibilityInstance( );
				return this.accessibleObject;
			}
		}

		internal UIElementButtonStyle ButtonStyle
		{
			get { return null != this.Tool ? this.Tool.ButtonStyle : UIElementButtonStyle.Default; }
		}

		internal Size MeasureString( ref AppearanceData appearance, Font font, string text )
		{
			// Only the font and text are used in this stub. The appearance is ignored, and a null
			// font falls back to Control.DefaultFont.
			return TextRenderer.MeasureText( text ?? string.Empty, font ?? Control.DefaultFont );
		}

		#endregion Display (plain)
	}
}
