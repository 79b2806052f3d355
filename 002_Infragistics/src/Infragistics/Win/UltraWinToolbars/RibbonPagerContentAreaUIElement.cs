using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the content area of the RibbonPagerAreaUIElement which contains the RibbonGroup 
	/// and will clip that RibbonGroup to ensure that parts of the RibbonGroup do not appear outside
	/// of the content area.
	/// </summary>
	/// <seealso cref="RibbonPagerAreaUIElement"/>
	public class RibbonPagerContentAreaUIElement : UIElement
	{
		/// <summary>
		/// The parent must be a RibbonPagerAreaUIElement. PositionChildElements and the pager both
		/// cast to it.
		/// </summary>
		internal RibbonPagerContentAreaUIElement( RibbonPagerAreaUIElement parent ) : base( parent ) { }

						#region DrawBackColor
		/// <summary>
		/// DrawBackColor is overridden and implemented as an empty method since it is expected to be drawn in the pager area.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
						#endregion // DrawBackColor

						#region ClipChildren
		/// <summary>
		/// Overridden property that specifies that content outside the bounds of this element will be clipped.
		/// </summary>
		protected override bool ClipChildren
		{
			// Scrolled content extends past this element. Clipping stops it from drawing over the
			// scroll buttons.
			get { return true; }
		}
						#endregion // ClipChildren

						#region PositionChildElements

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			RibbonPagerAreaUIElement ribbonPager = (RibbonPagerAreaUIElement)this.parentElement;
			UIElement content = ribbonPager.ContentElement;

			if (content == null)
				return;

			bool vertical = ribbonPager.Orientation == System.Windows.Forms.Orientation.Vertical;

			Rectangle rcThis = this.RectInsideBorders;

			Size thisSize = rcThis.Size;
			Rectangle rcContent = content.Rect;
			Size contentSize = rcContent.Size;
			int scrollPosition = ribbonPager.Position;
			int contentExtent = vertical
				? contentSize.Height
				: contentSize.Width;

			Rectangle result = new Rectangle( rcThis.Location, contentSize );

			// The content is shifted back by the scroll position, limited to 0..(content extent -
			// visible extent). Example: content 300, visible 170, position 200 shifts by 130.
			if (vertical)
				result.Y -= Math.Max( 0, Math.Min( scrollPosition, contentExtent - thisSize.Height ) );
			else
				result.X -= Math.Max( 0, Math.Min( scrollPosition, contentExtent - thisSize.Width ) );

			// On the other axis the content is centered: horizontally when scrolling vertically,
			// and vertically when scrolling horizontally.
			if ( vertical )
				DrawUtility.AdjustHAlign( HAlign.Center, ref result, this.RectInsideBorders );
			else
				DrawUtility.AdjustVAlign( VAlign.Middle, ref result, this.RectInsideBorders );

			content.Rect = result;
			this.ChildElements.Add( content );
		}
		#endregion // PositionChildElements

		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraToolbarsDockAreaUIElement undockedArea = (UltraToolbarsDockAreaUIElement)this.GetAncestor( typeof( UltraToolbarsDockAreaUIElement ) );

			// Only in a docked, non-popup area does a click here close an open tab popup. Clicks
			// inside the popup leave it open.
			if ( null != undockedArea && !undockedArea.IsPopupArea )
			{
				// close the open tab menu
				Ribbon ribbon = (Ribbon)GetContext( typeof( Ribbon ) );

				if ( null != ribbon && ribbon.IsTabPopupOpen )
					ribbon.TabMenuAgent.CloseDropDown( false );
			}

			// The base handling still runs, so the click reaches the content normally.
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
	}
}
