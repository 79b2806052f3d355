/*
 * Supplies the resize grip of a popup, a DropDownResizeHandleUIElement whose look follows the
 * toolbars manager's resolved style. The constructor stores the popup control as the primary
 * context, and PopupControl and ToolbarsManager read it back, so most members depend on that
 * context being set. Before a resize drag starts, any edit in progress is ended. While the manager
 * is customizing, no resize cursor is offered. Appearance resolution first applies the element's
 * role, then fills the still-requested back colors, gradient and border color from the current
 * style's color table, and passes the rest to the base class.
 */
using Infragistics.Win.AppStyling;
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// PopupMenuResizeHandleUIElement.
	/// </summary>
	public class PopupMenuResizeHandleUIElement : DropDownResizeHandleUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="popupControl"></param>
		internal PopupMenuResizeHandleUIElement( UIElement parent, PopupControlBase popupControl )
			: base( parent )
		{
			// The popup control is kept as the primary context; PopupControl casts it back, and
			// ToolbarsManager reaches the manager through it.
			this.PrimaryContext = popupControl;
		}
		#endregion // Constructor	
	
		#region Overrides

		#region BorderSides

		/// <summary>
		/// BorderSides
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Only the top edge of the handle gets a border line.
				return Border3DSide.Top;
			}
		}
		#endregion // BorderSides

		#region BorderStyle
		
		/// <summary>
		/// BorderStyle
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// A solid border style is used together with the top-only border sides above.
				return UIElementBorderStyle.Solid;
			}
		}
		#endregion // BorderStyle		
	
		#region CanStartAdjustment
		
		/// <summary>
		/// CanStartAdjustment
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			ControlUIElementBase controlElement = this.ControlElement;
			if ( null != controlElement )
			{
				// When a control element exists, the manager is taken from it. An edit in progress
				// must end first, and if ExitEditMode reports failure the resize does not start.
				UltraToolbarsManager manager = this.ControlElement.UltraControl as UltraToolbarsManager;

				if ( manager.IsInEditMode && ! manager.ExitEditMode( ) )
					return false;
			}

			return base.CanStartAdjustment( e );
		} 
		#endregion // CanStartAdjustment
			
		#region GetAdjustableCursor

		/// <summary>
		/// GetAdjustableCursor
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override Cursor GetAdjustableCursor( Point point )
		{
			// While the manager is customizing, null is returned instead of the base cursor, so no
			// resize cursor is shown.
			if ( this.ToolbarsManager.Customizing )
				return null;

			return base.GetAdjustableCursor( point );
		}
		#endregion // GetAdjustableCursor

		#region GrabHandleDarkColor

		/// <summary>
		/// GrabHandleDarkColor
		/// </summary>
		protected override Color GrabHandleDarkColor
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManager;

				// ScenicRibbon and Office2010 use fixed grip colors. Any other style, or no
				// manager at all, falls back to the Office2007 color table.
				if ( null != tb && ToolbarStyle.ScenicRibbon == tb.StyleResolved )
				{
					return Color.FromArgb( 128, 135, 145 );
				}
				else if ( null != tb && ToolbarStyle.Office2010 == tb.StyleResolved )
				{
					return Color.FromArgb( 27, 27, 27 );
				}
				else
				{
					return Office2007ColorTable.Colors.DropdownResizeGrabHandleDarkSquare;
				}
			}
		}
		#endregion // GrabHandleDarkColor

		#region GrabHandleLightColor

		/// <summary>
		/// GrabHandleLightColor
		/// </summary>
		protected override Color GrabHandleLightColor
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManager;

				// The light grip color follows the same choice of styles as GrabHandleDarkColor.
				if ( null != tb && ToolbarStyle.ScenicRibbon == tb.StyleResolved )
				{
					return Color.White;
				}
				else if ( null != tb && ToolbarStyle.Office2010 == tb.StyleResolved )
				{
					return Color.FromArgb( 89, 89, 89 );
				}
				else
				{
					return Office2007ColorTable.Colors.DropdownResizeGrabHandleLightSquare;
				}
			}
		}
		#endregion // GrabHandleLightColor	

		#region InitAppearance

		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager tb = this.ToolbarsManager;
			// Without a manager nothing is resolved and the base class is not called either, so
			// every requested flag stays set.
			if ( null == tb )
				return;

			// Use this.UIRole instead of tb.UIRole below so apps can override the role
			// used by the element via the UIRole virtual prop.
			//
			ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder( tb );

			// Either resolution-order flag resolves the role in the Normal state here, before the
			// style tables run. The table blocks below fill only the flags that are still set
			// after that.
			if ( resInfo.UseStyleBefore )
				this.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( resInfo.UseStyleAfter )
				this.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				
			ToolbarStyle style = tb.StyleResolved;

			switch ( style )
			{				
				// Each table value is used only if its flag is still requested, and the flag is
				// then cleared so the base call cannot replace it. The result is a vertical
				// gradient from the light color to the dark color with a matching border.
				case ToolbarStyle.Office2007:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )					
					{
						appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )					
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )					
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
					break;

				// VisualStudio2005 adds nothing, as do styles not listed here; all remaining flags
				// go to the base class.
				case ToolbarStyle.VisualStudio2005:
					break;
			
				// ScenicRibbon fills the same four properties as Office2007, taken from its own
				// color table.
				case ToolbarStyle.ScenicRibbon:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )					
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )					
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )					
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
					break;

				// Office2010 follows the same pattern using the Office2010 color table.
				case ToolbarStyle.Office2010:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )					
					{
						appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )					
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )					
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
					break;
			}

			// The base class receives only the flags that neither the role nor a style table
			// filled.
			base.InitAppearance ( ref appearance, ref requestedProps );
		}
		#endregion //	InitAppearance			

		#endregion // Overrides

        #region UIRole
		
		/// <summary>
		/// Specifies the ui role used by the ui element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// This role is what InitAppearance resolves, since it reads this.UIRole rather
				// than the manager's.
				return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.PopupMenuResizeHandle );
			}
		}
		#endregion // UIRole

		#region PopupControl

		internal PopupControlBase PopupControl
		{
			get
			{
				// This is null when the primary context is not a PopupControlBase.
				return this.PrimaryContext as PopupControlBase;
			}
		}
		#endregion // PopupControl

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// There is no null check on PopupControl here, so this requires the constructor's
				// context to be in place.
				return this.PopupControl.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

    }
}
