using Infragistics.Win.AppStyling;
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;	
	using System.Windows.Forms;

	/// <summary>
	/// PopupMenuItemAreaUIElement.
	/// </summary>
	public sealed class PopupMenuItemAreaUIElement : MenuItemAreaUIElement
	{
		/// <summary>
		/// Built on first request and reused afterwards, so callers get the same accessible object
		/// every time.
		/// </summary>
		private AccessibleObject accessibilityObject = null;

		internal PopupMenuItemAreaUIElement( UIElement parent, MenuAgentBase menuAgent )
			: base( parent, menuAgent )
		{
			// The menu agent is stored as the primary context so GetContext lookups made from
			// child elements can find it.
			this.PrimaryContext = menuAgent;
		}

		#region AccessibilityInstance

		/// <summary>
		/// Gets an AccessibleObject for the tool element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new UIElementAccessibleObject( this, AccessibleRole.Grouping ).AccessibleObject;

				return this.accessibilityObject;
			}
		}

		#endregion // AccessibilityInstance

		#region DrawBackColor
		
		/// <summary>
		/// DrawBackColor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// The icon strip is drawn after the base fill, so it ends up on top of the menu back
			// colour.
			ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, 
				drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );
		}
		#endregion // DrawBackColor

		#region DrawImageBackground
		
		/// <summary>
		/// DrawImageBackground
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// Only draw the background color when there is an image background appearance
			// otherwise it would draw over the toolbar or statusbar icon area background.
			//
			if ( null != drawParams.AppearanceData.ImageBackground )
				ToolbarsManagerUtilities.DrawIconAreaBackColor ( ref drawParams, false, 
					drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );

			// The icon area image background is drawn whether or not the element has its own image
			// background.
			ToolbarsManagerUtilities.DrawIconAreaImageBackground ( ref drawParams, false, this.Enabled, 
				drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );
		}
		#endregion // DrawImageBackground

		#region InitAppearance
		
		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}
		#endregion // InitAppearance

		#region IsAccessibleElement

		/// <summary>
		/// Overriden. Returns boolean value determining if this ui element is an accessible element for 
		/// accessibility purposes.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion // IsAccessibleElement

		#region PopupControl

		internal PopupControlBase PopupControl
		{
			get
			{
				// Null when the hosting control is not a PopupControlBase.
				return this.Control as PopupControlBase;
			}
		}

		#endregion // PopupControl

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Throws if PopupControl is null, because the result is dereferenced without a
				// check.
				return this.PopupControl.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#region InitializeElement

		/// <summary>
		/// Lets an existing element be reused for another menu agent without being rebuilt.
		/// </summary>
		internal void InitializeElement( MenuAgentBase menuAgent )
		{
			this.PrimaryContext = menuAgent;
		}
		
		#endregion // InitializeElement
		
		#region PositionChildElements

		private void RefreshControlContainerHostRegion( )
		{
			PopupMenuAgent curMenuAgent = (PopupMenuAgent)this.GetContext( typeof( PopupMenuAgent ) );

			if ( null == curMenuAgent )
				return;

			PopupMenuTool popupTool = curMenuAgent.PopupTool as PopupMenuTool;

			if ( null == popupTool || null == popupTool.ControlContainerHost )
				return;

			// The old clip is removed first, so a menu with no container items leaves the host
			// unclipped instead of keeping a stale region.
			popupTool.ControlContainerHost.Region = null;

			// Create a rectangle encompassing all the space that the container menu
			// items occupy and clip the control container host to that.
			// 
			System.Drawing.Region containerMenuItemsRegion = null;
			foreach( UIElement element in this.ChildElements )
			{
				ControlContainerToolMenuItemUIElement ctrlContElem 
					= element as ControlContainerToolMenuItemUIElement;

				if ( null != ctrlContElem )
				{
					// Each container item positions its control and adds its own area to the
					// shared region, which stays null until at least one item contributes.
					ctrlContElem.PositionContainedControl( ref containerMenuItemsRegion );
				}				
			}

			if ( null == containerMenuItemsRegion )
				return;

			popupTool.ControlContainerHost.Region = containerMenuItemsRegion;
		}

		/// <summary>
		/// PositionChildElements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Items must be positioned before the region is rebuilt, because the region is built
			// from the new child rectangles.
			this.PositionMenuItems( this.MenuAgent.MenuItems, this.MenuAgent.GetFirstItemIndex( this ) );

			// Refresh the clipping region.
			//
			this.RefreshControlContainerHostRegion( );
		} 
		#endregion // PositionChildElements
	}
}
