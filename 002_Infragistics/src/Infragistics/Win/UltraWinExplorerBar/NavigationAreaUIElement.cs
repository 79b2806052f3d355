namespace Infragistics.Win.UltraWinExplorerBar
{
	#region Base Code

	using System.Drawing;
	using ThemedExplorer = Infragistics.Win.ThemedExplorer;
	
	/// <summary>
	///  Represents the UI element that is computed and then drawn on by the UltraExplorerBar control.
	/// </summary>
	public class NavigationAreaUIElement : UIElement
	{
        #region CONSTRUCTOR

        /// <summary>
		/// Contructor for the element
		/// </summary>
		/// <param name="parent">The parent element which will be either a ControlUIElement or a UltraExplorerBarUIElement</param>
		public NavigationAreaUIElement( UIElement parent ) : base( parent )
		{
		}
        #endregion // CONSTRUCTOR

        #region PositionChildElements

        /// <summary>
		/// Creates and positions child elements of a panel.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so existing elements can be reused, rather than recreated
			// on every layout pass.
			UIElementsCollection oldChildElements = this.ChildElements;

			// Invalidates the cached child elements collection.
			//
			this.childElementsCollection = null;

			Rectangle workRect = this.RectInsideBorders;
			Rectangle usedRect = Rectangle.Empty;

			// Group Header Area element.
			//
			NavigationGroupHeaderAreaUIElement groupHeaderAreaUIElement = 
				(NavigationGroupHeaderAreaUIElement)UIElement.ExtractExistingElement( 
				oldChildElements, typeof(NavigationGroupHeaderAreaUIElement), true  );
			
			if ( null == groupHeaderAreaUIElement )
				groupHeaderAreaUIElement = new NavigationGroupHeaderAreaUIElement( this );

			usedRect = workRect;
			// Headers start at the top; the overflow area sits directly below them, using the
			// heights from the navigation pane metrics.
			usedRect.Height = this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;

			groupHeaderAreaUIElement.Rect = usedRect;
			this.ChildElements.Add( groupHeaderAreaUIElement );


			// No overflow element is created when the overflow area is hidden, so an old one is
			// not carried over.
			if ( this.ExplorerBar.NavigationOverflowButtonAreaVisible )
			{
				// Navigation overflow button area element.
				//
				NavigationOverflowButtonAreaUIElement navOverflowButtonAreaUIElement = 
					(NavigationOverflowButtonAreaUIElement)UIElement.ExtractExistingElement( 
					oldChildElements, typeof(NavigationOverflowButtonAreaUIElement), true  );
			
				if ( null == navOverflowButtonAreaUIElement )
					navOverflowButtonAreaUIElement = new NavigationOverflowButtonAreaUIElement( this );

				usedRect = workRect;
				usedRect.Y += this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;
				usedRect.Height = this.ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;

				navOverflowButtonAreaUIElement.Rect = usedRect;
				this.ChildElements.Add( navOverflowButtonAreaUIElement );
			}
		}
        #endregion // PositionChildElements

        #region ExplorerBar

        /// <summary>
		/// Returns the UltraExplorerBar assoicated with this element
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Control as UltraExplorerBar; 
			}
		}
        #endregion // ExplorerBar
	}

	#endregion Base Code
}
