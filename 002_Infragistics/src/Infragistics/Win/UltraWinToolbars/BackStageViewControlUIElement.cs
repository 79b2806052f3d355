/*
 * Root UI element of the back stage control. It gives a solid border, with the top side left off
 * in the Office2010 style, and takes its appearance from the back stage menu. It answers context
 * requests with the menu or its ribbon. Each layout pass first refreshes the dock area's scroll
 * minimum size and then places a 2-pixel header element along the top.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	#region BackStageViewControlUIElement class

	/// <summary>
	/// Base UIElement for the Back Stage View Control.
	/// </summary>
	public class BackStageViewControlUIElement : ControlUIElementBase
	{
		#region Private vars

		private ApplicationMenu2010		fileMenu;
		private BackStageHeaderUIElement	headerElement;

		#endregion //Private vars

		#region Constructor

		internal BackStageViewControlUIElement( BackStageViewControl menuControl )
			: base( menuControl, menuControl.ToolbarsManager )
		{

			this.fileMenu = menuControl.BackStage;

			this.PrimaryContext = menuControl;
		}

		#endregion //Constructor

		#region BorderSides
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// The back stage in Office 2010 style doesn't draw the top border.
				// 
				if ( this.BackStage.Ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 )
					return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;

				return Border3DSide.All;
			}
		}
		#endregion //BorderSides

		#region BorderStyle
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}
		#endregion //BorderStyle

		#region GetContext
		/// <summary>
		/// The menu is tested first, so a request for any type the menu's type can be assigned to
		/// returns the menu. For example, typeof(object) returns the menu rather than the ribbon.
		/// </summary>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if ( null != type )
			{
				if ( type.IsAssignableFrom( this.fileMenu.GetType() ) )
					return this.fileMenu;

				if ( type.IsAssignableFrom ( typeof ( Ribbon ) ) )
					return this.fileMenu.Ribbon;
			}

			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion //GetContext

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.BackStage.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			BackStageViewControl backStageControl = this.Control as BackStageViewControl;
			if ( null != backStageControl )
				backStageControl.ResizeDockArea();

			// Child elements are rebuilt on every pass. The header element is created once and is
			// re-parented and repositioned each time.
			this.ChildElements.Clear();

			Rectangle rectInsideBorders = this.RectInsideBorders;
			
			// Allocate space for the UI element which will be used to draw the header line.
			BackStageHeaderUIElement headerElement = this.HeaderElement;
			headerElement.SetParentInternal( this );
			Rectangle rectOFHeader = new Rectangle( rectInsideBorders.Location, new Size( rectInsideBorders.Width, 2 ) );

			// Decrement the height to take into account the region occupied by the header.
			rectInsideBorders.Y += rectOFHeader.Height;
			rectInsideBorders.Height -= rectOFHeader.Height;

			headerElement.Rect = rectOFHeader;
			this.ChildElements.Add( headerElement );
		}

		#endregion //PositionChildElements

		#region Properties

		#region HeaderElement

		private BackStageHeaderUIElement HeaderElement
		{
			get
			{
				if ( null == this.headerElement )
					this.headerElement = new BackStageHeaderUIElement( this );

				return this.headerElement;
			}
		}
		#endregion //HeaderElement

		#region BackStage

		internal ApplicationMenu2010 BackStage
		{
			// This goes through the GetContext override above, so it resolves to the menu captured
			// in the constructor.
			get { return this.GetContext( typeof( ApplicationMenu2010 ) ) as ApplicationMenu2010; }
		}

		#endregion //BackStage

		#endregion //Properties
	}
	#endregion //BackStageViewControlUIElement class
}
