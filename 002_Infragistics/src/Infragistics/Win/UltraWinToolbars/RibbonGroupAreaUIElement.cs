using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonGroupAreaUIElement

	/// <summary>
	/// Represents the UIElement for the automatic collapsed ribbon group area.
	/// </summary>
	public class RibbonGroupAreaUIElement : UIElement
	{
		#region Private members

		private RibbonTab tab;
		private RibbonTabPageLayoutItem layout;

		#endregion // Private members

		#region Constructor

		/// <summary>
		/// Creates an instance of RibbonGroupAreaUIElement.
		/// </summary>
		/// <param name="parent">Specifies the parent UIElement.</param>
		/// <param name="tab"></param>
		internal RibbonGroupAreaUIElement( UIElement parent, RibbonTab tab )
			: base( parent )
		{
			this.Initialize( tab );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the corresponding ribbon tab.
		/// </summary>
		internal RibbonTab Tab
		{
			get { return this.tab; }
		}

		#endregion // Properties

		#region Methods

		internal void Initialize( RibbonTab tab )
		{
			this.Initialize( tab, null );
		}

		internal void Initialize( RibbonTab tab, RibbonTabPageLayoutItem layout )
		{
			this.tab = tab;
			this.layout = layout;
		}

		#endregion // Methods

		#region Base overrides

		#region DrawBackColor

		/// <summary>
		/// Left empty on purpose: the parent paints the background and borders, and this element
		/// sits inside them.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// This element will be positioned within its parent's borders so don't attempt
			// to draw the back color in this rect.
			//
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// save any existing child elements
			//
			ArrayList bands = this.childElementsCollection;

			// clear our child elements collection
			//
			this.childElementsCollection = null;

			// A layout given to Initialize wins; otherwise the tab's own layout is used, and with
			// neither nothing is laid out.
			RibbonTabPageLayoutItem layout = this.layout;
			if ( layout == null && this.tab != null )
				layout = this.tab.Layout;

			if ( layout != null )
				layout.LayoutContainer( this.RectInsideBorders, this, bands );
		}
		#endregion // PositionChildElements

		#region RectInsideBorders

		public override Rectangle RectInsideBorders
		{
			get 
			{
				Rectangle rect = this.Rect;

				// Because the GroupArea Borders will be outside the bounds of
				// the ribbon group area element, we need to inset the elements rect
				// by the width of the GroupAreaBorders.
				//
				Ribbon ribbon = this.tab == null ? null : this.tab.Ribbon;

				if (ribbon != null)
				{
					// We should check the new mini menu panel on the RibbonTabPageLayoutItem object
					// which indicates whether the miniature work area has been affected by
					// the presence of a ribbon group area overflow menu.
					//
					if (this.layout == null || this.layout.GroupMenuAgent == null)
					{
						UIElementBorderWidths borderSize = this.Tab.Ribbon.CalculateBorderWidths(ribbon.Metrics.TabPageBorderStyle);

						rect.X += borderSize.Left;
						rect.Y += borderSize.Top;
						rect.Width -= borderSize.Left + borderSize.Right;
						rect.Height -= borderSize.Top + borderSize.Bottom;
					}
				}

				return rect;
			}
		}

		#endregion // RectInsideBorders

		#endregion // Base overrides
	}

	#endregion // RibbonGroupAreaUIElement
}
