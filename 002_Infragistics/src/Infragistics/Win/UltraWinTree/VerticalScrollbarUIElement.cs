using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// An element that represents the scrollbar.
	/// </summary>
	public class VerticalScrollbarUIElement : Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement
	{
		private UltraTree					ultraTree;

		internal VerticalScrollbarUIElement( UIElement parent, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		internal void initialize( UltraTree ultraTree )
		{
			this.ultraTree = ultraTree;
			// PrimaryContext ties the element to the tree, so this must run on every layout pass,
			// including when the element is reused.
			this.PrimaryContext = ultraTree;
		}

		/// <summary>
		/// The UltraTree object to which this scrollbar belongs.
		/// </summary>
		public UltraTree UltraTree
		{
			get
			{
				return this.ultraTree;
			}
		}

		#region ResetScrollInfo

		internal void ResetScrollInfo( )
		{
			// Passing null to Reset clears this element's scroll info while its bar is hidden.
			this.Reset( null );
		}
		#endregion // ResetScrollInfo

		
	}
}
