using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// MenuItemBase derived class for a "Add or Remove Buttons" menu item.
	/// </summary>
	internal class AddRemoveButtonsMenuItem : MenuItemBase
	{
		private QuickCustomizeTool tool = null;

		private class AddRemoveButtonAccessibleObject : AccessibleObjectWrapper
		{
			private QuickCustomizeTool tool;
			public AddRemoveButtonAccessibleObject( QuickCustomizeTool tool )
			{
				this.tool = tool;
			}

			public override Rectangle Bounds
			{
				get
				{
					// The tool has no UI element when it is not displayed, and in that case the
					// bounds are empty.
					UIElement uie = this.tool.UIElement;
					if ( null == uie )
						return Rectangle.Empty;

					try
					{
						// The element rectangle is in client coordinates of its control, and
						// accessibility clients expect screen coordinates.
						return uie.Control.RectangleToScreen( uie.Rect );
					}
					catch
					{
						// Just return an empty rectangle if the rect could not be determined
						return Rectangle.Empty;
					}
				}
			}

			public override string Description
			{
				get
				{
					return null;
				}
			}

			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			public override int GetChildCount()
			{
				return 0;
			}

			public override AccessibleObject GetFocused()
			{
				return null;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				// Without a manager there is no control to marshal accessibility calls onto, so
				// null is returned.
				UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;
				if ( null == manager )
					return null;

				return manager.DockWithinContainer;
			}

			public override AccessibleObject GetSelected()
			{
				return null;
			}

			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}

			public override string KeyboardShortcut
			{
				get
				{
					// A literal with no mnemonic yields '\0', and that case is reported as no
					// shortcut (null).
					char firstMnemonicChar = Utilities.GetFirstMnemonicChar( UltraToolbarsManager.AddRemoveButtonsLiteral );

					return	object.Equals( firstMnemonicChar, '\0' )
						? null
						: new string( firstMnemonicChar, 1 );
				}
			}

			public override string Name
			{
				get
				{
					string name = base.Name;

					// An explicitly set name wins; otherwise the literal is used with its mnemonic
					// markers stripped.
					return name != null && name.Length > 0
						? name
						: Utilities.StripMnemonics( UltraToolbarsManager.AddRemoveButtonsLiteral );
				}
				set
				{
					base.Name = value;
				}
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return null;
			}

			public override AccessibleObject Parent
			{
				get
				{
					return tool.AccessibilityObject;
				}
			}

			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.MenuItem;
				}
			}

			public override void Select(AccessibleSelection flags)
			{
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.Selectable;

					return state;
				}

			}
		}

		// Stores whether this menu item has been activated (eg. has been pressed upon and is active).
		// If activated is true, then we want to paint it as having been pressed on.
		//
		private bool activated = false;

		/// <summary>
        /// Constructor. This constructor is internal because we don't want to expose it to the user.
		/// </summary>
        internal AddRemoveButtonsMenuItem(QuickCustomizeTool tool)
		{
			this.tool = tool;
		}

		/// <summary>
		/// Activates the menu item.
		/// </summary>
		protected internal override void Activate()
		{
			// Use CanActivate property instead of calling Enabled directly because the 
			// client might have overridden CanActivate to return true even if Enabled
			// is false.
			//
			if ( this.CanActivate )
			{
				// The base activation runs even when the item is disabled; only the active-tool
				// change and the pressed state depend on Enabled.
				base.Activate( );

				if ( this.Enabled )
				{
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true );
					// Set after the active tool changes so that DrawAsActive sees this item as the
					// active tool and draws it pressed.
					this.activated = true;
				}
			}
		}

		/// <summary>
		/// Determines whether the menu item can be activated.
		/// </summary>
		protected internal override bool CanActivate
		{
			get
			{
				// Don't activate this menu item if we are currently in design mode.
				//
				if ( null != this.ToolbarsManager && null != this.ToolbarsManager.ToolBeingEdited )
					return false;

				return true;
			}
		}

		internal override bool CanSetToolWidth
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// Closes the drop down of the menu item. Does nothing if this menu item is not a popup menu item.
		/// </summary>
		/// <param name="delay">Whether to close the drop down with any delay. For instance, tools on built in toolbars utilize drop down delay. If you call this method on those tools, use 'true' however menu items on other toolbars or menu items that client might have programmatatically dropped down, you use 'false'. This is because built-in toolbar tools utilize built-in menu delay behavior.</param>
		protected internal override void CloseDropDown( bool delay )
		{
            // The picker menu is closed only when the menu agent is a QuickCustomizeAgent; under
            // any other agent, or with none, this call does nothing. The delay argument is
            // ignored.
            QuickCustomizeAgent quickCustomizeAgent = this.MenuAgent as QuickCustomizeAgent;
            if (quickCustomizeAgent != null)
            {
                this.tool.CloseToolbarPickerMenu();
            }
			
		}

		/// <summary>
		/// Creates accessibility instance for the element.
		/// </summary>
		/// <returns></returns>
		protected internal override AccessibleObject CreateAccessibilityInstance( )
		{
			// A new wrapper is built on every call, each bound to the tool given to the
			// constructor.
			return new AddRemoveButtonAccessibleObject( this.tool ).AccessibleObject;
		}

		/// <summary>
		/// Deactivates the menu item.
		/// </summary>
		protected internal override void Deactivate()
		{
			base.Deactivate();
			// Clearing the flag stops DrawAsActive from drawing the item as pressed once it loses
			// activation.
			this.activated = false;
		}

		/// <summary>
		/// Returns true if this menu item should display the image. User may access this property to determine 
		/// whether the menu item created by the toolbars manager will display the image.
		/// </summary>
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns whether the item should be drawn as active.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				// Draw the item as if it was in the drop down of the item. The way built-in tools
				// behave is that they stay pressed as long as there is the tool is changed or
				// the button is pressed.
				//
				// --------------------------------------------------------------------------------
				if ( this.activated && null == this.ToolbarsManager.ToolBeingEdited )
				{
					if ( null == this.ToolbarsManager.ActiveTool || this.ToolbarsManager.ActiveTool == this.Tool )
						return true;
				}

				return this.IsOpen;
				// --------------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// Pops down the drop-down or displays drop-down list of the tools.
		/// </summary>
		/// <param name="owningControl">The reference to the control that contains(owns) the tool. Does not need to be 
		/// the tool's toolbar.</param>
		/// <param name="point">The upper-left point of the drop-down.</param>
		/// <param name="exclusionRect">Rectangle that the drop-down should exclude. Drop-down should position itself to not overlap the 
		/// rectangle. If not needed, use Rectangle.Empty.</param>
		/// <param name="dropDownPosition">Drop down position of the menu.</param>
		/// <param name="delay">Whether to drop down the drop-down with any delay.</param>
		/// <param name="closeIfAlreadyOpen">Closes the drop-down if already open, rather than having no effect.</param>
		/// <param name="alignRight">Whether the drop down should be aligned right with the current point</param>
		/// <param name="autocloseDropdown">Allow dropdown to close when the mouse goes over it.</param>
		protected internal override void DropDown( Control owningControl, Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// Clearing the active tool first makes DrawAsActive fall back to IsOpen for the rest
			// of the drop-down's lifetime.
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );

			// Check if we are in Office2000 style. Only in office 2000 style a drop-down needs
			// to be dropped.
			//
			if ( ToolbarStyle.Office2000 == this.ToolbarsManager.StyleResolved )
				this.tool.DropDownAddRemoveButtonsMenu( this.Toolbar, owningControl, point, exclusionRect,  dropDownPosition,
					delay, closeIfAlreadyOpen, false, autocloseDropdown );
			else
				this.tool.DropDownToolbarPickerMenu( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, 
					false, autocloseDropdown );
		}

		/// <summary>
		/// Returns whether this menu item is enabled.
		/// </summary>
		protected internal override bool Enabled
		{
			get
			{
				// The AddRemoveButtons tool is always enabled.
				// 
				return true;
			}
		}

		/// <summary>
		/// This method is called when the menu item is clicked on.
		/// </summary>
		protected internal override void OnClick()
		{
			// --------------------------------------------------------
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );
			// --------------------------------------------------------

			
		}

		/// <summary>
		/// This method is called when the menu item UI Element needs to be created.
		/// </summary>
		/// <param name="parentElement">Reference to the parent UIElement.</param>
		/// <param name="previousElement">UIElement to reuse.</param>
		/// <returns>Returns the UIElement for this menu item.</returns>
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			AddRemoveButtonsUIElement addRemove = null;

			// The exact type is compared, not 'is', so an element of a derived type is never
			// reused and a new AddRemoveButtonsUIElement is created.
			if ( null != previousElement && previousElement.GetType( ) == typeof( AddRemoveButtonsUIElement ) )
				addRemove = previousElement as AddRemoveButtonsUIElement;

			if ( null == addRemove )
				addRemove = new AddRemoveButtonsUIElement( parentElement, this );

			// The element is initialized whether it was reused or newly created, so a reused
			// element picks up this item's current state.
			addRemove.InitializeElement( this, parentElement );

			return addRemove;
		}

		/// <summary>
		/// This method is called when the menu item UI Element needs to be created.
		/// </summary>
		/// <returns>Returns the Type of the UIElement for this menu item.</returns>
		protected internal override System.Type GetMenuUIElementType( )
		{
			return typeof( AddRemoveButtonsUIElement );
		}

		/// <summary>
		/// Calculates the size of the text for the menu item.
		/// </summary>
		/// <returns>Returns the size of the text.</returns>
		protected internal override System.Drawing.Size GetTextSize( )
		{
			AppearanceData appearance = new AppearanceData( );
			// Also specify the FontData flag. We need the font to measure the
			// text size.
			//
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			// DrawAsActive is passed so the text is measured with the same font that is used for
			// painting in the current state.
			this.ResolveAppearance( ref appearance, ref requestedProps, this.DrawAsActive );
			return this.GetTextSize( ref appearance );
		}

		/// <summary>
		/// Calculates the size of the text for the menu item.
		/// </summary>
		/// <param name="appearance">Apperance to use for measuring the menu item.</param>
		/// <returns>Returns the size of the text.</returns>
		protected internal override System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			string buttonText = this.Text;
			return this.MeasureString( ref appearance, null, buttonText );
		}

		/// <summary>
		/// Returns the ImageList containing images for the items.
		/// </summary>
		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Determines whether the item should have a space above it from the previous item in a menu.
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get
			{
				// All menu items should be first in group.
				//
				return true;
			}
		}

		/// <summary>
		/// Returns whether the item is open. The item may not have a drop-down, but may be open anyway.
		/// </summary>
		protected internal override bool IsOpen
		{
			get
			{
				// ----------------------------------------------------------------------------
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.StyleResolved )
					return tool.IsAddRemoveButtonsMenuOpen;
				else 
					return tool.IsToolbarPickerMenuOpen;
				// ----------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// Returns whether the item is a submenu or simply a menu item. Menu item is a popup item that has a drop-down.
		/// </summary>
		protected internal override bool IsPopup
		{
			get
			{
				return true;
			}
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			AddRemoveButtonsMenuItem addRemoveItem = menuItem as AddRemoveButtonsMenuItem;
			// Two items count as the same only when both are AddRemoveButtonsMenuItem instances
			// for the same tool; null or any other item type returns false.
			return null != addRemoveItem && addRemoveItem.Tool == this.Tool;
		}

		/// <summary>
		/// Gets the UIRole associated with the current internal object
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				UltraToolbarsManager mgr = this.ToolbarsManager;

				// With no toolbars manager there is no role to look up, so null is returned.
				if ( mgr != null )
					return StyleUtils.GetRole(mgr, StyleUtils.Role.MenuItemAddRemoveToolPopup);

				return null;				
			}
		}

		/// <summary>
		/// Padding for office 2000 menu styles. Returns ( 2, 1 ).
		/// </summary>
		protected internal override System.Drawing.Size Padding
		{
			get
			{
				// Padding size depends on the style of the toolbar; resolve padding from base
				// for styles other than Office2000.
				// ----------------------------------------------------------------------------
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.StyleResolved )
					return new Size( 2, 1 );
				else 
					return base.Padding;
				// ----------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// Returns true indicating the menu should be kept in the recetnly used list.
		/// </summary>
		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Repositions the drop-down,
		/// </summary>
		/// <param name="newLocation">Upper-left point of the new drop-down.</param>
		/// <param name="newExclusionRect">New exclusion rect.</param>
		protected internal override void RepositionDropDown( Point newLocation, Rectangle newExclusionRect )
		{
		}

		/// <summary>
		/// Methods to resolve appearances and have their values copied to the passed-in appearance.
		/// This method is a wrapper to drawing various elements. The baseImage, iconImage and text are
		/// drawn.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be populated with the values resolved from the specified role.</param>
		/// <param name="requestedProps">A reference to an enum </param>
		/// <param name="drawAsActive">If true, then use the hot-track appearance instead of the normal appearance.
		/// Setting this to true doesn't affect the getting resolved values from the roles that resolve to control's default appearance because in those cases we
		/// have no control over whether a hot-track is going the draw the element according to the hot-track
		/// appearance.</param>
		protected internal override void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			AppearancePropFlags tmpAppearancePropFlags;

			// If we are doing a hot-track drawing, check if the menu item's role has an appearance and if so resolve it.
			// Draw it the same way menu items are drawn.
			//
			if ( drawAsActive
				&& ToolbarStyle.Office2000 == this.ToolbarsManager.StyleResolved
				&& ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				// Only back and fore color are requested here; the caller's requestedProps is left
				// untouched until this resolution is known to have filled both.
				tmpAppearancePropFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

				// Pass in the reference to this menu item so in case this is in the recent list,
				// we'll resolve the toolbar's properties first if it has one.
				//
				this.ToolbarsManager.ResolvePopupItemAppearance( null != this.Tool ? this.Tool.PopupTool : null, 
					this.UIRole, ref appearance, ref tmpAppearancePropFlags, false, this );
	
				// If we managed to get back color and fore color, then mask out the fore color
				// and background from the AppearancePropFlags we pass on to the
				// ResolveAppearance.
				//
				if ( AppearancePropFlags.Empty == tmpAppearancePropFlags )
				{
					// An empty flag set after the call means both colors were resolved from the
					// role, so the final resolution must not replace them.
					requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
				} 
			}
			
			// Make sure text horizontal alignment is set. If it is not set, then resolve
			// appearance picks it up from the parent toolbar's default appearance.
			//
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				// Alignment is forced to Left and Middle and removed from the request so the later
				// resolution cannot take it from the toolbar's default appearance.
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			} 

			// Make sure text vertical alignment is set. If it is not set, then resolve
			// appearance picks it up from the parent toolbar's default appearance.
			//
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// In OfficeXP style, when the drop-down is open, use the menu icon area color
			// for the background.
			//
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
				&& ToolbarStyle.OfficeXP == this.ToolbarsManager.StyleResolved
				&& this.IsOpen )
			{
				appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconArea;

				requestedProps &= ~AppearancePropFlags.BackColor;
			} 

			// MSColors highlights are applied only when the item is open or hot-tracked, and only
			// for a back color not already set by an earlier step, such as the OfficeXP open
			// color.
			if ( this.ToolbarsManager.MSColors != null  )
			{			
				if ( this.IsOpen || drawAsActive )
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0  &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
					{
						// Open takes precedence over hot-track, so an open item always gets the
						// open highlight even when drawAsActive is true.
						if( this.IsOpen )
						{
							appearance.BackColor =  this.ToolbarsManager.MSColors.AddRemoveOpenHighlight;
						}
						else if ( drawAsActive )
						{
							appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveHighlight;
						}
						// The flag is cleared in both branches, which is valid because the
						// enclosing condition guarantees one of IsOpen or drawAsActive is true.
						requestedProps &= ~AppearancePropFlags.BackColor;
					}		
	
					// Vista-style toolbar buttons get a vertical gradient only while hot-tracked
					// and closed; when open, the single open-highlight color set above is used
					// without a second color.
					if ( 
						this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton && !this.IsOpen && drawAsActive	)
					{
						if( 
                            (requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
						{
							//Only allow hottracking...
							appearance.BackColor2 = WindowsVistaColorTable.Colors.AddRemoveHighlight2;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
						if( 
							(requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
						{
							//Only allow hottracking...
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

					}
	
				}				
			}

			// Specify the drawAsActive such that if the drop-down is open we don't look for
			// embedded appearances.
			// 
			// ----------------------------------------------------------------------
			bool dontLookForEmbeddedAppearance;

			// In non-Office2000 styles other than ScenicRibbon, an open drop-down passes true so
			// embedded appearances are not looked up; everywhere else the flag follows
			// drawAsActive.
			if ( this.ToolbarsManager.IsNonOffice2000Style
				&& this.IsOpen
				&& ToolbarStyle.ScenicRibbon != this.ToolbarsManager.StyleResolved )
				dontLookForEmbeddedAppearance = true;
			else
				dontLookForEmbeddedAppearance = drawAsActive;

			// This runs last so that any property already cleared from requestedProps above keeps
			// the value set here and is not overwritten by the popup item resolution.
			this.ToolbarsManager.ResolvePopupItemAppearance( null != this.Tool ? this.Tool.PopupTool : null, 
				this.UIRole, ref appearance, ref requestedProps, dontLookForEmbeddedAppearance, this );
			// ----------------------------------------------------------------------
		}

		/// <summary>
		/// Returns the shortcut text for the menu item.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the text of the menu item.
		/// </summary>
		protected internal override string Text
		{
			get
			{
				return Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AddRemoveButtonsLiteral;
			}
		}

		/// <summary>
		/// Returns a reference to the tool (base class) owning the menu item. Even though the return type is
		/// ToolBase, you should cast it to the actual type, PopupMenuTool.
		/// </summary>
		protected internal override ToolBase Tool
		{
			get
			{
				return (ToolBase)this.tool;
			}
		}

		internal UltraToolbarBase Toolbar
		{
			get
			{
				return this.tool.Toolbar;
			}
		}
	}
}
