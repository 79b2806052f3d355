namespace Infragistics.Win.UltraWinExplorerBar
{
	#region Base Code

	using System.Drawing;
	using ThemedExplorer = Infragistics.Win.ThemedExplorer;
	
	/// <summary>
	///  Represents the UI element that is computed and then drawn on by the UltraExplorerBar control.
	/// </summary>
	public class NavigationGroupHeaderAreaUIElement : UIElement
	{
        #region CONSTRUCTOR

        /// <summary>
		/// Contructor for the element
		/// </summary>
		/// <param name="parent">The parent element which will be either a ControlUIElement or a UltraExplorerBarUIElement</param>
		public NavigationGroupHeaderAreaUIElement( UIElement parent ) : base( parent )
		{
		}
        #endregion // CONSTRUCTOR

        #region PositionChildElements

        /// <summary>
		/// Creates and positions child elements of a panel.
		/// </summary>
		protected override void PositionChildElements()
		{
            UIElementsCollection oldGroupElements = this.ChildElements;

			// Invalidates the cached child elements collection.
			//
			this.childElementsCollection = null;

			Rectangle workRect				  = this.RectInsideBorders;
			Rectangle     	usedRect = Rectangle.Empty;

			UltraExplorerBarGroup usedGroup		= null;
			GroupUIElement groupUIElement	= null;

			for ( int i = 0; i < this.ExplorerBar.VisibleGroups.Count; i++ )
			{
				usedGroup = this.ExplorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

				// No need to create group element if the group element doesn't have a header in navigation area.
				//
				if ( usedGroup.VirtualRectNavigationGroupHeaderArea == Rectangle.Empty )
					continue;

				groupUIElement = UIElement.ExtractExistingElement( 
					oldGroupElements, typeof(GroupUIElement), true  ) as GroupUIElement;

				if ( null == groupUIElement )
                    groupUIElement = new GroupUIElement(this, usedGroup);
				else
					groupUIElement.InitializeElement( usedGroup );

				usedRect = usedGroup.VirtualRectNavigationGroupHeaderArea;
				// The group's rectangle is relative to this area, so it is moved by the inner top
				// left corner.
				usedRect.Offset( workRect.Left, workRect.Top );

				groupUIElement.Rect = usedRect;
				this.ChildElements.Add( groupUIElement );

			} // End of the loop.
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
