using System;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal sealed class QuickCustomizeTool : QuickCustomizeToolBase
	{
		#region Constants

		/// <summary>
		/// The minimum height/width of a QuickCustomize tool on a toolbar.
		/// </summary>
		internal const int MinimumToolHeight							= 22;

		#endregion // Constants

		#region Private Members

		private AddRemoveButtonsAgent	addRemoveButtonsAgent;
		private UltraToolbarBase		addRemoveButtonsToolbar;
		private ToolbarPickerMenuAgent	toolbarPickerAgent;

		#endregion // Private Members
        		
		#region Constructor
		internal QuickCustomizeTool( 
            UltraToolbarBase toolbar ) : base( toolbar )
		{
		}
		#endregion // Constructor

		#region Properties

		#region AddRemoveButtonsToolbar

		/// <summary>
		/// Gets the toolbar for the currently visible add/remove buttons menu.
		/// </summary>
		/// <remarks>
		/// Will return null if the menu is not open.
		/// </remarks>
		internal UltraToolbarBase AddRemoveButtonsToolbar
		{
			get 
			{ 
				return this.addRemoveButtonsToolbar; 
			}
		}

		#endregion AddRemoveButtonsToolbar

		#region IsAddRemoveButtonsMenuOpen

		/// <summary>
		/// Returns true if our add remove menu is currently dropped down.
		/// </summary>
		internal bool IsAddRemoveButtonsMenuOpen
		{
			get 
			{
				if (null != this.addRemoveButtonsAgent)
					return this.addRemoveButtonsAgent.IsOpen;

				return false;
			}
		}

		#endregion IsAddRemoveButtonsMenuOpen

		#region IsToolbarPickerMenuOpen

		/// <summary>
		/// Returns true if our toolbar picker is currently dropped down.
		/// </summary>
		internal bool IsToolbarPickerMenuOpen
		{
			get 
			{
				if (null != this.toolbarPickerAgent)
					return this.toolbarPickerAgent.IsOpen;

				return false;
			}
		}

		#endregion IsToolbarPickerMenuOpen

		#region AreAnyToolbarsCustomizable

		/// <summary>
		/// Indicates if any of the root toolbars are customizable.
		/// </summary>
		internal bool AreAnyToolbarsCustomizable
		{
			// Returns false first when the toolbar hides the add/remove option, whatever the
			// manager or toolbars allow.
			get
			{
				// The add/remove buttons option can be hidden via the toolbar.
				//
				if (!this.Toolbar.ShowAddRemoveButtonsInQuickCustomize)
					return false;

				// Requires a manager in control with ShowQuickCustomizeButton on; without one the
				// answer is always false.
				if (this.ToolbarsManagerInControl != null &&
				    this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
				{
					UltraToolbarBase[] toolbars = this.Toolbar.GetToolbarPickerRootToolbars();

					// Handle when we don't have any root toolbars since then
					// we will display just this one if its customize
					// option is allowed.
					//
					if (null == toolbars || toolbars.Length < 1)
					{
						return this.Toolbar.AllowCustomizeResolved;
					}
					else for (int i = 0; i < toolbars.Length; i++)
					{
						if (toolbars[i].AllowCustomizeResolved)
							return true;
					}
				}

				return false;
			}
		}

		#endregion AreAnyToolbarsCustomizable

		#endregion //Properties	

		#region Methods

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Calculates the logical size of this tool on the toolbar.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			Image img = this.ToolbarsManager.GetChevronBitmap( true, this.IsVertical, this.UseLargeImagesOnToolbarResolved );

			
			int horizontalSize, verticalSize;

			if ( this.IsVertical )
			{
				// Vertical: both dimensions come from the chevron image height. Thickness is the
				// height plus 3; the length along the toolbar is twice the height plus 2. For a 16
				// pixel image that gives 19 by 34.
				horizontalSize = img.Height + 1 + 2;
				verticalSize = img.Height * 2 + 2;
			}
			else
			{
				// Horizontal: the same arithmetic on the image width, so a 16 pixel wide chevron
				// also yields 19 by 34 before the adjustment below.
				horizontalSize = img.Width + 1 + 2;
				verticalSize = img.Width * 2 + 2;
			}

			// Docked toolbars drawn with MS colours get 2 extra pixels of thickness. Floating
			// toolbars never get them, so a floating tool stays 2 pixels thinner than a docked
			// one.
			if ( null != this.ToolbarsManager.MSColors && !this.Toolbar.IsFloating )
				horizontalSize += 2;

			return new Size( horizontalSize, verticalSize );
		}
		#endregion //CalculateLogicalSizeOfToolInstance		
    
		/// <summary>
		/// Cancels any close/drop delay requests for drop down items.
		/// </summary>
		internal override void CancelPendingDropDowns()
		{
			// Both agents are created lazily, so each may still be null here and is skipped.
			if( null != this.toolbarPickerAgent )
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.toolbarPickerAgent );

			if( null != this.addRemoveButtonsAgent )
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.addRemoveButtonsAgent );

			base.CancelPendingDropDowns();
		}

		#region CloseAddRemoveButtonsMenu
		/// <summary>
		/// Closes the add/remove buttons menu.
		/// </summary>
		internal void CloseAddRemoveButtonsMenu()
		{
			if( null != this.addRemoveButtonsAgent )
			{
				if ( this.addRemoveButtonsAgent.IsOpen )
					this.addRemoveButtonsAgent.CloseDropDown( false );

				// Pending requests are cancelled even if the menu was already closed, so a delayed
				// drop-down cannot reopen it afterwards.
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.addRemoveButtonsAgent );
			}

			// Cleared unconditionally, so AddRemoveButtonsToolbar is null after any close, whether
			// or not the menu was open.
			this.addRemoveButtonsToolbar = null;

			// Invalidate the popup so we stop showing the menu
			// popped down look.
			//
			if (null != this.MenuAgent.PopupControl)
				this.MenuAgent.PopupControl.Invalidate();
		}
		#endregion //CloseAddRemoveButtonsMenu

		#region CloseToolbarPickerMenu
		/// <summary>
		/// Closes the toolbar picker menu.
		/// </summary>
		internal void CloseToolbarPickerMenu()
		{
			// Also close the add/remove menu in case it was popped down.
			//
			this.CloseAddRemoveButtonsMenu();

			if( null != this.toolbarPickerAgent )
			{
				if ( this.toolbarPickerAgent.IsOpen )
					this.toolbarPickerAgent.CloseDropDown( false );

				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.toolbarPickerAgent );
			}

			// Invalidate the popup.
			if (null != this.MenuAgent.PopupControl)
				this.MenuAgent.PopupControl.Invalidate();
		}
		#endregion //CloseToolbarPickerMenu

		#region DropDownAddRemoveButtonsMenu
		/// <summary>
		/// Fills and drops the add/remove menu for the given toolbar. A request for the toolbar
		/// whose menu is already open is ignored; a request for a different toolbar closes the open
		/// menu first.
		/// </summary>
		internal void DropDownAddRemoveButtonsMenu( UltraToolbarBase toolbar, 
			Control owningControl, Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, 
			bool delay, bool closeIfAlreadyOpen,
            bool alignRight, bool autocloseDropdown )
		{
			// If we're already up and running, then if the request is for
			// the same toolbar then ignore. otherwise close ourself up
			if(this.IsAddRemoveButtonsMenuOpen)
			{    
				if(this.addRemoveButtonsToolbar == toolbar)
					return;

				this.CloseAddRemoveButtonsMenu();
			}
			// We are the tool that owns the dropdown so we need to track mouse.
			UltraToolbarsManager tm = this.ToolbarsManager;
            // Store a reference to the toolbar to which we're attached.
            tm.ToolOwnerWithCapture = this.Toolbar;

			// We have to call InternalSetActiveTool since we want to use mouse capture.
			tm.InternalSetActiveTool( this, true, true );


			// Create agent.
			if( null == this.addRemoveButtonsAgent )
				this.addRemoveButtonsAgent = new AddRemoveButtonsAgent( this );
			else
				this.addRemoveButtonsAgent.MenuItems.Clear();

			// Also store a reference to the toolbar to which this corresponds.
			//
			this.addRemoveButtonsToolbar = toolbar;


			// If we are in design mode then ignore the Visible properties.
			bool isdesignTimeFlag = tm.IsDesignMode;

			ToolBase t;

			// add one menu item for each of our ToolBase objects			
			foreach ( ToolBase tool in toolbar.Tools )
			{
				t = tool;

				// ignore this tool if it is hidden by an mdi merge
				if ( t.IsHiddenByMdiMerge )
					continue;

				// ignore this tool if it doesn't have a underlying tool to clone				
				if ( null == t.UnderlyingTool )
					continue;

				// check the shared Visible property first - we only display those
				// tools that are marked visible					
				if ( !t.SharedProps.Visible )
					continue;

				// if we are not in design mode then ignore tools whose
				// instance Visible property is false
				if ( !isdesignTimeFlag )
				{
					// At design time, instance-level Visible is ignored so hidden instances can
					// still be listed.
					if ( t.HasInstanceProps && DefaultableBoolean.False == t.InstanceProps.Visible )
						continue;
				}

				// Each tool is checked against the orientation of the target toolbar, not this
				// tool's toolbar.
				if (toolbar.IsVertical)
				{
					if (false == t.IsVisibleOnVerticalToolbars)
						continue;
				}
				else if (false == t.IsVisibleOnToolbars)
					continue;

				// ok - create a menu item for the tool
				AddRemoveToolMenuItem newItem = new AddRemoveToolMenuItem( t );

				this.addRemoveButtonsAgent.MenuItems.Add( newItem );
			}

            UltraToolbar ourToolbar = toolbar as UltraToolbar;

            // Reset and customize entries appear only for UltraToolbar instances that allow
            // customizing. The customize entry also requires the Office2000 style.
            if (null != ourToolbar && 
                toolbar.AllowCustomizeResolved && 
                this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
            {	
				this.addRemoveButtonsAgent.MenuItems.Add( new ResetToolbarMenuItem( ourToolbar ) );

				// See if the manager supports its CustomToolbarOptions so we can display the 
				// customize dialog.
				if ( tm.StyleResolved == ToolbarStyle.Office2000 && tm.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog ) )
					this.addRemoveButtonsAgent.MenuItems.Add( new CustomizeMenuItem() );
			}

			
			// Show the tool picker.
			this.addRemoveButtonsAgent.DropDown( 
				owningControl, 
				point, 
				exclusionRect, 
				dropDownPosition, 
				delay,
				closeIfAlreadyOpen,
                alignRight,
                autocloseDropdown);
		}
		#endregion //DropDownAddRemoveButtonsMenu
		
		#region DropDownToolbarPickerMenu
		internal void DropDownToolbarPickerMenu( 
			Control owningControl, Point point, Rectangle exclusionRect,
            DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen,
            bool alignRight, bool autocloseDropdown )
		{
			// If we're already up and running, then just return.
			if(this.IsToolbarPickerMenuOpen)
				return;

			// We are the tool that owns the dropdown so we need to track mouse.
			UltraToolbarsManager tm = this.ToolbarsManager;

			// We have to call InternalSetActiveTool since we want to use mouse capture.
            tm.ToolOwnerWithCapture = this.Toolbar;
			tm.InternalSetActiveTool( this, true, true );

			
			// Create agent and configure.
			if( null == this.toolbarPickerAgent )
				this.toolbarPickerAgent = new ToolbarPickerMenuAgent( this );
			else
				this.toolbarPickerAgent.MenuItems.Clear();


			// The menu agent provides the root toolbars.
			//
			QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;

			if (this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
			{				
				bool addedToolbars = false;

				// Uses the menu agent's RootToolbars, so MenuAgent is expected to be a
				// QuickCustomizeAgent here. If it is not, the cast yields null.
				UltraToolbarBase[] toolbars = agent.RootToolbars;

				for( int i = 0; i < toolbars.Length; i++ )
				{
					UltraToolbarBase root = toolbars[i];
					UltraToolbar tbr = root as UltraToolbar;
					if( root.AllowCustomizeResolved && tbr != null )
					{
						ToolbarPickerMenuItem newItem = new ToolbarPickerMenuItem( this, tbr );
						this.toolbarPickerAgent.MenuItems.Add( newItem );
						addedToolbars = true;
					}
				}

				// See if the manager supports its CustomToolbarOptions so we can display the 
				// customize dialog.
				if ( addedToolbars &&
					this.ToolbarsManagerInControl.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog ) )
					this.toolbarPickerAgent.MenuItems.Add( new CustomizeMenuItem() );
			}

			// Show the tool picker.
			this.toolbarPickerAgent.DropDown( 
				owningControl, 
				point, 
				exclusionRect, 
				dropDownPosition, 
				delay,
				closeIfAlreadyOpen,
                alignRight,
                autocloseDropdown);
		}
		#endregion //DropDownToolbarPickerMenu

		#region Clone
		/// <summary>
		/// Returns a copy of the containing object.
		/// </summary>
		/// <param name="cloneNewInstance">When true, a new instance of the object will be created. When false, instance-specific properties of this object will also be cloned.</param>
		/// <returns>A copy of this object</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is bound to this tool's toolbar. InitializeFrom then copies the settings,
			// with instance properties depending on cloneNewInstance.
			QuickCustomizeTool t = new QuickCustomizeTool( this.Toolbar );

			t.InitializeFrom( this, cloneNewInstance );

			return t;
		}
		#endregion //Clone
		
		#region CreateMenuAgent

		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey="002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent()
		{
			// Always create a new agent
			QuickCustomizeAgent newAgent = new QuickCustomizeAgent( this );

			// Add the "Add/Remove" item only
			// if there are any customizable toolbars.
			//
			if (AreAnyToolbarsCustomizable)
                newAgent.MenuItems.Add(new AddRemoveButtonsMenuItem( this ) );

			return newAgent;
		}
		#endregion CreateMenuAgent

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get
			{
				return this.ToolbarsManager.QuickCustomizeToolTipText;
			}
		}

		#endregion DefaultToolTipText

		#region GetToolbarUIElement
		/// <summary>
		/// Creates/Reinitializes a UIElement for displaying this tool on a toolbar.
		/// </summary>
		/// <param name="tool">The tool for which to create/initialize the UIElement.</param>
		/// <param name="parentElement">The parent UIElement for the element.</param>
		/// <param name="previousElement">An existing element for the tool that can be reinitialized.</param>
		/// <param name="drawAsActive">Indicates if the tool is considered active.</param>
		/// <param name="drawAsPressed">Indicates if the tool is considered pressed.</param>
		/// <returns></returns>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			QuickCustomizeToolUIElement qce = null;

			// An exact type match is required, so a subclass element is never reused.
			if (null != previousElement && previousElement.GetType() == typeof(QuickCustomizeToolUIElement))
				qce = previousElement as QuickCustomizeToolUIElement;

			// Reuse also needs the same parent; otherwise a new element is built.
			if (null == qce || qce.Parent != parentElement)
			{
				// create a new element
				qce = new QuickCustomizeToolUIElement( parentElement, this.Toolbar);
			}
			else
				qce.InitializeElement(this.Toolbar );

			return qce;
		}
		#endregion GetToolbarUIElement
    
		#region GetToolbarUIElementType
		/// <summary>
		/// Returns the Type of UIElement that should be used to display instances of this tool.
		/// </summary>
		/// <returns></returns>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(QuickCustomizeToolUIElement);
	}
		#endregion GetToolbarUIElementType
    
		#region RefreshDropDownContents

		protected internal override void RefreshDropDownContents()
		{
			// Call the base class implementation so that the 
			// OwnerTool is set.
			//
			base.RefreshDropDownContents();

			// Add the add/remove option if necessary.	
			//
			if (null != this.MenuAgent && this.AreAnyToolbarsCustomizable)
				this.MenuAgent.MenuItems.Add(new AddRemoveButtonsMenuItem(this));
		}

		#endregion RefreshDropDownContents

		#region ResolveAppearancePhaseDefaults
		internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// We have several things that we need so cache these off.
			//
			bool isFloating = this.Toolbar.IsFloating;
			// IsOpen is read once and reused by both phases, so every colour decision in this call
			// sees the same open or closed state.
			bool isDisplayed = this.IsOpen;

			// add the hot tracking defaults if using the MS colors and
			// we're not popped down.
			//
			if ( phaseInfo.Phase == AppearanceResolutionPhase.HotTrack && phaseInfo.Manager.MSColors != null && !isDisplayed )
			{
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    if (!isFloating)
                        appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientLight;
                    else
                        appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;

					// Clearing the flag tells the base implementation and later phases that
					// BackColor is already resolved, so they do not overwrite it.
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}
                
                // BackColor2 and the gradient style are never set on floating toolbars, so a
                // floating tool hot-tracks with a single flat colour.
                if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                    !isFloating)
                { 
                    appearance.BackColor2 = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientDark;

					requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
				}

				// add the gradient style 
				// This should not be done if we're on a floating palette.
				//
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                    !isFloating )
				{
                    // The gradient runs across the tool's thickness. A vertically arranged tool
                    // gets a horizontal gradient and a horizontal one gets a vertical gradient.
                    if ( this.IsArrangedVertically )
                        appearance.BackGradientStyle = GradientStyle.Horizontal;
                    else
                        appearance.BackGradientStyle = GradientStyle.Vertical;

					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}
			}

			if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				// if we are on a non-2000-style toolbar and we are popped down, 
				// we need to change the border to be the popup menu border.
				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) 
					&& this.OwnerIsToolbarInternal
					&& isDisplayed
					&& phaseInfo.Manager.IsNonOffice2000Style )
				{
                    // The border is switched only while open, on a toolbar owner, and in a
                    // non-Office2000 style. OfficeXP uses its own dropped border colour; other
                    // styles use the MS colours popup border.
                    if (phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP)
						appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
					else
						appearance.BorderColor = ToolbarsManager.MSColors.PopupMenuBorder;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				// This OfficeXP open-state BackColor is set without checking HasPropertyBeenSet,
				// so it replaces any BackColor already in the appearance. Because it also clears
				// the flag, the MS-colours branch below never sees BackColor for OfficeXP.
				if (0 != (requestedProps & AppearancePropFlags.BackColor ) 
					&& this.OwnerIsToolbarInternal
					&& isDisplayed
					&& phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP)
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			
				if (phaseInfo.Manager.MSColors != null)
				{
					if (isDisplayed)
					{
                        // While open, floating toolbars get a solid open colour. Docked toolbars
                        // start from the dark gradient colour and end on the light one, reversing
                        // the closed-state order below.
                        if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            if (isFloating)
                                appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenFloating;
                            else
                                appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientDark;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
                
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                        !isFloating)
                    {
                            appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientLight;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						// add the specific defaults if using the MS colors
                        if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                            !isFloating)
                        {
                            appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeGradientLight;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
                
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                        !isFloating)
                    {
                            appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeGradientDark;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					// add the gradient style 
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                        !isFloating )
					{
                        if ( this.IsArrangedVertically )
                            appearance.BackGradientStyle = GradientStyle.Horizontal;
                        else
                            appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			// call the base implementation
			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
		}
		#endregion //ResolveAppearancePhaseDefaults

		#endregion //Methods

        #region Role Properties

        /// <summary>
        /// Returns the role for this item when it is displayed on menu items
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the role for this item when it is displayed on ribbon groups
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the role for this item when it is displayed on toolbars
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemQuickCustomize);
            }
        }

        #endregion //Role Properties
    }
}
