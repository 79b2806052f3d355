/*
 * Hosts the back stage content of the 2010 application menu inside a popup. A scroll panel is
 * created lazily as this control's child, and when the control is created a toolbars dock area is
 * placed in that panel's client area. The panel's AutoScrollMinSize is kept equal to the back
 * stage size when the panel resizes and when the UI element repositions its children, so scroll
 * bars appear when the content is larger than the popup. Scroll and mouse-wheel events in the
 * panel hide key tips. Create chooses between the keyboard-handling subclass and this plain class,
 * based on whether a UI permission check and construction succeed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security;
using System.Security.Permissions;
using Infragistics.Util;
using Infragistics.Win;
using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	#region BackStageViewControl class

	/// <summary>
	/// The control is both the popup and a docking area with a fixed Front position and priority
	/// level. Its scroll panel and dock area are created on first use by their properties and
	/// released in Dispose.
	/// </summary>
	[ToolboxItem( false )]
	internal class BackStageViewControl : PopupControlBase,
		IDockingAreaEx, IDockingArea
	{
		#region Private Vars

		/// <summary>
		/// Set only in the constructor, from the menu agent; BackStage returns it unchanged.
		/// </summary>
		private ApplicationMenu2010 fileMenu;
		private UltraToolbarsDockArea dockArea;

		/// <summary>
		/// Created on the first GetControlUIElement call and reused after that. DirtyChildElements
		/// does nothing until it exists.
		/// </summary>
		private BackStageViewControlUIElement mainElement;

		private UltraPanel scrollPanel;

		#endregion //Private Vars
		#region Constructor

		internal BackStageViewControl(BackStageMenuAgent menuAgent) : base(menuAgent)
		{
			this.fileMenu = menuAgent.ApplicationMenu2010;
		}

		#endregion //Constructor
		#region Create

		/// <summary>
		/// If VerifyPermission throws, the catch builds the plain class, so the Return, arrow and
		/// Escape handling of BackStageViewControlTrusted is only present when the check passes.
		/// </summary>
		internal static BackStageViewControl Create( BackStageMenuAgent menuAgent )
		{
			try
			{
				// If we can, isolated disqualified operations (i.e. BackStageViewControl construction) when we have elevated permissions.
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				ToolbarsManagerUtilities.VerifyPermission( permission );                

				return BackStageViewControl.CreateControlFull( menuAgent );
			}
			catch ( Exception )
			{
				return new BackStageViewControl( menuAgent );
			}
		}

		#endregion //Create
		#region CreateControlFull

		/// <summary>
		/// If constructing the trusted subclass throws, a plain instance is returned instead.
		/// </summary>
		private static BackStageViewControl CreateControlFull( BackStageMenuAgent menuAgent )
		{
			try
			{
				return new BackStageViewControlTrusted( menuAgent );
			}
			catch ( Exception )
			{
				return new BackStageViewControl( menuAgent );
			}
		}

		#endregion // CreateControlFull

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.dockArea != null )
				{
					this.dockArea.Dispose();
					this.dockArea = null;
				}

				// The null check reads the field, so disposal never creates a panel through the
				// lazy property. The three handlers are detached before the panel is disposed.
				if (scrollPanel != null )
				{
					this.ScrollPanel.ClientArea.MouseWheel -= new MouseEventHandler(OnScrollPanelMouseWheel);
					this.ScrollPanel.Scroll -= new ScrollEventHandler(OnScrollPanelScroll);
					this.ScrollPanel.SizeChanged -= new EventHandler(OnScrollPanelSizeChanged);
					this.ScrollPanel.Dispose();
					this.scrollPanel = null;
				}
			}
			
			base.Dispose( disposing );
		}

		#endregion //Dispose
		#region GetControlUIElement

		protected internal override ControlUIElementBase GetControlUIElement( )
		{
			if ( null == this.mainElement )
				this.mainElement = new BackStageViewControlUIElement( this );

			return this.mainElement;
		}

		#endregion //GetControlUIElement
		#region OnCreateControl

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// Reading DockArea creates the dock area and, through ScrollPanel, the scroll panel as
			// well, so both exist before the dock area is added.
			ScrollPanel.ClientArea.Controls.Add(this.DockArea);
		}

		#endregion //OnCreateControl
		#region OnResize

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);
		}

		#endregion //OnResize
		#region Properties

		#region Public Properties

		#region BackStage

		internal ApplicationMenu2010 BackStage
		{
			get { return this.fileMenu; }
		}
		#endregion //BackStage

		#region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				// The scroll panel is read before ResizeDockArea runs, and that call creates the
				// panel if needed. This order matters because ResizeDockArea uses the scrollPanel
				// field directly.
				if (null == this.dockArea)
				{
					this.dockArea = new UltraToolbarsDockArea( this.MenuAgent, true );

					// make the dock area at least as big as the display area.
					Size scrollSize = this.ScrollPanel.ClientArea.Size;
					Size backStageSize = this.BackStage.BackStageManager.BackStageSize;
					// For example, a panel client area of 600x400 and a back stage size of 800x300
					// give a dock area of 800x400.
					this.dockArea.Size = new Size( Math.Max( scrollSize.Width, backStageSize.Width ),
						Math.Max( scrollSize.Height, backStageSize.Height ) );

					this.dockArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					this.ResizeDockArea();
					this.dockArea.ToolbarsManager = this.MenuAgent.ToolbarsManager;
				}

				return this.dockArea;
			}
		}
		#endregion //DockArea

		#region ScrollPanel

		private UltraPanel ScrollPanel
		{
			get
			{
				// The panel is sized from this control's current Width and Height, less the solid
				// border widths and 2 more pixels vertically, and placed at (1,3). The all-side
				// anchor keeps it tracking later resizes.
				if ( null == scrollPanel )
				{
					// UltraPanel hosts the actual back stage contents. It provides borders and custom
					// scroll bars and behaves like a container control.
					// 
					this.scrollPanel = new PanelWithoutFocusScrolling( );
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( UIElementBorderStyle.Solid );
					scrollPanel.Size = new Size( Width - (borderWidths.Left + borderWidths.Right), Height - 2 - (borderWidths.Top + borderWidths.Bottom) );
					scrollPanel.Location = new Point( 1, 3 );
					scrollPanel.AutoScroll = true;
					scrollPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

					scrollPanel.ClientArea.MouseWheel += new MouseEventHandler(OnScrollPanelMouseWheel);
					scrollPanel.Scroll += new ScrollEventHandler(OnScrollPanelScroll);
					scrollPanel.SizeChanged += new EventHandler(OnScrollPanelSizeChanged);

					this.Controls.Add( this.scrollPanel );

				}

				return this.scrollPanel;
			}
		}

		#endregion //ScrollPanel

		#endregion//Public Properties

		#endregion //Properties
		#region Methods

		#region Public Methods

		#region DirtyChildElements

		/// <summary>
		/// Dirties from the outside in: the main element, then the scroll panel's element, then the
		/// dock area. Each level is skipped when it has not been created.
		/// </summary>
		internal void DirtyChildElements()
		{
			if ( null != this.mainElement )
			{
				this.mainElement.DirtyChildElements();

				if ( null != this.scrollPanel )
				{
					((IUltraControlElement)this.scrollPanel).MainUIElement.DirtyChildElements();

					if ( this.dockArea != null )
						this.dockArea.DirtyChildElements();
				}
			}
		}

		#endregion //DirtyChildElements

		#region BringIntoView

		/// <summary>
		/// Scrolls by the least amount that shows the tool's element fully. A null tool, a tool
		/// without an element, or a tool already in view causes no scrolling.
		/// </summary>
		internal void BringIntoView( ToolBase tool  )
		{
			UIElement uiElement = null != tool ? tool.UIElement as UIElement : null;
			if ( null == uiElement )
				return;

			// If the tool is the first one, use 0 for the top of the rect.
			Rectangle toolRect = tool.UIElement.Rect;

			// For the first tool the rect is stretched up to y = 0 while its bottom stays put. For
			// example, Y=10 and Height=20 become Y=0 and Height=30, so the panel scrolls back to
			// the very top.
			if (tool.Index == 0)
				toolRect = new Rectangle(toolRect.X, 0, toolRect.Width, toolRect.Bottom);

			Size diff = this.IsInView( toolRect );
			if ( diff.IsEmpty )
				return;

			try
			{
				int scrollValueX = this.ScrollPanel.HorizontalScrollProperties.Value;
				int scrollValueY = this.ScrollPanel.VerticalScrollProperties.Value;

				// Adds IsInView's signed offset and clamps the result to [0, Maximum]. For
				// example, value 100 with diff -50 gives 50, and value 0 with diff -20 stays 0.
				scrollValueX = Math.Max( 0, Math.Min( this.ScrollPanel.HorizontalScrollProperties.Maximum,
					scrollValueX + diff.Width ) );
				scrollValueY = Math.Max( 0, Math.Min( this.ScrollPanel.VerticalScrollProperties.Maximum,
					scrollValueY + diff.Height ) );

				this.ScrollPanel.SuspendLayout( );

				this.ScrollPanel.HorizontalScrollProperties.Value = scrollValueX;
				this.scrollPanel.VerticalScrollProperties.Value = scrollValueY;

				this.ScrollPanel.ResumeLayout( );
			}
			catch ( Exception )
			{
				// The property setters may throw if the value is out of range even
				// though we are checking for that above. Ignore the exception.
				//
			}
		}

		/// <summary>
		/// Returns the signed distance to scroll on each axis. The distance is negative when the
		/// rect starts before the visible range, positive when it ends after it, and 0 when it fits
		/// or that scroll bar is hidden. For example, with a vertical value of 100 and a client
		/// height of 200, a bottom of 320 gives 320 - 300 + 1 = 21, and a top of 50 gives -50.
		/// </summary>
		private Size IsInView( Rectangle toolRect )
		{
			int diffX = 0, diffY = 0;
			Rectangle scrollClientRect = this.ScrollPanel.ClientArea.ClientRectangle;
			Size scrollClientSize = scrollClientRect.Size;

			ScrollProperties scrollProps = this.ScrollPanel.HorizontalScrollProperties;
			if ( scrollProps.Visible )
			{
				if ( toolRect.Left < scrollProps.Value )
					diffX = toolRect.Left - scrollProps.Value;
				else if ( toolRect.Right > scrollProps.Value + scrollClientSize.Width )
					diffX = toolRect.Right - ( scrollProps.Value + scrollClientSize.Width );
			}

			scrollProps = this.ScrollPanel.VerticalScrollProperties;
			if ( scrollProps.Visible )
			{
				if ( toolRect.Top < scrollProps.Value )
					diffY = toolRect.Top - scrollProps.Value;
				else if ( toolRect.Bottom > scrollProps.Value + scrollClientSize.Height )
					diffY = toolRect.Bottom - ( scrollProps.Value + scrollClientSize.Height ) + 1;
			}

			return new Size( diffX, diffY );
		}
		
		#endregion //BringIntoView

		#region DrawContainedControl
		
		internal void DrawContainedControl( Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect, float opacity )
		{
			this.DrawControl( controlToDraw, graphics, rect, clipRect, opacity );
		}
		
		#endregion //DrawContainedControl

		#region OnMessageForwarded

		/// <summary>
		/// Forwards the message to the client area of the scroll panel.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns>The result of sending the message</returns>
		internal IntPtr OnMessageForwarded( Message msg )
		{
			// Sends the message synchronously to the client area's window and returns its result.
			// Reading Handle creates the window if it does not exist yet.
			return NativeWindowMethods.SendMessageApi(
				this.ScrollPanel.ClientArea.Handle, msg.Msg, msg.WParam, msg.LParam );
		}

		#endregion //OnMessageForwarded

		#region ResizeDockArea

		/// <summary>
		/// Reads the scrollPanel field, so the panel must already exist when this is called.
		/// </summary>
		internal void ResizeDockArea()
		{	
			this.scrollPanel.AutoScrollMinSize = this.BackStage.BackStageManager.BackStageSize;
		}
		
		#endregion //ResizeDockArea

		#region OnScrollPanelSizeChanged

		internal void OnScrollPanelSizeChanged(object sender, EventArgs e)
		{
			this.ResizeDockArea();
		}
		#endregion //OnScrollPanelSizeChanged

		#region OnScrollPanelMouseWheel

		private void OnScrollPanelMouseWheel(object sender, MouseEventArgs e)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			
			if ( toolbarsManager != null )
			{

				toolbarsManager.Ribbon.KeyTipManager.HideKeyTips();

			}
		}
		#endregion //OnScrollPanelMouseWheel

		#region OnScrollPanelScroll

		/// <summary>
		/// Hides key tips, as OnScrollPanelMouseWheel does. Nothing happens while ToolbarsManager
		/// is null.
		/// </summary>
		private void OnScrollPanelScroll(object sender, ScrollEventArgs e)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			
			if ( toolbarsManager != null )
			{
				toolbarsManager.Ribbon.KeyTipManager.HideKeyTips();
			}
		}
		#endregion //OnScrollPanelScroll

		#endregion //Public Methods
		#region IDockingAreaEx Interface Implementation

		// IDockingAreaEx Interface
		//
		#region Position

		DockingAreaPosition IDockingAreaEx.Position
		{
			get
			{
				return DockingAreaPosition.Front;
			}
		}

		#endregion // Position

		#region PriorityLevel

		int IDockingArea.PriorityLevel
		{
			get
			{
				return 550;
			}
		}
		#endregion // PriorityLevel

		#endregion // IDockingAreaEx Interface Implementation

		#endregion // Methods
	}

	#endregion // BackStageViewControl

	#region BackStageViewControlTrusted class

	/// <summary>
	/// Create returns this subclass only when the UI permission check passes. ProcessDialogKey here
	/// carries a LinkDemand for the same AllWindows permission.
	/// </summary>
	[ToolboxItem( false )]
	internal class BackStageViewControlTrusted : BackStageViewControl
	{
		#region Constructor
		
		internal BackStageViewControlTrusted( BackStageMenuAgent menuAgent ) : base( menuAgent )
		{
		}
		
		#endregion //Constructor
		#region Base Overrides

		#region ProcessDialogKey
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows )]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Modifier bits are cleared, so Shift+Up is handled as Up. Only the base call at the
			// end receives the original keyData.
			Keys key = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);

			switch ( key )
			{
				case Keys.Return:
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					// Forward return and arrow keys to the toolbars manager for processing.
					return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( key, false );
				}
				case Keys.Escape:
				{
					// Escape is consumed only while the menu is open; otherwise it falls through
					// to the base handling.
					if ( this.MenuAgent.IsOpen )
						return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );

					break;
				}
			}

			return base.ProcessDialogKey( keyData );
		}
		#endregion //ProcessDialogKey

		#endregion //Base Overrides
	}

	#endregion BackStageViewControlTrusted

	#region PanelWithoutFocusScrolling

	internal class PanelWithoutFocusScrolling : UltraPanel  
	{
		public PanelWithoutFocusScrolling()
		{
		}

		/// <summary>
		/// Returning the current AutoScrollPosition leaves the scroll position unchanged. This
		/// happens for a dock area parented on the back stage and for a text box with empty bounds;
		/// every other control gets the base scroll-into-view behavior.
		/// </summary>
		protected internal override Point ScrollToControl(Control activeControl)
		{
			UltraToolbarsDockArea dockArea = activeControl as UltraToolbarsDockArea;
			if ( null != dockArea && dockArea.IsParentedOnBackStage )
				return this.ClientArea.AutoScrollPosition;

			EmbeddableTextBox textBox = activeControl as EmbeddableTextBox;
			if ( null != textBox )
			{
				// If the embeddable textbox has an empty rectangle, keep the current
				// scroll position instead of scrolling to it.
				//                                              
				Rectangle rect = textBox.Bounds;
				if ( rect.IsEmpty )
					return this.ClientArea.AutoScrollPosition;
			}

			return base.ScrollToControl( activeControl );
		}
	}

	#endregion // PanelWithoutFocusScrolling
}
